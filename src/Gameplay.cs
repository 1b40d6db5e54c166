using UnityEngine;
using GoogleMobileAds.Api;



public class Gameplay : MonoBehaviour {

	public static bool inside;
	private  GameObject Person1;

	private  GameObject Person2;

	private  GameObject Person3;

	private GameObject Person4;

	private GameObject Person5;

	private GameObject Person6;

	private GameObject Person7;

	private GameObject Person8;

	private GameObject Person9;

	private GameObject Person10;

	private GameObject Person11;
	
	private bool  pickcol1 = false;

	private bool  dropcol1 = false;

	private bool  pickcol2 = false;
	
	private bool  dropcol2 = false;

	private bool  pickcol3 = false;
	
	private bool  dropcol3 = false;

	private bool  pickcol4 = false;
	
	private bool  dropcol4 = false;

	private bool  pickcol5 = false;
	
	private bool  dropcol5 = false;

	private bool  pickcol6 = false;
	
	private bool  dropcol6 = false;

	private bool  pickcol7 = false;
	
	private bool  dropcol7 = false;

	private bool  pickcol8 = false;
	
	private bool  dropcol8 = false;

	private bool  pickcol9 = false;
	
	private bool  dropcol9 = false;

	private bool  pickcol10 = false;
	
	private bool  dropcol10 = false;

	private bool  pickcol11 = false;
	
	private bool  dropcol11 = false;
	public float speed;
	
	private float SW;
	private float SH;
	private bool IsGameOver = false;
	private bool IsPause = false;
	private bool IsComplete = false;
	private bool levelClearAD = false;
	private bool gamePausedAD = false;
	private bool gameOverAD = false;
	public GUISkin AllButtons;
	public Texture FailedDialogBG;
	public Texture PauseDialogBG;
	public Texture CompleteDialogBG;
	private admobbanner ban = new admobbanner();
	private InterstitialAd interstitial;
	private GameObject droppedPerson;

	private void RequestInterstitial()
	{
		#if UNITY_ANDROID
		string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/NNNNNNNNNN";
		#elif UNITY_IPHONE
		string adUnitId = "INSERT_IOS_BANNER_AD_UNIT_ID_HERE";
		#else
		string adUnitId = "unexpected_platform";
		#endif
		
		// Initialize an InterstitialAd.
		interstitial = new InterstitialAd(adUnitId);
		AdRequest request = new AdRequest.Builder().Build();
		// Load the interstitial with the request.
		interstitial.LoadAd(request);
	}

	// Use this for initialization
	void Start () {		
		SW = Screen.width;
		SH = Screen.height;
		// A level starts with nobody aboard and every passenger waiting, whatever the last level left.
		inside = false;
		Animatora.move_bool = Animatorb.move_bool = Animatorc.move_bool = Animatord.move_bool = Animatore.move_bool = Animatorf.move_bool = Animatorg.move_bool = Animatorh.move_bool = Animatori.move_bool = Animatorj.move_bool = Animatork.move_bool = false;

		Person1 = GameObject.Find ("Model_Sidekick");
		Person2 = GameObject.Find ("Model_Sidekick_Soldier");
		Person3 = GameObject.Find ("Model_Professor");
		Person4 = GameObject.Find ("Model_Badguy");
		Person5 = GameObject.Find ("Model_Civilian");
		Person6 = GameObject.Find ("Model_Hero");
		Person7 = GameObject.Find ("Model_Hero_Soldier");
		Person8 = GameObject.Find ("Model_Oldguy");
		Person9 = GameObject.Find ("Model_Pilot");
		Person10 = GameObject.Find ("Model_Soldier_01");
		Person11 = GameObject.Find ("Model_Soldier_02");
		RequestInterstitial ();
	}

	// Update is called once per frame
	void Update () {		
		if (Input.GetKeyDown (KeyCode.Escape))
		{
			IsPause = !IsPause;
		}
		if (IsPause)
		{			
			Time.timeScale = 0;
			AudioListener.volume = 0;			
		}
		else
		{
			Time.timeScale = 1;
			// Unpaused, the sound is as the menu's settings left it.
			AudioListener.volume = PlayerPrefs.GetString ("SoundOn") == "False" || PlayerPrefs.GetString ("MusicOn") == "False" ? 0 : 1;
		}
		// The delivery is done once the dropped passenger stands idle at its exit.
		if (droppedPerson != null && droppedPerson.GetComponent<Animator> ().GetBool ("Idlebool")) {
			IsComplete = true;
			levelClearAD = true;
			droppedPerson = null;
		}
		speed = DashBoard.digitalSpeedoVelo;
		if (pickcol1 == true  && speed < 2) {
			Animatora.move_bool = true;
			inside = true;
			Animatora.PersonReached = true;
			pickcol1 = false;
		}

		if (dropcol1 == true  && Person1.transform.parent != null && speed < 2) {
			Animatora.move_bool = true;
			inside = false;
			Person1.transform.parent = null;
			droppedPerson = Person1;
			dropcol1 = false;
		}

		if (pickcol2 == true  && speed < 2) {
			Animatorb.move_bool = true;
			inside = true;
			Animatorb.PersonReached = true;
			pickcol2 = false;
		}
		
		if (dropcol2 == true  && Person2.transform.parent != null && speed < 2) {
			Animatorb.move_bool = true;
			inside = false;
			Person2.transform.parent = null;
			droppedPerson = Person2;
			dropcol2 = false;
		}

		if (pickcol3 == true  && speed < 2) {
			Animatorc.move_bool = true;
			inside = true;
			Animatorc.PersonReached = true;
			pickcol3 = false;
		}
		
		if (dropcol3 == true  && Person3.transform.parent != null && speed < 2) {
			Animatorc.move_bool = true;
			inside = false;
			Person3.transform.parent = null;
			droppedPerson = Person3;
			dropcol3 = false;
		}

		if (pickcol4 == true  && speed < 2) {
			Animatord.move_bool = true;
			inside = true;
			Animatord.PersonReached = true;
			pickcol4 = false;
		}
		
		if (dropcol4 == true  && Person4.transform.parent != null && speed < 2) {
			Animatord.move_bool = true;
			inside = false;
			Person4.transform.parent = null;
			droppedPerson = Person4;
			dropcol4 = false;
		}

		if (pickcol5 == true  && speed < 2) {
			Animatore.move_bool = true;
			inside = true;
			Animatore.PersonReached = true;
			pickcol5 = false;
		}
		
		if (dropcol5 == true  && Person5.transform.parent != null && speed < 2) {
			Animatore.move_bool = true;
			inside = false;
			Person5.transform.parent = null;
			droppedPerson = Person5;
			dropcol5 = false;
		}

		if (pickcol6 == true  && speed < 2) {
			Animatorf.move_bool = true;
			inside = true;
			Animatorf.PersonReached = true;
			pickcol6 = false;
		}
		
		if (dropcol6 == true  && Person6.transform.parent != null && speed < 2) {
			Animatorf.move_bool = true;
			inside = false;
			Person6.transform.parent = null;
			droppedPerson = Person6;
			dropcol6 = false;
		}

		if (pickcol7 == true  && speed < 2) {
			Animatorg.move_bool = true;
			inside = true;
			Animatorg.PersonReached = true;
			pickcol7 = false;
		}
		
		if (dropcol7 == true  && Person7.transform.parent != null && speed < 2) {
			Animatorg.move_bool = true;
			inside = false;
			Person7.transform.parent = null;
			droppedPerson = Person7;
			dropcol7 = false;
		}

		if (pickcol8 == true  && speed < 2) {
			Animatorh.move_bool = true;
			inside = true;
			Animatorh.PersonReached = true;
			pickcol8 = false;
		}
		
		if (dropcol8 == true  && Person8.transform.parent != null && speed < 2) {
			Animatorh.move_bool = true;
			inside = false;
			Person8.transform.parent = null;
			droppedPerson = Person8;
			dropcol8 = false;
		}

		if (pickcol9 == true  && speed < 2) {
			Animatori.move_bool = true;
			inside = true;
			Animatori.PersonReached = true;
			pickcol9 = false;
		}
		
		if (dropcol9 == true  && Person9.transform.parent != null && speed < 2) {
			Animatori.move_bool = true;
			inside = false;
			Person9.transform.parent = null;
			droppedPerson = Person9;
			dropcol9 = false;
		}

		if (pickcol10 == true  && speed < 2) {
			Animatorj.move_bool = true;
			inside = true;
			Animatorj.PersonReached = true;
			pickcol10 = false;
		}
		
		if (dropcol10 == true  && Person10.transform.parent != null && speed < 2) {
			Animatorj.move_bool = true;
			inside = false;
			Person10.transform.parent = null;
			droppedPerson = Person10;
			dropcol10 = false;
		}

		if (pickcol11 == true  && speed < 2) {
			Animatork.move_bool = true;
			inside = true;
			Animatork.PersonReached = true;
			pickcol11 = false;
		}
		
		if (dropcol11 == true  && Person11.transform.parent != null && speed < 2) {
			Animatork.move_bool = true;
			inside = false;
			Person11.transform.parent = null;
			droppedPerson = Person11;
			dropcol11 = false;
		}
	}

	void OnTriggerEnter(Collider collision) {

		if (collision.gameObject.name == "Pick1") {
			pickcol1=true;
		}
		
		if (collision.gameObject.name == "Drop1") {
			dropcol1=true;
		}

		if (collision.gameObject.name == "Pick2") {
			pickcol2=true;
		}
		
		if (collision.gameObject.name == "Drop2") {
			dropcol2=true;
		}

		if (collision.gameObject.name == "Pick3") {
			pickcol3=true;
		}
		
		if (collision.gameObject.name == "Drop3") {
			dropcol3=true;
		}

		if (collision.gameObject.name == "Pick4") {
			pickcol4=true;
		}
		
		if (collision.gameObject.name == "Drop4") {
			dropcol4=true;
		}

		if (collision.gameObject.name == "Pick5") {
			pickcol5=true;
		}
		
		if (collision.gameObject.name == "Drop5") {
			dropcol5=true;
		}

		if (collision.gameObject.name == "Pick6") {
			pickcol6=true;
		}
		
		if (collision.gameObject.name == "Drop6") {
			dropcol6=true;
		}

		if (collision.gameObject.name == "Pick7") {
			pickcol7=true;
		}
		
		if (collision.gameObject.name == "Drop7") {
			dropcol7=true;
		}
		
		if (collision.gameObject.name == "Pick8") {
			pickcol8=true;
		}
		
		if (collision.gameObject.name == "Drop8") {
			dropcol8=true;
		}
		
		if (collision.gameObject.name == "Pick9") {
			pickcol9=true;
		}
		
		if (collision.gameObject.name == "Drop9") {
			dropcol9=true;
		}

		if (collision.gameObject.name == "Pick10") {
			pickcol10=true;
		}
		
		if (collision.gameObject.name == "Drop10") {
			dropcol10=true;
		}
		
		if (collision.gameObject.name == "Pick11") {
			pickcol11=true;
		}
		
		if (collision.gameObject.name == "Drop11") {
			dropcol11 = true;
		}
	}

	void OnTriggerExit(Collider collision) {
	 
	 if (collision.gameObject.name == "Pick1") {
			pickcol1=false;
		}
		
		if (collision.gameObject.name == "Drop1") {
			dropcol1=false;
		}

		if (collision.gameObject.name == "Pick2") {
			pickcol2=false;
		}
		
		if (collision.gameObject.name == "Drop2") {
			dropcol2=false;
		}

		if (collision.gameObject.name == "Pick3") {
			pickcol3=false;
		}
		
		if (collision.gameObject.name == "Drop3") {
			dropcol3=false;
		}

		if (collision.gameObject.name == "Pick4") {
			pickcol4=false;
		}
		
		if (collision.gameObject.name == "Drop4") {
			dropcol4=false;
		}

		if (collision.gameObject.name == "Pick5") {
			pickcol5=false;
		}
		
		if (collision.gameObject.name == "Drop5") {
			dropcol5=false;
		}
		
		if (collision.gameObject.name == "Pick6") {
			pickcol6=false;
		}
		
		if (collision.gameObject.name == "Drop6") {
			dropcol6=false;
		}
		
		if (collision.gameObject.name == "Pick7") {
			pickcol7=false;
		}
		
		if (collision.gameObject.name == "Drop7") {
			dropcol7=false;
		}

		if (collision.gameObject.name == "Pick8") {
			pickcol8=false;
		}
		
		if (collision.gameObject.name == "Drop8") {
			dropcol8=false;
		}

		if (collision.gameObject.name == "Pick9") {
			pickcol9=false;
		}
		
		if (collision.gameObject.name == "Drop9") {
			dropcol9=false;
		}
		
		if (collision.gameObject.name == "Pick10") {
			pickcol10=false;
		}
		
		if (collision.gameObject.name == "Drop10") {
			dropcol10=false;
		}
		
		if (collision.gameObject.name == "Pick11") {
			pickcol11=false;
		}
		
		if (collision.gameObject.name == "Drop11") {
			dropcol11 = false;
		}
	}

	void OnGUI ()
	{		
		GUI.skin = AllButtons;
		
		if (IsPause == true || IsGameOver == true || IsComplete == true) {

			ban.ShowBanner();
			if(gamePausedAD == true && interstitial.IsLoaded())
			{
				interstitial.Show();
				gamePausedAD = false;
			}
		}
		
		else {
					
			if (GUI.Button (new Rect(SH * 0.05f, SH * 0.05f, SH * 0.1f, SH * 0.09f), string.Empty, AllButtons.customStyles[16] )) {
				IsPause = !IsPause;
			}

			ban.HideBanner();
		}

		if (IsPause == true) {
			GUI.DrawTexture(new Rect (0,0,SW ,SH),PauseDialogBG);
			
			if (GUI.Button (new Rect(SW * 0.25f, SH * 0.3f, SH * 0.25f, SH * 0.25f), string.Empty, AllButtons.customStyles[14] )) {
				IsPause = false;
				gamePausedAD = true;
			}
			
			if (GUI.Button (new Rect(SW * 0.43f, SH * 0.3f, SH * 0.25f, SH * 0.25f), string.Empty, AllButtons.customStyles[13] )) {
				Application.LoadLevel (Application.loadedLevel);
			}
			
			if (GUI.Button (new Rect(SW * 0.61f, SH * 0.3f, SH * 0.25f, SH * 0.25f), string.Empty, AllButtons.customStyles[12] )) {
				Application.LoadLevel (0);
			}
		}
	if (IsComplete == true) { 
			Time.timeScale = 0;
			
			GUI.DrawTexture(new Rect (SW *0.201f ,SW * 0.115f ,SW * 0.597f , SW * 0.411f),CompleteDialogBG);
			
			if (Application.loadedLevel != 7) {
			
				if (GUI.Button (new Rect (SW * 0.25f, SH * 0.3f, SH * 0.25f, SH * 0.25f), string.Empty, AllButtons.customStyles [15])) { 
						
						Application.LoadLevel (Application.loadedLevel + 1);
				}
			}
			
			if (GUI.Button (new Rect(SW * 0.43f, SH * 0.3f, SH * 0.25f, SH * 0.25f), string.Empty, AllButtons.customStyles[13] )) {
				Application.LoadLevel (Application.loadedLevel);
			}
			
			if (GUI.Button (new Rect(SW * 0.61f, SH * 0.3f, SH * 0.25f, SH * 0.25f), string.Empty, AllButtons.customStyles[12] )) {
				Application.LoadLevel (0);
			}	

			if(levelClearAD == true)
			{
				PlayerPrefs.SetInt("LevelClear", 1);
				levelClearAD = false;
			}
		}		

		if (IsGameOver == true) { 
			Time.timeScale = 0;
			
			GUI.DrawTexture(new Rect (SW *0.201f ,SW * 0.115f ,SW * 0.597f , SW * 0.411f),FailedDialogBG);

			if (GUI.Button (new Rect (SW * 0.43f, SH * 0.3f, SH * 0.25f, SH * 0.25f), string.Empty, AllButtons.customStyles [13])) {
				Application.LoadLevel (Application.loadedLevel);
			}
			
			if (GUI.Button (new Rect (SW * 0.61f, SH * 0.3f, SH * 0.25f, SH * 0.25f), string.Empty, AllButtons.customStyles [12])) {
				Application.LoadLevel (0);
			}

			if(gameOverAD == true)
			{
				PlayerPrefs.SetInt("GameOver", 1);
				gameOverAD = false;
			}
		}		
	}	
}

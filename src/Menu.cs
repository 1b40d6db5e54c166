/*
 * Draws a main menu with immediate-mode GUI in which the flags isMenu, isHelp, isSetting and
 * isQuit pick the panels OnGUI draws, and buttons flip those flags. Start turns the stored MusicOn
 * and SoundOn prefs into exactly "True" or "False" and shows the LeaderBoard object. Update
 * handles Escape and applies the prefs to the audio volume each frame. Positions are fractions of
 * SW, while button sizes are fractions of SH.
 */
using UnityEngine;

public class Menu : MonoBehaviour {

	private GameObject LeaderboardGameobject;

	public GUISkin AllButtons;

	public Texture HelpImage;

	/// <summary>
	/// The panel flags are public so other scripts can use them, but they are hidden in the
	/// Inspector.
	/// </summary>
	[HideInInspector] 
	public bool isQuit;

	[HideInInspector] 
	public bool isHelp;

	[HideInInspector] 
	public bool isSetting;

	[HideInInspector]
	public bool isMenu = true;

	/// <summary>
	/// Read once in Start, so a later resolution change does not resize the layout.
	/// </summary>
	float SW;

	/// <summary>
	/// Like SW, this is read once in Start.
	/// </summary>
	float SH;

	public Texture Background;

	private admobbanner ban = new admobbanner();

	void Start () {

		SW = Screen.width;
		SH = Screen.height;

		Time.timeScale = 1.0f;

		// Only "False" stays off, and a missing or any other value is stored as "True".
		if (PlayerPrefs.GetString ("MusicOn") == "False") {
			PlayerPrefs.SetString("MusicOn","False");
			PlayerPrefs.Save();
		}

		else 
		{
			PlayerPrefs.SetString("MusicOn","True");
			PlayerPrefs.Save();
		}

		if (PlayerPrefs.GetString ("SoundOn") == "False") 
		{
			PlayerPrefs.SetString("SoundOn","False");
			PlayerPrefs.Save();
		}

		else 
		{
			PlayerPrefs.SetString("SoundOn","True");
			PlayerPrefs.Save();
		}

         // GameObject.Find only finds active objects, so the scene must have an active object
         // named LeaderBoard when Start runs.
         LeaderboardGameobject = GameObject.Find("LeaderBoard");


          LeaderboardGameobject.SetActive (true);

          ban.ShowBanner();

		}
	void Update()
	{
		// With no help or settings panel open, Escape toggles between the quit dialog and the
		// menu; otherwise it closes those panels and returns to the menu.
		if (Input.GetKeyDown(KeyCode.Escape) && ! isHelp && !isSetting)
		{
			isQuit = !isQuit;
			isMenu = !isMenu;
		}
		else if (Input.GetKeyDown(KeyCode.Escape))
		{
			isSetting = false;
			isHelp = false;
			isMenu = true;
		}

		// All audio is muted if either pref is off.
		if (PlayerPrefs.GetString("SoundOn") =="False" || PlayerPrefs.GetString("MusicOn")=="False")
		{
			AudioListener.volume = 0;
		}
		else 
		{
			AudioListener.volume = 1;
		}
	}

void OnGUI ()
	{

		// The background is redrawn first on every GUI pass, so the panels appear on top of it.
		GUI.DrawTexture(new Rect(0,0,SW,SH), Background);

		GUI.skin = AllButtons;

		if (isHelp)
		{
			LeaderboardGameobject.SetActive(false);

			GUI.DrawTexture(new Rect(0,0,SW,SH), HelpImage);

			if(GUI.Button(new Rect(SW * .82f, SH * .91f, SH*.17f, SH * .075f),"",AllButtons.customStyles[17]))
			{
				isHelp = false;
				isMenu = true;
			}
		}

		if (isSetting)
		{ 
		LeaderboardGameobject.SetActive(false);

			if(GUI.Button(new Rect(SW * .82f, SH * .91f, SH*.17f, SH * .075f),"",AllButtons.customStyles[17]))
			{
				isSetting = false;
				isMenu = true;
			}

			// The button shows the style for the current state, and a click flips the pref, so the
			// next pass draws the other style.
			if (PlayerPrefs.GetString("MusicOn") == "True")
			{
				if(GUI.Button(new Rect(SW * .35f, SH * .3f,  SH * .2f,  SH * .14f),"",AllButtons.customStyles[7]))
				{
					PlayerPrefs.SetString("MusicOn","False");
					PlayerPrefs.Save ();
				}
			}

			else if (GUI.Button(new Rect(SW * .35f, SH * .3f,  SH * .2f,  SH * .14f),"",AllButtons.customStyles[6]))
			{
				PlayerPrefs.SetString("MusicOn","True");
				PlayerPrefs.Save();
			}

			if (PlayerPrefs.GetString("SoundOn") == "True")
			{
				if(GUI.Button(new Rect(SW * .53f, SH * .3f,  SH * .2f,  SH * .14f),"",AllButtons.customStyles[9]))
				{
					PlayerPrefs.SetString("SoundOn","False");
					PlayerPrefs.Save ();
				}
			}
			
			else if (GUI.Button(new Rect(SW * .53f, SH * .3f,  SH * .2f,  SH * .14f),"",AllButtons.customStyles[8]))
			{
				PlayerPrefs.SetString("SoundOn","True");
				PlayerPrefs.Save();
			}


		}

		if (isMenu)
		{
			LeaderboardGameobject.SetActive(true);

			// Each button is SH wide and tall by the same fraction, so it stays square. For a
			// 1920x1080 screen this button sits at x 134.4, y 324 and is 270 pixels square.
			if(GUI.Button(new Rect(SW * .07f, SH * .3f,  SH * .25f,  SH * .25f),"",AllButtons.customStyles[0]))
			{
				// The banner is hidden before scene 1 starts loading.
				ban.HideBanner();

				Application.LoadLevelAsync(1);
			}

			if(GUI.Button(new Rect(SW * .25f, SH * .3f,  SH * .25f,  SH * .25f),"",AllButtons.customStyles[1]))
			{
				isHelp = true;
				isMenu = false;
			}

			if(GUI.Button(new Rect(SW * .43f, SH * .3f,  SH * .25f,  SH * .25f),"",AllButtons.customStyles[2]))
			{
				isSetting = true;
				isMenu = false;
			}

			if(GUI.Button(new Rect(SW * .61f, SH * .3f,  SH * .25f,  SH * .25f),"",AllButtons.customStyles[3]))
			{
				Application.OpenURL("http://www.facebook.com/sharer.php?u=https://play.google.com/store/apps/details?id=com.samplestudio.tuk.tuk");
		
			}
			if(GUI.Button(new Rect(SW * .79f, SH * .3f,  SH * .25f,  SH * .25f),"",AllButtons.customStyles[20]))
			{
				Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");
			}

			if(GUI.Button(new Rect(SW * .82f, SH * .91f,  SH * .17f,  SH * .075f),"",AllButtons.customStyles[10]))
			{
				isQuit = !isQuit;
				isMenu = !isMenu;
			}

			}

		// The quit panel is checked after the menu, so the quit button at 193 opens this panel in
		// the same pass.
		if (isQuit)
		{ 
		isMenu = false;

		 LeaderboardGameobject.SetActive(false);

			if(GUI.Button(new Rect(SW * .33f, SH * .3f,  SH * .25f,  SH * .25f),"",AllButtons.customStyles[4])){
				Application.Quit();
			}
			
			if(GUI.Button(new Rect(SW * .51f, SH * .3f,  SH * .25f,  SH * .25f),"",AllButtons.customStyles[5])){
				isQuit = false;
				isMenu = true;
			}

			}
	}
}

// Does the engine's part for the game on the stand-in in stubs/: builds scene 0 (the menu) and the levels,
// runs frames at 50 a second and reads the player's input from standard input, a line at a time:
// click X Y, key Escape, drive NAME, stop, wait SECONDS.
using System;
using System.Globalization;
using UnityEngine;
using GoogleMobileAds.Api;

public static class Example {

	/// <summary>
	/// Drive's arrival test uses 10 * FrameTime, the 0.2 m that 10 m/s covers in one frame.
	/// </summary>
	const float FrameTime = 0.02f;

	/// <summary>
	/// Passenger n gets passengers[n - 1], so the 11 names match the 11 Passenger calls in Build.
	/// </summary>
	static string[] passengers = { "Model_Sidekick", "Model_Sidekick_Soldier", "Model_Professor", "Model_Badguy", "Model_Civilian",
		"Model_Hero", "Model_Hero_Soldier", "Model_Oldguy", "Model_Pilot", "Model_Soldier_01", "Model_Soldier_02" };

	// The stop whose trigger the rickshaw is in.
	static Collider trigger;

	/// <summary>
	/// LoadLevel only records the level, so builder must be set first; Frame(0) on the empty scene
	/// then calls Build(0) at its end.
	/// </summary>
	public static void Main () {
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Engine.builder = Build;
		Application.LoadLevel (0);
		Engine.Frame (0);
		// Exactly one frame, which starts the menu's scripts and fills Engine.buttons before the
		// first report.
		Run (FrameTime);
		Print ("(start)");
		string line;
		// Quit sets quitAsked during a frame, so the line that asked is still printed, with
		// "quit", before the loop ends.
		while (!Application.quitAsked && (line = Console.ReadLine ()) != null) {
			Play (line);
			Print (line);
		}
	}

	/// <summary>
	/// Apart from drive and wait, each command runs five frames. The first consumes the click or
	/// key, which Frame clears at its end, and builds any level loaded in it, so the other four
	/// start that scene.
	/// </summary>
	public static void Play (string line) {
		string[] word = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		string command = word.Length > 0 ? word[0] : "";
		if (command == "drive") {
			Drive (word[1]);
			return;
		}
		if (command == "wait") {
			Run (float.Parse (word[1], CultureInfo.InvariantCulture));
			return;
		}
		if (command == "click") {
			Engine.click = new Vector3 (float.Parse (word[1], CultureInfo.InvariantCulture), float.Parse (word[2], CultureInfo.InvariantCulture), 0);
		}
		if (command == "key") {
			Engine.key = (KeyCode) Enum.Parse (typeof (KeyCode), word[1]);
		}
		if (command == "stop") {
			// The stop recorded in trigger stays entered; DashBoard reads 0 km/h on the next
			// Update.
			GameObject.Find ("Ape TukTuk").GetComponent<Rigidbody> ().velocity = Vector3.zero;
		}
		Run (0.1f);
	}

	static void Run (float seconds) {
		// The half-frame margin keeps float error in t from adding or dropping a frame: 0.1 gives
		// 5 frames, 2.5 gives 125, and 0 none.
		for (float t = 0; t < seconds - FrameTime / 2; t += FrameTime) {
			Engine.Frame (FrameTime);
		}
	}

	// Drives the rickshaw up to a stop at 10 m/s (36 km/h), out of the trigger it was in and into the stop's.
	static void Drive (string name) {
		GameObject ape = GameObject.Find ("Ape TukTuk");
		Transform stop = GameObject.Find (name).transform;
		if (trigger != null) {
			ape.SendMessage ("OnTriggerExit", trigger);
			trigger = null;
		}
		// The velocity stays set after Drive, so the rickshaw rolls on until a stop; while
		// Time.timeScale is 0 it never moves.
		ape.GetComponent<Rigidbody> ().velocity = (stop.position - ape.transform.position).normalized * 10;
		// A rickshaw at the origin is about 22.36 m from Pick1 at (20, 0, 10): 111 frames, leaving
		// 0.16 m.
		for (int i = 0; i < 3000 && (stop.position - ape.transform.position).magnitude > 10 * FrameTime; i++) {
			Engine.Frame (FrameTime);
		}
		// When 3000 frames (60 s) end short of the stop, nothing is entered and trigger stays
		// null.
		if ((stop.position - ape.transform.position).magnitude <= 10 * FrameTime) {
			// Transform.position moves children by the same offset, so the seat, the arrow and
			// riding passengers follow the snap.
			ape.transform.position = stop.position;
			trigger = stop.GetComponent<Collider> ();
			ape.SendMessage ("OnTriggerEnter", trigger);
		}
	}

	public static void Build (int level) {
		// The old scene's collider is gone; keeping it would send a stale OnTriggerExit.
		trigger = null;
		GUISkin skin = new GUISkin ();
		// GUI.Button keys each button by its style's index here, so these 21 distinct instances
		// give the indices 0 to 20 that the tests click.
		skin.customStyles = new GUIStyle[21];
		for (int i = 0; i < skin.customStyles.Length; i++) {
			skin.customStyles[i] = new GUIStyle ();
		}
		if (level == 0) {
			new GameObject ("LeaderBoard");
			Menu menu = new GameObject ("Menu").AddComponent<Menu> ();
			menu.AllButtons = skin;
			menu.Background = Blank ("Background");
			menu.HelpImage = Blank ("HelpImage");
			return;
		}
		GameObject ape = new GameObject ("Ape TukTuk");
		ape.AddComponent<Rigidbody> ();
		ape.AddComponent<DashBoard> ();
		Gameplay play = ape.AddComponent<Gameplay> ();
		play.AllButtons = skin;
		play.FailedDialogBG = Blank ("FailedDialogBG");
		play.PauseDialogBG = Blank ("PauseDialogBG");
		play.CompleteDialogBG = Blank ("CompleteDialogBG");
		Transform seat = Place ("Seat", 0, 1, -1).transform;
		seat.parent = ape.transform;
		GameObject arrow = Place ("Arrow", 0, 2, 0);
		arrow.AddComponent<ArrowDirection> ();
		arrow.transform.parent = ape.transform;
		GameObject bystander = Place ("Bystander", -5, 0, 5);
		bystander.AddComponent<Animator> ();
		bystander.AddComponent<MovePlayer> ();
		Passenger<Animatora> (1, seat);
		Passenger<Animatorb> (2, seat);
		Passenger<Animatorc> (3, seat);
		Passenger<Animatord> (4, seat);
		Passenger<Animatore> (5, seat);
		Passenger<Animatorf> (6, seat);
		Passenger<Animatorg> (7, seat);
		Passenger<Animatorh> (8, seat);
		Passenger<Animatori> (9, seat);
		Passenger<Animatorj> (10, seat);
		Passenger<Animatork> (11, seat);
	}

	// Passenger n waits beside "Pickn" and gets off beside "Dropn".
	static void Passenger<T> (int n, Transform seat) where T : MonoBehaviour, new () {
		// For n = 3: Pick3 is at (60, 0, 10), Drop3 at (60, 0, 60), the passenger at (63, 0, 10)
		// and Exit3 at (63, 0, 60).
		Place ("Pick" + n, 20 * n, 0, 10).AddComponent<Collider> ();
		Place ("Drop" + n, 20 * n, 0, 60).AddComponent<Collider> ();
		GameObject person = Place (passengers[n - 1], 20 * n + 3, 0, 10);
		person.AddComponent<Animator> ();
		T walker = person.AddComponent<T> ();
		// If T has no public instance field of this exact name, GetField returns null and SetValue
		// throws.
		typeof (T).GetField ("Enter").SetValue (walker, seat);
		typeof (T).GetField ("exit").SetValue (walker, Place ("Exit" + n, 20 * n + 3, 0, 60).transform);
		typeof (T).GetField ("speed").SetValue (walker, 2f);
	}

	static GameObject Place (string name, float x, float y, float z) {
		GameObject o = new GameObject (name);
		o.transform.position = new Vector3 (x, y, z);
		return o;
	}

	static Texture Blank (string name) {
		Texture texture = new Texture ();
		texture.name = name;
		return texture;
	}

	static void Print (string line) {
		Console.WriteLine ("> " + line);
		Console.WriteLine ("  level " + Application.loadedLevel + ", time scale " + Time.timeScale + ", volume " + AudioListener.volume
			+ ", banner " + (BannerView.showing ? "shows" : "hidden") + ", interstitial " + (InterstitialAd.shown ? "shown" : "not shown"));
		string buttons = "";
		foreach (var button in Engine.buttons) {
			buttons += " " + button.Key + " " + button.Value;
		}
		Console.WriteLine ("  buttons:" + buttons);
		Console.WriteLine ("  textures: " + string.Join (", ", Engine.textures.ConvertAll (t => t.name)));
		if (Application.openedURL != null) {
			Console.WriteLine ("  opened " + Application.openedURL);
			Application.openedURL = null;
		}
		if (Application.quitAsked) {
			Console.WriteLine ("  quit");
		}
		GameObject ape = GameObject.Find ("Ape TukTuk");
		if (ape == null) {
			Console.WriteLine ("  leaderboard " + (GameObject.Find ("LeaderBoard") != null ? "shows" : "hidden"));
			return;
		}
		Console.WriteLine ("  speed " + DashBoard.digitalSpeedoVelo.ToString ("F1") + " km/h, rickshaw at " + ape.transform.position);
		foreach (string name in passengers) {
			Transform person = GameObject.Find (name).transform;
			Console.WriteLine ("  " + name + " " + person.position + (person.parent == ape.transform ? " rides" : ""));
		}
	}
}

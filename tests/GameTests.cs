/*
 * Drives the game through Example.Play just as input lines would. Load builds a level and lets it
 * settle, Click presses the centre of a button the last frame drew, and Deliver runs a whole
 * pick-up and drop-off. Engine, Application, PlayerPrefs and the ad flags are static and outlive
 * each test, so tests reset the values they assert on. Each Click comes after a Load or a Play
 * that drew its style.
 */
using System;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

// The scripts keep static state (the scene, Gameplay.inside, each Animatorx.move_bool).
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Plays the game as the start command does: the example's scenes and input lines.
static class Player {

	/// <summary>
	/// LoadLevel only records the level. Frame(0) runs the old scene once with zero time and builds
	/// the new one at its end, then the 0.1 s wait starts its scripts and draws its buttons.
	/// </summary>
	public static void Load (int level) {
		Engine.builder = Example.Build;
		Application.LoadLevel (level);
		Engine.Frame (0);
		Example.Play ("wait 0.1");
	}

	public static void Click (int style) {
		// Throws KeyNotFoundException if the last frame drew no button with that style.
		Rect r = Engine.buttons[style];
		// A rect at (100, 200) sized 300 by 50 gives "click 250 225"; invariant formatting keeps
		// the dot that Play parses.
		Example.Play (FormattableString.Invariant ($"click {r.x + r.width / 2} {r.y + r.height / 2}"));
	}

	public static void Deliver (int n) {
		// Each drive leaves the velocity set, so a stop follows it; 2 s lets the passenger board,
		// and 2.5 s lets them walk out.
		foreach (string line in new[] { "drive Pick" + n, "stop", "wait 2", "drive Drop" + n, "stop", "wait 2.5" }) {
			Example.Play (line);
		}
	}

	public static Transform Find (string name) {
		return GameObject.Find (name).transform;
	}

	public static bool Idle (string name) {
		Animator anim = GameObject.Find (name).GetComponent<Animator> ();
		// GetBool gives false for a name never set, so Idlebool must have been set true, while
		// Walkbool may be unset.
		return anim.GetBool ("Idlebool") && !anim.GetBool ("Walkbool");
	}
}

public class MenuTests {

	[Fact]
	public void OpeningSetsFlagsShowsLeaderboardAndBanner () {
		PlayerPrefs.SetString ("MusicOn", "");
		PlayerPrefs.SetString ("SoundOn", "False");
		BannerView.showing = false;
		Player.Load (0);
		Assert.Equal ("True", PlayerPrefs.GetString ("MusicOn"));
		Assert.Equal ("False", PlayerPrefs.GetString ("SoundOn"));
		Assert.NotNull (GameObject.Find ("LeaderBoard"));
		Assert.True (BannerView.showing);
	}

	[Fact]
	public void PlayHidesBannerAndLoadsLevelOne () {
		Player.Load (0);
		Player.Click (0);
		Assert.Equal (1, Application.loadedLevel);
		Assert.NotNull (GameObject.Find ("Ape TukTuk"));
		Assert.False (BannerView.showing);
	}

	[Fact]
	public void HelpShowsImageUntilBackOrEscape () {
		Player.Load (0);
		GameObject board = GameObject.Find ("LeaderBoard");
		Player.Click (1);
		Assert.Contains (Engine.textures, t => t.name == "HelpImage");
		Assert.False (board.activeSelf);
		Player.Click (17);
		Assert.DoesNotContain (Engine.textures, t => t.name == "HelpImage");
		Assert.True (board.activeSelf);
		Player.Click (1);
		Example.Play ("key Escape");
		Assert.DoesNotContain (Engine.textures, t => t.name == "HelpImage");
		// Style 0 drawn again means the main menu is back.
		Assert.Contains (0, Engine.buttons.Keys);
	}

	[Fact]
	public void SettingsTogglesFlipFlagsAndMute () {
		PlayerPrefs.SetString ("MusicOn", "True");
		PlayerPrefs.SetString ("SoundOn", "True");
		Player.Load (0);
		Player.Click (2);
		// Style 7 turns music off and mutes, 6 restores the volume, and 9 and 8 turn sound off and
		// on.
		Player.Click (7);
		Assert.Equal ("False", PlayerPrefs.GetString ("MusicOn"));
		Assert.Equal (0, AudioListener.volume);
		Player.Click (6);
		Assert.Equal (1, AudioListener.volume);
		Player.Click (9);
		Assert.Equal ("False", PlayerPrefs.GetString ("SoundOn"));
		Assert.Equal (0, AudioListener.volume);
		Player.Click (8);
		Assert.Equal ("True", PlayerPrefs.GetString ("SoundOn"));
		Assert.Equal (1, AudioListener.volume);
		Player.Click (17);
		Assert.Contains (0, Engine.buttons.Keys);
		Player.Click (2);
		Player.Click (7);
		Example.Play ("key Escape");
		Assert.Contains (0, Engine.buttons.Keys);

		// The levels keep the sound off.
		Player.Click (0);
		Assert.Equal (1, Application.loadedLevel);
		Assert.Equal (0, AudioListener.volume);
	}

	[Fact]
	public void ShareAndMoreGamesOpenTheirAddresses () {
		Player.Load (0);
		Player.Click (3);
		Assert.Contains ("sharer", Application.openedURL);
		Player.Click (20);
		Assert.Contains ("developer", Application.openedURL);
	}

	[Fact]
	public void QuitDialogNoReturnsYesQuits () {
		// quitAsked is static and outlives earlier tests, so it starts cleared here.
		Application.quitAsked = false;
		Player.Load (0);
		GameObject board = GameObject.Find ("LeaderBoard");
		Player.Click (10);
		Assert.False (board.activeSelf);
		Player.Click (5);
		Assert.True (board.activeSelf);
		Assert.False (Application.quitAsked);
		Example.Play ("key Escape");
		// Escape must have drawn style 4, or Click throws; pressing it quits.
		Player.Click (4);
		Assert.True (Application.quitAsked);
	}
}

public class LevelTests {

	[Fact]
	public void BystanderStaysIdle () {
		Player.Load (1);
		Example.Play ("wait 1");
		Assert.True (Player.Idle ("Bystander"));
	}

	[Fact]
	public void PassengerBoardsOnlyWhenStoppedInTheTrigger () {
		Player.Load (1);
		Transform ape = Player.Find ("Ape TukTuk"), person = Player.Find ("Model_Sidekick");
		Vector3 start = person.position;
		Example.Play ("drive Pick1");
		// Still at 10 m/s, the rickshaw rolls 2 m past Pick1 in these 10 frames without any
		// OnTriggerExit, yet the passenger stays put.
		Example.Play ("wait 0.2");
		Assert.Equal (start, person.position);
		Example.Play ("stop");
		Assert.True (GameObject.Find ("Model_Sidekick").GetComponent<Animator> ().GetBool ("Walkbool"));
		Assert.Equal (Quaternion.LookRotation (Player.Find ("Seat").position - person.position), person.rotation);
		Example.Play ("wait 3");
		Assert.Equal (ape, person.parent);
		Example.Play ("drive Drop2");
		// A rider is a child of the rickshaw, so the snap onto Drop2 carries it along on the seat.
		Assert.Equal (Player.Find ("Seat").position, person.position);

		// Leaving the trigger before slowing down picks nobody up.
		Player.Load (1);
		person = Player.Find ("Model_Sidekick");
		Example.Play ("drive Pick1");
		// The second Drive sends OnTriggerExit for Pick1 while still moving, so only passenger 2
		// boards.
		Example.Play ("drive Pick2");
		Example.Play ("stop");
		Example.Play ("wait 2");
		Assert.Equal (start, person.position);
		Assert.Equal (Player.Find ("Ape TukTuk"), Player.Find ("Model_Sidekick_Soldier").parent);
	}

	[Fact]
	public void DroppedPassengersWalkToTheirExitsAndStayIdle () {
		// Stopping at a drop-off with nobody aboard sends nobody out.
		Player.Load (1);
		Transform person = Player.Find ("Model_Sidekick");
		Vector3 start = person.position;
		Example.Play ("drive Drop1");
		Example.Play ("stop");
		Example.Play ("wait 2");
		Assert.Equal (start, person.position);

		foreach (string line in new[] { "drive Pick1", "stop", "wait 2", "drive Drop1", "stop" }) {
			Example.Play (line);
		}
		Assert.Equal (Quaternion.LookRotation (Player.Find ("Exit1").position - person.position), person.rotation);
		// At Drop1 the seat is at (20, 1, 59), about 3.3 m from Exit1 at (23, 0, 60).
		Example.Play ("wait 2.5");
		Assert.Null (person.parent);
		Assert.Equal (Player.Find ("Exit1").position, person.position);
		Assert.True (Player.Idle ("Model_Sidekick"));

		// A second passenger in the restarted level; the first one waits at its stop.
		Player.Click (13);
		Player.Deliver (2);
		Assert.Equal (Player.Find ("Exit2").position, Player.Find ("Model_Sidekick_Soldier").position);
		Assert.True (Player.Idle ("Model_Sidekick_Soldier"));
		// The restart built fresh objects, so Find returns a new Model_Sidekick at its built
		// position.
		Assert.Equal (start, Player.Find ("Model_Sidekick").position);
	}

	[Fact]
	public void ArrowPointsAtPickUpThenDropOff () {
		Player.Load (1);
		Transform arrow = Player.Find ("Arrow");
		Assert.Equal (Quaternion.LookRotation (Player.Find ("Pick1").position - arrow.position), arrow.rotation);
		Example.Play ("drive Pick1");
		Example.Play ("stop");
		Assert.Equal (Quaternion.LookRotation (Player.Find ("Drop1").position - arrow.position), arrow.rotation);
	}

	[Fact]
	public void PauseStopsTimeAndShowsInterstitialAfterResume () {
		Player.Load (2);
		InterstitialAd.shown = false;
		// A time scale of 0 makes Time.deltaTime 0, so nothing driven by it moves while paused.
		Example.Play ("key Escape");
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (0, AudioListener.volume);
		Assert.True (BannerView.showing);
		Assert.False (InterstitialAd.shown);
		Player.Click (14);
		Assert.Equal (1, Time.timeScale);
		Player.Click (16);
		Assert.True (InterstitialAd.shown);
		GameObject ape = GameObject.Find ("Ape TukTuk");
		Player.Click (13);
		Assert.Equal (2, Application.loadedLevel);
		Assert.NotSame (ape, GameObject.Find ("Ape TukTuk"));
		Example.Play ("key Escape");
		Player.Click (12);
		Assert.Equal (0, Application.loadedLevel);
		Assert.NotNull (GameObject.Find ("Menu"));
	}

	[Fact]
	public void DeliveryCompletesTheLevel () {
		// PlayerPrefs is static and shared with other tests, so this is reset first.
		PlayerPrefs.SetInt ("LevelClear", 0);
		Player.Load (1);
		Player.Deliver (1);
		Assert.Contains (Engine.textures, t => t.name == "CompleteDialogBG");
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (1, PlayerPrefs.GetInt ("LevelClear"));
		Player.Click (15);
		Assert.Equal (2, Application.loadedLevel);

		// The last level has no next one.
		Player.Load (7);
		Player.Deliver (1);
		// Engine.buttons holds only the last frame's buttons, so no key 15 means no next button
		// was drawn.
		Assert.DoesNotContain (15, Engine.buttons.Keys);
		Player.Click (12);
		Assert.Equal (0, Application.loadedLevel);
	}
}

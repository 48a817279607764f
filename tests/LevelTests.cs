/*
 * Drives a loaded level through Play's helpers and checks what the level scripts leave behind:
 * time scale, which canvases and player components are on, saved PlayerPrefs values and the lines
 * in Host.screen. Most tests start a fresh session with Load, wait out the briefing with Brief,
 * then press keys or call GUIController's button methods. Scene loads requested through
 * Application.LoadLevel take effect at the end of a frame, so each button call is followed by a
 * frame before loadedLevel is read.
 */
using UnityEngine;
using Xunit;
using static Play;

/// <summary>
/// In a level: GUIController's canvas side, GameManager and LevelInfo, jobs 8 to 15.
/// </summary>
public class LevelTests
{
	[Fact]
	public void Job8_PAndRPauseAndResume ()
	{
		Load (1);
		Brief ();
		// A press held over three frames pauses once, so R brings back the speed before it.
		Press (KeyCode.P);
		Press (KeyCode.P);
		Press (KeyCode.P);
		Assert.Equal (0f, Time.timeScale);
		Assert.False (Get<FPSInputController> ("Player").enabled);
		Assert.True (Active ("ResumeCanvas"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Pause"));
		Press (KeyCode.R);
		Assert.Equal (1f, Time.timeScale);
		Assert.True (Get<FPSInputController> ("Player").enabled);
		Assert.False (Active ("ResumeCanvas"));
		// So does a second press while paused.
		Press (KeyCode.P);
		// The frame with no key pressed keeps the two P presses apart, so the second arrives while
		// time scale is already 0, and R must still bring back 1.
		Frames (1);
		Press (KeyCode.P);
		Press (KeyCode.R);
		Assert.Equal (1f, Time.timeScale);
	}

	[Fact]
	public void Job9_LevelEndButtonsLoadTheirScenes ()
	{
		// Each index from 1 to the one before the last is loaded fresh and must lead to the next
		// one; the loop leaves the last scene, "TheEnd", loaded for the replay buttons.
		for (int i = 1; i < Scenes.names.Length - 1; i++) {
			Load (i);
			Get<GUIController> ("GUIController").NextLevel ();
			Frames (1);
			Assert.Equal (i + 1, Application.loadedLevel);
		}
		GameObject before = GameObject.Find ("GameManager");
		Get<GUIController> ("GUIController").ReplayL ();
		Frames (1);
		// The GameManager found before the call converts to false once destroyed, which proves a
		// reload happened even though the scene name stays the same.
		Assert.False (before);
		Assert.Equal ("TheEnd", Application.loadedLevelName);
		before = GameObject.Find ("GameManager");
		Get<GUIController> ("GUIController").Replay ();
		Frames (1);
		Assert.False (before);
		Assert.Equal ("TheEnd", Application.loadedLevelName);
		Get<GUIController> ("GUIController").MainMenue ();
		Frames (1);
		Assert.Equal ("Start", Application.loadedLevelName);
	}

	[Fact]
	public void Job10_BriefingShowsTheLevelAndAnyKeyStartsPlay ()
	{
		Load (2);
		Frames (15);
		Assert.True (Shows ("There are Seven Zombies in this level."));
		Assert.Equal (0f, Time.timeScale);
		Press (KeyCode.Space);
		Frames (1);
		Assert.False (Shows ("Seven Zombies"));
		Assert.Equal (1f, Time.timeScale);
		Assert.False (Get<FPSInputController> ("Player").blockInput);
		Assert.False (Get<GameManager> ("GameManager").infoStop);
	}

	[Fact]
	public void Job11_LevelStartFreezesAndReadsTheSettings ()
	{
		// Reset and Open are called apart, instead of Load, so the settings and the 1000-pixel
		// width set in between are in place when level 2 starts; the width goes back to 1280 right
		// after.
		Reset ();
		PlayerPrefs.SetFloat ("Level2SteadyAimTime", 25f);
		PlayerPrefs.SetString ("Music", "OFF");
		PlayerPrefs.SetString ("Sound", "OFF");
		Screen.width = 1000;
		Open (2);
		Screen.width = 1280;
		Assert.Equal (0f, Time.timeScale);
		Assert.True (Get<FPSInputController> ("Player").blockInput);
		Assert.Equal (25f, Get<FPSInputController> ("Player").steadyAimTime);
		Assert.False (Get<AudioSource> ("GameManager").isPlaying);
		Assert.False (Get<AudioListener> ("Camera").enabled);
		Assert.Equal (24, Get<GameManager> ("GameManager").pauseMenuSkin.label.fontSize);

		Load (1);
		Assert.Equal (60f, Get<FPSInputController> ("Player").steadyAimTime);
		Assert.True (Get<AudioSource> ("GameManager").isPlaying);
		Assert.True (Get<AudioListener> ("Camera").enabled);
	}

	// A menu that GameManager opened: N, then Y, replays; M, then Y, goes to the main menu; U
	// backs out of either.
	static void Confirm (System.Action open)
	{
		open ();
		Press (KeyCode.M);
		Frames (1);
		Assert.True (Shows ("ARE YOU SURE ?"));
		Press (KeyCode.U);
		Frames (1);
		Assert.False (Shows ("ARE YOU SURE ?"));
		GameObject before = GameObject.Find ("GameManager");
		Press (KeyCode.N);
		Press (KeyCode.Y);
		Assert.False (before);
		Assert.Equal (2, Application.loadedLevel);

		// The replay shows the briefing again, so it must be dismissed before the menu can be
		// reopened.
		Brief ();
		open ();
		Press (KeyCode.M);
		Press (KeyCode.Y);
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void Job12_EscapeOpensThePauseMenu ()
	{
		Load (2);
		Frames (15);
		Press (KeyCode.Escape);
		Assert.False (Shows ("pause dialogue"));
		Press (KeyCode.Space);
		Press (KeyCode.Escape);
		Assert.Equal (0f, Time.timeScale);
		Assert.True (Shows ("pause dialogue"));
		Press (KeyCode.B);
		Assert.Equal (1f, Time.timeScale);
		// Once the menu has slid in, a touch on its first button resumes too.
		Press (KeyCode.Escape);
		Frames (15);
		// On the 1280 by 720 screen the click lands at 960, 266.4, where the slid-in menu's first
		// button sits.
		Host.Click (Screen.width * 0.75f, Screen.height * 0.37f);
		Frames (1);
		Assert.Equal (1f, Time.timeScale);
		Assert.False (Get<FPSInputController> ("Player").blockInput);
		Confirm (() => Press (KeyCode.Escape));
	}

	[Fact]
	public void Job13_GameOverMenuReplaysOrLeaves ()
	{
		Load (2, Level1 (2));
		Brief ();
		Confirm (() => {
			Get<PlayerManager> ("Player").zombieeHitDamage = 100;
			Get<PlayerManager> ("Player").GotHurt (true);
			Seconds (4.5f);
			Assert.True (Shows ("game over dialogue"));
		});
	}

	[Fact]
	public void Job14_LevelClearShowsResultsAndGoesOn ()
	{
		Load (1, Level1 (1));
		Brief ();
		KillAll ();
		Frames (1);
		// Clearing level 1 after KillAll's 3.5 seconds shows the result headings, saves 3 as
		// minTime_1, unlocks level 2 and raises the saved aim time from its default 60 to between
		// 146 and 147, which the screen shows too.
		Assert.True (Shows ("TARGET TIME") && Shows ("YOUR TIME") && Shows ("AIM TIME"));
		Assert.Contains ("3", Host.screen);
		Assert.Equal (2, PlayerPrefs.GetInt ("UnlockedLevel"));
		Assert.Equal (3, PlayerPrefs.GetInt ("minTime_1"));
		Assert.InRange (PlayerPrefs.GetFloat ("Level2SteadyAimTime"), 146f, 147f);
		Assert.Contains ("146", Host.screen);
		Press (KeyCode.B);
		Press (KeyCode.Y);
		Assert.Equal (2, Application.loadedLevel);

		Load (3, Level1 (3));
		Brief ();
		KillAll ();
		Frames (1);
		Assert.True (Shows ("Game Completed"));
		Assert.Equal (3, PlayerPrefs.GetInt ("minTime_3"));
		Press (KeyCode.B);
		Press (KeyCode.Y);
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void ClearBonusNeverGoesNegativeAndTheAimTimeOnlyGrows ()
	{
		Load (1, Level1 (1));
		Brief ();
		// With zombies doing no damage, 100 seconds pass before the clear, and the saved aim time
		// stays at its default 60 instead of dropping.
		Get<PlayerManager> ("Player").zombieeHitDamage = 0;
		Seconds (100f);
		KillAll ();
		Assert.Equal (60f, PlayerPrefs.GetFloat ("Level2SteadyAimTime"));

		Reset (Level1 (1));
		PlayerPrefs.SetFloat ("Level2SteadyAimTime", 500f);
		Open (1);
		Brief ();
		KillAll ();
		Assert.Equal (500f, PlayerPrefs.GetFloat ("Level2SteadyAimTime"));
	}

	[Fact]
	public void Job15_TimerShowsOnLevel3WhenNotEndless ()
	{
		// The replacement built by Scenes.Level(3, false) shows a 4 after 4.2 seconds of play; the
		// build-list level 3 shows none.
		Load (3, (3, () => Scenes.Level (3, false)));
		Brief ();
		Seconds (4.2f);
		Assert.Contains ("4", Host.screen);
		Load (3);
		Brief ();
		Seconds (4.2f);
		Assert.DoesNotContain ("4", Host.screen);
	}
}

/*
 * Checks the main menu scene, index 0, by calling GUIController's button methods directly and
 * reading which named objects GameObject.Find still finds, what PlayerPrefs holds and the state of
 * the menu's two audio sources. Settings chosen in one load are read back by a plain Host.Load(0)
 * and one frame, without Reset, so saved values carry over.
 */
using System;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>
/// The main menu, scene 0 "Start": jobs 1 to 7.
/// </summary>
public class MenuTests
{
	/// <summary>
	/// Looked up on every call, so after a reload the test talks to the current scene's controller.
	/// </summary>
	static GUIController Menu ()
	{
		return Get<GUIController> ("GUIController");
	}

	[Fact]
	public void Job1_NavigationSwapsTheCanvases ()
	{
		Load (0);
		Assert.True (Active ("StartCanvas"));
		Assert.False (Active ("PlayCanvas"));
		Menu ().StartGame ();
		Assert.True (Active ("PlayCanvas"));
		Assert.False (Active ("StartCanvas"));
		Menu ().Settings ();
		Assert.True (Active ("SettingsCanvas"));
		Menu ().Back ();
		Assert.True (Active ("StartCanvas"));
		Assert.False (Active ("SettingsCanvas"));
		Assert.False (Active ("PlayCanvas"));
	}

	[Fact]
	public void Job2_SoundAndMusicAreSavedAndReadBack ()
	{
		Load (0);
		Menu ().Settings ();
		Menu ().SoundOff ();
		Menu ().MusicOff ();
		Assert.Equal ("OFF", PlayerPrefs.GetString ("Sound"));
		Assert.Equal ("OFF", PlayerPrefs.GetString ("Music"));
		Assert.True (Active ("SoundOn"));
		Assert.False (Active ("SoundOff"));
		Assert.Equal (0f, Menu ().audio2.volume);

		// Reloading without Reset keeps the saved OFF values, so the new controller must start
		// with music stopped and audio2 at volume 0.
		Host.Load (0);
		Frames (1);
		Assert.False (Menu ().audio.isPlaying);
		Assert.Equal (0f, Menu ().audio2.volume);
		Menu ().Settings ();
		Menu ().SoundOn ();
		Menu ().MusicOn ();
		Assert.Equal ("ON", PlayerPrefs.GetString ("Sound"));
		Assert.Equal ("ON", PlayerPrefs.GetString ("Music"));
		Assert.True (Active ("SoundOff"));
		Assert.Equal (1f, Menu ().audio.volume);

		Host.Load (0);
		Frames (1);
		Assert.True (Menu ().audio.isPlaying);
		Assert.Equal (1f, Menu ().audio2.volume);
	}

	[Fact]
	public void Job3_ExitAsksThenQuits ()
	{
		Load (0);
		Menu ().ExitGame ();
		Assert.True (Active ("ExitPanel") && Active ("ExitYes") && Active ("ExitNo"));
		Menu ().ExitNo ();
		Assert.False (Active ("ExitPanel") || Active ("ExitYes") || Active ("ExitNo"));
		Assert.False (Host.quit);
		Menu ().ExitYes ();
		Assert.True (Host.quit);
	}

	[Fact]
	public void Job4_LevelButtonsLoadTheirScenes ()
	{
		(Action<GUIController>, string)[] buttons = {
			(m => m.Practice (), "Practice"), (m => m.Desert (), "Desert"), (m => m.DesertNight (), "DesertNight"),
			(m => m.night (), "night"), (m => m.night1 (), "night1"), (m => m.Instantiator1 (), "ZombieInstantiator"),
			(m => m.Instantiator2 (), "ZombieInstantiator1"), (m => m.Instantiator3 (), "ZombieInstantiator2"),
			(m => m.Instantiator4 (), "ZombieInstantiator3"), (m => m.Instantiator5 (), "ZombieInstantiator5"),
			(m => m.Instantiator8 (), "ZombieInstantiator8"), (m => m.TheEnd (), "TheEnd")
		};
		// Every button gets a fresh Load(0), since each press leaves the menu; the frame lets the
		// load happen, and the scene is compared by name.
		foreach ((Action<GUIController> press, string scene) in buttons) {
			Load (0);
			press (Menu ());
			Frames (1);
			Assert.Equal (scene, Application.loadedLevelName);
		}

		Load (0);
		Menu ().MoreApps ();
		Assert.Equal ("https://play.google.com/store/apps/dev?id=DEVELOPER_ID", Host.openedUrl);
		// lastShot is cleared before each button, so the assert sees a clip played by that button
		// and not an earlier one.
		Menu ().audio.lastShot = null;
		Menu ().Rate ();
		Assert.Same (Menu ().selectFX, Menu ().audio.lastShot);
		Menu ().audio.lastShot = null;
		Menu ().Locked ();
		Assert.Same (Menu ().selectFX, Menu ().audio.lastShot);
	}

	[Fact]
	public void Job5_ClearedLevelsAreUnlocked ()
	{
		Reset ();
		// A saved 3 must unlock DesertNight while night stays behind its lock.
		PlayerPrefs.SetInt ("LevelCleared22", 3);
		Open (0);
		Menu ().StartGame ();
		Assert.True (Active ("DesertNightButton"));
		Assert.False (Active ("DesertNightLock"));
		Assert.False (Active ("nightButton"));
		Assert.True (Active ("nightLock"));
	}

	[Fact]
	public void Job6_ResetLocksTheLevelsAgain ()
	{
		Reset ();
		PlayerPrefs.SetInt ("LevelCleared22", 3);
		Open (0);
		// The two frames give the reset time to take effect before StartGame lays out the buttons;
		// afterwards even Practice is locked and the saved value is 0.
		Menu ().Reset ();
		Frames (2);
		Menu ().StartGame ();
		Assert.Equal (0, PlayerPrefs.GetInt ("LevelCleared22"));
		Assert.False (Active ("PracticeButton"));
		Assert.True (Active ("PracticeLock"));
	}

	[Fact]
	public void Job7_AnyKeyContinues ()
	{
		Load (0);
		Assert.False (Active ("ADs"));
		// P also makes the menu's GUIController pause, which finds no player there.
		Press (KeyCode.P);
		Assert.True (Active ("ADs"));
		Assert.False (Active ("DB"));
	}
}

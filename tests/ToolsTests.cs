/*
 * Runs small components through the Play harness and checks the global state they change: time
 * scale, the loaded level, files on disk, a material value and the log. Several tests clear shared
 * static state such as Host or Warning.logged before acting.
 */
using System;
using System.IO;
using RootMotion;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>
/// The small tools: jobs 26 to 31.
/// </summary>
public class ToolsTests
{
	[Fact]
	public void Job26_CheckFreezesAndRestoresTime ()
	{
		Custom (() => Scenes.Make ("Check").AddComponent<check> ());
		Press (KeyCode.P);
		Assert.Equal (0f, Time.timeScale);
		Assert.Equal (0f, Time.fixedDeltaTime);
		Press (KeyCode.L);
		Assert.Equal (1f, Time.timeScale);
		Assert.Equal (0.02f, Time.fixedDeltaTime);
	}

	[Fact]
	public void Job27_LoadingLoadsTheSavedLevel ()
	{
		Reset ();
		Host.AddScene ("Loading", () => Scenes.Make ("Loading").AddComponent<loading> ());
		// The saved level number 2 is expected to open the scene named Desert.
		PlayerPrefs.SetInt ("LevelTOload", 2);
		Open (Scenes.names.Length);
		Assert.Equal ("Desert", Application.loadedLevelName);
	}

	[Fact]
	public void Job28_FSavesNumberedScreenshots ()
	{
		string directory = Directory.CreateTempSubdirectory ().FullName;
		string before = Environment.CurrentDirectory;
		// Screenshots land in the working directory, so it points at a temporary folder and is
		// restored and deleted in finally.
		Environment.CurrentDirectory = directory;
		try {
			Custom (() => Scenes.Make ("Screenshot").AddComponent<takeScreenshot> ());
			Press (KeyCode.F);
			// A frame between presses lets the counter name the files 1 and 2.
			Frames (1);
			Press (KeyCode.F);
			Assert.True (File.Exists ("Screenshot1.png"));
			Assert.True (File.Exists ("Screenshot2.png"));
			Assert.False (File.Exists ("Screenshot3.png"));
		} finally {
			Environment.CurrentDirectory = before;
			Directory.Delete (directory, true);
		}
	}

	[Fact]
	public void Job29_BlurSizeIsSetOnTheMaterial ()
	{
		Renderer renderer = null;
		Custom (() => {
			GameObject blur = Scenes.Make ("Blur");
			renderer = blur.AddComponent<Renderer> ();
			blur.AddComponent<BlurControl> ();
		});
		Assert.Equal (3f, renderer.material.GetFloat ("_blurSizeXY"));
	}

	static void Same (Quaternion expected, Quaternion actual)
	{
		// q and -q are the same rotation, so the absolute dot product must be near 1.
		float dot = expected.x * actual.x + expected.y * actual.y + expected.z * actual.z + expected.w * actual.w;
		Assert.InRange (Math.Abs (dot), 0.9999f, 1.0001f);
	}

	[Fact]
	public void Job30_QuaToolsRotateAroundTheAxisAndConvertBack ()
	{
		Vector3 forward = new Vector3 (0f, 0f, 1f);
		Vector3 right = new Vector3 (1f, 0f, 0f);
		Vector3 up = new Vector3 (0f, 1f, 0f);
		Same (Quaternion.AngleAxis (90f, up), QuaTools.FromToAroundAxis (forward, right, up));
		Same (Quaternion.AngleAxis (-90f, up), QuaTools.FromToAroundAxis (right, forward, up));
		// Flipping the axis to down still gives +90 about up.
		Same (Quaternion.AngleAxis (90f, up), QuaTools.FromToAroundAxis (forward, right, new Vector3 (0f, -1f, 0f)));

		Quaternion local = Quaternion.AngleAxis (30f, right);
		Quaternion rotation = Quaternion.AngleAxis (70f, new Vector3 (1f, 2f, 3f));
		// Applying the conversion built from local and rotation back to rotation must return
		// local.
		Same (local, QuaTools.ConvertAxis (rotation, QuaTools.GetAxisConvert (local, rotation)));
	}

	[Fact]
	public void Job31_WarningLogsOnceAndOnlyInPlayMode ()
	{
		Host.Reset ();
		Warning.logged = false;
		string got = null;
		// Outside play mode nothing is logged unless the third argument is true. After that,
		// logged blocks later messages.
		Warning.Log ("edit mode", message => got = message);
		Assert.Null (got);
		Warning.Log ("asked", message => got = message, true);
		Assert.Equal ("asked", got);
		Warning.Log ("again", message => got = message, true);
		Assert.Equal ("asked", got);

		Load (0);
		Warning.logged = false;
		// In play mode the Transform overload prefixes "Warning: " and logs only once.
		Warning.Log ("in play", (Transform)null);
		Warning.Log ("twice", (Transform)null);
		Assert.Equal (new[] { "Warning: in play" }, Host.log);
	}
}

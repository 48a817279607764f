using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does Unity's part for one session: the main menu, Practice cleared with shots, then Desert,
/// paused and resumed, until the zombies win. Every value printed is the scripts' own.
/// </summary>
public static class Program
{
	const float step = 0.05f;

	public static void Main ()
	{
		Scenes.Register ();
		Host.Load (0);
		Loaded ();
		Frames (1);
		GUIController menu = GameObject.Find ("GUIController").GetComponent<GUIController> ();
		menu.Settings ();
		menu.MusicOff ();
		Print ("Settings: music off");
		menu.Back ();
		menu.StartGame ();
		menu.Practice ();
		Frames (1);

		Briefing ();
		int shot = 0;
		foreach (GameObject zombie in GameObject.FindGameObjectsWithTag ("zombiee")) {
			// A head shot kills; the others take three body hits from the gun.
			for (int i = 0; i < (shot % 2 == 0 ? 1 : 3); i++) {
				zombie.GetComponent<JillPractice> ().GotHit (Scenes.Hit (zombie, shot % 2 == 0 ? "Head" : "Body"), Scenes.Bullet ("Player_Bullet_Gun"));
			}
			Frames (10);
			Console.WriteLine ("Kill: " + GameObject.Find ("Kill").GetComponent<Text> ().text);
			shot++;
		}
		Host.Run (4f, step);
		Print ("Level cleared, the level-clear canvas is " + (GameObject.Find ("GUICanvas") ? "up" : "down"));
		GameObject.Find ("GUIController").GetComponent<GUIController> ().NextLevel ();
		Frames (1);

		Briefing ();
		Host.Press (KeyCode.P);
		Frames (1);
		Print ("P: time scale " + Time.timeScale + ", resume canvas " + (GameObject.Find ("ResumeCanvas") ? "up" : "down"));
		Host.Press (KeyCode.R);
		Frames (1);
		Console.WriteLine ("R: time scale " + Time.timeScale);
		PlayerManager player = GameObject.Find ("Player").GetComponent<PlayerManager> ();
		while (!GameObject.Find ("GameOverCanvas") && Time.time < 300f) {
			int health = player.playerHealth;
			Frames (1);
			if (player.playerHealth != health) {
				Console.WriteLine ("The zombies reach the player: health " + player.playerHealth);
			}
		}
		Print ("Game over");
	}

	static void Frames (int count)
	{
		for (int i = 0; i < count; i++) {
			string level = Application.loadedLevelName;
			Host.Frame (step);
			if (Application.loadedLevelName != level) {
				Loaded ();
			}
		}
	}

	static void Loaded ()
	{
		Console.WriteLine ("== Scene " + Application.loadedLevel + " \"" + Application.loadedLevelName + "\" loaded");
	}

	// Waits for the briefing box to slide in, prints it and dismisses it with a key.
	static void Briefing ()
	{
		Frames (15);
		Print ("Briefing");
		Host.Press (KeyCode.Space);
		Frames (2);
	}

	// What the screen shows and the settings saved so far.
	static void Print (string title)
	{
		Console.WriteLine ("-- " + title);
		foreach (string line in Host.screen.Where (l => !l.StartsWith ("[")).Distinct ()) {
			Console.WriteLine ("   " + line.Replace ("\n", "\n   "));
		}
		Console.WriteLine ("   saved: " + string.Join (", ", Host.SavedPrefs ().Select (p => p.Key + "=" + p.Value)));
	}
}

using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// The host's part for the tests: scenes made by the example's Scenes, frames stepped, keys pressed.
/// </summary>
public static class Play
{
	public const float step = 0.05f;

	// A new session on the build list, with any scene replaced by the given builders.
	public static void Reset (params (int, Action)[] replaced)
	{
		Host.Reset ();
		Scenes.Register ();
		foreach ((int scene, Action build) in replaced) {
			Host.AddScene (Scenes.names [scene], build);
		}
	}

	public static void Open (int index)
	{
		Host.Load (index);
		Host.Frame (step);
	}

	public static void Load (int index, params (int, Action)[] replaced)
	{
		Reset (replaced);
		Open (index);
	}

	// A scene of its own after the build list.
	public static void Custom (Action build)
	{
		Reset ();
		Host.AddScene ("Custom", build);
		Open (Scenes.names.Length);
	}

	// At that build index, the content of another level with Level_1_Conditions for its rules.
	public static (int, Action) Level1 (int index, int content = 2)
	{
		return (index, () => {
			Level_1_Conditions rules = Scenes.Level (content, false).AddComponent<Level_1_Conditions> ();
			rules.isZombie = true;
			rules.alarmTriggeringEnemies = new MarineTroopHitDownToRun[0];
			rules.deadTex = Scenes.Texture ("zombies killed you");
			rules.gameOverTex = Scenes.Texture ("wasted");
		});
	}

	// Shoots every zombie in the head and waits until they are gone.
	public static void KillAll (string tag = "Zombie")
	{
		foreach (GameObject zombie in GameObject.FindGameObjectsWithTag (tag)) {
			Shoot (zombie, "Head");
		}
		Seconds (3.5f);
	}

	public static void Frames (int count)
	{
		for (int i = 0; i < count; i++) {
			Host.Frame (step);
		}
	}

	public static void Seconds (float seconds)
	{
		Host.Run (seconds, step);
	}

	public static void Press (KeyCode key)
	{
		Host.Press (key);
		Host.Frame (step);
	}

	// Waits for the briefing box and dismisses it with a key.
	public static void Brief ()
	{
		Frames (15);
		Press (KeyCode.Space);
	}

	public static T Get<T> (string name) where T : Component
	{
		return GameObject.Find (name).GetComponent<T> ();
	}

	public static bool Shows (string text)
	{
		return Host.screen.Any (line => line.Contains (text));
	}

	public static bool Active (string name)
	{
		return GameObject.Find (name);
	}

	// Shoots the zombie with the gun, as the gun's raycast would deliver it.
	public static void Shoot (GameObject zombie, string part, string bullet = "Player_Bullet_Gun")
	{
		RaycastHit hit = Scenes.Hit (zombie, part);
		Collider collider = Scenes.Bullet (bullet);
		ZombieeManager manager = zombie.GetComponent<ZombieeManager> ();
		if (manager) {
			manager.GotHit (hit, collider);
		} else {
			zombie.GetComponent<JillPractice> ().GotHit (hit, collider);
		}
	}
}

/*
 * Builds levels with particular rule components and checks when each declares a win or a loss,
 * mostly through the texts on Host.screen, saved PlayerPrefs and which canvases are active.
 * Builders such as Practice and Level3 replace a build-list scene through Play.Reset, and Enemies
 * adds tagged enemies with their behaviours to a level without zombies. Deadlines are checked on
 * both sides, once just short and once just past, since Play steps time in 0.05-second frames.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>
/// Win and lose rules, jobs 16 to 20, and the cases they rest on.
/// </summary>
public class RulesTests
{
	// Practice with Practice_Level_conditions, an alarm and a marine whose hit-down raises it.
	static (int, System.Action) Practice ()
	{
		// The marine's behaviour starts disabled; enabling it later is what raises the alarm in
		// PracticeLosesOnEmptyGunsAndOnTheAlarm.
		return (1, () => {
			Practice_Level_conditions rules = Scenes.Level (1, false).AddComponent<Practice_Level_conditions> ();
			rules.isZombie = true;
			rules.gameOverTex = Scenes.Texture ("wasted");
			rules.alarmFX = new AudioClip ("alarm");
			GameObject alarm = Scenes.Make ("Alarm");
			alarm.tag = "Alarm";
			alarm.AddComponent<AudioSource> ();
			rules.alarmTriggeringEnemies = new[] { Scenes.Make ("Marine").AddComponent<MarineTroopHitDownToRun> () };
			rules.alarmTriggeringEnemies [0].enabled = false;
		});
	}

	// Enemies tagged "Enemy" on a level with no zombies (content 0), each with its behaviours.
	static void Enemies (int count)
	{
		// Each enemy keeps EnemyManager on its root and its behaviours on a child named AI, with
		// the runner off so tests can switch it on; Runner looks in children for that reason.
		Scenes.Level (0, false);
		for (int i = 0; i < count; i++) {
			GameObject enemy = Scenes.Make ("Enemy" + i);
			enemy.tag = "Enemy";
			enemy.AddComponent<EnemyManager> ();
			GameObject ai = Scenes.Make ("AI", enemy.transform);
			ai.AddComponent<MarineTroopHitDownToRun> ().enabled = false;
			ai.AddComponent<PatrolBehavior> ();
		}
	}

	static (int, System.Action) Level3 ()
	{
		return (3, () => {
			Enemies (2);
			Level_3_Conditions rules = GameObject.Find ("GameManager").AddComponent<Level_3_Conditions> ();
			rules.gamePlaySkin = Scenes.Skin ();
			rules.gameOverTex = Scenes.Texture ("wasted");
			rules.winningSparks = Host.Prefab ("Sparks");
			rules.winningSparks.tag = "Sparks";
			rules.winningSparks.AddComponent<AudioSource> ();
			rules.winningFireworks = Host.Prefab ("Fireworks");
			rules.winningFireworks.tag = "Fireworks";
			rules.winningFireworks.AddComponent<AudioSource> ();
			rules.sparkPoints = new[] { Scenes.Make ("Spark1").transform, Scenes.Make ("Spark2").transform };
			rules.fireworkPoints = new[] { Scenes.Make ("Firework1").transform };
		});
	}

	static MarineTroopHitDownToRun Runner (int enemy)
	{
		return GameObject.Find ("Enemy" + enemy).GetComponentInChildren<MarineTroopHitDownToRun> ();
	}

	// Lets the zombies reach the player, each attack deadly.
	static void ZombiesKillThePlayer ()
	{
		Get<PlayerManager> ("Player").zombieeHitDamage = 100;
		// Health is polled each frame under a 30-second cap, and one more frame lets the rules
		// react to the death.
		while (Get<PlayerManager> ("Player").playerHealth > 0 && Time.time < 30f) {
			Frames (1);
		}
		Frames (1);
	}

	static void EmptyGuns ()
	{
		Get<PlayerManager> ("Player").m24_Gun_Empty = true;
		Get<PlayerManager> ("Player").m24_Semi_Empty = true;
	}

	[Fact]
	public void Job16_PracticeClearsWhenEveryZombieIsGone ()
	{
		Load (1, Practice ());
		Brief ();
		KillAll ("zombiee");
		Frames (1);
		Assert.True (Shows ("level clear dialogue"));
		Assert.Equal (2, PlayerPrefs.GetInt ("UnlockedLevel"));
	}

	[Fact]
	public void PracticeLosesOnEmptyGunsAndOnTheAlarm ()
	{
		Load (1, Practice ());
		Brief ();
		EmptyGuns ();
		// Empty guns bring no loss at 5.9 seconds but "wasted" by 6.1, and the game over dialogue
		// 4 seconds later.
		Seconds (5.9f);
		Assert.False (Shows ("wasted"));
		Seconds (0.2f);
		Assert.True (Shows ("wasted"));
		Seconds (4f);
		Assert.True (Shows ("game over dialogue"));

		Load (1, Practice ());
		Brief ();
		// Enabling the marine makes the alarm play its "alarm" clip on the next frame; "wasted"
		// follows about 5 seconds on.
		GameObject.Find ("Marine").GetComponent<MarineTroopHitDownToRun> ().enabled = true;
		Frames (1);
		Assert.Equal ("alarm", Get<AudioSource> ("Alarm").lastShot.name);
		Seconds (4.9f);
		Assert.False (Shows ("wasted"));
		Seconds (0.2f);
		Assert.True (Shows ("wasted"));
	}

	[Fact]
	public void Job17_Level1LosesWhenTheZombiesKillThePlayer ()
	{
		Load (1, Level1 (1));
		Brief ();
		ZombiesKillThePlayer ();
		Assert.True (Shows ("zombies killed you"));
		Assert.Equal (0.5f, Time.timeScale);
		Seconds (4.1f);
		Assert.True (Shows ("game over dialogue"));
	}

	[Fact]
	public void EmptyGunsTurnIntoAClearWhenTheLastEnemyDiesWithinSixSeconds ()
	{
		Load (1, Level1 (1));
		Brief ();
		// KillAll's 3.5 seconds plus 3 more pass the six-second mark, yet the level clears without
		// "wasted", since the last zombie died within the six seconds.
		EmptyGuns ();
		KillAll ();
		Seconds (3f);
		Assert.True (Shows ("level clear dialogue"));
		Assert.False (Shows ("wasted"));
	}

	[Fact]
	public void Job18_Level2SwitchesTheOtherEnemiesInTurn ()
	{
		Load (2, (2, () => {
			Enemies (3);
			GameObject.Find ("GameManager").AddComponent<Level_2_Conditions> ();
		}));
		Brief ();
		// Runner 0 on starts the chain: runner 1 turns on between 7.9 and 8.1 seconds with its
		// PatrolBehavior off, and runner 2 within the next 3 seconds.
		Runner (0).enabled = true;
		Seconds (7.9f);
		Assert.False (Runner (1).enabled);
		Seconds (0.2f);
		Assert.True (Runner (1).enabled);
		Assert.False (GameObject.Find ("Enemy1").GetComponentInChildren<PatrolBehavior> ().enabled);
		Assert.False (Runner (2).enabled);
		Seconds (3f);
		Assert.True (Runner (2).enabled);
	}

	[Fact]
	public void Job19_Level3CelebratesThenClears ()
	{
		Load (3, Level3 ());
		Brief ();
		// A 47 on screen matches the sixty-second limit less the 12.4 seconds waited; marking both
		// enemies dead then brings two sparks, one per spark point, and one firework.
		Seconds (12.4f);
		Assert.Contains ("47", Host.screen);
		Get<EnemyManager> ("Enemy0").dead = true;
		Get<EnemyManager> ("Enemy1").dead = true;
		Frames (2);
		Assert.Equal (2, GameObject.FindGameObjectsWithTag ("Sparks").Length);
		Assert.Single (GameObject.FindGameObjectsWithTag ("Fireworks"));
		Seconds (3f);
		Assert.Single (GameObject.FindGameObjectsWithTag ("Fireworks"));
		Assert.False (Shows ("Game Completed"));
		Seconds (12f);
		Assert.True (Shows ("Game Completed"));

		// A win while the empty guns' six seconds run still celebrates first.
		Load (3, Level3 ());
		Brief ();
		// The win comes one frame after the guns empty; instead of a loss at six seconds, the
		// celebration runs and "Game Completed" appears between 10 and 16 seconds.
		EmptyGuns ();
		Frames (1);
		Get<EnemyManager> ("Enemy0").dead = true;
		Get<EnemyManager> ("Enemy1").dead = true;
		Seconds (10f);
		Assert.False (Shows ("Game Completed"));
		Seconds (6f);
		Assert.True (Shows ("Game Completed"));
	}

	[Fact]
	public void Level3IsLostAfterSixtySeconds ()
	{
		Load (3, Level3 ());
		Brief ();
		Seconds (59.9f);
		Assert.False (Shows ("wasted"));
		Seconds (0.2f);
		Assert.True (Shows ("wasted"));
	}

	[Fact]
	public void Job20_EndlessLevelClearsAtTheTargetKills ()
	{
		Load (1);
		Brief ();
		KillAll ("zombiee");
		Assert.Equal (2, PlayerPrefs.GetInt ("LevelCleared22"));
		Assert.True (Active ("GUICanvas"));
		Assert.False (Active ("MenuCanvas"));
		Assert.False (Active ("FPSmain"));
		Assert.False (Get<FPSInputController> ("Player").enabled);
	}

	[Fact]
	public void EndlessHeadshotLevelClearsAndStopsTheSpawners ()
	{
		Load (7);
		Brief ();
		Get<PlayerManager> ("Player").zombieeHitDamage = 0;
		Seconds (20.5f);
		foreach (GameObject zombie in GameObject.FindGameObjectsWithTag ("Zombie").Take (14)) {
			Shoot (zombie, "Head");
		}
		Frames (1);
		Assert.Equal ("14/15", Get<UnityEngine.UI.Text> ("Kill").text);
		Assert.False (Active ("GUICanvas"));
		KillAll ();
		Assert.True (Active ("GUICanvas"));
		Assert.False (Active ("JillSpawnPoint"));
		Seconds (20f);
		Assert.Empty (GameObject.FindGameObjectsWithTag ("Zombie"));
	}

	[Fact]
	public void EndlessSurvivalAndLevelCleared22OnlyMovingForward ()
	{
		// Level 7 with no head shots needed clears on opening: a saved 9 stays 9, a saved 3
		// becomes 8. Level 12 clears after 3 seconds of survival, not at 2.4 but by 3.1, and saves
		// 11.
		Reset ((7, () => Scenes.Level (7).GetComponent<LevelConditionsInfinite> ().TargetHeadShots = 0), (12, () => Scenes.Level (12).GetComponent<LevelConditionsInfinite> ().targetlevelTime = 3f));
		PlayerPrefs.SetInt ("LevelCleared22", 9);
		Open (7);
		Assert.Equal (9, PlayerPrefs.GetInt ("LevelCleared22"));
		PlayerPrefs.SetInt ("LevelCleared22", 3);
		Open (7);
		Assert.Equal (8, PlayerPrefs.GetInt ("LevelCleared22"));
		Open (12);
		Brief ();
		Seconds (2.4f);
		Assert.Contains ("2", Host.screen);
		Assert.False (Active ("GUICanvas"));
		Seconds (0.7f);
		Assert.True (Active ("GUICanvas"));
		Assert.Equal (11, PlayerPrefs.GetInt ("LevelCleared22"));

		// Dead before the target time, the player does not clear it.
		Open (12);
		Brief ();
		Get<PlayerManager> ("Player").zombieeHitDamage = 100;
		Get<PlayerManager> ("Player").GotHurt (true);
		Seconds (8f);
		Assert.True (Active ("GameOverCanvas"));
		Assert.False (Active ("GUICanvas"));
	}

	[Fact]
	public void EndlessDeathShowsDeadThenWastedThenGameOver ()
	{
		// The endless death shows the dead texture first, "wasted" in its place 2.1 seconds later,
		// then the GameOverCanvas after 2 more seconds.
		Load (2);
		Brief ();
		ZombiesKillThePlayer ();
		Assert.True (Shows ("zombies killed you"));
		Seconds (2.1f);
		Assert.True (Shows ("wasted"));
		Assert.False (Shows ("zombies killed you"));
		Assert.False (Active ("GameOverCanvas"));
		Seconds (2f);
		Assert.True (Active ("GameOverCanvas"));
		Assert.False (Shows ("wasted"));
	}
}

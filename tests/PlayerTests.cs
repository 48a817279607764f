/*
 * Exercises the player, zombies, spawners and bullets in built levels, feeding hits in directly
 * instead of through aiming: enemy bullets reach PlayerCollider as an OnTriggerEnter message,
 * Play.Shoot hands a RaycastHit and bullet collider to the target's GotHit, and GotHurt is called
 * by hand. Each test waits out the briefing, then steps time and checks health, the "Kill" text,
 * Animator flags and which objects remain.
 */
using UnityEngine;
using Xunit;
using static Play;

/// <summary>
/// The player, the zombies, the spawners and the bullets: jobs 21 to 25.
/// </summary>
public class PlayerTests
{
	static PlayerManager Player ()
	{
		return Get<PlayerManager> ("Player");
	}

	[Fact]
	public void Job21_PlayerTakesBulletsAndAttacks ()
	{
		Load (2);
		Brief ();
		// One Terrorist_Bullet takes health from 100 to 95, and the following frame lets the
		// screen show it; a GotHurt(true) then costs 10 more, leaving 85.
		GameObject.Find ("PlayerCollider").SendMessage ("OnTriggerEnter", Scenes.Bullet ("Terrorist_Bullet"));
		Frames (1);
		Assert.Equal (95, Player ().playerHealth);
		Assert.Contains ("95", Host.screen);
		Assert.Contains ("10", Host.screen);
		Assert.True (Shows ("hurt"));
		Player ().GotHurt (true);
		Assert.Equal (85, Player ().playerHealth);
	}

	[Fact]
	public void HealthStopsAtZeroAndOnlyEnemyBulletsHurt ()
	{
		Load (2);
		Brief ();
		GameObject.Find ("PlayerCollider").SendMessage ("OnTriggerEnter", Scenes.Bullet ("Player_Bullet_Gun"));
		Assert.Equal (100, Player ().playerHealth);
		// With damage 60 the first attack leaves 40 and turns the Animator off; the second would
		// reach minus 20, but health stops at 0 and the Animator is on again.
		Player ().zombieeHitDamage = 60;
		Player ().GotHurt (true);
		Assert.False (Player ().GetComponent<Animator> ().enabled);
		Player ().GotHurt (true);
		Assert.Equal (0, Player ().playerHealth);
		Assert.True (Player ().GetComponent<Animator> ().enabled);
	}

	[Fact]
	public void Job22_ZombieWalksAttacksAndDiesToAHeadShot ()
	{
		Load (2);
		Brief ();
		GameObject zombie = GameObject.Find ("Zombie0");
		float start = Vector3.Distance (zombie.transform.position, Vector3.zero);
		// The 30-second cap on game time keeps the loop finite if the zombie never comes within 12
		// units.
		while (Vector3.Distance (zombie.transform.position, Vector3.zero) > 12f && Time.time < 30f) {
			Frames (1);
		}
		Frames (1);
		Assert.True (start > 40f);
		Assert.True (zombie.GetComponent<Animator> ().GetBool ("Attack"));
		Seconds (1.6f);
		Assert.True (Player ().playerHealth < 100);

		Shoot (zombie, "Head");
		Assert.Equal (0, zombie.GetComponent<ZombieeManager> ().health);
		Assert.True (zombie.GetComponent<Animator> ().GetBool ("Death"));
		// A second head shot on a dead zombie adds no kill, so the counter stays at 1/7.
		Shoot (zombie, "Head");
		Assert.Equal ("1/7", Get<UnityEngine.UI.Text> ("Kill").text);
		Seconds (3f);
		Assert.True (zombie);
		Seconds (0.2f);
		Assert.False (zombie);

		GameObject.Find ("Zombie1").GetComponent<ZombieeManager> ().damage (100);
		GameObject.Find ("Zombie1").GetComponent<ZombieeManager> ().damage (100);
		Assert.Equal ("2/7", Get<UnityEngine.UI.Text> ("Kill").text);
	}

	[Fact]
	public void BodyHitsStopTheZombieAndTakeTheBulletsDamage ()
	{
		Load (2);
		Brief ();
		GameObject zombie = GameObject.Find ("Zombie0");
		ZombieeManager manager = zombie.GetComponent<ZombieeManager> ();
		// A Player_Bullet_Semi body hit costs 30, 100 to 70, while an Untagged collider costs
		// nothing; the hit also halts the zombie for the 10 frames, half a second, that follow.
		Shoot (zombie, "Body", "Player_Bullet_Semi");
		Assert.Equal (70, manager.health);
		Shoot (zombie, "Body", "Untagged");
		Assert.Equal (70, manager.health);
		Vector3 stopped = zombie.transform.position;
		Frames (10);
		Assert.Equal (stopped.z, zombie.transform.position.z);
		Seconds (1f);
		Assert.NotEqual (stopped.z, zombie.transform.position.z);
		Shoot (zombie, "Body");
		Shoot (zombie, "Body");
		Assert.Equal (0, manager.health);
		Assert.Equal ("1/7", Get<UnityEngine.UI.Text> ("Kill").text);
	}

	[Fact]
	public void ZombiesHurtNoOneOnceTheLevelIsCleared ()
	{
		Load (2);
		Brief ();
		// Switching on the GUICanvas by hand marks the level as cleared, and from then on 15
		// seconds of zombies leave the player's health at 100.
		Get<LevelConditionsInfinite> ("GameManager").GUICanvas.gameObject.SetActive (true);
		Seconds (15f);
		Assert.Equal (100, Player ().playerHealth);
	}

	[Fact]
	public void Job23_JillPatrolsAndDies ()
	{
		Load (1);
		Brief ();
		GameObject zombie = GameObject.Find ("Zombie0");
		float start = zombie.transform.position.x;
		Seconds (9.5f);
		float far = zombie.transform.position.x;
		Assert.True (far > start + 30f);
		Seconds (2f);
		Assert.True (zombie.transform.position.x < far);

		// Two body shots count no kill yet, so the Kill text is still null; the fourth makes 1/5.
		Shoot (zombie, "Body");
		Shoot (zombie, "Body");
		Assert.Null (Get<UnityEngine.UI.Text> ("Kill").text);
		Shoot (zombie, "Body");
		Shoot (zombie, "Body");
		Assert.Equal ("1/5", Get<UnityEngine.UI.Text> ("Kill").text);
		Seconds (3.2f);
		Assert.False (zombie);
		Shoot (GameObject.Find ("Zombie1"), "Head");
		Assert.Equal ("2/5", Get<UnityEngine.UI.Text> ("Kill").text);
	}

	[Fact]
	public void Job24_SpawnersSpawnEveryWaitUntilSwitchedOff ()
	{
		Load (6);
		Assert.Equal (5, GameObject.FindGameObjectsWithTag ("Zombie").Length);
		Brief ();
		Player ().zombieeHitDamage = 0;
		// With zombies harmless, level 6 goes from 5 zombies to 10 in 10.2 seconds; with
		// JillSpawnPoint off, the next 10.2 seconds add only 4.
		Seconds (10.2f);
		Assert.Equal (10, GameObject.FindGameObjectsWithTag ("Zombie").Length);
		GameObject.Find ("JillSpawnPoint").SetActive (false);
		Seconds (10.2f);
		Assert.Equal (14, GameObject.FindGameObjectsWithTag ("Zombie").Length);
	}

	[Fact]
	public void Job25_BulletLeavesOneImpactByTheTargetsTag ()
	{
		foreach ((string root, string head) in new[] { ("zombiee", "HEAD"), ("Zombie", "head"), ("Enemy", "Head") }) {
			GameObject zombie = null;
			PlayerBullet bullet = null;
			Custom (() => {
				zombie = Scenes.Make ("Target");
				zombie.tag = root;
				Scenes.Make ("Head", zombie.transform).AddComponent<Collider> ().tag = head;
				Scenes.Make ("Body", zombie.transform).AddComponent<Collider> ().tag = "Body";
				bullet = Scenes.Make ("Bullet").AddComponent<PlayerBullet> ();
				bullet.headHit = Host.Prefab ("HeadHit");
				bullet.headHit.tag = "HeadHit";
				bullet.otherHit = Host.Prefab ("OtherHit");
				bullet.otherHit.tag = "OtherHit";
			});
			// At z 30 the bullet has not reached the head hit and leaves no impact; at 41 it has,
			// and the body hit set afterwards adds neither a second HeadHit nor an OtherHit.
			bullet.SetDistance (Scenes.Hit (zombie, "Head"), true);
			bullet.transform.position = new Vector3 (0f, 0f, 30f);
			Frames (1);
			Assert.Null (GameObject.FindGameObjectWithTag ("HeadHit"));
			bullet.transform.position = new Vector3 (0f, 0f, 41f);
			Frames (1);
			bullet.SetDistance (Scenes.Hit (zombie, "Body"), true);
			Frames (1);
			Assert.Single (GameObject.FindGameObjectsWithTag ("HeadHit"));
			Assert.Null (GameObject.FindGameObjectWithTag ("OtherHit"));
		}
	}
}

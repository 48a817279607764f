using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Makes each scene's objects as its scene file would, with the scripts' fields set as the
/// inspector would. Art and sound are blank placeholders.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// The build list, in GUIController.NextLevel's order; the index is the build index.
	/// </summary>
	public static readonly string[] names = { "Start", "Practice", "Desert", "DesertNight", "night", "night1", "ZombieInstantiator", "ZombieInstantiator1", "ZombieInstantiator2", "ZombieInstantiator3", "ZombieInstantiator8", "ZombieInstantiator5", "TheEnd" };

	/// <summary>
	/// The target each briefing names: kills up to index 6, headshots to 10, then seconds.
	/// </summary>
	static readonly int[] targets = { 0, 5, 7, 10, 12, 12, 12, 15, 20, 25, 30, 100, 150 };

	public static void Register ()
	{
		Host.AddScene (names [0], Menu);
		for (int i = 1; i < names.Length; i++) {
			int index = i;
			Host.AddScene (names [i], () => Level (index));
		}
	}

	public static Texture2D Texture (string name)
	{
		return new Texture2D (1, 1) { name = name };
	}

	public static GUISkin Skin ()
	{
		GUISkin skin = new GUISkin ();
		skin.customStyles = new GUIStyle[13];
		for (int i = 0; i < skin.customStyles.Length; i++) {
			skin.customStyles [i] = new GUIStyle ();
		}
		return skin;
	}

	public static GameObject Make (string name, Transform parent = null, bool active = true)
	{
		GameObject o = new GameObject (name);
		o.transform.parent = parent;
		o.SetActive (active);
		return o;
	}

	static GUIController Controller ()
	{
		GameObject o = Make ("GUIController");
		GUIController controller = o.AddComponent<GUIController> ();
		controller.audio = o.AddComponent<AudioSource> ();
		controller.audio2 = Make ("Music", o.transform).AddComponent<AudioSource> ();
		controller.selectFX = new AudioClip ("select");
		return controller;
	}

	public static void Menu ()
	{
		GUIController controller = Controller ();
		controller.startcanvas = Make ("StartCanvas").AddComponent<Canvas> ();
		controller.playCanvas = Make ("PlayCanvas").AddComponent<Canvas> ();
		controller.settingsCanvas = Make ("SettingsCanvas", null, false);
		controller.soundOn = Make ("SoundOn", controller.settingsCanvas.transform);
		controller.soundOff = Make ("SoundOff", controller.settingsCanvas.transform);
		controller.musicOn = Make ("MusicOn", controller.settingsCanvas.transform);
		controller.musicOff = Make ("MusicOff", controller.settingsCanvas.transform);
		controller.p1 = Make ("ExitPanel", null, false);
		controller.p2 = Make ("ExitYes", null, false);
		controller.p3 = Make ("ExitNo", null, false);
		LevelsUnlocked levels = Make ("LevelsUnlocked").AddComponent<LevelsUnlocked> ();
		levels.levelbutton = new GameObject[names.Length - 1];
		levels.lockbutton = new GameObject[names.Length - 1];
		for (int i = 1; i < names.Length; i++) {
			levels.levelbutton [i - 1] = Make (names [i] + "Button", controller.playCanvas.transform, false);
			levels.lockbutton [i - 1] = Make (names [i] + "Lock", controller.playCanvas.transform);
		}
		TApContinue tap = Make ("TapToContinue").AddComponent<TApContinue> ();
		tap.ADsObect = Make ("ADs", null, false);
		tap.DB = Make ("DB");
	}

	public static GameObject Player ()
	{
		GameObject player = Make ("Player");
		player.tag = "Player";
		PlayerManager manager = player.AddComponent<PlayerManager> ();
		manager.gamePlaySkin = Skin ();
		manager.healthTex = Texture ("health");
		manager.criticalHealthTex = Texture ("critical health");
		manager.textureBG = Texture ("health background");
		manager.hurtTex = Texture ("hurt");
		manager.plus = Texture ("plus");
		player.AddComponent<FPSInputController> ();
		GunHanddle hands = player.AddComponent<GunHanddle> ();
		hands.CurrentGun = Make ("M24", player.transform).AddComponent<Gun> ();
		hands.CurrentGun.ammo = 10;
		player.AddComponent<AudioSource> ();
		player.AddComponent<Animator> ().enabled = false;
		Make ("Camera", player.transform).AddComponent<AudioListener> ();
		GameObject body = Make ("PlayerCollider", player.transform);
		body.AddComponent<PlayerCollider> ();
		body.AddComponent<Collider> ();
		return player;
	}

	/// <summary>
	/// A zombie with its head and body colliders; in Practice a patrolling JillPractice tagged
	/// "zombiee", elsewhere a ZombieeManager tagged "Zombie".
	/// </summary>
	public static GameObject Zombie (GameObject zombie, bool practice)
	{
		zombie.tag = practice ? "zombiee" : "Zombie";
		zombie.AddComponent<NavMeshAgent> ();
		zombie.AddComponent<Animator> ();
		Make ("Head", zombie.transform).AddComponent<Collider> ().tag = practice ? "HEAD" : "head";
		Make ("Body", zombie.transform).AddComponent<Collider> ().tag = "Body";
		if (practice) {
			JillPractice jill = zombie.AddComponent<JillPractice> ();
			jill.zombie = zombie;
			jill.patrolPoint1 = Make ("PatrolPoint1");
			jill.patrolPoint2 = Make ("PatrolPoint2");
			jill.patrolPoint1.transform.position = zombie.transform.position;
			jill.patrolPoint2.transform.position = zombie.transform.position + new Vector3 (40f, 0f, 0f);
		} else {
			zombie.AddComponent<ZombieeManager> ().enemy = zombie;
		}
		return zombie;
	}

	/// <summary>
	/// A shot as Unity's raycast would report it: on the zombie's "Head" or "Body" collider.
	/// </summary>
	public static RaycastHit Hit (GameObject zombie, string part)
	{
		return new RaycastHit { collider = zombie.transform.Find (part).GetComponent<Collider> (), distance = 40f };
	}

	public static Collider Bullet (string tag)
	{
		GameObject bullet = new GameObject ("Bullet");
		bullet.tag = tag;
		return bullet.AddComponent<Collider> ();
	}

	/// <summary>
	/// A level: the player, its HUD, the manager object with GameManager, LevelInfo and, in an
	/// endless level, LevelConditionsInfinite, the canvases and the zombies. Returns the manager
	/// object.
	/// </summary>
	public static GameObject Level (int index, bool infinite = true)
	{
		Player ();
		Make ("FPSmain");
		Make ("Kill").AddComponent<Text> ();

		GameObject o = Make ("GameManager");
		o.AddComponent<AudioSource> ();
		GameManager manager = o.AddComponent<GameManager> ();
		manager.isInfinite = infinite;
		manager.pauseMenuSkin = Skin ();
		manager.gamePlaySkin = Skin ();
		manager.pauseDialogue = Texture ("pause dialogue");
		manager.gameOverDialogue = Texture ("game over dialogue");
		manager.levelClearDialogue = Texture ("level clear dialogue");
		manager.dimScreenTex = Texture ("dim screen");
		LevelInfo info = o.AddComponent<LevelInfo> ();
		info.gamePlaySkin = manager.gamePlaySkin;
		info.levelInfoBox = Texture ("level info box");
		GUIController controller = Controller ();
		controller.resumeCanvas = Make ("ResumeCanvas", null, false).AddComponent<Canvas> ();
		if (infinite) {
			LevelConditionsInfinite rules = o.AddComponent<LevelConditionsInfinite> ();
			rules.mode = index <= 6 ? 4 : index <= 10 ? 3 : 5;
			rules.TargetDeaths = targets [index];
			rules.TargetHeadShots = targets [index];
			rules.targetlevelTime = targets [index];
			rules.gameplaySkin = manager.gamePlaySkin;
			rules.deadTex = Texture ("zombies killed you");
			rules.gameOverTex = Texture ("wasted");
			rules.pauseCanvas = Make ("MenuCanvas").AddComponent<Canvas> ();
			rules.GUICanvas = Make ("GUICanvas", null, false).AddComponent<Canvas> ();
			rules.gameEnd = Make ("GameOverCanvas", null, false).AddComponent<Canvas> ();
		}

		if (index <= 5) {
			for (int i = 0; i < targets [index]; i++) {
				GameObject zombie = Make ("Zombie" + i);
				zombie.transform.position = new Vector3 (i * 4f - 10f, 0f, 40f + i * 5f);
				Zombie (zombie, index == 1);
			}
		} else {
			string[] spawnPoints = { "JillSpawnPoint", "WhiteClownSpawnPoint", "GirlScoutSpawnPoint", "SurvivorSpawnPoint", "PrisnorSpawnPoint" };
			for (int i = 0; i < spawnPoints.Length; i++) {
				ZombieGenerator generator = Make (spawnPoints [i]).AddComponent<ZombieGenerator> ();
				generator.transform.position = new Vector3 (i * 10f - 20f, 0f, 60f);
				generator.enemy = Zombie (Host.Prefab ("Zombie"), false);
				generator.wait = 10f;
			}
		}
		return o;
	}
}

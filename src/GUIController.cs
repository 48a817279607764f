/*
 * Runs the menu and in-game interface. It switches the start, play, settings and resume canvases,
 * pauses and resumes on key or button, and loads scenes for level select, replay and next level.
 * Sound and music choices are held in the sound and music flags and saved to PlayerPrefs as "ON"
 * or "OFF" under "Sound" and "Music". Start reads them back only in build index 0. PauseGame and
 * ResumeGame share initialTimeScale, so a resume restores the speed saved by the last pause. Many
 * button handlers play selectFX on audio before acting.
 */
using UnityEngine;

public class GUIController : MonoBehaviour
{
	public string MoreUrl;
	public GameObject p1, p2, p3;

	public GameObject soundOff, soundOn, musicOff, musicOn;
	/// <summary>
	/// Written only by PauseGame. Before any pause it holds its default 0, and ResumeGame copies it
	/// into Time.timeScale as it stands.
	/// </summary>
	private float initialTimeScale;
	public Canvas resumeCanvas;
	public GameObject settingsCanvas;
	public Canvas playCanvas, startcanvas;
	/// <summary>
	/// Set from the saved settings in Start and by the toggle handlers; SoundSetting and
	/// MusicSetting branch on them and save them.
	/// </summary>
	private bool sound, music;
	public AudioClip  selectFX;
	public AudioClip backFX;
	public AudioClip menuMoveFX;
	public AudioClip dialogueMoveFX;
	public AudioClip mainMenuFX;
	/// <summary>
	/// audio plays every selectFX click and is enabled or disabled with the sound setting; audio2's
	/// volume, 1 or 0, is how the music setting is applied.
	/// </summary>
	public AudioSource audio, audio2;

	public static GUIController controller;

	public static GUIController Controller ()
	{
		if (controller == null) {
			controller = new GUIController ();
		}
		return controller;
	}


	void Start ()
	{

		if (Application.loadedLevel == 0) {
			startcanvas.gameObject.SetActive (true);
			playCanvas.gameObject.SetActive (false);
		}

		notAvailable = false;
		
		if (Application.loadedLevel == 0) {
			// Only a saved "OFF" turns a setting off; any other string, or a key never saved,
			// counts as on.
			if (PlayerPrefs.GetString ("Sound") != "OFF") {
				sound = true;
			} else {
				sound = false;
			}

			if (PlayerPrefs.GetString ("Music") != "OFF") {
				audio2.volume = 1;
				music = true;
				audio.Play ();
			} else {
				audio2.volume = 0;
				music = false;
				audio.Stop ();
			}
		}
		// In the scene named Start, the soundOn and musicOn buttons start hidden whatever was
		// saved.
		if (Application.loadedLevelName == "Start") {
			soundOn.SetActive (false);
			musicOn.SetActive (false);
		}
	}



	void Update ()
	{
		// GetKeyDown is true only on the frame the key goes down, so one press pauses once.
		if (Input.GetKeyDown (KeyCode.P)) {
			PauseGame ();
		}
		
		// GetKey is true on every frame R is held, so ResumeGame runs on each of those frames;
		// repeating it sets the same values.
		if (Input.GetKey (KeyCode.R)) {
			ResumeGame ();
		}
	}


	public void PauseGame ()
	{
		// Kept so ResumeGame can restore the speed the game had before pausing; a second pause
		// while the resume canvas is up leaves the first one's speed in place.
		if (!resumeCanvas.gameObject.activeSelf) {
			initialTimeScale = Time.timeScale;
		}
		// Pausing disables the FPSInputController on the object named Player, so it takes no input
		// while time is frozen.
		GameObject.Find ("Player").GetComponent<FPSInputController> ().enabled = false; 
		Time.timeScale = 0.0f; 
		Time.fixedDeltaTime = 0.0f;
		resumeCanvas.gameObject.SetActive (true);
		PlayerPrefs.SetInt ("Pause", 1);
	}
	
	public void ResumeGame ()
	{
		GameObject.Find ("Player").GetComponent<FPSInputController> ().enabled = true; 
		Time.timeScale = initialTimeScale; 
		// The physics step follows the restored speed: a saved scale of 1 gives 0.02 seconds, and
		// a scale of 0.5 gives 0.01.
		Time.fixedDeltaTime = 0.02f * Time.timeScale;	
		resumeCanvas.gameObject.SetActive (false);
	}
	                                                                                                                   


	/// <summary>
	/// Moves one step along a fixed order: Practice, Desert, DesertNight, night, night1,
	/// ZombieInstantiator, then ZombieInstantiator1 to 3, then 8, then 5, then TheEnd. TheEnd and
	/// names outside the order load nothing.
	/// </summary>
	public void NextLevel ()
	{

		if (Application.loadedLevelName == "Practice") {
			Application.LoadLevel ("Desert");
		}
		if (Application.loadedLevelName == "Desert") {
			Application.LoadLevel ("DesertNight");
		}
		if (Application.loadedLevelName == "DesertNight") {
			Application.LoadLevel ("night");
		}
		if (Application.loadedLevelName == "night") {
			Application.LoadLevel ("night1");
		}
		if (Application.loadedLevelName == "night1") {
			Application.LoadLevel ("ZombieInstantiator");
		}
		if (Application.loadedLevelName == "ZombieInstantiator") {
			Application.LoadLevel ("ZombieInstantiator1");
		}
		if (Application.loadedLevelName == "ZombieInstantiator1") {
			Application.LoadLevel ("ZombieInstantiator2");
		}
		if (Application.loadedLevelName == "ZombieInstantiator2") {
			Application.LoadLevel ("ZombieInstantiator3");
		}
		if (Application.loadedLevelName == "ZombieInstantiator3") {
			Application.LoadLevel ("ZombieInstantiator8");
		}
		if (Application.loadedLevelName == "ZombieInstantiator8") {
			Application.LoadLevel ("ZombieInstantiator5");
		}
		if (Application.loadedLevelName == "ZombieInstantiator5") {
			Application.LoadLevel ("TheEnd");
		}

	}

	/// <summary>
	/// Reloads the current scene by name when it is in this list; other scene names load nothing.
	/// </summary>
	public void ReplayL ()
	{

		if (Application.loadedLevelName == "Practice") {
			Application.LoadLevel ("Practice");
		}
		if (Application.loadedLevelName == "Desert") {
			Application.LoadLevel ("Desert");
		}
		if (Application.loadedLevelName == "DesertNight") {
			Application.LoadLevel ("DesertNight");
		}
		if (Application.loadedLevelName == "ZombieInstantiator") {
			Application.LoadLevel ("ZombieInstantiator");
		}
		if (Application.loadedLevelName == "ZombieInstantiator1") {
			Application.LoadLevel ("ZombieInstantiator1");
		}
		if (Application.loadedLevelName == "ZombieInstantiator2") {
			Application.LoadLevel ("ZombieInstantiator2");
		}
		if (Application.loadedLevelName == "ZombieInstantiator3") {
			Application.LoadLevel ("ZombieInstantiator3");
		}
		if (Application.loadedLevelName == "ZombieInstantiator4") {
			Application.LoadLevel ("ZombieInstantiator4");
		}
		if (Application.loadedLevelName == "ZombieInstantiator5") {
			Application.LoadLevel ("ZombieInstantiator5");
		}
		if (Application.loadedLevelName == "ZombieInstantiator6") {
			Application.LoadLevel ("ZombieInstantiator6");
		}
		if (Application.loadedLevelName == "ZombieInstantiator7") {
			Application.LoadLevel ("ZombieInstantiator7");
		}
		if (Application.loadedLevelName == "ZombieInstantiator8") {
			Application.LoadLevel ("ZombieInstantiator8");
		}
		if (Application.loadedLevelName == "TheEnd") {
			Application.LoadLevel ("TheEnd");
		}
		
	}


	/// <summary>
	/// Reloads by build index, so it works in any scene, and first saves Pause as 1.
	/// </summary>
	public void Replay ()
	{
		PlayerPrefs.SetInt ("Pause", 1);
		Application.LoadLevel (Application.loadedLevel);
	}
	

	public void MainMenue ()
	{
		Application.LoadLevel ("Start");
	}


	/// <summary>
	/// Activates p1, p2 and p3. ExitNo deactivates the same three, and ExitYes quits the
	/// application, which the editor ignores.
	/// </summary>
	public void ExitGame ()
	{
		p1.gameObject.SetActive (true);
		p2.gameObject.SetActive (true);
		p3.gameObject.SetActive (true);
	}
	
	public void ExitYes ()
	{
		Application.Quit ();
	}
	
	public void ExitNo ()
	{
		p1.gameObject.SetActive (false);
		p2.gameObject.SetActive (false);
		p3.gameObject.SetActive (false);
	}

	public void StartGame ()
	{
		playCanvas.gameObject.SetActive (true);
		startcanvas.gameObject.SetActive (false);
		playCanvas.gameObject.SetActive (true);
		audio.PlayOneShot (selectFX);
	}

	public void Settings ()
	{
		audio.PlayOneShot (selectFX);
		settingsCanvas.gameObject.SetActive (true);
	}

	public void Back ()
	{
		settingsCanvas.gameObject.SetActive (false);
		playCanvas.gameObject.SetActive (false);
		startcanvas.gameObject.SetActive (true);
		playCanvas.gameObject.SetActive (false);
		audio.PlayOneShot (selectFX);
	}


	
	/// <summary>
	/// The button for the current state is hidden and its opposite shown, so turning sound on hides
	/// soundOn and shows soundOff. SoundSetting then saves the choice.
	/// </summary>
	public void SoundOn ()
	{	
		audio.PlayOneShot (selectFX);
		sound = true;
		soundOn.gameObject.SetActive (false);
		soundOff.gameObject.SetActive (true);
		audio.volume = 1;
		SoundSetting ();
	}
	
	public void SoundOff ()
	{
		audio.PlayOneShot (selectFX);
		sound = false;
		soundOn.gameObject.SetActive (true);
		soundOff.gameObject.SetActive (false);
		audio.volume = 0;
		SoundSetting ();
	}
	
	public void MusicOn ()
	{
		music = true;
		audio2.volume = 1;
		musicOn.gameObject.SetActive (false);
		musicOff.gameObject.SetActive (true);
		audio.PlayOneShot (selectFX);
		MusicSetting ();
	}
	
	public void MusicOff ()
	{
		music = false;
		audio2.volume = 0;
		musicOn.gameObject.SetActive (true);
		musicOff.gameObject.SetActive (false);
		audio.PlayOneShot (selectFX);
		MusicSetting ();
	}
	
	public void MoreApps ()
	{
		audio.PlayOneShot (selectFX);
		Application.OpenURL ("https://play.google.com/store/apps/dev?id=DEVELOPER_ID");
	}
	
	/// <summary>
	/// Saves sound as "ON" or "OFF" and enables or disables the audio component to match. When both
	/// sound and music are on, it also starts audio's playback. Callers set sound first, so the
	/// branch follows their change.
	/// </summary>
	public void SoundSetting ()
	{
		if (!sound) {
			
			audio.PlayOneShot (selectFX);
			sound = false;
			audio.enabled = false;
			PlayerPrefs.SetString ("Sound", "OFF");
		} else {
			
			audio.PlayOneShot (selectFX);
			
			sound = true;
			audio.enabled = true;
			if (music) {
				audio.Play ();
			}
			
			PlayerPrefs.SetString ("Sound", "ON");
		}
	}
	
	public void MusicSetting ()
	{
		if (!music) {
			audio.PlayOneShot (selectFX);
			music = false;
			PlayerPrefs.SetString ("Music", "OFF");
		} else {
			
			audio.PlayOneShot (selectFX);
			
			music = true;
			PlayerPrefs.SetString ("Music", "ON");
		}


	}

	public void Rate ()
	{
		audio.PlayOneShot (selectFX);
	}

	public void Locked ()
	{
		audio.PlayOneShot (selectFX);
	}

	/// <summary>
	/// Clears all eleven LevelCleared flags and LevelCleared22, which the level select reads, then
	/// reloads the current scene.
	/// </summary>
	public void Reset ()
	{
		audio.PlayOneShot (selectFX);
		PlayerPrefs.SetInt ("LevelCleared22", 0);
		PlayerPrefs.SetInt ("LevelCleared1_1", 0);
		PlayerPrefs.SetInt ("LevelCleared2_1", 0);
		PlayerPrefs.SetInt ("LevelCleared3_1", 0);
		PlayerPrefs.SetInt ("LevelCleared4_1", 0);
		PlayerPrefs.SetInt ("LevelCleared5_1", 0);
		PlayerPrefs.SetInt ("LevelCleared6_1", 0);
		PlayerPrefs.SetInt ("LevelCleared7_1", 0);
		PlayerPrefs.SetInt ("LevelCleared8_1", 0); 
		PlayerPrefs.SetInt ("LevelCleared9_1", 0); 
		PlayerPrefs.SetInt ("LevelCleared10_1", 0);
		PlayerPrefs.SetInt ("LevelCleared11_1", 0);
		Application.LoadLevel (Application.loadedLevel);
	}

	public void Practice ()
	{
		audio.PlayOneShot (selectFX);
		Application.LoadLevel ("Practice");
	}
	
	public void Desert ()
	{
		audio.PlayOneShot (selectFX);
		Application.LoadLevel ("Desert");
	}

	public void DesertNight ()
	{
		audio.PlayOneShot (selectFX);
		Application.LoadLevel ("DesertNight");
	}

	public void night ()
	{
		audio.PlayOneShot (selectFX);
		Application.LoadLevel ("night");
	}

	public void night1 ()
	{
		audio.PlayOneShot (selectFX);
		Application.LoadLevel ("night1");
	}


	/// <summary>
	/// Button numbers do not match scene suffixes: Instantiator1 loads ZombieInstantiator, 2 loads
	/// ZombieInstantiator1, and 3 and 4 load ZombieInstantiator2 and 3. Instantiator5 and 8 load
	/// the scenes with their own numbers.
	/// </summary>
	public void Instantiator1 ()
	{
		audio.PlayOneShot (selectFX);
		Application.LoadLevel ("ZombieInstantiator");
	}
	public void Instantiator2 ()
	{
		audio.PlayOneShot (selectFX);
		Application.LoadLevel ("ZombieInstantiator1");
	}
	public void Instantiator3 ()
	{
		audio.PlayOneShot (selectFX);
		Application.LoadLevel ("ZombieInstantiator2");
	}
	public void Instantiator4 ()
	{
		audio.PlayOneShot (selectFX);
		Application.LoadLevel ("ZombieInstantiator3");
	}
	public void Instantiator5 ()
	{
		audio.PlayOneShot (selectFX);
		Application.LoadLevel ("ZombieInstantiator5");
	}
	public void Instantiator8 ()
	{
		audio.PlayOneShot (selectFX);
		Application.LoadLevel ("ZombieInstantiator8");
	}
	public void TheEnd ()
	{
		audio.PlayOneShot (selectFX);
		Application.LoadLevel ("TheEnd");
	}



	/// <summary>
	/// Public flag. While it is true, OnGUI draws the message and schedules HideNotAvailable to
	/// clear it 0.9 seconds later; Start sets it false.
	/// </summary>
	public bool notAvailable;

	void OnGUI ()
	{
		if (notAvailable == true) {
			// The label sits at 40% across and 90% down and is sized 60% by 15% of the screen; on
			// 1920 by 1080 that is x 768, y 972, 1152 by 162.
			GUI.Label (new Rect (Screen.width * 0.4f, Screen.height * 0.9f, Screen.width * 0.6f, Screen.height * 0.15f), 
                "Video not Available");
			// OnGUI can run several times per frame, so several HideNotAvailable calls may be
			// queued; each one only clears the flag.
			Invoke ("HideNotAvailable", 0.9f);
		}
	}

	void HideNotAvailable ()
	{
		notAvailable = false;
	}


}

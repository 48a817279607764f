/*
 * Runs one level's flow. Start leaves time frozen at scale 0, input blocked and infoStop set, so
 * outside code has to clear infoStop before Escape can pause or any dialog appears. Update tracks
 * elapsed level time and slides the active dialog in from the right. OnGUI draws the timer, a
 * dimmed overlay with results and the pause, game-over or level-clear dialog. GameOver and
 * LevelClear are called from outside; LevelClear saves the unlocked level, the best floored time
 * and a carried-over steady aim time to PlayerPrefs, which Start reads back when the next scene
 * loads.
 */
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour {

	/// <summary>
	/// Static, so these are shared by every instance; Start resets the count and looks the Text up
	/// by the object name "Kill" each time a scene loads.
	/// </summary>
	public static Text kill;
	public static int killCount;
	public GUISkin pauseMenuSkin;
	public GUISkin gamePlaySkin;
	public Texture2D pauseDialogue;
	public Texture2D gameOverDialogue;
	public Texture2D levelClearDialogue;
	public Texture2D dimScreenTex;
	public AudioClip dialogueMoveFX;
	public AudioClip selectFX;
	public AudioClip backFX;
	public AudioClip levelFX;
	public AudioClip levelClearFX;
	public AudioClip gameWinFX;

	/// <summary>
	/// Alpha 0.7 is used for the dim overlay, 0.3 for the timer and result labels, and full opacity
	/// for the dialogs.
	/// </summary>
	private Color transparentColor, transparentColor2, normalColor;
	private GameObject player;

	/// <summary>
	/// Start sets this true; while it stays true Escape does not pause and OnGUI draws no dialog,
	/// though the dim overlay and result labels still appear.
	/// </summary>
	[HideInInspector]
	public bool infoStop;

	/// <summary>
	/// pause, gameOver and levelClear choose which dialog is drawn; pauseMenuReached ends the
	/// slide-in; the three Check flags mark the "ARE YOU SURE ?" step for replay, main menu or next
	/// level.
	/// </summary>
	private bool gameOver, levelClear, pause, pauseMenuReached, replayCheck, mainMenuCheck, nextLevelCheck;
	/// <summary>
	/// pauseXPos is the dialog's left edge as a fraction of screen width; initialTimeScale is the
	/// scale ResumeGame restores; nextSteadyTime is this scene's target seconds used by LevelClear.
	/// </summary>
	private float initialTimeScale, pauseXPos, nextSteadyTime;
	/// <summary>
	/// Time.time is scaled time and does not advance at scale 0, so levelTime counts only unfrozen
	/// play; it stops during pause and after the level ends.
	/// </summary>
	private float levelStartTime, levelTime;
	private int loadedLevel;

	/// <summary>
	/// Start copies the inspector value into the static field; the instance value also hides the
	/// on-screen timer.
	/// </summary>
	public static bool ifisInfinite;
	public bool isInfinite;

	/// <summary>
	/// Each flag lets its Load...Ad method write PlayerPrefs "Pause" only once per scene load, even
	/// though OnGUI calls it on every GUI event.
	/// </summary>
	private bool levelClearAD;
	private bool gamePausedAD;
	private bool gameOverAD;

	void RequestInterstitial()
	{
	}

	void Start () {
		killCount = 0;
		kill = GameObject.Find ("Kill").GetComponent<Text>();
		ifisInfinite = isInfinite;
		RequestInterstitial ();
		levelClearAD = true;
		gamePausedAD = true;
		gameOverAD = true;
		// The level begins frozen with input blocked; the fixed step is derived from the scale,
		// here 0.02 * 0.
		Time.timeScale = 0f;
		Time.fixedDeltaTime = 0.02f * Time.timeScale;
		// player is set in Awake, which Unity runs before Start, so the lookup is already done
		// here.
		player.GetComponent<FPSInputController>().blockInput = true;

		pauseXPos = 1f;
		levelStartTime = Time.time;
		levelTime = 0f;

		loadedLevel = Application.loadedLevel;
		// Read after the freeze above, so this holds 0 at first; PauseGame overwrites it with
		// whatever scale is in force when pausing.
		initialTimeScale = Time.timeScale;

		transparentColor = new Color (1f, 1f, 1f, 0.7f);
		transparentColor2 = new Color (1f, 1f, 1f, 0.3f);
		normalColor = new Color (1f, 1f, 1f, 1f);

		pause = false;
		pauseMenuReached = false;
		replayCheck = false;
		mainMenuCheck = false;

		gameOver = false;
		levelClear = false;

		infoStop = true;

		// Sizes follow screen width with integer division: at 800 pixels the label is 800*12/500 =
		// 19, style 6 is 800/50 = 16 and styles 10 and 11 are 800/25 = 32; the slider is 0.025*800
		// = 20 pixels wide.
		pauseMenuSkin.label.fontSize = Screen.width * 12 / 500;
		gamePlaySkin.customStyles[6].fontSize = Screen.width * 1 / 50;

		gamePlaySkin.customStyles[10].fontSize = Screen.width * 1 / 25;
		gamePlaySkin.customStyles[11].fontSize = Screen.width * 1 / 25;

		pauseMenuSkin.verticalSlider.fixedWidth = Screen.width * 0.025f;

		// audio is the legacy shortcut to this object's AudioSource; the level clip only plays if
		// the saved Music setting is not "OFF".
		audio.clip = levelFX;

		if (PlayerPrefs.GetString ("Music") != "OFF") {
			audio.Play ();		
		}
		// Sound is controlled by enabling or disabling the AudioListener under the player rather
		// than by muting clips one by one.
		if (PlayerPrefs.GetString ("Sound") != "OFF") {
			player.GetComponentInChildren<AudioListener>().enabled = true;
		}else {
			player.GetComponentInChildren<AudioListener>().enabled = false;
		}

		// Scene 1 starts with 60 seconds of steady aim and a 90 second target; scene 2 reads the
		// value scene 1 saved and has a 60 second target; scene 3 reads the value scene 2 saved
		// and keeps a target of 0; any other scene leaves the controller's own value.
		if(Application.loadedLevel == 1) {
			player.GetComponent<FPSInputController>().steadyAimTime = 60f;
			nextSteadyTime = 90f;
		}
		else if(Application.loadedLevel == 2) {
			player.GetComponent<FPSInputController>().steadyAimTime = PlayerPrefs.GetFloat("Level2SteadyAimTime");
			nextSteadyTime = 60f;
		}
		else if(Application.loadedLevel == 3 ) {
			player.GetComponent<FPSInputController>().steadyAimTime = PlayerPrefs.GetFloat("Level3SteadyAimTime");
		}
	}

	void Awake() {
		player = GameObject.Find ("Player");
	}

	/// <summary>
	/// Same freeze as LevelClear: music stops, input is blocked, time stops, and the dialog is
	/// reset off-screen so Update slides it in.
	/// </summary>
	public void GameOver(){
		audio.Stop ();

		player.GetComponent<FPSInputController>().blockInput = true;
		audio.PlayOneShot (dialogueMoveFX);
		Time.timeScale = 0f;
		Time.fixedDeltaTime = 0f;
		// 1 places the dialog's left edge at the right edge of the screen.
		pauseXPos = 1f;
		gameOver = true;
	}
	
	public void LevelClear(){

		audio.Stop ();

		if(Application.loadedLevel == 1) {
			if(PlayerPrefs.GetString("Music") != "OFF") {
				audio.PlayOneShot(levelClearFX);
			}

			PlayerPrefs.SetInt ("UnlockedLevel", 2);
			// The floored time is written only when it beats the saved value, so a slower run
			// keeps the faster one. An unset key reads as 0, so the first clear always writes.
			if(PlayerPrefs.GetInt("minTime_1") == 0 || Mathf.FloorToInt(levelTime) < PlayerPrefs.GetInt("minTime_1")) {
				PlayerPrefs.SetInt ("minTime_1", Mathf.FloorToInt(levelTime));
			}

			// Seconds left under the target, floored at 0, become bonus aim time. Example: target
			// 90, levelTime 72.4 gives 17.6, plus a current steadyAimTime of 60 gives 77.6; a 95
			// second run gives 0 + 60 = 60.
			nextSteadyTime = nextSteadyTime - levelTime;
			if(nextSteadyTime <= 0) {
				nextSteadyTime = 0;
			}
			// Saved only when larger than the stored value, so the best bonus is kept; an unset
			// float reads as 0, so the first clear always writes.
			if(PlayerPrefs.GetFloat("Level2SteadyAimTime") < nextSteadyTime + player.GetComponent<FPSInputController>().steadyAimTime) {
				PlayerPrefs.SetFloat("Level2SteadyAimTime", nextSteadyTime + player.GetComponent<FPSInputController>().steadyAimTime);
			}
		}
		else if(Application.loadedLevel == 2) {
			if(PlayerPrefs.GetString("Music") != "OFF") {
				audio.PlayOneShot(levelClearFX);
			}

			// Same scheme as scene 1 with a 60 second target: a 45 second run with 77.6 of aim
			// time saves 15 + 77.6 = 92.6 for scene 3.
			PlayerPrefs.SetInt ("UnlockedLevel", 3);
			if(PlayerPrefs.GetInt("minTime_2") == 0 || Mathf.FloorToInt(levelTime) < PlayerPrefs.GetInt("minTime_2")) {
				PlayerPrefs.SetInt ("minTime_2", Mathf.FloorToInt(levelTime));
			}

			nextSteadyTime = nextSteadyTime - levelTime;
			if(nextSteadyTime <= 0) {
				nextSteadyTime = 0;
			}
			if(PlayerPrefs.GetFloat("Level3SteadyAimTime") < nextSteadyTime + player.GetComponent<FPSInputController>().steadyAimTime) {
				PlayerPrefs.SetFloat("Level3SteadyAimTime", nextSteadyTime + player.GetComponent<FPSInputController>().steadyAimTime);
			}
		}
		else {
			// Every other scene only records its best floored time; it unlocks nothing and plays
			// no level-clear sound.
			if(PlayerPrefs.GetInt("minTime_3") == 0 || Mathf.FloorToInt(levelTime) < PlayerPrefs.GetInt("minTime_3")) {
				PlayerPrefs.SetInt ("minTime_3", Mathf.FloorToInt(levelTime));
			}
		}
		// Shared tail for all branches: block input, play the dialog sound, stop time and start
		// the slide-in from the right edge.
		player.GetComponent<FPSInputController>().blockInput = true;
		audio.PlayOneShot (dialogueMoveFX);
		Time.timeScale = 0f;
		Time.fixedDeltaTime = 0f;
		pauseXPos = 1f;
		levelClear = true;
	}

	void Update () {
		levelTime = Time.time - levelStartTime;

		// Escape, the phone's back key, opens the pause menu while the level is being played.
		if (Input.GetKeyDown (KeyCode.Escape) && !infoStop && !pause && !gameOver && !levelClear) {
			PauseGame ();
		}

		// Update still runs at time scale 0, so the slide works while frozen. Each frame closes
		// about a tenth of the gap to 0.58: from 1 it takes about 29 frames to reach 0.6, where it
		// stops moving.
		if (pause || gameOver || levelClear) {
			if(!pauseMenuReached) {
				pauseXPos = Mathf.Lerp(pauseXPos, 0.58f, 0.099999994f);
				if(pauseXPos <= 0.6f) {
					pauseMenuReached = true;
				}
			}
		}
	}

	/// <summary>
	/// The scale in force is kept so that ResumeGame can bring it back; Update only calls this
	/// while the game is not already paused.
	/// </summary>
	void PauseGame() {
		initialTimeScale = Time.timeScale;
		player.GetComponent<FPSInputController>().blockInput = true;
		Time.timeScale = 0f;
		Time.fixedDeltaTime = 0f;
		pauseXPos = 1f;
		pause = true;
	}

	/// <summary>
	/// The fixed step follows the restored scale, e.g. a scale of 1 gives 0.02. Clearing
	/// pauseMenuReached makes the next pause slide in again; the confirm flags are already false,
	/// since B only works before any choice.
	/// </summary>
	void ResumeGame() {
		RequestInterstitial ();
		pause = false;
		player.GetComponent<FPSInputController>().blockInput = false;
		Time.timeScale = initialTimeScale;
		Time.fixedDeltaTime = 0.02f * Time.timeScale;
		pauseMenuReached = false;
	}

	/// <summary>
	/// Only unblocks player input; it does not change the time scale or infoStop.
	/// </summary>
	public void UnblockInput(){
		player.GetComponent<FPSInputController>().blockInput = false;
	}

	void OnGUI() {

		GUI.skin = gamePlaySkin;
		GUI.depth = -1;
		GUI.color = transparentColor2;

		// Timer shown only in scene index 3 or later and only when not infinite; the text is the
		// floored seconds, e.g. 72.9 shows "72".
		if (loadedLevel >= 3 && isInfinite == false) {
			GUI.Label (new Rect (Screen.width * 0.2f, Screen.height * 0.008f, Screen.width * 0.1f, Screen.height * 0.1f), string.Empty + Mathf.FloorToInt (levelTime), gamePlaySkin.customStyles [6]);
		}

		// The overlay needs dimScreenTex to be assigned; it dims the screen for every stopped
		// state, but result labels appear only when a level is cleared.
		if (dimScreenTex) {
			if (pause || gameOver || levelClear) {
				GUI.color = transparentColor;
				GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), dimScreenTex);

				if(Application.loadedLevel == 1 && levelClear) {
					GUI.Label (new Rect (Screen.width * 0.15f, Screen.height * 0.2f, Screen.width * 0.1f, Screen.height * 0.1f), "TARGET TIME",gamePlaySkin.customStyles[10] );
					// The target numbers shown match the nextSteadyTime values Start sets for
					// scenes 1 and 2.
					GUI.Label (new Rect (Screen.width * 0.4f, Screen.height * 0.2f, Screen.width * 0.1f, Screen.height * 0.1f), "90",gamePlaySkin.customStyles[11] );

					GUI.Label (new Rect (Screen.width * 0.15f, Screen.height * 0.4f, Screen.width * 0.1f, Screen.height * 0.1f), "YOUR TIME",gamePlaySkin.customStyles[10] );
					GUI.Label (new Rect (Screen.width * 0.4f, Screen.height * 0.4f, Screen.width * 0.1f, Screen.height * 0.1f), string.Empty + Mathf.FloorToInt(levelTime),gamePlaySkin.customStyles[11] );

					GUI.Label (new Rect (Screen.width * 0.15f, Screen.height * 0.6f, Screen.width * 0.1f, Screen.height * 0.1f), "AIM TIME ",gamePlaySkin.customStyles[10] );
					// Shows the saved best carry-over, which may come from an earlier run rather
					// than this one.
					GUI.Label (new Rect (Screen.width * 0.4f, Screen.height * 0.7f, Screen.width * 0.1f, Screen.height * 0.1f), string.Empty + Mathf.FloorToInt(PlayerPrefs.GetFloat("Level2SteadyAimTime")),gamePlaySkin.customStyles[11] );
				}

				else if(Application.loadedLevel == 2 && levelClear) {
					GUI.Label (new Rect (Screen.width * 0.15f, Screen.height * 0.2f, Screen.width * 0.1f, Screen.height * 0.1f), "TARGET TIME",gamePlaySkin.customStyles[10] );
					GUI.Label (new Rect (Screen.width * 0.4f, Screen.height * 0.2f, Screen.width * 0.1f, Screen.height * 0.1f), "60",gamePlaySkin.customStyles[11] );

					GUI.Label (new Rect (Screen.width * 0.15f, Screen.height * 0.4f, Screen.width * 0.1f, Screen.height * 0.1f), "YOUR TIME",gamePlaySkin.customStyles[10] );
					GUI.Label (new Rect (Screen.width * 0.4f, Screen.height * 0.4f, Screen.width * 0.1f, Screen.height * 0.1f), string.Empty + Mathf.FloorToInt(levelTime),gamePlaySkin.customStyles[11] );

					GUI.Label (new Rect (Screen.width * 0.15f, Screen.height * 0.6f, Screen.width * 0.1f, Screen.height * 0.1f), " AIM TIME FOR ",gamePlaySkin.customStyles[10] );
					GUI.Label (new Rect (Screen.width * 0.4f, Screen.height * 0.7f, Screen.width * 0.1f, Screen.height * 0.1f), string.Empty + Mathf.FloorToInt(PlayerPrefs.GetFloat("Level3SteadyAimTime")),gamePlaySkin.customStyles[11] );
				}

				else if(Application.loadedLevel == 3 && levelClear) {
					GUI.Label (new Rect (Screen.width * 0.15f, Screen.height * 0.2f, Screen.width * 0.1f, Screen.height * 0.1f), "CONGRATULATIONS",gamePlaySkin.customStyles[10] );
					GUI.Label (new Rect (Screen.width * 0.139f, Screen.height * 0.3f, Screen.width * 0.1f, Screen.height * 0.1f), "Game Completed", gamePlaySkin.customStyles[11]);
				}
			}
		}		

		// The dialogs are drawn at full opacity with the pause skin, after the overlay.
		GUI.color = normalColor;
		GUI.skin = pauseMenuSkin;
		GUI.depth = -2;

		// pause is checked before gameOver and levelClear, so only one dialog is drawn.
		if (infoStop == false) {
			if (pause == true) {

				LoadPauseAd();

				// The dialog is 40% of the screen wide at pauseXPos; buttons sit 5% in and 30%
				// wide with empty captions, so their look comes from the skin styles.
				GUI.DrawTexture (new Rect (Screen.width * pauseXPos, 0f, Screen.width * 0.4f, Screen.height ), pauseDialogue);

				// Choosing replay or main menu only sets a check flag; the next GUI pass shows the
				// confirm step, where Y commits and U clears both flags. B resumes at once without
				// confirming.
				if (replayCheck == false && mainMenuCheck == false) {
	
					if (Input.GetKeyDown (KeyCode.B) || GUI.Button (new Rect (Screen.width * pauseXPos + Screen.width * 0.05f, Screen.height * 0.325f, Screen.width * 0.3f, Screen.height * 0.1f), string.Empty, pauseMenuSkin.customStyles [1]))  {
						audio.PlayOneShot (backFX);
						ResumeGame ();
					} else if (Input.GetKeyDown (KeyCode.N) || GUI.Button (new Rect (Screen.width * pauseXPos + Screen.width * 0.05f, Screen.height * 0.45f, Screen.width * 0.3f, Screen.height * 0.1f), string.Empty, pauseMenuSkin.customStyles [2])) {
	
						audio.PlayOneShot (selectFX);
						replayCheck = true;
						
					} else if (Input.GetKeyDown (KeyCode.M) || GUI.Button (new Rect (Screen.width * pauseXPos + Screen.width * 0.05f, Screen.height * 0.575f, Screen.width * 0.3f, Screen.height * 0.1f), string.Empty, pauseMenuSkin.customStyles [3])) {
	
						audio.PlayOneShot (selectFX);
						mainMenuCheck = true;
					}
				} else if (replayCheck == true || mainMenuCheck == true) {
					GUI.Label (new Rect (Screen.width * pauseXPos + Screen.width * 0.1f, Screen.height * 0.32f, Screen.width * 0.3f, Screen.height * 0.15f), "ARE YOU SURE ?", pauseMenuSkin.label);
					if (replayCheck == true) {
						if (Input.GetKeyDown (KeyCode.Y) || GUI.Button (new Rect (Screen.width * pauseXPos + Screen.width * 0.05f, Screen.height * 0.4f, Screen.width * 0.3f, Screen.height * 0.1f), string.Empty, pauseMenuSkin.customStyles[4])) {
	
							audio.PlayOneShot (selectFX);
							// Reloads the current scene by index, which runs Start again and
							// resets all of this state.
							Application.LoadLevel(Application.loadedLevel);
						}
					} else if (Input.GetKeyDown (KeyCode.Y) || GUI.Button (new Rect (Screen.width * pauseXPos + Screen.width * 0.05f, Screen.height * 0.4f, Screen.width * 0.3f, Screen.height * 0.1f), string.Empty, pauseMenuSkin.customStyles[5])) {
	
						audio.PlayOneShot (selectFX);
						// Loads scene index 0.
						Application.LoadLevel(0);
					}
	
					if (Input.GetKeyDown (KeyCode.U) || GUI.Button (new Rect (Screen.width * pauseXPos + Screen.width * 0.05f, Screen.height * 0.525f, Screen.width * 0.3f, Screen.height * 0.1f), string.Empty, pauseMenuSkin.customStyles[6])) {
	
						audio.PlayOneShot (backFX);
						replayCheck = false;
						mainMenuCheck = false;
					}
				}
			} else if (gameOver == true) {

				LoadGameOverAd();

				GUI.DrawTexture (new Rect (Screen.width * pauseXPos, 0f, Screen.width * 0.4f, Screen.height ), gameOverDialogue);
	
				if (replayCheck == false && mainMenuCheck == false) {
	
					// The game-over dialog has no resume entry; its two rows sit at 35% and 55% of
					// the screen height.
					if (Input.GetKeyDown (KeyCode.N) || GUI.Button (new Rect (Screen.width * pauseXPos + Screen.width * 0.05f, Screen.height * 0.35f, Screen.width * 0.3f, Screen.height * 0.1f), string.Empty, pauseMenuSkin.customStyles [2])) {
	
						audio.PlayOneShot (selectFX);
						replayCheck = true;
						
					} else if (Input.GetKeyDown (KeyCode.M) || GUI.Button (new Rect (Screen.width * pauseXPos + Screen.width * 0.05f, Screen.height * 0.55f, Screen.width * 0.3f, Screen.height * 0.1f), string.Empty, pauseMenuSkin.customStyles [3])) {
	
						audio.PlayOneShot (selectFX);
						mainMenuCheck = true;
					}
				} else if (replayCheck == true || mainMenuCheck == true) {
					GUI.Label (new Rect (Screen.width * pauseXPos + Screen.width * 0.1f, Screen.height * 0.3f, Screen.width * 0.3f, Screen.height * 0.15f), "ARE YOU SURE ?", pauseMenuSkin.label);
					if (replayCheck == true) {
						if (Input.GetKeyDown (KeyCode.Y) || GUI.Button (new Rect (Screen.width * pauseXPos + Screen.width * 0.05f, Screen.height * 0.38f, Screen.width * 0.3f, Screen.height * 0.1f), string.Empty, pauseMenuSkin.customStyles[4])) {
	
							audio.PlayOneShot (selectFX);
							Application.LoadLevel(Application.loadedLevel);
						}
					} else if (Input.GetKeyDown (KeyCode.Y) || GUI.Button (new Rect (Screen.width * pauseXPos + Screen.width * 0.05f, Screen.height * 0.38f, Screen.width * 0.3f, Screen.height * 0.1f), string.Empty, pauseMenuSkin.customStyles[5])) {
	
						audio.PlayOneShot (selectFX);
						Application.LoadLevel(0);
					}
	
					if (Input.GetKeyDown (KeyCode.U) || GUI.Button (new Rect (Screen.width * pauseXPos + Screen.width * 0.05f, Screen.height * 0.505f, Screen.width * 0.3f, Screen.height * 0.1f), string.Empty, pauseMenuSkin.customStyles[6])) {
	
						audio.PlayOneShot (backFX);
						replayCheck = false;
						mainMenuCheck = false;
					}
				}
			} else if (levelClear == true) {

				LoadLevelClearAd();

				GUI.DrawTexture (new Rect (Screen.width * pauseXPos, 0f, Screen.width * 0.4f, Screen.height ), levelClearDialogue);
	
				// B here chooses the next level instead of resuming, and it needs confirming like
				// the other choices.
				if (replayCheck == false && mainMenuCheck == false && nextLevelCheck == false) {
	
					if (Input.GetKeyDown (KeyCode.B) || GUI.Button (new Rect (Screen.width * pauseXPos + Screen.width * 0.05f, Screen.height * 0.325f, Screen.width * 0.3f, Screen.height * 0.1f), string.Empty, pauseMenuSkin.customStyles[7])) {
	
						audio.PlayOneShot (selectFX);
						nextLevelCheck = true;
						
					} else if (Input.GetKeyDown (KeyCode.N) || GUI.Button (new Rect (Screen.width * pauseXPos + Screen.width * 0.05f, Screen.height * 0.45f, Screen.width * 0.3f, Screen.height * 0.1f), string.Empty, pauseMenuSkin.customStyles[2])) {
	
						audio.PlayOneShot (selectFX);
						replayCheck = true;
						
					} else if (Input.GetKeyDown (KeyCode.M) || GUI.Button (new Rect (Screen.width * pauseXPos + Screen.width * 0.05f, Screen.height * 0.575f, Screen.width * 0.3f, Screen.height * 0.1f), string.Empty, pauseMenuSkin.customStyles[3])) {
	
						audio.PlayOneShot (selectFX);
						mainMenuCheck = true;
					}
				} else if (replayCheck == true || mainMenuCheck == true || nextLevelCheck == true) {
					GUI.Label (new Rect (Screen.width * pauseXPos + Screen.width * 0.1f, Screen.height * 0.32f, Screen.width * 0.3f, Screen.height * 0.15f), "ARE YOU SURE ?", pauseMenuSkin.label);
					if (replayCheck == true) {
						if (Input.GetKeyDown (KeyCode.Y) || GUI.Button (new Rect (Screen.width * pauseXPos + Screen.width * 0.05f, Screen.height * 0.4f, Screen.width * 0.3f, Screen.height * 0.1f), string.Empty, pauseMenuSkin.customStyles[4])) {
	
							audio.PlayOneShot (selectFX);
							Application.LoadLevel(Application.loadedLevel);
						}
					} else if (mainMenuCheck == true) {
						if (Input.GetKeyDown (KeyCode.Y) || GUI.Button (new Rect (Screen.width * pauseXPos + Screen.width * 0.05f, Screen.height * 0.4f, Screen.width * 0.3f, Screen.height * 0.1f), string.Empty, pauseMenuSkin.customStyles[5])) {
	
							audio.PlayOneShot (selectFX);
							Application.LoadLevel(0);
						}
					} else if (nextLevelCheck == true) {
						// The next-level confirmation reuses style 5, the same style as the
						// main-menu confirmation.
						if (Input.GetKeyDown (KeyCode.Y) || GUI.Button (new Rect (Screen.width * pauseXPos + Screen.width * 0.05f, Screen.height * 0.4f, Screen.width * 0.3f, Screen.height * 0.1f), string.Empty, pauseMenuSkin.customStyles[5])) {
	
							audio.PlayOneShot (selectFX);
							// Advances by scene index, e.g. clearing scene 2 loads 3; clearing
							// scene 3 returns to scene 0.
							if(Application.loadedLevel != 3) {
								Application.LoadLevel(Application.loadedLevel + 1);
							} else {
								Application.LoadLevel (0);
							}
						}
					}
	
					// U cancels all three checks, so the dialog goes back to its first set of
					// choices.
					if (Input.GetKeyDown (KeyCode.U) || GUI.Button (new Rect (Screen.width * pauseXPos + Screen.width * 0.05f, Screen.height * 0.525f, Screen.width * 0.3f, Screen.height * 0.1f), string.Empty, pauseMenuSkin.customStyles[6])) {
	
						audio.PlayOneShot (backFX);
						replayCheck = false;
						mainMenuCheck = false;
						nextLevelCheck = false;
					}
				}
			}
		}
	}

	/// <summary>
	/// The first call after a scene load writes 1 to PlayerPrefs "Pause" and clears gameOverAD, so
	/// the calls OnGUI makes on every later GUI event write nothing; the level-clear and pause
	/// versions below work the same way with their own flags.
	/// </summary>
	void LoadGameOverAd() {
		
		if (gameOverAD) {
			PlayerPrefs.SetInt ("Pause", 1);
			gameOverAD = false;
		}
	}
	
	void LoadLevelClearAd() {
		
		if (levelClearAD) {
			PlayerPrefs.SetInt ("Pause", 1);
			levelClearAD = false;
		}
	}
	
	void LoadPauseAd() {
		
		if (gamePausedAD) {
			PlayerPrefs.SetInt ("Pause", 1);
			gamePausedAD = false;
		}
	}
}

using UnityEngine;

/// <summary>
/// For Infinity levels, it controls the display of GUi elements and the result of the level.
/// </summary>
public class LevelConditionsInfinite : MonoBehaviour {

    /// <summary>
    /// Static copies of the inspector targets, set in Awake so ZombieeManager can show them in its
    /// kill counter text.
    /// </summary>
    public static float targetdeaths; // For Infinite with deahts condition
    public float TargetDeaths; // Infinite with deaths condition
    public static int targetheadshots; // For Infinite with Headshots condition
    public int TargetHeadShots; // For infinte with headshots condition
    public int TargetBodyShots; // Iinfinite with Body shots condition.
    /// <summary>
    /// Statics outlive a scene load, so Awake zeroes these counters at the start of every level.
    /// </summary>
    public static int HeadShots = 0; // No. of Headshots
    public static int BodyShots = 0; // NO. of Bodyshots
    public static int Deathnumber = 0;    // Nom. of deaths
    public float TargetSurvivaltime; // For INfinite wuth Survival condition
    public float targetlevelTime; // Time to survive in survival mode

    private float time; // The gameplay time
    private bool result; // Whether the level has been cleared
    public int mode; // To determine the type of the infinite level
    public Canvas GUICanvas; // Canvas object of GUI when level clears
    public Canvas gameEnd; // Canvas object of GameOver Screen when player Dies
    public Canvas pauseCanvas; // Canvas object of Menu
    GameObject player; // Player object to keep track of its script
    public Texture2D deadTex; // Texture to be rendered when player dead
    public Texture2D gameOverTex; // Texture to be rendered when gameover
    public AudioClip deadFX; // When player dies
    bool gameOver; // To check the status of game, in progress or gameover
    bool deadTexDisplay; // To display The "Zombies Kill You display"
    bool gameOverTexDisplay; // TO display the "Wasted Display"
    float deadTexSize; // For rendering the texture in full size
    Color transparentColor; // For rendering the textures to give a transparency effect
    public GUISkin gameplaySkin; // GUI skin
    private void Awake()
    {
        targetdeaths = TargetDeaths; // Setting it in new static objects static class .
        targetheadshots = TargetHeadShots;
        HeadShots = 0;
        BodyShots = 0;
        Deathnumber = 0;
        // 0 means no mode was set on the object. PlayerPrefs.GetInt also returns 0 when GAMEMODE
        // was never saved, and then no clear condition below matches.
        if (mode == 0) // Getting the saved mode in player pref if by prefab it doesnt recieve it.
        {
            mode = PlayerPrefs.GetInt("GAMEMODE");
        }
        player = GameObject.Find("Player");
    }
	// Use this for initialization
	void Start ()
    {
        result = false;
        gameOver = false;
        deadTexDisplay = false;
        gameOverTexDisplay = false;
        deadTexSize = 0f;
        transparentColor = new Color(1f, 1f, 1f, 0.7f); // To give transparency effect
	}
	
	// Update is called once per frame
	void Update ()
    {
        time += Time.deltaTime; // Timer for keeping track
        // Mode 3 counts headshots, 4 kills and 5 survival time, which the player's death ends.
        // result keeps LevelClear to one run, and a target of 0 clears on the first frame.
        if (mode == 3 && !result && HeadShots >= TargetHeadShots) // For headshots mode to check the condition and clear the level
        {
            LevelClear();
            result = true; // LEVEL CLEARED

     
        }

        if (mode == 4 && !result && Deathnumber >= TargetDeaths) // for deaths mode to check the condition and clear the level 
        {
            LevelClear();
            result = true; // LEVEL CLEARED

        }

        if (mode == 5 && !result && !gameOver && time >= targetlevelTime) // For Survival mode to check the conditon and clear the level 
        {
            LevelClear();
            result = true; // LEVEL CLEARED

        }
      

        if (deadTexDisplay || gameOverTexDisplay) { // Call only when either of the texture is rendered
            // Moves 0.5 percent of the remaining gap each frame: 0 becomes 0.001 on the first
            // frame, so growth speed depends on frame rate.
            deadTexSize = Mathf.Lerp(deadTexSize, 0.2f, 0.005f); // increases size for the items
        }

        // gameOver keeps this to one run. Both displays start in the same frame.
        if (player.GetComponent<PlayerManager>().playerHealth == 0 && !gameOver) // If player is dead
        {
            GameOverDisplay(); // Call gameoverdisplay
            Dead();// Call dead
        }
	}

    void LevelClear() // To show the player a level is clear and access to the next level
    {
        PlayerPrefs.SetInt("Pause", 1); // To show that the game is paused
        // Progress only moves forward: clearing build index 7 with a saved 7 stores 8, but a saved
        // 9 stays 9.
        if (Application.loadedLevel >= PlayerPrefs.GetInt("LevelCleared22") && Application.loadedLevel != 12) // Checks level cleared index and sets the next one
        {
            PlayerPrefs.SetInt("LevelCleared22", Application.loadedLevel + 1); // Increases after 1
        }
        if (Application.loadedLevel == 12) // If level no. 12 sets back to 11
        {
            PlayerPrefs.SetInt("LevelCleared22", 11);
        }
        if (Application.loadedLevelName == "Practice" || Application.loadedLevelName == "Desert" || Application.loadedLevelName == "DesertNight" || Application.loadedLevelName == "night" || Application.loadedLevelName == "night1")
        {
            Invoke("Clear", 2f); // For first few levels, loads the next level
            pauseCanvas.gameObject.SetActive(false); // Set the pause menu false
        }
        else
        {
            GUICanvas.gameObject.SetActive(true); // Set the returnning menu true
            pauseCanvas.gameObject.SetActive(false); // Set the pause menu to false
            // GameObject.Find returns only active objects, so FPSmain must still be active here.
            GameObject.Find("FPSmain").SetActive(false); // Set the player object to false
            GameObject.Find("Player").GetComponent<FPSInputController>().enabled = false; // Turns the input off
        }
        // Deactivating these objects stops coroutines running on them, which halts spawners placed
        // there. Each must be active for Find to return it.
        if (Application.loadedLevelName != "Practice" && Application.loadedLevelName != "Desert" && Application.loadedLevelName != "DesertNight" && Application.loadedLevelName != "night1" && Application.loadedLevelName != "night") // For hard levels deactivates these objects to stop the spawning
        {
            GameObject.Find("JillSpawnPoint").SetActive(false);
            GameObject.Find("WhiteClownSpawnPoint").SetActive(false);
            GameObject.Find("GirlScoutSpawnPoint").SetActive(false);
            GameObject.Find("SurvivorSpawnPoint").SetActive(false);
            GameObject.Find("PrisnorSpawnPoint").SetActive(false);
        }
    }

    void GameOver() // After death displays the gmaeoverscreen
    {
        PlayerPrefs.SetInt("Pause", 1); // SHows that game is paused
        pauseCanvas.gameObject.SetActive(false); // Sets the pausemenu to false
        gameEnd.gameObject.SetActive(true); // Sets the game over to true
        deadTexDisplay = false; // Stops rewndering the dead texture
        gameOverTexDisplay = false; // Stops rendering the game over texture
        player.GetComponent<FPSInputController>().enabled = false; // Turns the input off
    }
    void GameOverDisplay() // When player dies
    {
        gameOver = true; // Hows the game is over
        deadTexSize = 0f; 
        GameObject.Find("FPSmain").SetActive(false); // Sets the player to false
        player.GetComponent<FPSInputController>().blockInput = true; // Blocks input
        player.audio.volume = 0f; // 0 Volume
        audio.PlayOneShot(deadFX); // Playes the sound FX OneShot
        Time.timeScale = 0.5f; // Slows the time
        // 0.5 times 0.02 gives 0.01, so physics still runs 50 steps per real second, as at normal
        // speed.
        Time.fixedDeltaTime = Time.timeScale * .02f; // Fixed delta time to show it slow mo
        gameOverTexDisplay = true; // RFenders the gameovertex
        // Invoke uses scaled time, so at a 0.5 time scale GameOver runs after about 4 real
        // seconds.
        Invoke("GameOver", 2f);
    }

    void Dead() // When Zombiee Hits the player and kills
    {
        gameOver = true;
        deadTexSize = 0f;
        player.GetComponent<FPSInputController>().blockInput = true; // Turns of the input
        player.audio.volume = 0f; // Volume to 0
        audio.PlayOneShot(deadFX); // Plahys the sound fx
        Time.timeScale = 0.5f; // Slows the time
        Time.fixedDeltaTime = Time.timeScale * .02f; // Fixed the delta time to give the effect
        deadTexDisplay = true; // Renders the deadtex
        Invoke("GameOver", 2f);
    }

    void OnGUI()
    {


        if (Application.loadedLevel >= 11) // Timer of survival mode
        {
            GUI.Label(new Rect(Screen.width * .04f, Screen.height * .15f, Screen.width * .1f, Screen.height * .1f), "" + Mathf.FloorToInt(time), gameplaySkin.customStyles[6]);
        }
        
        if (deadTexDisplay) // When player dies displays the dead texture
        {
            GUI.color = transparentColor;
            // With a width of 1000 and a size of 0.2, the rect starts at -100,-100 and is 200
            // larger in both directions. Height also scales with width.
            GUI.DrawTexture(new Rect(-(deadTexSize * 0.5f * Screen.width), -(deadTexSize * 0.5f * Screen.width), Screen.width + deadTexSize * Screen.width, Screen.height + deadTexSize * Screen.width), deadTex, ScaleMode.StretchToFill, true);
            // OnGUI runs several times per frame, so this is scheduled many times. The first call
            // to fire ends the dead texture.
            Invoke("DeadTexFalse", 1f);
        }
        // The game over texture shows only after the dead texture ends.
        if (gameOverTexDisplay && !deadTexDisplay)
        {
            GUI.color = transparentColor;
            GUI.DrawTexture(new Rect(-(deadTexSize * 0.5f * Screen.width), -(deadTexSize * 0.5f * Screen.width), Screen.width + deadTexSize * Screen.width, Screen.height + deadTexSize * Screen.width), gameOverTex, ScaleMode.StretchToFill, true);
        }
    }
    void DeadTexFalse() // calls to stop the rendering of the deadtex
    {
        deadTexDisplay = false;
    }

    void Clear() // Shows the level clear menu for the first levels
    {
        PlayerPrefs.SetInt("Pause", 1);
        GUICanvas.gameObject.SetActive(true);
        GameObject.Find("FPSmain").SetActive(false);
        GameObject.Find("Player").GetComponent<FPSInputController>().enabled = false;
    }

}

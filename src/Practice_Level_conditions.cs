/*
 * Decides how a practice level ends: all enemies destroyed, player health at zero, both guns
 * empty, or an alarm raised. Awake gathers the enemy objects and the player, and Update polls each
 * condition. Each ending path sets gameOver, so whichever fires first stops the death, ammo and
 * level-clear checks from starting another ending. Delayed steps then run through Invoke and hand
 * off to GameManager.
 */
using UnityEngine;

public class Practice_Level_conditions : MonoBehaviour {
    /// <summary>
    /// An enabled component on any of these enemies means the alarm has been raised.
    /// </summary>
    public MarineTroopHitDownToRun[] alarmTriggeringEnemies;
	public Texture2D deadTex;
	public Texture2D gameOverTex;
    public AudioClip deadFX;
    public AudioClip alarmFX;
    public bool isZombie;
    private Color transparentColor;
    private Color normalColor;
	private GameObject[] enemy;
	private GameObject player;
	private float deadTexSize;
	private bool levelClear;
	private bool check;
	private bool gameOver;
	private bool enemiesElim;
	private bool deadTexDisplay;
	private bool gameOverTexDisplay;
	private bool alarmTriggered;
	
    void Start () {
        transparentColor = new Color(1, 1, 1, .7f);
        normalColor = new Color(1, 1, 1, 1);
		check = true;
		gameOver = false;
		enemiesElim = false;
		levelClear = false;
		deadTexDisplay = false;
		gameOverTexDisplay = false;
		alarmTriggered = false;
		deadTexSize = 0;
    }
	
    /// <summary>
    /// Runs before Start, so the enemy list is fixed from objects present at load; isZombie picks
    /// which tag is searched.
    /// </summary>
    void Awake()
    {
        if (isZombie)
        {
        enemy = GameObject.FindGameObjectsWithTag("zombiee");
        }
        if (!isZombie) { 
		enemy = GameObject.FindGameObjectsWithTag("Enemy");
        }
		player = GameObject.Find("Player");
    }

	void Update () {
		if(deadTexDisplay || gameOverTexDisplay)
		{
			// Grows the end-screen zoom by 0.5% of the gap toward 0.2 each frame.
			deadTexSize = Mathf.Lerp(deadTexSize, 0.2f, 0.005f);
		}
		if(!enemiesElim)
		{
			CheckEnemy();
		}
		if(!alarmTriggered)
		{
			CheckForAlarm();
		}
		// Gets PlayerManager from the player each frame, so the object named Player must have one.
		if(player.GetComponent<PlayerManager>().m24_Gun_Empty && player.GetComponent<PlayerManager>().m24_Semi_Empty && !gameOver)
		{
			GameOverWithDelay();
		}
		if(player.GetComponent<PlayerManager>().playerHealth == 0 && !gameOver)
		{
			Dead();
		}
	}

	void GameOverDisplay()
	{
			gameOver = true;
			deadTexSize = 0;
			player.GetComponent<FPSInputController>().blockInput = true;
			player.audio.volume = 0;
			audio.PlayOneShot(deadFX);
			// Half-speed slow motion; the fixed step is scaled to 0.01 so physics keeps the same
			// steps per game second. Invoke uses scaled time, so the 2-second delay lasts about 4
			// real seconds.
			Time.timeScale = 0.5f;
			Time.fixedDeltaTime = Time.timeScale * .02f;
            gameOverTexDisplay = true;
            Invoke("GameOver", 2);
            
	}

	void Dead()
	{		
			gameOver = true;
			deadTexSize = 0;
			player.GetComponent<FPSInputController>().blockInput = true;
			player.audio.volume = 0;
			audio.PlayOneShot(deadFX);
			Time.timeScale = 0.5f;
			Time.fixedDeltaTime = Time.timeScale * .02f;
            deadTexDisplay = true;
			Invoke("GameOver", 2);
	}
	void GameOverWithDelay()
	{		
            // Claims the ending now so death cannot start another, then gives enemies six more
            // seconds before deciding.
            gameOver = true;
            
			Invoke("FinalCheck", 6);
	}
	void FinalCheck()
	{
		// Enemies left after the wait mean game over; otherwise the level counts as cleared.
		if(!enemiesElim){
            GameOverDisplay();
		}
        else
        {
            gameObject.GetComponent<GameManager>().LevelClear();
        }
	}
    void GameOver()
    {
            deadTexDisplay = false;
            gameOverTexDisplay = false;
            gameObject.GetComponent<GameManager>().GameOver();
    }

    void LevelClear()
    {
			if(!gameOver)
			{
				gameObject.GetComponent<GameManager>().LevelClear();
				gameOver = true;
			}       
    }

	void CheckEnemy()
	{
		int enemyAlive = 0;
		for(int i=0; i<enemy.Length; i++)
		{
			// Destroyed objects compare as false in Unity, so this counts only survivors. An empty
			// array counts as zero and clears the level at once.
			if(enemy[i]){
				enemyAlive +=1;
			}
		}
		if(enemyAlive == 0)
		{
			enemiesElim = true;
			LevelClear();
		}
		
	}
	void AlarmTriggered()
	{
		gameOver = true;
		alarmTriggered = true;
		
		// Needs an object tagged Alarm with an audio source; the game-over screen follows five
		// seconds later.
		GameObject.FindGameObjectWithTag("Alarm").audio.PlayOneShot(alarmFX);
		Invoke("GameOverDisplay", 5);
	}
	void CheckForAlarm()
	{
		for(int i=0; i<alarmTriggeringEnemies.Length; i++)
		{
			// Null entries are skipped; the first enabled component triggers the alarm and stops
			// the scan.
			if(alarmTriggeringEnemies[i] && alarmTriggeringEnemies[i].enabled == true)
			{
				AlarmTriggered();
				break;
			}
		}
	}
	void OnGUI()
	{
		if(deadTexDisplay && deadTex)
		{
			GUI.color = transparentColor;
			// Enlarges the texture by deadTexSize times screen width and shifts it by half that
			// amount: at 0.2 on a 1000-pixel width, x is -100 and the width is 1200.
			GUI.DrawTexture (new Rect (-(deadTexSize * 0.5f * Screen.width), -(deadTexSize * 0.5f * Screen.width), Screen.width + deadTexSize * Screen.width, Screen.height + deadTexSize * Screen.width), deadTex);
		}
		else if(gameOverTexDisplay && gameOverTex){
			GUI.color = transparentColor;
			GUI.DrawTexture(new Rect(-(deadTexSize * 0.5f * Screen.width), -(deadTexSize * 0.5f * Screen.width), Screen.width + deadTexSize * Screen.width, Screen.height + deadTexSize * Screen.width), gameOverTex);
		}
	}
}

/*
 * Decides how a level ends. Each frame, Update checks whether every tagged enemy is gone, whether
 * a watched enemy has raised the alarm, whether both guns are empty and whether the player's
 * health is 0. gameOver is the shared latch: once it is set, the ammo and death checks stop and
 * LevelClear does nothing. The losing paths slow time, block input and grow a full-screen texture,
 * then hand over to GameManager.GameOver on the same GameObject.
 */
using UnityEngine;

public class Level_1_Conditions : MonoBehaviour {

	public MarineTroopHitDownToRun[] alarmTriggeringEnemies;
	public Texture2D deadTex;
	public Texture2D gameOverTex;
	public AudioClip deadFX; 
	public AudioClip alarmFX;
	
	Color transparentColor, normalColor;
	GameObject[] enemy;
	GameObject player;
	
	
	float deadTexSize;
	bool levelClear, check, gameOver, enemiesElim, deadTexDisplay, gameOverTexDisplay, alarmTriggered;
	public bool isZombie;
	
	
	void Start(){
		transparentColor = new Color(1f, 1f, 1f, 0.7f);
		normalColor = new Color(1f, 1f, 1f, 1f);
		check = true;
		gameOver = false;
		enemiesElim = false;
		levelClear = false;
		deadTexDisplay = false;
		gameOverTexDisplay = false;
		alarmTriggered = false;
		deadTexSize = 0f;
		
	}
	/// <summary>
	/// Runs before Start, so isZombie must already hold its inspector value. The enemies present at
	/// load time are collected once, here.
	/// </summary>
	void Awake(){
		if(isZombie)
		{
			enemy = GameObject.FindGameObjectsWithTag("Zombie");
		}
		if(!isZombie)
		{
			enemy = GameObject.FindGameObjectsWithTag("Enemy");
		}
		player = GameObject.Find("Player");
	}
	
	
	
	
	void Update () {
		if(deadTexDisplay || gameOverTexDisplay)
		{
			// Closes 0.5% of the gap to 0.2 each frame (0.001 on the first frame), so the overlay
			// grows slowly.
			deadTexSize = Mathf.Lerp(deadTexSize, 0.2f, 0.005f );
		} 
		if(!enemiesElim)
		{		// level complete condition check
			CheckEnemy();
		}
		if(!alarmTriggered)
		{
			CheckForAlarm();
		}
		if(player.GetComponent<PlayerManager>().m24_Gun_Empty && player.GetComponent<PlayerManager>().m24_Semi_Empty && gameOver == false)
		{	// if all bullets are down then exec this
			GameOverWithDelay();
		}
		if( ( player.GetComponent<PlayerManager>().playerHealth == 0 ) && ( gameOver == false ) ){
			// if player is dead then exec this
			Dead();
		}
	}
	void GameOverDisplay(){
		gameOver = true;
		deadTexSize = 0f;						// for the transition, texture grows in size
		player.GetComponent<FPSInputController>().blockInput = true;
		player.audio.volume = 0;
		audio.PlayOneShot(deadFX);
		// Half speed with fixedDeltaTime 0.01 keeps the same number of physics steps per game
		// second. Invoke runs on scaled time, so GameOver comes after 2 game seconds, about 4 real
		// seconds.
		Time.timeScale = 0.5f;
		Time.fixedDeltaTime = Time.timeScale * 0.02f;
		gameOverTexDisplay = true;
		Invoke("GameOver",2.0f);
	}
	
	
	
	void Dead(){
		gameOver = true;
		deadTexSize = 0f;						// for the transition, texture grows in size
		player.GetComponent<FPSInputController>().blockInput = true;
		player.audio.volume = 0;
		audio.PlayOneShot(deadFX);
		Time.timeScale = 0.5f;
		Time.fixedDeltaTime = Time.timeScale * 0.02f;
		deadTexDisplay = true;
		Invoke("GameOver",2.0f);
	}
	
	
	void GameOverWithDelay(){
		gameOver = true;
		// If the last enemies die within these six seconds, CheckEnemy's LevelClear is blocked by
		// gameOver, so FinalCheck is what reports the win.
		Invoke("FinalCheck",6.0f);
	}
	
	void FinalCheck(){
		if(!enemiesElim)
		{
			GameOverDisplay();
		}
		else
		{
			gameObject.GetComponent<GameManager>().LevelClear();
		}
	}
	
	
	
	void GameOver(){
		deadTexDisplay = false;
		gameOverTexDisplay = false;
		gameObject.GetComponent<GameManager>().GameOver();
	}
	
	
	void LevelClear(){
		if(!gameOver)
		{
			gameObject.GetComponent<GameManager>().LevelClear();
			gameOver = true;
		}
	}
	
	void CheckEnemy(){
		int c = 0;
		for(int a = 0; a < enemy.Length; a++){
			// A destroyed GameObject tests false, so c counts the survivors. An empty list clears
			// the level on the first frame.
			if(enemy[a])
			{
				c += 1;				// check for exceptional enemies who don't die.
			}
		}
		if( c == 0 ){
			enemiesElim = true;
			LevelClear();
			
		}
	}
	
	void AlarmTriggered()
	{
		// Setting gameOver here also makes a later clear by CheckEnemy do nothing; the game-over
		// screen follows five seconds later.
		gameOver = true;
		alarmTriggered = true;
		
		GameObject.FindGameObjectWithTag("Alarm").audio.PlayOneShot(alarmFX);
		Invoke("GameOverDisplay", 5f);
	}
	
	void CheckForAlarm()
	{
		for(int i=0; i< alarmTriggeringEnemies.Length; i++)
		{
			if(alarmTriggeringEnemies[i] && alarmTriggeringEnemies[i].enabled)
			{	// if enemy is executing then exec alarm
				AlarmTriggered();
				break;
			}
		}
	}
	
	void OnGUI(){
		if(deadTexDisplay && deadTex)
		{
			GUI.color = transparentColor;
			// The rect is shifted up and left by half the growth and enlarged by the full growth,
			// both measured in screen widths. With deadTexSize 0.2 on a 1000-pixel-wide screen, it
			// starts at -100 and each side is 200 pixels longer. deadTex is drawn if both flags
			// are set.
			GUI.DrawTexture(new Rect(-(deadTexSize * 0.5f * Screen.width), -(deadTexSize * 0.5f * Screen.width), Screen.width + (deadTexSize * Screen.width), Screen.height + (deadTexSize * Screen.width)), deadTex);
		}
		else if(gameOverTexDisplay && gameOverTex)
		{
			GUI.color = transparentColor;
			GUI.DrawTexture(new Rect(-(deadTexSize * 0.5f * Screen.width), -(deadTexSize * 0.5f * Screen.width), Screen.width + (deadTexSize * Screen.width), Screen.height + (deadTexSize * Screen.width)), gameOverTex);
		}
	}
	
	
}

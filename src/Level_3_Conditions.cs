/*
 * Ends a timed level. The player has 60 seconds to kill every tagged enemy, with the same ammo,
 * death and delayed game-over paths as the other level scripts. The same chain applies too: once
 * one enemy switches to MarineTroopHitDownToRun, the others are sent in one by one. OnGUI shows
 * the seconds left. A win starts sparks, music and repeating fireworks, then reports LevelClear to
 * the GameManager on the same GameObject after a 15-second celebration.
 */
using UnityEngine;

public class Level_3_Conditions : MonoBehaviour {

	GameObject[] enemy;
	GameObject sparkClone, fireClone;
	public Texture2D deadTex;
	public Texture2D gameOverTex;
	public AudioClip deadFX, gameWinFX, fireWorkFX, sparksFX;
	public GUISkin gamePlaySkin;
	public GameObject winningSparks, winningFireworks;
	public Transform[] sparkPoints, fireworkPoints;
	
	Color transparentColor, normalColor;
	GameObject player;
	
	
	float deadTexSize;
	/// <summary>
	/// startTime is Time.time at Start. levelTime is the game time since then, so it follows the
	/// time scale.
	/// </summary>
	float startTime, levelTime;
	bool check, gameOver, enemiesElim, levelClear, deadTexDisplay, gameOverTexDisplay;
	int[] index;
	
	void Start(){
		transparentColor = new Color(1f, 1f, 1f, 0.7f);
		normalColor = new Color(1f, 1f, 1f, 1f);
		// Integer division: a 1280-pixel-wide screen gives a font size of 32 for the countdown.
		gamePlaySkin.customStyles[12].fontSize = Screen.width * 1/40;
		check = true;
		gameOver = false;
		enemiesElim = false;
		levelClear = false;
		deadTexDisplay = false;
		gameOverTexDisplay = false;
		deadTexSize = 0f;
		startTime = Time.time;
		levelTime = Time.time - startTime;
		index = new int[enemy.Length];
		for(int i = 0; i<index.Length; i++)		//initialising with -1
		{
			index[i] = -1;
		}
	}	
	
	void Awake(){
		enemy = GameObject.FindGameObjectsWithTag("Enemy");
		player = GameObject.Find("Player");
	}	
	
	
	void Update () {
		
		levelTime = Time.time - startTime;
		// Checked before CheckEnemy in the same frame, so a last kill in the frame the limit is
		// reached comes too late. gameOver keeps this from firing again.
		if(levelTime >= 60.0f && gameOver == false)
		{
			GameOverDisplay();
		}
		
		if(deadTexDisplay || gameOverTexDisplay)
		{
			deadTexSize = Mathf.Lerp(deadTexSize, 0.2f, 0.005f );
		} 
		if(!enemiesElim)
		{		// level complete condition check
			CheckEnemy();
		}
		if(player.GetComponent<PlayerManager>().m24_Gun_Empty && player.GetComponent<PlayerManager>().m24_Semi_Empty && gameOver == false)
		{	// if all bullets are down then exec this
			GameOverWithDelay();
		}
		if( ( player.GetComponent<PlayerManager>().playerHealth == 0 ) && ( gameOver == false ) ){
			// if player is dead then exec this
			Dead();
		}
		
		// CheckEnemy sets levelClear earlier in this same Update. Resetting it at once starts
		// exactly one firework loop.
		if(levelClear)
		{
			InvokeRepeating("FireWorks",0,1.5f);
			levelClear = false;
		}
	}
	
		
	void FireWorks(){
		// With int arguments the upper bound is excluded, so any firework point can be picked.
		// There is one burst every 1.5 s, and each is destroyed after 1.5 s.
		int p = Random.Range(0, fireworkPoints.Length);
		fireClone = Instantiate(winningFireworks, fireworkPoints[p].position, fireworkPoints[p].rotation) as GameObject;
		// Sound plays unless the stored setting is exactly "OFF".
		if(PlayerPrefs.GetString("Sound") != "OFF")
		{
			fireClone.audio.PlayOneShot(fireWorkFX);
		}
		Destroy(fireClone, 1.5f);
	}
	void GameOverDisplay(){
		gameOver = true;
		deadTexSize = 0f;						// for the transition, texture grows in size
		player.GetComponent<FPSInputController>().blockInput = true;
		player.audio.volume = 0;
		audio.PlayOneShot(deadFX);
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
	
	/// <summary>
	/// Needed because LevelClear does nothing once gameOver is set, and the win path sets gameOver
	/// before scheduling this.
	/// </summary>
	void LevelClearDirect()
	{
		gameObject.GetComponent<GameManager>().LevelClear();
	}
	
	void CheckEnemy(){
		int c = 0;
		for(int a = 0; a < enemy.Length; a++){
			if(enemy[a] && enemy[a].GetComponentInChildren<MarineTroopHitDownToRun>().enabled && check)
			{
				int b = 0;
				for(int i=0; i<enemy.Length; i++)
				{
					if(a!=i && enemy[i] && !enemy[i].GetComponent<EnemyManager>().dead)
					{
						index[b] = i;
						Invoke("ActivateEnemy",5 + i * 3f );
						b+=1;
					}
				}
				check = false;
			}
			// Unlike the level-two check, an enemy whose EnemyManager reports dead counts as
			// eliminated even before its object is destroyed.
			if(enemy[a] && !enemy[a].GetComponent<EnemyManager>().dead)
			{
				c += 1;				// check for exceptional enemies who don't die.
			}
		}
		if( c == 0 ){
			enemiesElim = true;
			// gameOver is set before the win effects so that timeout, ammo and death cannot
			// override a win during the 15 s celebration; an empty-guns check already waiting is
			// dropped, as the clear comes after the celebration.
			gameOver = true;
			CancelInvoke("FinalCheck");
			levelClear = true;
			// Stops whatever this object's audio source is playing before the win music is played
			// on it.
			audio.Stop();
			for(int i = 0; i<sparkPoints.Length; i++)
			{
				if(sparkPoints[i] != null)
				{
					sparkClone = Instantiate(winningSparks, sparkPoints[i].position, sparkPoints[i].rotation) as GameObject;
					if(PlayerPrefs.GetString("Sound") != "OFF")
					{
						sparkClone.audio.clip = sparksFX;
						sparkClone.audio.Play();
					}
				}
			}

			if(PlayerPrefs.GetString("Music") != "OFF")
			{
				audio.PlayOneShot(gameWinFX);
			}
			Invoke("LevelClearDirect",15f);
		}
	}
	void ActivateEnemy(){
		int i=0;
		int next = 0;
		for(i = 0; i<index.Length; i++)
		{
			if(index[i] != -1)
			{
				next = index[i];
				break;
			}
		}
		if(enemy[next] && !enemy[next].GetComponent<EnemyManager>().dead)
		{
			enemy[next].GetComponentInChildren<PatrolBehavior>().enabled = false;
			enemy[next].GetComponentInChildren<MarineTroopHitDownToRun>().enabled = true;
		}
		index[i] = -1;
	}
	
	void OnGUI(){
		if(levelTime <= 60.0f && !levelClear)
		{
			GUI.color = transparentColor;
			// Shows whole seconds left, rounded down: at a levelTime of 12.3 the label reads 47.
			GUI.Label (new Rect(Screen.width*0.2f, Screen.height*0.008f, Screen.width*0.1f, Screen.height*0.1f), string.Empty + Mathf.FloorToInt(60f - levelTime), gamePlaySkin.customStyles[12]);
		}
		if(deadTexDisplay && deadTex)
		{
			GUI.color = transparentColor;
			GUI.DrawTexture(new Rect(-(deadTexSize * 0.5f * Screen.width), -(deadTexSize * 0.5f * Screen.width), Screen.width + (deadTexSize * Screen.width), Screen.height + (deadTexSize * Screen.width)), deadTex);
		}
		else if(gameOverTexDisplay && gameOverTex)
		{
			GUI.color = transparentColor;
			GUI.DrawTexture(new Rect(-(deadTexSize * 0.5f * Screen.width), -(deadTexSize * 0.5f * Screen.width), Screen.width + (deadTexSize * Screen.width), Screen.height + (deadTexSize * Screen.width)), gameOverTex);
		}
	}
	
	
}

/*
 * Runs the same end-of-level checks as the level-one script, without the alarm, and adds a chain
 * reaction. The first time an enemy's MarineTroopHitDownToRun is found enabled, the other living
 * enemies are queued to switch from patrolling to that behaviour, one after another. The int array
 * index is the queue: CheckEnemy fills it, and ActivateEnemy calls scheduled through Invoke drain
 * it.
 */
using UnityEngine;

public class Level_2_Conditions : MonoBehaviour {

	GameObject[] enemy;
	public Texture2D deadTex;
	public Texture2D gameOverTex;
	public AudioClip deadFX;
	
	Color transparentColor, normalColor;
	GameObject player;
	
	
	float deadTexSize;
	bool check, gameOver, enemiesElim, levelClear, deadTexDisplay, gameOverTexDisplay;
	/// <summary>
	/// Queue of positions in enemy. -1 marks a slot that is free or already used.
	/// </summary>
	int[] index;
	
	void Start(){
		transparentColor = new Color(1f, 1f, 1f, 0.7f);
		normalColor = new Color(1f, 1f, 1f, 1f);
		check = true;
		gameOver = false;
		enemiesElim = false;
		levelClear = false;
		deadTexDisplay = false;
		gameOverTexDisplay = false;
		deadTexSize = 0f;
		// Relies on Awake having filled enemy first. One slot per enemy is enough, because at most
		// Length - 1 enemies are queued.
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
	
	void CheckEnemy(){
		int c = 0;
		for(int a = 0; a < enemy.Length; a++){
			// check lets the queue fill only once, for the first enemy found with the behaviour
			// enabled. Each enemy is expected to carry MarineTroopHitDownToRun in its children.
			if(enemy[a] && enemy[a].GetComponentInChildren<MarineTroopHitDownToRun>().enabled && check)
			{
				int b = 0;
				for(int i=0; i<enemy.Length; i++)
				{
					if(a!=i && enemy[i] && !enemy[i].GetComponent<EnemyManager>().dead)
					{
						index[b] = i;
						// The delay uses the enemy's position i, not the slot b. With four enemies
						// and enemy 1 triggering, the slots hold 0, 2 and 3, and the calls fire at
						// 5, 11 and 14 seconds. Slots and delays both rise with i, so each call
						// takes the next slot in order.
						Invoke("ActivateEnemy",5 + i * 3f );
						b+=1;
					}
				}
				check = false;
			}
			// Only destruction counts here: an enemy flagged dead by EnemyManager still counts
			// until its object is gone.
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
	void ActivateEnemy(){
		int i=0;
		int next = 0;
		// Takes the first slot that is not -1 and clears it after use. If none is found, next
		// stays 0 and the end-of-loop i equals index.Length.
		for(i = 0; i<index.Length; i++)
		{
			if(index[i] != -1)
			{
				next = index[i];
				break;
			}
		}
		// An enemy that died or was destroyed after being queued is skipped, but its slot is still
		// cleared below.
		if(enemy[next] && !enemy[next].GetComponent<EnemyManager>().dead)
		{
			enemy[next].GetComponentInChildren<PatrolBehavior>().enabled = false;
			enemy[next].GetComponentInChildren<MarineTroopHitDownToRun>().enabled = true;
		}
		index[i] = -1;
	}
	
	void OnGUI(){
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

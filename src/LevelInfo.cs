/*
 * Shows a level briefing panel when a scene starts. Start picks the text and layout for the loaded
 * scene, Update slides the panel in from the left, and OnGUI draws it. Once the slide has
 * finished, OnGUI also draws the heading and text. The first key press after that hides the panel,
 * sets the time scale to 1 and tells the GameManager on the same GameObject to end its info stop
 * and unblock input.
 */
using UnityEngine;

public class LevelInfo : MonoBehaviour {


	public GUISkin gamePlaySkin;
	public Texture2D levelInfoBox;

	Color transparentColor, normalColor;

	/// <summary>
	/// Left unassigned for any scene name the switch does not list.
	/// </summary>
	string infoContent;
	/// <summary>
	/// xPos is the panel's offset as a fraction of screen width, and the box is drawn at x =
	/// -Screen.width * xPos. The Y positions are fractions of screen height, which OnGUI scales
	/// again by about 2.
	/// </summary>
	float xPos, boxSize, headingYPos, contentYPos;
	bool showInfo;
	bool xPosReached;
	
	
	void Start () {
		transparentColor = new Color(1f, 1f, 1f, 0.5f);
		normalColor = new Color(1f, 1f, 1f, 1f);
		xPos = 0.5f; boxSize = 0.2f;
		headingYPos = 0.355f;
		contentYPos = 0.400f;
		// Integer arithmetic: a 1280-pixel-wide screen gives 1280 / 60 = 21. The heading uses
		// custom style 7 and the text uses style 9, so the skin needs at least ten custom styles.
		gamePlaySkin.customStyles[7].fontSize = Screen.width * 1/60;
		gamePlaySkin.customStyles[9].fontSize = Screen.width * 1/75;
		xPosReached = false;
		showInfo = true;
		// Scenes not listed fall to default and keep the values set above: box height 0.2, heading
		// 0.355 and text 0.400.
		switch(Application.loadedLevelName){
		case "Practice":
			infoContent = " \nThere are Five Zombies. \nYou have to kill all of them, to clear the level. \nHeadshots would be a good idea.";
			boxSize = 0.25f;
			headingYPos = 0.357f;
			contentYPos = 0.400f;
			break;
			
		case "Desert":
			infoContent = " \nThere are Seven Zombies in this level. \nYou have to kill all of them, to clear the level. \nZombies will kill you in 10 attacks.\nHeadshots would be a good idea.";
			boxSize = 0.25f;
			headingYPos = 0.357f;
			contentYPos = 0.400f;
			
			
			break;
		case "DesertNight":
			infoContent = " \nThere are Ten Zombies in this level. \nYou have to kill all of them, to clear the level. \nZombies will kill you in 9 attacks.\nHeadshots would be a good idea.";
			boxSize = 0.25f;
			headingYPos = 0.357f;
			contentYPos = 0.400f;
			
			break;
		case "night":
			infoContent = " \nIn this level Zombies are coming contineously towards you.\nYou have to Kill 12 Zombies, to clear the level. \nZombies will kill you in 8 attacks.\nHeadshots would be a good idea.";
			boxSize = 0.25f;
			headingYPos = 0.357f;
			contentYPos = 0.400f;
			
			break;
		case "night1":
			infoContent = " \nIn this level Zombies are coming contineously towards you.\nYou have to Kill 12 Zombies, to clear the level. \nZombies will kill you in 8 attacks.\nHeadshots would be a good idea.";
			boxSize = 0.25f;
			headingYPos = 0.357f;
			contentYPos = 0.400f;
			
			break;
		case "ZombieInstantiator":
			infoContent = " \nIn this level Zombies are coming contineously towards you.\nYou have to Kill 12 Zombies, to clear the level. \nZombies will kill you in 8 attacks.\nHeadshots would be a good idea.";
			boxSize = 0.25f;
			headingYPos = 0.357f;
			contentYPos = 0.400f;
			
			break;
		case "ZombieInstantiator1":
			infoContent = " \nIn this level Zombies are coming contineously towards you.\nYou have to hit 15 head shots, to clear the level. \nZombies will kill you in 7 attacks.";
			boxSize = 0.25f;
			headingYPos = 0.357f;
			contentYPos = 0.400f;
			
			break;
		case "ZombieInstantiator2":
			infoContent = " \nIn this level Zombies are coming contineously towards you.\nYou have to hit 20 head shots, to clear the level. \nZombies will kill you in 6 attacks.";
			boxSize = 0.25f;
			headingYPos = 0.357f;
			contentYPos = 0.400f;
			
			break;
		case "ZombieInstantiator3":
			infoContent = " \nIn this level Zombies are coming contineously towards you.\nYou have to hit 25 head shots, to clear the level. \nZombies will kill you in 5 attacks.";
			boxSize = 0.25f;
			headingYPos = 0.357f;
			contentYPos = 0.390f;
			
			break;
		case "ZombieInstantiator4":
			infoContent = " \nIn this level Zombies are coming contineously towards you.\nYou have to hit 30 head shots, to clear the level. \nZombies will kill you in 4 attacks.";
			boxSize = 0.25f;
			headingYPos = 0.357f;
			contentYPos = 0.390f;
			
			break;
		case "ZombieInstantiator5":
			infoContent = " \nIn this level Zombies are coming contineously towards you.\nYou have to survive for 100 seconds, to clear the level. \nZombies will kill you in 3 attacks.";
			boxSize = 0.25f;
			headingYPos = 0.357f;
			contentYPos = 0.390f;
			
			break;
		case "ZombieInstantiator6":
			infoContent = " \nIn this level Zombies are coming contineously towards you.\nYou have to survive for 80 seconds, to clear the level. \nZombies will kill you in 3 attacks.";
			boxSize = 0.25f;
			headingYPos = 0.357f;
			contentYPos = 0.390f;
			
			break;
		case "ZombieInstantiator7":
			infoContent = " \nIn this level Zombies are coming contineously towards you.\nYou have to survive for 100 seconds, to clear the level. \nZombies will kill you in 2 attacks.";
			boxSize = 0.25f;
			headingYPos = 0.357f;
			contentYPos = 0.390f;
			
			break;
		case "ZombieInstantiator8":
			infoContent = " \nIn this level Zombies are coming contineously towards you.\nYou have to hit 30 head shots, to clear the level. \nZombies will kill you in 4 attacks.";
			boxSize = 0.25f;
			headingYPos = 0.357f;
			contentYPos = 0.390f;
			
			break;
		case "TheEnd":
			infoContent = " \nIn this level Zombies are coming contineously towards you.\nYou have to survive for 150 seconds, to clear the level. \nZombies will kill you in 1 attacks.";
			boxSize = 0.25f;
			headingYPos = 0.357f;
			contentYPos = 0.390f;
			
			break;
		default:
			break;
		}

	}

	void Update () {
		if(!xPosReached && showInfo)
		{
			// Each frame closes 10% of the gap to -0.2, so from 0.5 the first step gives 0.43.
			// Aiming past zero lets xPos actually reach 0, which takes 12 frames; with a target of
			// 0 it would only get closer. The step counts frames, not seconds, so it does not
			// depend on Time.timeScale.
			xPos = Mathf.Lerp ( xPos, -0.2f, 0.1f );
			if (xPos <= 0)
			{
				xPosReached = true;
			}
		}
	}

	void OnGUI(){
		GUI.skin = gamePlaySkin;
		// A depth of -1 draws above GUI with a higher depth. The 0.5 alpha colour applies to the
		// box and to both labels.
		GUI.depth = -1;
		GUI.color = transparentColor;
		if(showInfo)
		{
			// At xPos 0.5 the half-screen-wide box lies fully off the left edge, and it slides in
			// as xPos falls to 0. Its top is at 74.5% of the screen height.
			GUI.DrawTexture(new Rect(-Screen.width * xPos, Screen.height * 0.745f, Screen.width * 0.5f, Screen.height * boxSize), levelInfoBox);
		}
		if (showInfo && xPosReached)
		{
			// The heading sits at 0.357 * 2.1 ≈ 0.75 of the screen height, and the text at 0.400 *
			// 2.05 = 0.82.
			GUI.Label (new Rect(Screen.width*0.215f, Screen.height*headingYPos*2.1f, Screen.width*0.1f, Screen.height*0.1f), "LEVEL INFO", gamePlaySkin.customStyles[7]);
			GUI.Label (new Rect(Screen.width*0.010f, Screen.height*contentYPos*2.05f, Screen.width*0.48f, Screen.height*0.2f), infoContent, gamePlaySkin.customStyles[9]);
			// Checked only after the text has appeared. Setting showInfo to false stops both the
			// drawing and this check.
			if(Input.anyKey){
				showInfo = false;
				Time.timeScale = 1F;
				Time.fixedDeltaTime = 0.02f * Time.timeScale;
				gameObject.GetComponent<GameManager>().infoStop = false;
				gameObject.GetComponent<GameManager>().UnblockInput();
				// For this scene, ten objects found by name are destroyed when the briefing is
				// dismissed.
				if(Application.loadedLevelName == "DesertDifficult")
				{
					Destroy(GameObject.Find("Creature1"));
					Destroy(GameObject.Find("Creature2"));
					Destroy(GameObject.Find("Creature3"));
					Destroy(GameObject.Find("Creature4"));
					Destroy(GameObject.Find("Creature5"));
					Destroy(GameObject.Find("Creature6"));
					Destroy(GameObject.Find("Creature7"));
					Destroy(GameObject.Find("Creature8"));
					Destroy(GameObject.Find("Creature9"));
					Destroy(GameObject.Find("Creature10"));
				}
				
				
			}
		}
	}
}

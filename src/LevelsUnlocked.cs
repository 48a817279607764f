using UnityEngine;

public class LevelsUnlocked : MonoBehaviour {
    public GameObject[] levelbutton; // Level buttons
    public GameObject[] lockbutton; // Lock buttons
	

    // Use this for initialization
	void Start () {
        // LevelCleared22 is a count: 3 unlocks buttons 0 to 2, so both arrays need at least that
        // many entries.
        for(int i =0; i < PlayerPrefs.GetInt("LevelCleared22"); i++) // Stores the clears level numbers in player pref key
        {
            levelbutton[i].SetActive(true); // Triggers the level button
            lockbutton[i].SetActive(false); // Disbales the lcok button
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

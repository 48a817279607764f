using UnityEngine;

public class loading : MonoBehaviour {

	// Use this for initialization
	void Start () { // For loading next level for medium and easy characters and infinte ones.
        // When LevelTOload was never saved, GetInt returns 0 and build index 0 loads.
        Application.LoadLevel(PlayerPrefs.GetInt("LevelTOload"));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

using UnityEngine;

public class check : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
			
		if(Input.GetKeyDown(KeyCode.P))
		{
			// The fixed step drops to 0 with the pause, and 0.02 restores the usual step.
			Time.timeScale = 0f;
			Time.fixedDeltaTime = 0.0f;
		}
		if(Input.GetKeyDown(KeyCode.L))
		{
			Time.timeScale =  1.0f;
			Time.fixedDeltaTime = 0.02f;
		}
	
	}
}

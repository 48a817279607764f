using UnityEngine;

public class takeScreenshot : MonoBehaviour {

	// Use this for initialization
	int i;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// GetKeyDown is true only on the frame the key goes down, so one press saves one file.
		if(Input.GetKeyDown(KeyCode.F)) // Press F to take screenshot
		{	
			i++;
			Application.CaptureScreenshot("Screenshot"+i+".png", 2);
			print("Screen = " + i);
		}
	}
}

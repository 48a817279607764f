using UnityEngine;

public class takeScreenshot : MonoBehaviour {

	// Use this for initialization
	int i;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// GetKey repeats every frame while held, so one press may save several numbered files.
		if(Input.GetKey(KeyCode.F)) // Press F to take screenshot
		{	
			i++;
			Application.CaptureScreenshot("Screenshot"+i+".png", 2);
			print("Screen = " + i);
		}
	}
}

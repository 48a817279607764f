using UnityEngine;

public class TApContinue : MonoBehaviour
{

	public GameObject ADsObect, DB;

	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{
		// Fires every frame any key is held, showing ADsObect and hiding DB.
		if (Input.anyKey) {
			ADsObect.SetActive (true);
			DB.SetActive (false);
		}

	}
}

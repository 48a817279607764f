/*
 * Sets the renderer material's _blurSizeXY float to 3 at start.
 */
using UnityEngine;

public class BlurControl : MonoBehaviour
{
	private float value;

	private void Start ()
	{
		value = 3;
		transform.renderer.material.SetFloat ("_blurSizeXY", value);
	}

	private void Update ()
	{

	}
}

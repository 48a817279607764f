using UnityEngine;

/// <summary>
/// The player's input. GameManager blocks it while the briefing and the menus are up and sets the
/// aim time of the level; the level rules and GUIController switch it off through enabled.
/// </summary>
public class FPSInputController : MonoBehaviour
{
	public bool blockInput;
	public float steadyAimTime;
}

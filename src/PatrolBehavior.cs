using UnityEngine;

/// <summary>
/// The enemy behaviour before it is alerted; the level rules switch it off through enabled.
/// </summary>
public class PatrolBehavior : MonoBehaviour
{
}

using UnityEngine;

/// <summary>
/// An enemy's state; the level rules skip dead enemies.
/// </summary>
public class EnemyManager : MonoBehaviour
{
	public bool dead;
}

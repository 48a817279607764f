using UnityEngine;

/// <summary>
/// Holds the gun in the player's hands; PlayerManager shows its ammo.
/// </summary>
public class GunHanddle : MonoBehaviour
{
	public Gun CurrentGun;
}

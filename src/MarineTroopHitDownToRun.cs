using UnityEngine;

/// <summary>
/// The enemy behaviour after it has been hit: the level rules switch it on through enabled and
/// watch it to raise the alarm.
/// </summary>
public class MarineTroopHitDownToRun : MonoBehaviour
{
}

using UnityEngine;
using System.Collections;

/// <summary>
/// Responsible for spawning Enemies
/// </summary>
public class ZombieGenerator : MonoBehaviour {

    public GameObject enemy; // Enemy type to be spawned
    public float wait; // Time between spawn

	// Use this for initialization
	void Start () {
        InstantiateEnemy();
	}

    //Update is called once per frame
    void Update() {
       
    }
    /// <summary>
    /// Spawns one enemy now and starts a coroutine that calls this again after wait seconds.
    /// Spawning repeats until the object is deactivated or destroyed.
    /// </summary>
    void InstantiateEnemy() // Called to spawn the Enemyes.
    {
        Instantiate(enemy, transform.position, transform.rotation); // Prefab to be spawned and it coordinates
        StartCoroutine("WaitForInstantiation"); // Enumerator to spawn them
    }

    IEnumerator WaitForInstantiation() // After the given time interval spawns the new enemy
    {
        yield return new WaitForSeconds(wait);
        InstantiateEnemy();
    }
   
}

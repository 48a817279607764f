/*
 * Plays a hit effect when a moving bullet reaches the point a raycast reported. SetDistance stores
 * the hit and whether the ray struck anything. Each frame Update measures how far the object has
 * moved from its start. Once that reaches the hit distance on a tagged target, it spawns one
 * effect and stops checking.
 */
using UnityEngine;

public class PlayerBullet : MonoBehaviour {
	public GameObject headHit;
	public GameObject otherHit;
    /// <summary>
    /// Start position, captured once in Start; distance travelled is measured from here.
    /// </summary>
    private Vector3 initialPos;
    private Vector3 currentPos;
    private RaycastHit target;
    private float distanceCovered;
    /// <summary>
    /// Set once an effect has spawned and never reset, so one bullet spawns at most one effect.
    /// </summary>
    private bool targetHit;
    /// <summary>
    /// True while a stored raycast hit is waiting to be reached; set by SetDistance, cleared when
    /// the bullet gets there.
    /// </summary>
    private bool castHit;
	// Use this for initialization
	void Start () {
	    initialPos = transform.position;
        currentPos = transform.position;
        distanceCovered = 0;
        targetHit = false;
	}
	
	// Update is called once per frame
	void Update () {
	    currentPos = transform.position;
        distanceCovered = Vector3.Distance(currentPos, initialPos);
        if(castHit)
        {
            // The three branches match different root tags and head-collider tags but act the same
            // way. A root tag matching none of them leaves castHit set and nothing spawns.
            // Example: with a hit at 12.5 units, the bullet triggers once it is 13 units from its
            // start.
            if(target.transform.root.tag == "zombiee" && distanceCovered >= target.distance)
            {                
                
                if(!targetHit)
                {
                    if(target.collider.tag == "HEAD")
                    {
						GameObject smokeInstance = Instantiate(headHit, transform.position, transform.rotation) as GameObject;
						// The effect instance is removed two seconds later.
						Destroy(smokeInstance, 2);
                    }
                    else
                    {
						GameObject smokeInstance = Instantiate(otherHit, transform.position, transform.rotation) as GameObject;
						Destroy(smokeInstance, 2);
                    }
                    targetHit = true;                    
                }
                castHit = false;
            }
            
             else if(target.transform.root.tag == "Zombie" && distanceCovered >= target.distance)
            {                
                
                if(!targetHit)
                {
                    if(target.collider.tag == "head")
                    {
						GameObject smokeInstance = Instantiate(headHit, transform.position, transform.rotation) as GameObject;
						Destroy(smokeInstance, 2);
                    }
                    else
                    {
						GameObject smokeInstance = Instantiate(otherHit, transform.position, transform.rotation) as GameObject;
						Destroy(smokeInstance, 2);
                    }
                    targetHit = true;                    
                }
                castHit = false;
            }
            
            else if(target.transform.root.tag == "Enemy" && distanceCovered >= target.distance)
            {                
                
                if(!targetHit)
                {
                    if(target.collider.tag == "Head")
                    {
						GameObject smokeInstance = Instantiate(headHit, transform.position, transform.rotation) as GameObject;
						Destroy(smokeInstance, 2);
                    }
                    else
                    {
						GameObject smokeInstance = Instantiate(otherHit, transform.position, transform.rotation) as GameObject;
						Destroy(smokeInstance, 2);
                    }
                    targetHit = true;                    
                }
                castHit = false;
            }
        }
	}
    /// <summary>
    /// Update only acts while rayCast was passed as true, so this must be called before the bullet
    /// travels past the hit point.
    /// </summary>
    public void SetDistance(RaycastHit hit,bool rayCast)
    {
        target = hit;
        castHit = rayCast;
    }
}

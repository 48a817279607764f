using UnityEngine;

public class PlayerCollider : MonoBehaviour
{
    public PlayerManager playerManager;
    // Use this for initialization
    void Start()
    {
        // Replaces any inspector value with the PlayerManager on the root object.
        playerManager = gameObject.transform.root.GetComponent<PlayerManager>();
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnTriggerEnter(Collider other)
    {
        // Only triggers tagged as enemy bullets cause damage.
        if (other.tag == "Terrorist_Bullet")
        {
            playerManager.GotHit(other);
        }
    }
}

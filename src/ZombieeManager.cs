using UnityEngine;

public class ZombieeManager : MonoBehaviour {

    RaycastHit target; // To determine what was hit
    public int health = 100; // Of the zombiee spawned
    /// <summary>
    /// Static, so all zombies share one flag, and each zombie's Start clears it again.
    /// </summary>
    public static bool zombieeHit; // To determine what was hit.
    bool isdead; // To check if it is a death will stop updating the health
    public Animator anim; // Animator of enemy
    public int m24_GunDamage = 40; // For diffiernt kind of weapons.
    public int m24_SemiDamage = 30;
    public int damage1 = 50;
    public int damage2 = 100;
    float distance; // Between the player and the zombiee
    float zSpeed; // The zombiess speed storage
    bool walk;// If the zombiee walk
    bool stop;// If Zombiee stop
    public GameObject destination; // Which player the player should go(kind of a target
    public GameObject enemy; // Enemy object
    NavMeshAgent agent; // The agent
    void Awake()
    {
        destination = GameObject.Find("Player"); 
    }

    // Use this for initialization
    void Start()
    {
        agent = GetComponent<NavMeshAgent>(); // gets the agent
        // The destination is taken once from the player's position here and refreshed only in
        // ZombieeHitFalse.
        agent.SetDestination(destination.transform.position); // sets its destination
        anim = gameObject.GetComponent<Animator>(); // Gets the animator
        isdead = false;
        // Values outside 10 to 100 fall back to 40, so 150 becomes 40.
        if(m24_GunDamage > 100 || m24_GunDamage < 10) // Keeps the damage within range
        {
            m24_GunDamage = 40;
        }
        // Semi damage outside 5 to 50 falls back to 30.
        if(m24_SemiDamage > 50 || m24_SemiDamage < 5 )
        {
            m24_SemiDamage = 30;
        }
        
        zombieeHit = false;
        zSpeed = agent.speed;
        walk = true;
        stop = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (walk)
        {
            anim.SetFloat("valx", 0f);
            anim.SetFloat("valy", 0f);
        }
       
        distance = Vector3.Distance(transform.position, destination.transform.position); // calculates the distance

        if (distance > 12f)
        {
            stop = false;
        }

        if (isdead) // If enmy is dead then it stops
        {
            agent.Stop();
            agent.speed = 0f;
        }

        if (anim.GetBool("Hit")) // When enemey is hit stops 
        {
            agent.Stop();
            agent.speed = 0f;
        }

        // 12 units is the attack range. A zombie with Hit set does not stop here.
        if (distance <= 12f && !isdead && !anim.GetBool("Hit")) // Checks for conditions and stops
        {
            agent.Stop();
            stop = true;
            walk = false;
        }

        // Setting valx and valy to 1 keeps this branch from repeating until they return to 0, by
        // AnimResetFloat after 4 s or by walking.
        if (stop && anim.GetFloat("valx") == 0f && anim.GetFloat("valy") == 0f && distance <= 12f) // Attacks the player when close
        {
            anim.SetFloat("valx", 1f);
            anim.SetFloat("valy", 1f);
            Invoke("AnimResetFloat", 4f); // Resets the animation values
            anim.SetBool("Attack", true); // Attack animation
            if (Application.loadedLevelName == "DesertDifficult") // For difficult levels because they have Diffenrt types of enemies
            {
                Invoke("ZombieHurt", 2f);
                Invoke("PlayerDeath", 3f);
                // GameObject.Find only sees active objects, so the player is hurt only while no
                // active GUICanvas exists.
                if (!GameObject.Find("GUICanvas")) // For other levels part of practice
                    Invoke("GameEnd", 6f);
            }

            if (Application.loadedLevelName != "DesertDifficult")
            {
                if (!GameObject.Find("GUICanvas")) // For other levels part of practice
                Invoke("GameEnd", 1.5f); // Simple game over
            }
        }
    }
    void AnimResetFloat()
    {
        anim.SetFloat("valx", 0f);
        anim.SetFloat("valy", 0f);
    }
    /// <summary>
    /// Acts only on a living zombie whose root is tagged Zombie. Head hits kill outright, body hits
    /// subtract by bullet tag, and other bullet tags do no damage.
    /// </summary>
    public void GotHit(RaycastHit hit, Collider bullet) // Checks when it gets hit which body point and determine the result as well
    {
        target = hit;
        if (target.transform.root.tag == "Zombie" && !isdead)
        {
            switch (hit.collider.tag) // Checks the tag so multiple enemyes can have multiple points to be hit.
            {

                case "Body":

                    anim.SetBool("Hit", true); // hit true
                    anim.SetBool("Attack", false); // Stops the attack and the walk whatever the case may be
                    walk = false;
                    stop = false;
                    Invoke("ZombieeHitFalse", 1.35f); // Sets it hit to false after the enemey is hit
                    if (bullet.tag == "Player_Bullet_Gun" && health > 0) // Damages the health based on the type of objects
                    {
                        // With 100 health and 40 gun damage, body hits leave 60, then 20, then
                        // -20. That is clamped to 0 below, so three hits kill.
                        health = health - m24_GunDamage;
                    }
                    else
                    {
                        if (bullet.tag == "Player_Bullet_Semi" && health > 0)
                        {
                            health = health - m24_SemiDamage;
                        }
                    }
                    break;
                case "head":

                    if (GameManager.ifisInfinite) // Adds up for the infinte mode class which keeps the track of the headshots
                    {
                        LevelConditionsInfinite.HeadShots++;
                    }

                    // Build indices 6 to 11 count headshots here against targetheadshots. Indices
                    // up to 5 count kills in ZombieeDeath instead.
                    if (Application.loadedLevel > 5 && Application.loadedLevel <= 11)
                    {
                        GameManager.killCount++;
                        GameManager.kill.text = GameManager.killCount + "/" + LevelConditionsInfinite.targetheadshots;
                    }

                    health = 0; // Sets it to 0 because just one headshot kills

                    break;
                default:
                    break;
            }
        }

        // Clamping lets the health == 0 test catch overkill.
        if (health <= 0)
        {
            health = 0; // No negative value
        }

        if (health == 0 && !isdead) // If dead 
        {
            isdead = true; // Dead equal to true
            ZombieeDeath(); // Calls dead wether its for killing them for a bounty or come the player.
        }

    }

    void GameEnd() // Simple game ender
    {
        zombieeHit = true;
        destination.GetComponent<PlayerManager>().GotHurt(zombieeHit);
    }

    void ZombieHurt() // Calls hurt for difficult levels
    {
        destination.GetComponent<PlayerManager>().ZombieePlay();
    }
    public void DestroyZombiee() // Destoys the the enemy object
    {
        // Destroys the object held in enemy after 3.14 s, leaving time for the Death trigger to
        // play.
        Destroy(enemy, 3.14f);
    }

    // Zombiee deathh
    public void ZombieeDeath()
    {
        if (GameManager.ifisInfinite)
        {
            LevelConditionsInfinite.Deathnumber++; // Add up to the dead for infinte modes
        }
        anim.SetBool("Attack", false); // Makes the attack false
        anim.SetTrigger("Death"); // Trggers the death condition causes the disabling of the collider as well
        DestroyZombiee(); // Destroys it

        if (Application.loadedLevel <= 5) // For the first few levels 
        {
            GameManager.killCount++; // Adds one to the kill.
            GameManager.kill.text = GameManager.killCount + "/" + LevelConditionsInfinite.targetdeaths; // Changes the text to show the no. of deaths
        }

    }

    public void ZombieeHitFalse() // Makes hit falses to reset the position
    {
        anim.SetBool("Hit", false);
        // Restores the speed saved in Start, which hits and death set to 0, and re-targets the
        // player's current position.
        agent.speed = zSpeed;
        agent.SetDestination(destination.transform.position);
        walk = true;
    }

    public void PlayerDeath() // Called to enable the animator of the player for the dramatic falling effect of the player when the zombiees hit the player
    {
        destination.GetComponent<Animator>().enabled = true;
    }

    // Applies damage to the enemy and kills it when the health reaches zero
    public void damage(int damage)
    {
        // Same clamp as GotHit, for damage given as a number instead of by bullet tag.
        health = health - damage;

        if (health < 0)
        {
            health = 0;
        }

        if (health == 0 && !isdead)
        {
            isdead = true;
            ZombieeDeath();
        }
    }
}

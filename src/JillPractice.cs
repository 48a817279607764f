/*
 * Controls one zombie in the practice level. A NavMeshAgent walks it back and forth between two
 * patrol points, and GotHit applies bullet damage until it dies. Death sets the Death animation
 * trigger, destroys the zombie object after a delay, and updates GameManager's kill count and
 * on-screen text. In infinite mode, deaths and headshots are also counted in
 * LevelConditionsInfinite.
 */
using UnityEngine;

public class JillPractice : MonoBehaviour
{
	public int health = 100, m24_GunDamage = 40, m24_SemiDamage = 30;
	public GameObject patrolPoint1, patrolPoint2, zombie;
	RaycastHit target;
	bool isdead;
	public Animator anim;
	private float zSpeed, distance1, distance2;
	private bool walk;
	private NavMeshAgent agent;

	void Start ()
	{
		agent = GetComponent<NavMeshAgent> ();
		agent.SetDestination (patrolPoint1.transform.position);
		anim = gameObject.GetComponent<Animator> ();
		isdead = false;
		// Inspector values outside 10 to 100 for the gun, or 5 to 50 for semi, fall back to 40 and
		// 30.
		if (m24_GunDamage > 100 || m24_GunDamage < 10) {
			m24_GunDamage = 40;
		}
		if (m24_SemiDamage > 50 || m24_SemiDamage < 5) {
			m24_SemiDamage = 30;
		}						
		zSpeed = agent.speed;
		walk = true;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Distances are measured from the zombie object, not from this transform. Within 7.5 units
		// of one point, the agent turns toward the other; if both points are within 7.5, the
		// second test wins and it heads to point 2.
		distance1 = Vector3.Distance (zombie.transform.position, patrolPoint1.transform.position);
		distance2 = Vector3.Distance (zombie.transform.position, patrolPoint2.transform.position);
		
		if (distance2 <= 7.5f) {
			agent.SetDestination (patrolPoint1.transform.position);
		}	
		if (distance1 <= 7.5f) {
			agent.SetDestination (patrolPoint2.transform.position);
		}
		if (isdead) {
			agent.Stop ();
			agent.speed = 0;
		}		
	}
	
	public void GotHit (RaycastHit hit, Collider bullet)
	{
		target = hit;
		// Only hits on a living zombie whose root is tagged "zombiee" count; the tag on the hit
		// collider picks body or head.
		if (target.transform.root.tag == "zombiee" && !isdead) {
			switch (hit.collider.tag) {
			case "Body":
				anim.SetBool ("Hit", true);
				walk = false;
				Invoke ("ZombieeHitFalse", 1.35f);					
				// Example: health 100 taking gun hits of 40 goes to 60, 20, then -20, which the
				// clamp below turns into 0.
				if (bullet.tag == "Player_Bullet_Gun" && health > 0) {
					health -= m24_GunDamage;
				} else if (bullet.tag == "Player_Bullet_Semi" && health > 0) {
					health -= m24_SemiDamage;
				}
				break;
			case "HEAD":
				if (GameManager.ifisInfinite) {
					LevelConditionsInfinite.HeadShots++;
				} 	
				health = 0;
				break;					
			default:
				break;
			}
			
		}
		
		// The clamp lets death be detected by an equality test against zero; a zombie dies once.
		if (health <= 0) {
			health = 0;				
		} 
		if (health == 0 && !isdead) {
			isdead = true;				
			ZombieeDeath ();
		}
	}

	public void DestroyZombiee ()
	{
		// Removes the zombie object 3.14 seconds after the call, once the Death trigger has been
		// set.
		Destroy (zombie, 3.14f);

	}
							
	public void ZombieeDeath ()
	{
		if (GameManager.ifisInfinite) {
			LevelConditionsInfinite.Deathnumber++;
		}
										
		anim.SetTrigger ("Death");
		DestroyZombiee ();			
		GameManager.killCount++;	
		GameManager.kill.text = GameManager.killCount + "/" + LevelConditionsInfinite.targetdeaths;					
	}
	public void ZombieeHitFalse ()
	{
		anim.SetBool ("Hit", false);
		agent.speed = zSpeed;
		walk = true;				
	}

																		
}

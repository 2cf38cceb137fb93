/*
 * Drives one enemy soldier. At start it reads its own tag to pick a matching waypoint and sends
 * its NavMeshAgent there. Each frame it either runs toward that waypoint or, once within one unit,
 * stops, turns toward the player and fires on a timer.
 */
using UnityEngine;

public class Enemy3Script : MonoBehaviour {
	public GameObject emiter1;
	public GameObject shotSpawn;
	
	public bool muzzleBool=false;
	public GameObject objJeep1;
	public GameObject objJeep2;
	public GameObject objJeep3;
	public GameObject objJeep4;
	public GameObject objJeep5;
	public GameObject objJeep6;
	private Hit_Body objHitBody1;
	private Hit_Body objHitBody2;
	private Hit_Body objHitBody3;
	private Hit_Body objHitBody4;
	private Hit_Body objHitBody5;
	private Hit_Body objHitBody6;
	public GameObject bullet;
	public GameObject EnemyPosition;
	public GameObject player;
	public float positionDistance;
	public float rotationDamping = 10.0f;

	public float delayTime = 12f;
	/// <summary>
	/// Seconds built up while standing at the waypoint; a shot fires once this passes delayTime.
	/// </summary>
	private float counter=0; 
	private GameObject myFlash;

	 NavMeshAgent myAgent;
	// Use this for initialization
	void Start () {
		muzzleBool=false;
		myAgent = gameObject.GetComponent<NavMeshAgent> ();

	// Each jeep tag must exist in the scene, because the GetComponent calls below use the result
	// directly.
	objJeep1 = GameObject.FindGameObjectWithTag ("Jeep1");
	objJeep2= GameObject.FindGameObjectWithTag ("Jeep2");
		objJeep3= GameObject.FindGameObjectWithTag ("Jeep3");
		objJeep4= GameObject.FindGameObjectWithTag ("Jeep4");
		objJeep5= GameObject.FindGameObjectWithTag ("Jeep5");
		objJeep6= GameObject.FindGameObjectWithTag ("Jeep6");
	
	objHitBody1 =objJeep1.GetComponent<Hit_Body>();
	objHitBody2 =objJeep2.GetComponent<Hit_Body>();
		objHitBody3 =objJeep3.GetComponent<Hit_Body>();
		objHitBody4 =objJeep4.GetComponent<Hit_Body>();
		objHitBody5 =objJeep5.GetComponent<Hit_Body>();
		objHitBody6 =objJeep6.GetComponent<Hit_Body>();
		

		
	// These loads replace any bullet or flash prefab set in the Inspector.
	bullet = Resources.Load ("prefabs/EnemyBullet",typeof(GameObject))as GameObject;
		emiter1 = Resources.Load ("prefabs/MuzzleFlash",typeof(GameObject))as GameObject;

		
		// Tags Enemy1 to Enemy6 map to EnemyPosition1 to EnemyPosition6. With any other tag no
		// destination is set, and EnemyPosition keeps its Inspector value, which Update still
		// reads.
		if(gameObject.tag == "Enemy1"){ 
		
		myAgent = gameObject.GetComponent<NavMeshAgent> ();
		EnemyPosition = GameObject.FindGameObjectWithTag("EnemyPosition1"); 
			
		myAgent.SetDestination (EnemyPosition.transform.position);	 
		}
	
		else if (gameObject.tag == "Enemy2")
		{
		myAgent = gameObject.GetComponent<NavMeshAgent> ();
		EnemyPosition = GameObject.FindGameObjectWithTag("EnemyPosition2");
	 
		myAgent.SetDestination (EnemyPosition.transform.position);
		}		
		
	else if (gameObject.tag == "Enemy3"){
		myAgent = gameObject.GetComponent<NavMeshAgent> ();
		EnemyPosition = GameObject.FindGameObjectWithTag("EnemyPosition3");
	
		myAgent.SetDestination (EnemyPosition.transform.position);
	
	
		}
	
	else if (gameObject.tag == "Enemy4"){
		myAgent = gameObject.GetComponent<NavMeshAgent> ();
		EnemyPosition = GameObject.FindGameObjectWithTag("EnemyPosition4");
		myAgent.SetDestination (EnemyPosition.transform.position);

		}
	
	else if (gameObject.tag == "Enemy5"){
		myAgent = gameObject.GetComponent<NavMeshAgent> ();
		EnemyPosition = GameObject.FindGameObjectWithTag("EnemyPosition5");
		myAgent.SetDestination (EnemyPosition.transform.position);
		
		
		}
	
	else if (gameObject.tag == "Enemy6")
	{
		myAgent = gameObject.GetComponent<NavMeshAgent> ();
		EnemyPosition = GameObject.FindGameObjectWithTag("EnemyPosition6");
		myAgent.SetDestination (EnemyPosition.transform.position);
	}
	
	player = GameObject.FindGameObjectWithTag ("Player");
	}
	
	void Update(){
	
	positionDistance = Vector3.Distance(EnemyPosition.transform.position, transform.position);
		
	// Within one unit counts as arrived; while farther away the agent is resumed every frame.
	if(positionDistance >= 1) {
		

		animation.Play ("RunCarryRifle");
		myAgent.Resume (); 
			
		}
	else {
		myAgent.Stop (true);
		lookAtPlayer (); 
		animation.Play ("ShotRifle1");
			
			// Example: with delayTime 12, the first shot comes once more than 12 seconds of frame
			// time have built up at the waypoint; the counter then restarts from zero.
			if (counter > delayTime) {
				
				
				// The flash is spawned only once, at shotSpawn, and parented to this enemy so it
				// moves with it; later shots spawn none.
				if(!muzzleBool)
				{
					myFlash=(GameObject)Instantiate (emiter1, shotSpawn.transform.position, shotSpawn.transform.rotation);
					
					
					myFlash.transform.parent=gameObject.transform;
					muzzleBool=true;
				}
				
				// The bullet starts at this enemy's own position and facing, not at shotSpawn.
				Instantiate (bullet, transform.position, transform.rotation);
				counter=0;
			}	
		// This runs only in the arrived branch, so the timer grows only while the enemy stands
		// still.
		counter +=Time.deltaTime;
		}	
	}
	void lookAtPlayer() {
		if(player) { 
			
			
		var targetRot = Quaternion.LookRotation(player.transform.position - transform.position);
			
			
		// The Slerp fraction is deltaTime times rotationDamping. For example, 0.02 × 10 = 0.2
		// turns a fifth of the remaining angle per frame, and Slerp clamps the fraction at 1.
		transform.rotation = Quaternion.Slerp(transform.rotation, targetRot, Time.deltaTime * rotationDamping); 
			
		}
	}
}

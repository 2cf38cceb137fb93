/*
 * Handles a bullet striking a jeep body. OnHit destroys the bullet and sets the static jeepHited
 * flag for tags Jeep1 to Jeep6. It then damages the root's Status, plays audio and deactivates the
 * six jeep AI objects. Update watches that flag and schedules a single delayed spawn of the enemy
 * prefab matching this object's tag. Because the flags are static, every instance shares them.
 */
using UnityEngine;

public class Hit_Body : AS_BulletHiter {
	
	public GameObject FirstJeepAI;
	public GameObject SecondJeepAI;
	public GameObject ThirdJeepAI;
	public GameObject FourthJeepAI;
    public GameObject FifthJeepAI;
	public GameObject SixthJeepAI;

	/// <summary>
	/// The flags are shared by all instances, and each instance's Start resets them to false.
	/// </summary>
	public static bool jeepHited = false;

	public static bool Enemy1Alive;
	public static bool Enemy2Alive;
	public static bool Enemy3Alive;
	public static bool Enemy4Alive;
    public static bool Enemy5Alive;
	public static bool Enemy6Alive;

	public GameObject Enemy1;
	public GameObject Enemy2;
	public GameObject Enemy3;
	public GameObject Enemy4;
    public GameObject Enemy5;
	public GameObject Enemy6;

	void Start () 
	{
		jeepHited = false;

		Enemy1Alive = false;
		Enemy2Alive = false;
		Enemy3Alive = false;
		Enemy4Alive = false;
		Enemy5Alive = false;
		Enemy6Alive = false;
	}

	void Update () 
	{
		// The Alive flag is set right after Invoke so the spawn is scheduled only once. For
		// example, tag Jeep3 spawns Enemy3 after 5 seconds.
		if(!Enemy1Alive && jeepHited && gameObject.tag == "Jeep1")
		{
			Invoke("Enemy1Instatnce",1);
			Enemy1Alive = true;
		}
		else if(!Enemy2Alive && jeepHited && gameObject.tag == "Jeep2")
		{
			Invoke("Enemy2Instatnce",3);
			Enemy2Alive = true;
		}
		else if(!Enemy3Alive && jeepHited && gameObject.tag == "Jeep3")
		{
			Invoke("Enemy3Instatnce",5);
			Enemy3Alive = true;
		}
		else if(!Enemy4Alive && jeepHited && gameObject.tag == "Jeep4")
		{
			Invoke("Enemy4Instatnce",7);
			Enemy4Alive = true;
		}
		else if(!Enemy5Alive && jeepHited && gameObject.tag == "Jeep5")
		{
			Invoke("Enemy5Instatnce",5);
			Enemy5Alive = true;
		}
		else if(!Enemy6Alive && jeepHited && gameObject.tag == "Jeep6")
		{
			Invoke("Enemy6Instatnce",8);
			Enemy6Alive = true;
		}
	}
	
	/// <summary>
	/// Update invokes this by its string name, so renaming it breaks the Invoke call.
	/// </summary>
	void Enemy1Instatnce()
	{
		Instantiate(Enemy1, transform.position, transform.rotation);
	}

	void Enemy2Instatnce()
	{
		Instantiate(Enemy2, transform.position, transform.rotation);
	}

	void Enemy3Instatnce()
	{
		Instantiate(Enemy3, transform.position, transform.rotation);
	}

	void Enemy4Instatnce()
	{
		Instantiate(Enemy4, transform.position, transform.rotation);
	}

	void Enemy5Instatnce()
	{
		Instantiate(Enemy5, transform.position, transform.rotation);
	}

	void Enemy6Instatnce()
	{
		Instantiate(Enemy6, transform.position, transform.rotation);
	}

	public override void OnHit (RaycastHit hit, AS_Bullet bullet) 
	{
		Destroy(bullet.gameObject);

		// Every listed tag sets the same flag, and any other tag leaves it unchanged.
		if(gameObject.tag == "Jeep1")
		{
			jeepHited = true;
		}
		else if(gameObject.tag == "Jeep2")
		{
			jeepHited = true;
		}
		else if(gameObject.tag == "Jeep3")
		{
			jeepHited = true;
		}	
		else if(gameObject.tag == "Jeep4")
		{
			jeepHited = true;
		}
        else if (gameObject.tag == "Jeep5")
        {
            jeepHited = true;
        }
		else if(gameObject.tag == "Jeep6")
		{
			jeepHited = true;
		}
		if (RootObject.GetComponent<Status>()) 
		{
			// The integer overload of Random.Range excludes its upper bound, so the third argument
			// is 0 or 1.
			RootObject.GetComponent<Status>().ApplyDamage (bullet.Damage, bullet.transform.forward * bullet.HitForce, Random.Range (0, 2));
		}
		AddAudio (hit.point);
		base.OnHit (hit, bullet);
		// These run on every hit whatever the tag, so all six references must be assigned.
		FirstJeepAI.SetActive(false);
		SecondJeepAI.SetActive(false);
		ThirdJeepAI.SetActive(false);
		FourthJeepAI.SetActive(false);
        FifthJeepAI.SetActive(false);
		SixthJeepAI.SetActive(false);


	}
}

/*
 * Destroys the bullet, plays audio at the contact point, then calls the base handler.
 */
using UnityEngine;

public class Hit_Normal : AS_BulletHiter {

	public override void OnHit (RaycastHit hit, AS_Bullet bullet) 
	{

        Destroy(bullet.gameObject);
		AddAudio(hit.point);
		base.OnHit (hit, bullet);
	}

}

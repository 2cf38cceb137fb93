using UnityEngine;

public class MoveBullet : MonoBehaviour {
 	public float speed = 2.0f;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	// Moves speed units along its local forward each frame, so speed depends on frame rate.
	transform.Translate (0,0,speed);
	// Invoke is queued every frame, but the first one, 7 s after spawn, destroys the object and
	// cancels the rest.
	Invoke("Die",7.0f);
	}
	void Die()
	{
		Destroy(gameObject);
		
	}
}

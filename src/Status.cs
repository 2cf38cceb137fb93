using UnityEngine;

/// <summary>
/// The enemy's health. When it runs out the kill counts on the score and the dead body takes the enemy's place;
/// suffix picks the dead body when there are several.
/// </summary>
public class Status : MonoBehaviour {
	public int health = 100;
	public GameObject[] deadBodies;

	public void ApplyDamage(int damage, Vector3 force, int suffix)
	{
		if (health <= 0)
			return;
		health -= damage;
		if (health > 0)
			return;
		PlayerHealthScript.killedNum++;
		Instantiate(deadBodies[suffix < deadBodies.Length ? suffix : 0], transform.position, transform.rotation);
		Destroy(gameObject);
	}
}

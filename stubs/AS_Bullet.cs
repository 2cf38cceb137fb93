// Replacement for the action-camera kit's bullet (AS_Bullet) and hit zone base (AS_BulletHiter), written from the hit
// zones in src/: the damage and force they read, the root they damage and the hit sound they play.
using UnityEngine;

public class AS_Bullet : MonoBehaviour {
	public int Damage;
	public float HitForce;
}

public class AS_BulletHiter : MonoBehaviour {
	public AudioClip[] Sounds;
	GameObject root;

	// With nothing assigned, falls back to the root of this hierarchy.
	public GameObject RootObject {
		get { return root ? root : transform.root.gameObject; }
		set { root = value; }
	}

	public void AddAudio(Vector3 point)
	{
		AudioSource.PlayClipAtPoint(Sounds[Random.Range(0, Sounds.Length)], point);
	}

	// Each hit zone overrides this.
	public virtual void OnHit(RaycastHit hit, AS_Bullet bullet)
	{
	}
}

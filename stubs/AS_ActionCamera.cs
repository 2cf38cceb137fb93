// Replacement for the action-camera kit's camera (AS_ActionCamera), written from its callers in src/: it sits beside a
// Camera that is on only while an action shot runs, follows and turns as its fields say, and sets the slow motion.
using UnityEngine;

public class AS_ActionCamera : MonoBehaviour {
	public bool InAction;
	public bool Follow = true;
	public bool HitTarget;
	public bool Detected;
	public GameObject ObjectLookAt;
	public GameObject ObjectFollowing;

	Vector3 goal;
	Vector3 offset;
	bool gliding;
	float actionTime;
	float slowTime;
	float slowScale;

	void Start()
	{
		goal = transform.position;
	}

	public void SetPosition(Vector3 position, bool lerp)
	{
		goal = position;
		if (ObjectFollowing)
			offset = position - ObjectFollowing.transform.position;
		gliding = lerp;
		if (!lerp)
			transform.position = position;
	}

	// The camera is on for that many real seconds.
	public void ActionBullet(float time)
	{
		actionTime = time;
		InAction = true;
		GetComponent<Camera>().enabled = true;
	}

	// From the next frame on, time runs at scale for that many real seconds.
	public void Slowmotion(float scale, float time)
	{
		slowScale = scale;
		slowTime = time;
	}

	public void SlowmotionNow(float scale, float time)
	{
		Slowmotion(scale, time);
		Time.timeScale = scale;
	}

	void LateUpdate()
	{
		if (actionTime > 0 && (actionTime -= Time.unscaledDeltaTime) <= 0)
		{
			InAction = false;
			GetComponent<Camera>().enabled = false;
		}
		if (slowTime > 0)
			Time.timeScale = (slowTime -= Time.unscaledDeltaTime) > 0 ? slowScale : 1;
		if (Follow && ObjectFollowing)
			goal = ObjectFollowing.transform.position + offset;
		transform.position = gliding ? Vector3.Lerp(transform.position, goal, Time.unscaledDeltaTime * 5) : goal;
		if (ObjectLookAt)
			transform.LookAt(ObjectLookAt.transform);
	}
}

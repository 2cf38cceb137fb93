// Stand-in for the Unity engine (UnityEngine): audio, animation, camera, navigation and collision parts, only what the game calls.
namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	// Nothing is heard: a source that was played stays playing.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }

		public void Play() => isPlaying = true;
		public void PlayOneShot(AudioClip clip, float volumeScale) => isPlaying = true;

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			GameObject g = new GameObject("One shot audio");
			g.transform.position = position;
			AudioSource source = g.AddComponent<AudioSource>();
			source.clip = clip;
			source.Play();
		}
	}

	// Keeps the clip last played.
	public class Animation : Behaviour
	{
		string playing;

		public void Play(string animation) => playing = animation;
		public bool IsPlaying(string name) => playing == name;
	}

	public class Camera : Behaviour
	{
		public static Camera current;
	}

	// No navmesh: the agent walks straight to its destination.
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		Vector3? destination;
		bool stopped;

		public bool SetDestination(Vector3 target)
		{
			destination = target;
			return true;
		}

		public void Stop(bool stopUpdates) => stopped = true;
		public void Resume() => stopped = false;

		void Update()
		{
			if (stopped || destination == null)
				return;
			Vector3 way = destination.Value - transform.position;
			float step = speed * Time.deltaTime;
			transform.position = way.magnitude <= step ? destination.Value : transform.position + way * (step / way.magnitude);
		}
	}

	public class SphereCollider : Component
	{
		public float radius = 0.5f;
	}

	public class Collision
	{
		public Transform transform;
	}

	public struct RaycastHit
	{
		public Vector3 point;
	}
}

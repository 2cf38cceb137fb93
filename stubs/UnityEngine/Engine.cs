// Host side of the Unity engine stand-in: the loaded scene, the frame loop, and what the host reads back.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static readonly Dictionary<int, Action> levels = new Dictionary<int, Action>();
		public static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
		public static List<GameObject> scene = new List<GameObject>();
		public static readonly List<string> draws = new List<string>();
		public static string url;
		public static bool quit;

		internal const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		internal static float time;
		internal static readonly List<(MonoBehaviour behaviour, string name, float due)> invokes = new List<(MonoBehaviour, string, float)>();
		internal static readonly List<GameObject> doomed = new List<GameObject>();
		static readonly HashSet<Component> started = new HashSet<Component>();
		static readonly HashSet<(SphereCollider, SphereCollider)> touching = new HashSet<(SphereCollider, SphereCollider)>();
		static readonly Dictionary<SphereCollider, Vector3> last = new Dictionary<SphereCollider, Vector3>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static int loading = -1, loadFrames;
		static AsyncOperation loadOperation;

		// Replaces the loaded scene by the one the host builds for the level.
		public static void Load(int level)
		{
			foreach (GameObject g in scene)
				g.destroyed = true;
			scene = new List<GameObject>();
			invokes.Clear();
			doomed.Clear();
			started.Clear();
			touching.Clear();
			last.Clear();
			loading = -1;
			Application.loadedLevel = level;
			levels[level]();
		}

		internal static AsyncOperation LoadAfter(int level, int frames)
		{
			loading = level;
			loadFrames = frames;
			return loadOperation = new AsyncOperation();
		}

		// Takes the object and its children out of the scene, to be instantiated later.
		public static GameObject Prefab(GameObject g)
		{
			Remove(g, false);
			return g;
		}

		public static void Press(KeyCode key) => Input.down = key;

		public static void Frame(float seconds)
		{
			Time.unscaledDeltaTime = seconds;
			Time.deltaTime = seconds * Time.timeScale;
			time += Time.deltaTime;
			Broadcast("Start", true);
			Broadcast("Update");
			Broadcast("LateUpdate");
			Collide();
			// Every enabled component of every active object gets OnWillRenderObject once per
			// enabled camera, with Camera.current set to that camera. Unity sends it only to
			// objects with a renderer that the camera sees.
			foreach (GameObject g in scene.ToArray())
			{
				Camera camera = g.GetComponent<Camera>();
				if (g.activeInHierarchy && camera && camera.enabled)
				{
					Camera.current = camera;
					Broadcast("OnWillRenderObject");
				}
			}
			Camera.current = null;
			draws.Clear();
			Broadcast("OnGUI");
			foreach (var i in invokes.ToArray())
				if (i.due <= time && invokes.Remove(i) && i.behaviour)
					Send(i.behaviour, i.name, null);
			foreach (GameObject g in doomed)
				Remove(g, true);
			doomed.Clear();
			Input.up = Input.down;
			Input.down = null;
			if (loading >= 0 && loadFrames-- == 0)
			{
				loadOperation.isDone = true;
				Load(loading);
			}
		}

		// Sends the message to the enabled components of active objects: to those started already, or, for Start, to the others.
		static void Broadcast(string message, bool starting = false)
		{
			foreach (GameObject g in scene.ToArray())
				foreach (Component c in g.components.ToArray())
					if (g.activeInHierarchy && (!(c is Behaviour b) || b.enabled) && started.Contains(c) != starting)
					{
						if (starting)
							started.Add(c);
						Send(c, message, null);
					}
		}

		// Messages are found by name, private ones in base classes too.
		internal static void Send(Component c, string message, object value)
		{
			if (!methods.TryGetValue((c.GetType(), message), out MethodInfo m))
			{
				for (Type t = c.GetType(); m == null && t != null; t = t.BaseType)
					m = t.GetMethod(message, Members);
				methods[(c.GetType(), message)] = m;
			}
			m?.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
		}

		// Swept over the frame, so a body moving fast still meets the other.
		static void Collide()
		{
			// Any two active objects that have a SphereCollider get OnCollisionEnter here, with no
			// Rigidbody on either. Unity sends collision messages only when at least one of the
			// two has a Rigidbody.
			List<SphereCollider> colliders = new List<SphereCollider>();
			foreach (GameObject g in scene)
				if (g.activeInHierarchy && g.GetComponent<SphereCollider>() is SphereCollider collider)
					colliders.Add(collider);
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					SphereCollider a = colliders[i], b = colliders[j];
					Vector3 from = Last(a) - Last(b), move = a.transform.position - b.transform.position - from;
					float t = Math.Clamp(-Vector3.Dot(from, move) / Math.Max(Vector3.Dot(move, move), 1e-6f), 0, 1);
					if ((from + move * t).magnitude > a.radius + b.radius)
						touching.Remove((a, b));
					else if (touching.Add((a, b)))
					{
						a.gameObject.SendMessage("OnCollisionEnter", new Collision { transform = b.transform });
						b.gameObject.SendMessage("OnCollisionEnter", new Collision { transform = a.transform });
					}
				}
			foreach (SphereCollider c in colliders)
				last[c] = c.transform.position;
		}

		static Vector3 Last(SphereCollider c) => last.TryGetValue(c, out Vector3 p) ? p : c.transform.position;

		static void Remove(GameObject g, bool destroy)
		{
			g.destroyed = destroy;
			scene.Remove(g);
			foreach (Transform child in g.transform.children)
				Remove(child.gameObject, destroy);
		}
	}
}

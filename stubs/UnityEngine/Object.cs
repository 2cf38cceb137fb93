// Stand-in for the Unity engine (UnityEngine): Object, Component, Behaviour and MonoBehaviour, only what the game calls.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		internal virtual bool alive => !destroyed;

		public static implicit operator bool(Object o) => o != null && o.alive;

		// Copies the object with its components and children into the scene; references inside the copy point at the copy.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			// Only a GameObject can be copied here, because any other original fails the cast and
			// throws; Unity also copies a component together with its object.
			GameObject copy = Copy((GameObject)original, copies);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Object o in copies.Values)
				if (o is Component)
					for (System.Type t = o.GetType(); t != typeof(Component); t = t.BaseType)
						foreach (FieldInfo f in t.GetFields(Engine.Members))
							if (f.GetValue(o) is Object v && copies.ContainsKey(v))
								f.SetValue(o, copies[v]);
			foreach (Object o in copies.Values)
				if (o is Component c)
					Engine.Send(c, "Awake", null);
			return copy;
		}

		static GameObject Copy(GameObject original, Dictionary<Object, Object> copies)
		{
			// The copy keeps the original's name, while Unity adds (Clone) to it.
			GameObject copy = new GameObject(original.name) { tag = original.tag };
			copy.SetActive(original.activeSelf);
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localRotation = original.transform.localRotation;
			copy.transform.localScale = original.transform.localScale;
			copies[original] = copy;
			copies[original.transform] = copy.transform;
			foreach (Component c in original.components)
				if (!(c is Transform))
				{
					Component n = (Component)c.MemberwiseClone();
					n.gameObject = copy;
					copy.components.Add(n);
					copies[c] = n;
				}
			foreach (Transform child in original.transform.children)
				Copy(child.gameObject, copies).transform.Attach(copy.transform);
			return copy;
		}

		// The object leaves the scene at the end of the frame.
		public static void Destroy(Object obj)
		{
			if (obj)
				Engine.doomed.Add((GameObject)obj);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		internal override bool alive => gameObject.alive;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public Animation animation => gameObject.animation;
		public AudioSource audio => GetComponent<AudioSource>();
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Engine.time + time));

		// The engine's log goes to standard error.
		public static void print(object message) => System.Console.Error.WriteLine(message);
	}
}

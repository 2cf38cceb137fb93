// Stand-in for the Unity engine (UnityEngine): GameObject and Transform, only what the game calls.
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component>();
		bool active = true;

		// A new object belongs to the loaded scene.
		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		public Transform transform => (Transform)components[0];
		public Animation animation => GetComponent<Animation>();
		public bool activeSelf => active;
		public bool activeInHierarchy => this && active && (!transform.parent || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value) => active = value;

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			// Awake is sent at once, even on an inactive object; Unity waits until the object is
			// first active.
			Engine.Send(component, "Awake", null);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
				if (c is T found)
					return found;
			return null;
		}

		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component c in components.ToArray())
				Engine.Send(c, methodName, value);
		}

		public static GameObject Find(string name) => Engine.scene.Find(g => g.activeInHierarchy && g.name == name);
		/// <summary>
		/// Any string works as a tag here; Unity throws for a tag not defined in the project.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) => Engine.scene.Find(g => g.activeInHierarchy && g.tag == tag);
	}

	public class Transform : Component
	{
		internal Vector3 localPosition;
		internal Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		internal readonly List<Transform> children = new List<Transform>();
		Transform up;

		public Vector3 position
		{
			// Parent scale is left out of the world position, unlike in Unity.
			get => up ? up.position + up.rotation * localPosition : localPosition;
			set => localPosition = up ? Quaternion.Inverse(up.rotation) * (value - up.position) : value;
		}

		public Quaternion rotation
		{
			get => up ? up.rotation * localRotation : localRotation;
			set => localRotation = up ? Quaternion.Inverse(up.rotation) * value : value;
		}

		public Transform parent
		{
			get => up;
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				Attach(value);
				position = p;
				rotation = r;
			}
		}

		public Transform root => up ? up.root : this;
		public Vector3 forward => rotation * new Vector3(0, 0, 1);
		public Vector3 right => rotation * new Vector3(1, 0, 0);

		public void Translate(float x, float y, float z) => position += rotation * new Vector3(x, y, z);
		public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);

		internal void Attach(Transform parent)
		{
			if (up)
				up.children.Remove(this);
			up = parent;
			if (up)
				up.children.Add(this);
		}
	}
}

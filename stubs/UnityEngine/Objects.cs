// Stand-in for the Unity engine's objects: Object, Component, MonoBehaviour, GameObject and Transform,
// with only the members that the scripts call.
using System;
using System.Collections.Generic;
using System.Reflection;

#pragma warning disable 660, 661

namespace UnityEngine
{
	public class Object
	{
		internal bool m_destroyed;

		public virtual string name { get; set; }

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator == (Object a, Object b) { return ReferenceEquals(Alive(a), Alive(b)); }
		public static bool operator != (Object a, Object b) { return !(a == b); }

		static Object Alive (Object o) { return ((object)o == null || o.m_destroyed) ? null : o; }

		public static Object Instantiate (Object original)
		{
			// Only a GameObject can be copied here: any other Object throws InvalidCastException,
			// whereas Unity's Instantiate also accepts a component.
			GameObject clone = ((GameObject)original).Clone(null);
			foreach (MonoBehaviour script in clone.GetComponentsInChildren<MonoBehaviour>()) script.Call("Awake");
			return clone;
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject clone = (GameObject)Instantiate(original);
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}

		/// <summary>
		/// Destruction happens at once, while Unity delays it until after the current Update loop.
		/// </summary>
		public static void Destroy (Object obj)
		{
			if (obj is Component component)
			{
				component.gameObject.m_components.Remove(component);
				component.m_destroyed = true;
				return;
			}
			GameObject go = (GameObject)obj;
			if (go.transform.parent != null) go.transform.parent.m_children.Remove(go.transform);
			go.Leave(true);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public T GetComponent<T> () { return gameObject.GetComponent<T>(); }
		public T[] GetComponentsInChildren<T> () { return gameObject.GetComponentsInChildren<T>(); }

		internal Component Copy () { return (Component)MemberwiseClone(); }
	}

	public class MonoBehaviour : Component
	{
		internal bool m_started;

		// Awake, Start, Update and messages are found by name, private ones too.
		internal bool Call (string method)
		{
			for (Type t = GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
			{
				MethodInfo m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (m != null)
				{
					m.Invoke(this, null);
					return true;
				}
			}
			return false;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> m_components = new List<Component>();

		public Transform transform { get; private set; }
		public bool activeSelf { get; private set; }

		public GameObject (string name)
		{
			this.name = name;
			activeSelf = true;
			transform = new Transform();
			transform.gameObject = this;
			Scene.m_objects.Add(this);
		}

		internal bool active { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.active); } }

		public void SetActive (bool value) { activeSelf = value; }

		public static GameObject Find (string name)
		{
			foreach (GameObject go in Scene.m_objects)
				if (go.name == name && go.active) return go;
			return null;
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			m_components.Add(component);
			if (component is MonoBehaviour script && active && Scene.m_objects.Contains(this)) script.Call("Awake");
			return component;
		}

		public T GetComponent<T> ()
		{
			foreach (Component c in m_components)
				if (c is T found) return found;
			return default(T);
		}

		// Itself and its active children.
		public T[] GetComponentsInChildren<T> ()
		{
			List<T> found = new List<T>();
			Collect(found);
			return found.ToArray();
		}

		void Collect<T> (List<T> found)
		{
			foreach (Component c in m_components)
				if (c is T t) found.Add(t);
			foreach (Transform child in transform.m_children)
				if (child.gameObject.activeSelf) child.gameObject.Collect(found);
		}

		// Calls the method on each of its scripts; false when none has it.
		public bool SendMessage (string method)
		{
			// This returns whether any script had the method, whereas Unity's SendMessage returns
			// nothing and by default logs an error when no script receives it.
			bool received = false;
			foreach (Component c in m_components.ToArray())
				if (c is MonoBehaviour script && script.Call(method)) received = true;
			return received;
		}

		internal GameObject Clone (Transform parent)
		{
			GameObject clone = new GameObject(parent == null ? name + "(Clone)" : name);
			clone.activeSelf = activeSelf;
			clone.transform.parent = parent;
			clone.transform.localPosition = transform.localPosition;
			clone.transform.localRotation = transform.localRotation;
			clone.transform.localScale = transform.localScale;
			foreach (Component c in m_components)
			{
				Component copy = c.Copy();
				copy.gameObject = clone;
				clone.m_components.Add(copy);
			}
			foreach (Transform child in transform.m_children) child.gameObject.Clone(clone.transform);
			return clone;
		}

		// Takes it and its children out of the scene: destroyed, or kept as an asset.
		internal void Leave (bool destroy)
		{
			m_destroyed = destroy;
			Scene.m_objects.Remove(this);
			foreach (Component c in m_components) c.m_destroyed = destroy;
			foreach (Transform child in transform.m_children) child.gameObject.Leave(destroy);
		}
	}

	public class Transform : Component
	{
		Transform m_parent;
		internal List<Transform> m_children = new List<Transform>();

		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion localRotation = Quaternion.identity;

		// Rotations are kept but turn nothing: no script rotates.
		public Quaternion rotation { get { return localRotation; } set { localRotation = value; } }

		/// <summary>
		/// This property is private here, while Unity's lossyScale is public.
		/// </summary>
		Vector3 lossyScale { get { return m_parent == null ? localScale : Vector3.Scale(m_parent.lossyScale, localScale); } }

		public Vector3 position
		{
			get { return m_parent == null ? localPosition : m_parent.position + Vector3.Scale(m_parent.lossyScale, localPosition); }
			set { localPosition = m_parent == null ? value : Divide(value - m_parent.position, m_parent.lossyScale); }
		}

		// Keeps the world position and scale, as Unity does.
		public Transform parent
		{
			get { return m_parent; }
			set
			{
				Vector3 worldPosition = position, worldScale = lossyScale;
				if (m_parent != null) m_parent.m_children.Remove(this);
				m_parent = value;
				if (value != null) value.m_children.Add(this);
				position = worldPosition;
				localScale = value == null ? worldScale : Divide(worldScale, value.lossyScale);
			}
		}

		public void Translate (Vector3 translation) { position = position + translation; }

		static Vector3 Divide (Vector3 a, Vector3 b) { return new Vector3(a.x / b.x, a.y / b.y, a.z / b.z); }
	}
}

// Stand-in for the Unity 4 engine (UnityEngine.dll): the scene objects (Object, GameObject,
// Component, Behaviour, MonoBehaviour, Transform), only as far as the game's scripts, the UI kit's
// stand-in and the player use them. Written from those callers; the engine's loop is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		[NonSerialized] internal string m_Name;
		[NonSerialized] internal bool m_Destroyed;

		public virtual string name { get { return m_Name; } set { m_Name = value; } }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.m_Destroyed; }
		public static bool operator ==(Object a, Object b) { return IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object o) { return o is Object ? this == (Object)o : o == null && IsNull(this); }
		public override int GetHashCode() { return base.GetHashCode(); }
		/// <summary>
		/// Gives the name alone, while Unity appends the type in parentheses.
		/// </summary>
		public override string ToString() { return name; }

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy(Object obj) { Engine.s_DestroyQueue.Add(obj); }

		/// <summary>Nothing to do: the program never changes scenes.</summary>
		public static void DontDestroyOnLoad(Object target) { }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// The rotation argument is ignored here, while Unity applies it to the clone.
			return Engine.Clone(original, position);
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_Components = new List<Component>();
		internal bool m_ActiveSelf = true;
		public string tag = "Untagged";

		public GameObject(string name)
		{
			m_Name = name;
			Attach(new Transform());
			Engine.s_Objects.Add(this);
		}

		public GameObject() : this("New Game Object") { }

		public Transform transform { get { return (Transform)m_Components[0]; } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public bool activeSelf { get { return m_ActiveSelf; } }

		public bool activeInHierarchy
		{
			get
			{
				Transform parent = transform.m_Parent;
				return m_ActiveSelf && !m_Destroyed && (ReferenceEquals(parent, null) || parent.gameObject.activeInHierarchy);
			}
		}

		internal void Attach(Component c)
		{
			c.m_GameObject = this;
			m_Components.Add(c);
			if (c is MonoBehaviour)
				Engine.s_Behaviours.Add((MonoBehaviour)c);
		}

		public T AddComponent<T>() where T : Component
		{
			T c = (T)Activator.CreateInstance(typeof(T));
			Attach(c);
			if (c is MonoBehaviour && activeInHierarchy)
				Engine.Wake((MonoBehaviour)(object)c);
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in m_Components)
				if (c is T)
					return (T)c;
			return null;
		}

		public void SetActive(bool value)
		{
			if (m_ActiveSelf == value)
				return;
			bool was = activeInHierarchy;
			m_ActiveSelf = value;
			if (was != activeInHierarchy)
				Engine.ActivationChanged(this, !was);
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

		/// <summary>
		/// Calls the method of that name on every behaviour of an active object, enabled or not.
		/// </summary>
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			if (activeInHierarchy)
				foreach (Component c in m_Components.ToArray())
					if (c is MonoBehaviour && Engine.Call((MonoBehaviour)c, methodName, value))
						received = true;
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
		}

		/// <summary>Active objects only.</summary>
		public static GameObject Find(string name)
		{
			// Compares the whole name only, while Unity also accepts a path with slashes.
			return Engine.s_Objects.Find(o => o.m_Name == name && o.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			// An undefined tag simply finds nothing here, while Unity throws.
			return Engine.s_Objects.Find(o => o.tag == tag && o.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		[NonSerialized] internal GameObject m_GameObject;

		public GameObject gameObject { get { return m_GameObject; } }
		public Transform transform { get { return m_GameObject.transform; } }
		public override string name { get { return m_GameObject.name; } set { m_GameObject.name = value; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }

		public T GetComponent<T>() where T : Component { return m_GameObject.GetComponent<T>(); }

		public T GetComponentInChildren<T>() where T : Component
		{
			T found = GetComponent<T>();
			foreach (Transform child in transform.m_Children)
				if (found == null)
					found = child.GetComponentInChildren<T>();
			return found;
		}
	}

	public class Behaviour : Component
	{
		internal bool m_Enabled = true;

		public bool enabled
		{
			get { return m_Enabled; }
			set
			{
				if (m_Enabled == value)
					return;
				m_Enabled = value;
				MonoBehaviour script = this as MonoBehaviour;
				if (script != null && gameObject.activeInHierarchy)
				{
					if (value)
						Engine.Wake(script);
					else
						Engine.Call(script, "OnDisable", null);
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool m_Awoken;
		[NonSerialized] internal bool m_Started;

		/// <summary>Runs to the first yield at once.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Engine.StartRoutine(this, routine);
			return new Coroutine();
		}

		public void Invoke(string methodName, float time)
		{
			Engine.s_Invokes.Add(new Engine.Invocation { owner = this, method = methodName, due = Time.time + time });
		}
	}

	public class Transform : Component, IEnumerable
	{
		[NonSerialized] internal Transform m_Parent;
		[NonSerialized] internal readonly List<Transform> m_Children = new List<Transform>();

		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 localEulerAngles;

		public Transform parent
		{
			get { return m_Parent; }
			set
			{
				// Keeps localPosition, so the world position moves with the new parent, while
				// Unity's parent setter keeps the world position.
				bool was = gameObject.activeInHierarchy;
				if (!ReferenceEquals(m_Parent, null))
					m_Parent.m_Children.Remove(this);
				m_Parent = value;
				if (!ReferenceEquals(value, null))
					value.m_Children.Add(this);
				if (was != gameObject.activeInHierarchy)
					Engine.ActivationChanged(gameObject, !was);
			}
		}

		public Vector3 position
		{
			// Adds parent positions only and ignores the parents' rotation and scale, which Unity
			// applies.
			get { return ReferenceEquals(m_Parent, null) ? localPosition : m_Parent.position + localPosition; }
			set { localPosition = ReferenceEquals(m_Parent, null) ? value : value - m_Parent.position; }
		}

		public int childCount { get { return m_Children.Count; } }
		public Transform GetChild(int index) { return m_Children[index]; }
		public void Rotate(Vector3 eulerAngles) { localEulerAngles += eulerAngles; }

		/// <summary>Walks a copy, so children may be added or destroyed during the loop.</summary>
		public IEnumerator GetEnumerator() { return m_Children.ToArray().GetEnumerator(); }
	}
}

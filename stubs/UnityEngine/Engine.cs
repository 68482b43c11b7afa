// Stand-in for the Unity 4 engine (UnityEngine.dll): the engine's loop. Life cycle messages,
// SendMessage, coroutines, Invoke, deferred destroys, Instantiate and the frame runner that the
// player drives. Written from the callers in src/, stubs/NGUI and stubs/Player.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Engine
	{
		internal class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public float due;
		}

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public int frame;
		}

		internal static List<GameObject> s_Objects = new List<GameObject>();
		internal static List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
		internal static List<Invocation> s_Invokes = new List<Invocation>();
		internal static List<Object> s_DestroyQueue = new List<Object>();
		static List<Routine> s_Routines = new List<Routine>();
		static Dictionary<string, MethodInfo> s_Methods = new Dictionary<string, MethodInfo>();
		static int s_Frame;

		/// <summary>Set by Application.Quit: the player's run ends.</summary>
		internal static bool quitRequested;

		/// <summary>Forgets the whole scene, so that the player can build a new one.</summary>
		internal static void Reset()
		{
			foreach (GameObject go in s_Objects)
			{
				go.m_Destroyed = true;
				foreach (Component c in go.m_Components)
					c.m_Destroyed = true;
			}
			s_Objects.Clear();
			s_Behaviours.Clear();
			s_Invokes.Clear();
			s_DestroyQueue.Clear();
			s_Routines.Clear();
			s_Frame = 0;
			quitRequested = false;
			Time.time = 0;
			Time.deltaTime = 0;
			Input.SetFrame(new KeyCode[0], string.Empty);
			Resources.s_Assets.Clear();
			Cursor.current = null;
		}

		static MethodInfo Find(Type type, string name, bool withArgument)
		{
			string key = type.FullName + "." + name + withArgument;
			MethodInfo found;
			if (s_Methods.TryGetValue(key, out found))
				return found;
			for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1 && (found == null || (m.GetParameters().Length == 1) == withArgument))
						found = m;
			return s_Methods[key] = found;
		}

		/// <summary>
		/// Calls a message method of any visibility, with no parameter or the one given; a method
		/// that returns IEnumerator runs as a coroutine. An exception is logged, as the engine does.
		/// Returns whether the behaviour has the method.
		/// </summary>
		internal static bool Call(MonoBehaviour b, string name, object argument)
		{
			MethodInfo m = Find(b.GetType(), name, argument != null);
			if (m == null)
				return false;
			ParameterInfo[] parameters = m.GetParameters();
			object[] args = null;
			if (parameters.Length == 1)
				args = new object[] { argument ?? (parameters[0].ParameterType.IsValueType ? Activator.CreateInstance(parameters[0].ParameterType) : null) };
			try
			{
				IEnumerator routine = m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null) as IEnumerator;
				if (routine != null)
					StartRoutine(b, routine);
			}
			catch (Exception e)
			{
				Debug.LogError(e);
			}
			return true;
		}

		/// <summary>Awake once, then OnEnable when enabled.</summary>
		internal static void Wake(MonoBehaviour b)
		{
			if (!b.m_Awoken)
			{
				b.m_Awoken = true;
				Call(b, "Awake", null);
			}
			if (b.m_Enabled && !b.m_Destroyed && b.gameObject.activeInHierarchy)
				Call(b, "OnEnable", null);
		}

		/// <summary>
		/// The object became active or inactive in the hierarchy: its behaviours and those of its
		/// active children get Awake and OnEnable, or OnDisable, parents before children.
		/// </summary>
		internal static void ActivationChanged(GameObject go, bool active)
		{
			if (!active)
				s_Routines.RemoveAll(r => r.owner.m_GameObject == go);
			foreach (Component c in go.m_Components.ToArray())
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (b == null || !b.m_Enabled)
					continue;
				if (active)
					Wake(b);
				else
					Call(b, "OnDisable", null);
			}
			foreach (Transform child in go.transform.m_Children.ToArray())
				if (child.gameObject.m_ActiveSelf)
					ActivationChanged(child.gameObject, active);
		}

		internal static void StartRoutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			if (Step(r))
				s_Routines.Add(r);
		}

		static bool Step(Routine r)
		{
			r.frame = s_Frame;
			try
			{
				return r.body.MoveNext();
			}
			catch (Exception e)
			{
				Debug.LogError(e);
				return false;
			}
		}

		/// <summary>
		/// Resumes the coroutines waiting in this phase: null next frame, WaitForEndOfFrame at the
		/// frame's end, a ResourceRequest once done; a WWW is read at once.
		/// </summary>
		static void RunRoutines(bool endOfFrame)
		{
			foreach (Routine r in s_Routines.ToArray())
			{
				object wait = r.body.Current;
				if (!s_Routines.Contains(r) || (wait is WaitForEndOfFrame) != endOfFrame)
					continue;
				if (!endOfFrame && r.frame == s_Frame)
					continue;
				if (wait is AsyncOperation && !((AsyncOperation)wait).isDone)
					continue;
				if (r.owner.m_Destroyed || !r.owner.gameObject.activeInHierarchy || !Step(r))
					s_Routines.Remove(r);
			}
		}

		static bool Live(MonoBehaviour b)
		{
			return !b.m_Destroyed && b.m_Enabled && b.gameObject.activeInHierarchy;
		}

		/// <summary>
		/// Runs one frame: Start for behaviours not yet started, Update, coroutines and Invoke
		/// timers, LateUpdate, end-of-frame coroutines, then pending destroys.
		/// </summary>
		internal static void Frame(float seconds, ICollection<KeyCode> held, string typed)
		{
			s_Frame++;
			Time.deltaTime = seconds;
			Time.time += seconds;
			Input.SetFrame(held, typed);
			MonoBehaviour[] all = s_Behaviours.ToArray();
			foreach (MonoBehaviour b in all)
				if (Live(b) && !b.m_Started)
				{
					b.m_Started = true;
					Call(b, "Start", null);
				}
			foreach (MonoBehaviour b in all)
				if (Live(b) && b.m_Started)
					Call(b, "Update", null);
			RunRoutines(false);
			foreach (Invocation i in s_Invokes.ToArray())
				if (i.due <= Time.time)
				{
					s_Invokes.Remove(i);
					if (!i.owner.m_Destroyed)
						Call(i.owner, i.method, null);
				}
			foreach (MonoBehaviour b in all)
				if (Live(b) && b.m_Started)
					Call(b, "LateUpdate", null);
			RunRoutines(true);
			Object[] doomed = s_DestroyQueue.ToArray();
			s_DestroyQueue.Clear();
			foreach (Object o in doomed)
				DestroyNow(o);
		}

		static void DestroyNow(Object o)
		{
			if (o.m_Destroyed)
				return;
			GameObject go = o as GameObject;
			if (go == null)
			{
				Component c = o as Component;
				if (c != null)
				{
					if (c is MonoBehaviour && Live((MonoBehaviour)c))
						Call((MonoBehaviour)c, "OnDisable", null);
					c.gameObject.m_Components.Remove(c);
					Forget(c);
				}
				o.m_Destroyed = true;
				return;
			}
			if (go.activeInHierarchy)
				ActivationChanged(go, false);
			Transform parent = go.transform.m_Parent;
			if (!ReferenceEquals(parent, null))
				parent.m_Children.Remove(go.transform);
			Kill(go);
		}

		static void Kill(GameObject go)
		{
			foreach (Transform child in go.transform.m_Children.ToArray())
				Kill(child.gameObject);
			foreach (Component c in go.m_Components)
				Forget(c);
			go.m_Destroyed = true;
			s_Objects.Remove(go);
		}

		static void Forget(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null && b.m_Awoken)
				Call(b, "OnDestroy", null);
			if (b != null)
				s_Behaviours.Remove(b);
			c.m_Destroyed = true;
		}

		/// <summary>
		/// Clones a GameObject, or a component's GameObject, with its children; every GameObject
		/// and Component field (arrays too) that refers inside the original points at the clone's
		/// counterpart. The clone keeps the original's activeSelf.
		/// </summary>
		internal static Object Clone(Object original, Vector3 position)
		{
			GameObject root = original is Component ? ((Component)original).gameObject : (GameObject)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CloneTree(root, map);
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component)
					CopyFields(pair.Key, pair.Value, map);
			copy.m_Name = root.m_Name + "(Clone)";
			copy.transform.localPosition = position;
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is GameObject)
					((GameObject)pair.Value).m_ActiveSelf = ((GameObject)pair.Key).m_ActiveSelf;
			if (copy.m_ActiveSelf)
				ActivationChanged(copy, true);
			return map[original];
		}

		static GameObject CloneTree(GameObject original, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(original.m_Name);
			copy.m_ActiveSelf = false;
			copy.tag = original.tag;
			map[original] = copy;
			map[original.transform] = copy.transform;
			for (int i = 1; i < original.m_Components.Count; i++)
			{
				Component c = (Component)Activator.CreateInstance(original.m_Components[i].GetType());
				copy.Attach(c);
				map[original.m_Components[i]] = c;
			}
			foreach (Transform child in original.transform.m_Children)
			{
				Transform childCopy = CloneTree(child.gameObject, map).transform;
				childCopy.m_Parent = copy.transform;
				copy.transform.m_Children.Add(childCopy);
			}
			return copy;
		}

		static void CopyFields(object from, object to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if ((f.Attributes & FieldAttributes.NotSerialized) == 0)
						f.SetValue(to, Remap(f.GetValue(from), map));
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			Object counterpart;
			if (value is Object && map.TryGetValue((Object)value, out counterpart))
				return counterpart;
			Array array = value as Array;
			if (array == null || !typeof(Object).IsAssignableFrom(array.GetType().GetElementType()))
				return value;
			Array copy = (Array)array.Clone();
			for (int i = 0; i < copy.Length; i++)
				copy.SetValue(Remap(copy.GetValue(i), map), i);
			return copy;
		}
	}
}

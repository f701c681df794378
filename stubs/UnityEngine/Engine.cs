// Stand-in for the Unity 4 player loop: the live objects, Unity's messages found by name, frames on
// simulated time, coroutines, Invoke, levels and their loading. The start registers the levels, the
// host (or a test) boots one and runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		class Level
		{
			public string Name;
			public Action Build;
		}

		class Invocation
		{
			public MonoBehaviour Owner;
			public string Method;
			public float Due;
			public float Repeat;
		}

		static readonly List<GameObject> s_objects = new List<GameObject>();
		static readonly Dictionary<int, Level> s_levels = new Dictionary<int, Level>();
		static readonly List<Behaviour> s_unwoken = new List<Behaviour>();
		static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
		static readonly List<Invocation> s_invokes = new List<Invocation>();
		static readonly List<Object> s_toDestroy = new List<Object>();
		static readonly Queue<Action> s_messages = new Queue<Action>();
		static readonly Dictionary<string, MethodInfo> s_methods = new Dictionary<string, MethodInfo>();
		static readonly List<AsyncOperation> s_loads = new List<AsyncOperation>();
		static bool s_building;
		static int s_pendingLevel = -1;

		/// <summary>What the game logs goes here (standard output unless a test points it elsewhere).</summary>
		public static TextWriter Log = Console.Out;

		/// <summary>Exceptions the scripts threw inside a message: logged and swallowed, as Unity does.</summary>
		public static readonly List<Exception> Exceptions = new List<Exception>();

		/// <summary>
		/// Set by Quit so that RunFrames and RunSeconds stop, whereas a Unity player exits on
		/// Application.Quit.
		/// </summary>
		public static bool QuitRequested { get; set; }

		public static int FrameCount { get; private set; }

		public static IEnumerable<GameObject> Objects
		{
			get { return s_objects.ToArray(); }
		}

		public static void RegisterLevel(int index, string name, Action build)
		{
			s_levels[index] = new Level { Name = name, Build = build };
		}

		/// <summary>Forgets every object, level, timer and input, and reads PlayerPrefs anew.</summary>
		public static void Reset()
		{
			foreach (GameObject go in s_objects)
			{
				go._destroyed = true;
				foreach (Component c in go._components) c._destroyed = true;
			}
			s_objects.Clear();
			s_levels.Clear();
			s_unwoken.Clear();
			s_coroutines.Clear();
			s_invokes.Clear();
			s_toDestroy.Clear();
			s_messages.Clear();
			s_loads.Clear();
			s_pendingLevel = -1;
			Exceptions.Clear();
			QuitRequested = false;
			FrameCount = 0;
			Time.Reset();
			Input.Reset();
			Application.Reset();
			PlayerPrefs.Reload();
			Random.seed = 0;
		}

		public static void Boot(int level)
		{
			LoadNow(level);
		}

		public static void RunFrames(int count)
		{
			for (int i = 0; i < count && !QuitRequested; i++) Frame();
		}

		public static void RunSeconds(float seconds)
		{
			float end = Time.realtimeSinceStartup + seconds;
			while (Time.realtimeSinceStartup < end - 1e-5f && !QuitRequested) Frame();
		}

		public static void Frame()
		{
			FrameCount++;
			Time.Advance();
			while (s_messages.Count > 0) s_messages.Dequeue()();
			List<Event> events = Input.BeginFrame();

			foreach (Behaviour b in Running())
			{
				if (b._started || !b._running) continue;
				b._started = true;
				Send(b, "Start");
			}

			Time.s_inFixed = true;
			while (Time.FixedStepDue())
				foreach (Behaviour b in Running()) if (b._started) Send(b, "FixedUpdate");
			Time.s_inFixed = false;

			foreach (Behaviour b in Running()) if (b._started) Send(b, "Update");
			RunInvokes();
			RunCoroutines(false);
			foreach (Behaviour b in Running()) if (b._started) Send(b, "LateUpdate");

			// Only the queued input events and one Repaint reach OnGUI; this stub never sends the
			// Layout event that Unity sends before them.
			events.Add(new Event(EventType.Repaint, Input.mousePosition, Vector2.zero));
			foreach (Event e in events)
			{
				Event.current = e;
				foreach (Behaviour b in Running()) if (b._started && e.type != EventType.Used) Send(b, "OnGUI");
			}
			Event.current = null;

			RunCoroutines(true);
			// OnPostRender comes after OnGUI and after WaitForEndOfFrame coroutines, whereas Unity
			// renders its cameras and sends OnPostRender before the GUI pass and the end of frame.
			foreach (Behaviour b in Running())
				if (b.GetComponent<Camera>() != null) Send(b, "OnPostRender");

			FlushDestroys();
			FinishLoads();
			PlayerPrefs.Flush();
		}

		static List<Behaviour> Running()
		{
			List<Behaviour> list = new List<Behaviour>();
			foreach (GameObject go in s_objects.ToArray())
				foreach (Component c in go._components.ToArray())
				{
					Behaviour b = c as Behaviour;
					if (b != null && b._running && !b._destroyed) list.Add(b);
				}
			return list;
		}

		#region objects
		internal static void Register(GameObject go)
		{
			s_objects.Add(go);
		}

		internal static void Added(Component component)
		{
			Behaviour b = component as Behaviour;
			if (b == null || component.gameObject._isAsset) return;
			if (s_building) s_unwoken.Add(b);
			else Wake(b);
		}

		static void Wake(Behaviour b)
		{
			if (b._awoken || b._destroyed || !b.gameObject.activeInHierarchy) return;
			b._awoken = true;
			Send(b, "Awake");
			Refresh(b);
		}

		internal static void Refresh(Behaviour b)
		{
			if (!b._awoken)
			{
				if (!s_building && !s_unwoken.Contains(b)) Wake(b);
				return;
			}
			bool running = b._enabled && !b._destroyed && b.gameObject.activeInHierarchy;
			if (running == b._running) return;
			b._running = running;
			Send(b, running ? "OnEnable" : "OnDisable");
		}

		internal static void Refresh(GameObject go)
		{
			foreach (Component c in go._components.ToArray())
				if (c is Behaviour) Refresh((Behaviour)c);
			foreach (Transform child in go.transform._children.ToArray()) Refresh(child.gameObject);
		}

		internal static void Destroy(Object obj)
		{
			if (ReferenceEquals(obj, null) || obj._destroyed || s_toDestroy.Contains(obj)) return;
			s_toDestroy.Add(obj);
		}

		static void FlushDestroys()
		{
			while (s_toDestroy.Count > 0)
			{
				Object obj = s_toDestroy[0];
				s_toDestroy.RemoveAt(0);
				// A queued Transform, or any Object that is neither a GameObject nor a component,
				// such as a texture, is dropped without effect; Unity logs an error for a
				// Transform and destroys other objects.
				if (obj is GameObject) Kill((GameObject)obj);
				else if (obj is Component && !(obj is Transform)) KillComponent((Component)obj);
			}
		}

		static void Kill(GameObject go)
		{
			if (go._destroyed) return;
			foreach (Transform child in go.transform._children.ToArray()) Kill(child.gameObject);
			// Unity sends OnDisable and OnDestroy while all of the object's components still exist.
			foreach (Component c in go._components.ToArray()) Retire(c);
			foreach (Component c in go._components.ToArray()) Remove(c);
			go._destroyed = true;
			Transform parent = go.transform.parent;
			if (parent != null) parent._children.Remove(go.transform);
			s_objects.Remove(go);
		}

		static void KillComponent(Component c)
		{
			Retire(c);
			Remove(c);
		}

		static void Retire(Component c)
		{
			Behaviour b = c as Behaviour;
			if (b == null || c._destroyed) return;
			if (b._running)
			{
				b._running = false;
				Send(b, "OnDisable");
			}
			if (b._awoken) Send(b, "OnDestroy");
		}

		static void Remove(Component c)
		{
			if (c._destroyed) return;
			c._destroyed = true;
			c.gameObject._components.Remove(c);
			s_coroutines.RemoveAll(co => co.Owner == c);
			s_invokes.RemoveAll(i => i.Owner == c);
		}

		internal static Object Instantiate(Object original)
		{
			GameObject go = original as GameObject;
			Component component = original as Component;
			if (go == null && component == null) return original.CloneMembers();
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject source = go ?? component.gameObject;
			GameObject copy = CloneTree(source, null, map);
			foreach (Object cloned in map.Values)
				if (cloned is Component && !(cloned is Transform)) Remap((Component)cloned, map);
			if (!s_building)
				foreach (Object cloned in map.Values)
					if (cloned is Behaviour) Wake((Behaviour)cloned);
			return go != null ? copy : map[component];
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(parent == null ? source.name + "(Clone)" : source.name);
			copy.tag = source.tag;
			copy._activeSelf = source._activeSelf;
			map[source] = copy;
			map[source.transform] = copy.transform;
			if (parent != null) copy.transform.parent = parent;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localEulerAngles = source.transform.localEulerAngles;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source._components)
			{
				if (c is Transform) continue;
				Component clone = (Component)c.CloneMembers();
				clone._gameObject = copy;
				Behaviour b = clone as Behaviour;
				if (b != null) b._awoken = b._running = b._started = false;
				copy._components.Add(clone);
				map[c] = clone;
				if (b != null && s_building) s_unwoken.Add(b);
			}
			foreach (Transform child in source.transform._children) CloneTree(child.gameObject, copy.transform, map);
			return copy;
		}

		static void Remap(Component clone, Dictionary<Object, Object> map)
		{
			for (Type t = clone.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					Object value = f.GetValue(clone) as Object;
					Object mapped;
					if (!ReferenceEquals(value, null) && map.TryGetValue(value, out mapped)) f.SetValue(clone, mapped);
				}
		}
		#endregion

		#region messages
		internal static MethodInfo FindMethod(Type type, string name)
		{
			string key = type.FullName + "." + name;
			MethodInfo found;
			if (s_methods.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && (found == null || m.GetParameters().Length < found.GetParameters().Length)) found = m;
			s_methods[key] = found;
			return found;
		}

		/// <summary>Calls the named message if the script has it, with the argument when it takes one.</summary>
		internal static bool Send(Component target, string message, object argument = null)
		{
			MethodInfo method = FindMethod(target.GetType(), message);
			if (method == null) return false;
			object[] args = method.GetParameters().Length == 0 ? null : new object[] { argument };
			try
			{
				object result = method.Invoke(target, args);
				if (result is IEnumerator && target is MonoBehaviour) StartCoroutine((MonoBehaviour)target, (IEnumerator)result, null);
			}
			catch (TargetInvocationException e)
			{
				Report(e.InnerException);
			}
			catch (ArgumentException e)
			{
				Report(e);
			}
			return true;
		}

		internal static void Report(Exception e)
		{
			Exceptions.Add(e);
			Log.WriteLine(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
		}

		/// <summary>Delivers a message to every script on the named object at the next frame, as UnitySendMessage does.</summary>
		internal static void SendMessageLater(string objectName, string message, string argument)
		{
			s_messages.Enqueue(delegate
			{
				GameObject go = GameObject.Find(objectName);
				if (go == null)
				{
					Debug.LogError("SendMessage: object " + objectName + " not found!");
					return;
				}
				foreach (Component c in go._components.ToArray())
					if (c is MonoBehaviour) Send(c, message, argument);
			});
		}
		#endregion

		#region invoke and coroutines
		internal static void AddInvoke(MonoBehaviour owner, string method, float delay, float repeat)
		{
			s_invokes.Add(new Invocation { Owner = owner, Method = method, Due = Time.time + delay, Repeat = repeat });
		}

		internal static void CancelInvoke(MonoBehaviour owner, string method)
		{
			s_invokes.RemoveAll(i => i.Owner == owner && i.Method == method);
		}

		static void RunInvokes()
		{
			foreach (Invocation invocation in s_invokes.ToArray())
			{
				if (invocation.Due > Time.time || !s_invokes.Contains(invocation)) continue;
				if (invocation.Repeat > 0) invocation.Due += invocation.Repeat;
				else s_invokes.Remove(invocation);
				MethodInfo method = FindMethod(invocation.Owner.GetType(), invocation.Method);
				if (method == null || method.GetParameters().Length != 0)
				{
					Debug.LogError("Trying to Invoke method: " + invocation.Owner.GetType().Name + "." + invocation.Method + " couldn't be called.");
					continue;
				}
				Send(invocation.Owner, invocation.Method);
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine { Owner = owner, Routine = routine, Name = name };
			s_coroutines.Add(co);
			Step(co);
			return co;
		}

		internal static void StopCoroutine(MonoBehaviour owner, string name)
		{
			foreach (Coroutine co in s_coroutines.ToArray())
				if (co.Owner == owner && co.Name == name) Finish(co);
		}

		static void Finish(Coroutine co)
		{
			co.Done = true;
			s_coroutines.Remove(co);
		}

		static void Step(Coroutine co)
		{
			bool more;
			try
			{
				more = co.Routine.MoveNext();
			}
			catch (Exception e)
			{
				Report(e);
				more = false;
			}
			if (!more)
			{
				Finish(co);
				return;
			}
			co.Waiting = co.Routine.Current;
			co.Frame = FrameCount;
			if (co.Waiting is WaitForSeconds) co.ResumeAt = Time.time + ((WaitForSeconds)co.Waiting).m_Seconds;
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine co in s_coroutines.ToArray())
			{
				if (co.Done || !s_coroutines.Contains(co)) continue;
				if (co.Owner._destroyed || !co.Owner.gameObject.activeInHierarchy)
				{
					Finish(co);
					continue;
				}
				if (IsDue(co, endOfFrame)) Step(co);
			}
		}

		static bool IsDue(Coroutine co, bool endOfFrame)
		{
			object wait = co.Waiting;
			if (wait is WaitForEndOfFrame) return endOfFrame;
			if (endOfFrame) return false;
			if (wait is WaitForSeconds) return Time.time >= co.ResumeAt;
			if (wait is AsyncOperation) return ((AsyncOperation)wait).isDone;
			if (wait is Coroutine) return ((Coroutine)wait).Done;
			return co.Frame < FrameCount;
		}
		#endregion

		#region levels
		internal static bool HasLevel(int index)
		{
			return s_levels.ContainsKey(index);
		}

		internal static int LevelIndex(string name)
		{
			foreach (KeyValuePair<int, Level> l in s_levels)
				if (l.Value.Name == name) return l.Key;
			return -1;
		}

		internal static void RequestLoad(int index)
		{
			s_pendingLevel = index;
		}

		internal static void AddAsyncLoad(AsyncOperation op)
		{
			s_loads.Add(op);
		}

		static void FinishLoads()
		{
			if (s_pendingLevel >= 0)
			{
				int level = s_pendingLevel;
				s_pendingLevel = -1;
				LoadNow(level);
			}
			foreach (AsyncOperation op in s_loads.ToArray())
			{
				// An async load takes exactly two frames here. The first frame only sets progress
				// to 0.9. The next frame activates the level, or it waits while
				// allowSceneActivation is false. In Unity the timing depends on the real loading
				// work.
				if (!op.m_Started)
				{
					op.m_Started = true;
					op.m_Progress = 0.9f;
					continue;
				}
				if (!op.allowSceneActivation) continue;
				s_loads.Remove(op);
				LoadNow(op.m_Level);
				op.m_Progress = 1f;
				op.m_Done = true;
			}
		}

		static void LoadNow(int index)
		{
			foreach (GameObject go in s_objects.ToArray())
				if (go.transform.parent == null && !go._persistent) Kill(go);
			s_toDestroy.RemoveAll(o => o._destroyed);
			Application.s_loadedLevel = index;
			s_building = true;
			try
			{
				s_levels[index].Build();
			}
			finally
			{
				s_building = false;
			}
			List<Behaviour> created = new List<Behaviour>(s_unwoken);
			s_unwoken.Clear();
			foreach (Behaviour b in created) Wake(b);
			foreach (Behaviour b in Running()) Send(b, "OnLevelWasLoaded", index);
		}

		/// <summary>The phone leaves the game (true) or comes back to it (false).</summary>
		public static void ApplicationPause(bool paused)
		{
			foreach (Behaviour b in Running()) Send(b, "OnApplicationPause", paused);
		}

		internal static void Quit()
		{
			foreach (Behaviour b in Running()) Send(b, "OnApplicationQuit");
			PlayerPrefs.Save();
			QuitRequested = true;
		}
		#endregion
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float m_Seconds;

		public WaitForSeconds(float seconds)
		{
			m_Seconds = seconds;
		}
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour Owner;
		internal IEnumerator Routine;
		internal string Name;
		internal object Waiting;
		internal int Frame;
		internal bool Done;
		internal float ResumeAt;
	}

	public class AsyncOperation : YieldInstruction
	{
		internal int m_Level;
		internal bool m_Started;
		internal bool m_Done;
		internal float m_Progress;

		public bool allowSceneActivation { get; set; } = true;

		public bool isDone { get { return m_Done; } }

		public float progress { get { return m_Progress; } }
	}
}

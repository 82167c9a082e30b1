// Stand-in for the Unity engine's player loop: one tick is 0.02 s of game time and runs pending
// Starts, FixedUpdate, trigger events, Update, coroutines, LateUpdate, due Destroys, then a
// requested level load. Deterministic and single-threaded; no wall clock.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Scene
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Behaviour> pendingStarts = new List<Behaviour>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		internal static bool building;
		internal static int tick;
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		internal static List<GameObject> Live()
		{
			return objects.FindAll(go => go.InScene);
		}

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in Live()) list.AddRange(go.Components<MonoBehaviour>());
			return list;
		}

		static bool Runs(Behaviour b) { return !b.destroyed && b.enabled && b.started && b.gameObject.active && b.gameObject.InScene; }

		// The method of that name on the type or its bases, private ones too, with at most `args` parameters.
		internal static MethodInfo Method(Type type, string name, int args)
		{
			string key = type.FullName + "." + name + "/" + args;
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= args && (found == null || m.GetParameters().Length > found.GetParameters().Length)) found = m;
			methods[key] = found;
			return found;
		}

		// Calls the named method on b; a method returning IEnumerator runs as a coroutine.
		internal static bool Call(Behaviour b, string name, object arg, bool withArg)
		{
			MethodInfo m = Method(b.GetType(), name, withArg ? 1 : 0);
			if (m == null) return false;
			try
			{
				object[] args = m.GetParameters().Length == 1 ? new object[] { arg } : null;
				object result = m.Invoke(b, args);
				if (result is IEnumerator && b is MonoBehaviour) StartCoroutine((MonoBehaviour)b, (IEnumerator)result, null);
			}
			catch (TargetInvocationException e) { Debug.LogError(e.InnerException.ToString()); }
			return true;
		}

		internal static void Wake(List<GameObject> roots)
		{
			List<Behaviour> woken = new List<Behaviour>();
			foreach (GameObject root in roots)
				foreach (GameObject go in Hierarchy(root))
					if (go.active && go.InScene)
						foreach (Behaviour b in go.Components<Behaviour>())
							if (!b.awoken) { b.awoken = true; woken.Add(b); Call(b, "Awake", null, false); }
			foreach (Behaviour b in woken)
				if (b.enabled && !b.destroyed && b.gameObject.active) Enable(b);
		}

		// An object made active again: OnEnable on what was awake, Awake on what never was.
		internal static void Activate(GameObject go)
		{
			foreach (Behaviour b in go.Components<Behaviour>()) if (b.awoken && b.enabled) Enable(b);
			Wake(new List<GameObject> { go });
		}

		internal static void Enable(Behaviour b)
		{
			Call(b, "OnEnable", null, false);
			if (!b.started && !pendingStarts.Contains(b)) pendingStarts.Add(b);
		}

		internal static void Sleep(GameObject go)
		{
			foreach (Behaviour b in go.Components<Behaviour>())
				if (b.awoken && b.enabled) Call(b, "OnDisable", null, false);
			foreach (Coroutine c in coroutines) if (c.owner.gameObject == go) c.done = true;
		}

		static List<GameObject> Hierarchy(GameObject root)
		{
			List<GameObject> list = new List<GameObject> { root };
			for (int i = 0; i < list.Count; i++)
				foreach (Transform child in list[i].transform.children) list.Add(child.gameObject);
			return list;
		}

		internal static void Tick()
		{
			tick++;
			Input.BeginTick();
			while (pendingStarts.Count > 0)
			{
				Behaviour b = pendingStarts[0];
				pendingStarts.RemoveAt(0);
				if (b.destroyed || b.started || !b.enabled || !b.gameObject.active || !b.gameObject.InScene) continue;
				b.started = true;
				Call(b, "Start", null, false);
			}
			foreach (MonoBehaviour b in Behaviours()) if (Runs(b)) Call(b, "FixedUpdate", null, false);
			Physics.Step();
			foreach (MonoBehaviour b in Behaviours()) if (Runs(b)) Call(b, "Update", null, false);
			foreach (Coroutine c in coroutines.ToArray()) if (!c.done && c.resumeTick <= tick && Time.time >= c.resumeTime - 1e-4f && (c.waitFor == null || c.waitFor())) Step(c);
			coroutines.RemoveAll(c => c.done);
			foreach (MonoBehaviour b in Behaviours()) if (Runs(b)) Call(b, "LateUpdate", null, false);
			foreach (KeyValuePair<Object, float> d in destroys.ToArray())
				if (Time.time >= d.Value - 1e-4f) { destroys.Remove(d); DestroyNow(d.Key); }
			Input.EndTick();
			if (Application.levelToLoad >= 0) LoadNow();
		}

		static void LoadNow()
		{
			int level = Application.levelToLoad;
			Application.levelToLoad = -1;
			foreach (GameObject go in objects.ToArray()) if (go.transform.parent == null) DestroyNow(go);
			objects.Clear();
			pendingStarts.Clear();
			coroutines.Clear();
			destroys.Clear();
			Application.loadedLevel = level;
			building = true;
			try { Application.builders[level](); }
			finally { building = false; }
			Wake(Live().FindAll(go => go.transform.parent == null));
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			GameObject go = obj as GameObject;
			if (go == null)
			{
				Component c = (Component)obj;
				if (c is Behaviour && ((Behaviour)c).awoken && ((Behaviour)c).enabled && c.gameObject.active) Call((Behaviour)c, "OnDisable", null, false);
				c.destroyed = true;
				foreach (Coroutine r in coroutines) if (r.owner == c) r.done = true;
				return;
			}
			if (go.active && go.InScene) Sleep(go);
			foreach (GameObject each in Hierarchy(go))
			{
				each.destroyed = true;
				foreach (Component c in each.components) c.destroyed = true;
			}
			foreach (Coroutine r in coroutines) if (r.owner.destroyed) r.done = true;
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			objects.RemoveAll(o => o.destroyed);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			Coroutine c = new Coroutine { owner = owner, methodName = methodName };
			c.routines.Push(routine);
			coroutines.Add(c);
			Step(c);
			return c;
		}

		static void Step(Coroutine c)
		{
			c.waitFor = null;
			c.resumeTick = tick + 1;
			c.resumeTime = 0;
			while (c.routines.Count > 0)
			{
				if (c.done || c.owner.destroyed || !c.owner.gameObject.active) { c.done = true; return; }
				IEnumerator routine = c.routines.Peek();
				bool more;
				try { more = routine.MoveNext(); }
				catch (Exception e) { Debug.LogError(e.ToString()); c.done = true; return; }
				if (!more) { c.routines.Pop(); continue; }
				object y = routine.Current;
				if (y is IEnumerator) { c.routines.Push((IEnumerator)y); continue; }
				if (y is WaitForSeconds) c.resumeTime = Time.time + ((WaitForSeconds)y).seconds;
				else if (y is Coroutine) { Coroutine other = (Coroutine)y; c.waitFor = () => other.done; }
				else if (y is WWW) { WWW www = (WWW)y; c.waitFor = () => www.isDone; }
				// Any other yielded value, null and WaitForEndOfFrame included, waits only for the
				// next tick and resumes after that tick's Update; Unity resumes a
				// WaitForEndOfFrame at the end of the same frame.
				return;
			}
			c.done = true;
		}

		// Instantiate: copies the hierarchy of the original's object and points every field of the
		// copies that referred into the original hierarchy at the copy's counterpart.
		internal static Object Clone(Object original, Vector3? position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CopyObject(source, null, map);
			copy.name = source.name + "(Clone)";
			copy.prefab = false;
			foreach (Object o in map.Values)
			{
				Component c = o as Component;
				if (c == null || c is Transform) continue;
				for (Type t = c.GetType(); t != null; t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						Remap(f, c, map);
				c.OnCloned();
			}
			if (position.HasValue) { copy.transform.position = position.Value; copy.transform.rotation = rotation; }
			if (!building && copy.active) Wake(new List<GameObject> { copy });
			return original is GameObject ? copy : map[original];
		}

		static void Remap(FieldInfo f, Component c, Dictionary<Object, Object> map)
		{
			object value = f.GetValue(c);
			Object target;
			if (value is Object && map.TryGetValue((Object)value, out target)) f.SetValue(c, target);
			else if (value is Array && !f.FieldType.GetElementType().IsValueType && typeof(Object).IsAssignableFrom(f.FieldType.GetElementType()))
			{
				Array copy = (Array)((Array)value).Clone();
				for (int i = 0; i < copy.Length; i++)
					if (copy.GetValue(i) is Object && map.TryGetValue((Object)copy.GetValue(i), out target)) copy.SetValue(target, i);
				f.SetValue(c, copy);
			}
			else if (value is Array) f.SetValue(c, ((Array)value).Clone());
		}

		static GameObject CopyObject(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.prefab = source.prefab;
			copy.active = source.active;
			map[source] = copy;
			map[source.transform] = copy.transform;
			Transform t = copy.transform;
			if (parent != null) { t.parentTransform = parent; parent.children.Add(t); }
			t.localPosition = source.transform.localPosition;
			t.localRotation = source.transform.localRotation;
			t.localScale = source.transform.localScale;
			foreach (Component c in source.components)
			{
				if (c is Transform || c.destroyed) continue;
				// Every field is copied here, private and non-serialized ones too, whereas Unity's
				// Instantiate copies only serialized fields and leaves the rest at their initial
				// values. Remap then clones arrays, but a List or any other reference field that
				// is not a Unity object stays shared between the original and the copy, where
				// Unity would give the copy its own serialized list.
				Component cc = (Component)c.ShallowCopy();
				copy.components.Add(cc);
				map[c] = cc;
			}
			foreach (Transform child in source.transform.children) CopyObject(child.gameObject, t, map);
			return copy;
		}
	}

	public static class Application
	{
		internal static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
		internal static int levelToLoad = -1;
		public static int loadedLevel { get; internal set; }
		public static bool runInBackground;
		// Set by Quit; the host ends its loop.
		public static bool quitRequested;

		// The host's part: the builder that makes the objects of level i.
		public static void RegisterLevel(int level, Action builder) { builders[level] = builder; }
		// The host's part: runs one tick of 0.02 s.
		public static void Tick() { Scene.Tick(); }
		// The host's part: sends a message such as OnApplicationPause to every behaviour of the scene.
		public static void Broadcast(string message, object arg)
		{
			foreach (GameObject go in Scene.Live())
				if (go.active) foreach (MonoBehaviour b in go.Components<MonoBehaviour>()) Scene.Call(b, message, arg, arg != null);
		}

		public static void LoadLevel(int level) { levelToLoad = level; }
		/// <summary>
		/// Returns nothing and only sets the same request as LoadLevel, so the load runs at the end
		/// of the current tick; Unity's LoadLevelAsync returns an AsyncOperation and loads in the
		/// background.
		/// </summary>
		public static void LoadLevelAsync(int level) { levelToLoad = level; }
		public static void Quit() { quitRequested = true; }
	}

	public static class Time
	{
		public const float step = 0.02f;
		/// <summary>
		/// Always one fixed step of 0.02 s, where Unity's deltaTime is the measured length of the
		/// last frame.
		/// </summary>
		public static float deltaTime { get { return step; } }
		public static float smoothDeltaTime { get { return step; } }
		public static float fixedDeltaTime { get { return step; } }
		public static float time { get { return Scene.tick * step; } }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 800 by 480, where Unity reports the size of the actual display.
		/// </summary>
		public static int width { get { return 800; } }
		public static int height { get { return 480; } }
		public static int sleepTimeout;
	}

	public static class Handheld
	{
		/// <summary>
		/// Empty here; on a handheld device Unity vibrates it.
		/// </summary>
		public static void Vibrate() { }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine(message); }
	}

	// Set by the host's input device; read by the scripts.
	public static class Input
	{
		public static Vector3 acceleration;
		static Touch finger;
		static bool fingerDown, fingerMoved, fingerLifted;
		static Vector2 lastPosition;
		static readonly List<KeyCode> pressed = new List<KeyCode>();
		static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), held = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();

		public static void PressKey(KeyCode key) { pressed.Add(key); }
		public static void TouchAt(Vector2 position)
		{
			if (!fingerDown) { fingerDown = true; finger.phase = TouchPhase.Began; lastPosition = position; }
			else fingerMoved = true;
			finger.position = position;
		}
		public static void Release() { if (fingerDown) fingerLifted = true; }

		internal static void BeginTick()
		{
			foreach (KeyCode k in pressed) { down.Add(k); held.Add(k); }
			pressed.Clear();
			if (!fingerDown) return;
			if (fingerLifted) finger.phase = TouchPhase.Ended;
			else if (fingerMoved) finger.phase = TouchPhase.Moved;
			else if (finger.phase != TouchPhase.Began) finger.phase = TouchPhase.Stationary;
			finger.deltaPosition = finger.position - lastPosition;
			lastPosition = finger.position;
			fingerMoved = false;
		}

		internal static void EndTick()
		{
			up.Clear();
			foreach (KeyCode k in down) { held.Remove(k); up.Add(k); }
			down.Clear();
			if (finger.phase == TouchPhase.Ended) { fingerDown = fingerLifted = false; }
			else if (fingerDown) finger.phase = TouchPhase.Stationary;
		}

		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
		public static int touchCount { get { return fingerDown ? 1 : 0; } }
		/// <summary>
		/// The index is ignored, and the single finger is returned even when touchCount is 0; Unity
		/// keeps a separate touch for each finger.
		/// </summary>
		public static Touch GetTouch(int index) { return finger; }
		public static Vector3 mousePosition { get { return finger.position; } }
	}
}

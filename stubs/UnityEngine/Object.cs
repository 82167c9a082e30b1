// Stand-in for the Unity engine's objects (Object, GameObject, Component, Behaviour, MonoBehaviour):
// headless, with Unity 3's lifecycle and messages; Scene.cs holds the loop that drives them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name = "";
		internal bool destroyed;

		static bool Dead(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator ==(Object a, Object b) { return Dead(a) ? Dead(b) : !Dead(b) && ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !Dead(o); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		internal Object ShallowCopy() { return (Object)MemberwiseClone(); }

		public static Object Instantiate(Object original) { return Scene.Clone(original, null, Quaternion.identity); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Scene.Clone(original, position, rotation); }
		public static void Destroy(Object obj) { Destroy(obj, 0); }
		public static void Destroy(Object obj, float t) { if (obj) Scene.destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t)); }

		// The components of type T on the active objects of the scene, in creation order.
		public static T[] FindObjectsOfType<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach (GameObject go in Scene.Live())
				if (go.active) found.AddRange(go.Components<T>());
			return found.ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		// Set by the level builder: the object and its children are a prefab, never part of the scene.
		public bool prefab;
		bool activeSelf = true;
		internal readonly List<Component> components = new List<Component>();
		public Transform transform { get; private set; }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Scene.objects.Add(this);
		}

		internal bool InPrefab { get { return prefab || (transform.parent != null && transform.parent.gameObject.InPrefab); } }
		internal bool InScene { get { return !destroyed && !InPrefab; } }

		public bool active
		{
			get { return activeSelf; }
			set
			{
				if (value == activeSelf) return;
				activeSelf = value;
				if (!InScene || Scene.building) return;
				if (value) Scene.Activate(this);
				else Scene.Sleep(this);
			}
		}

		public void SetActiveRecursively(bool state)
		{
			active = state;
			foreach (Transform child in transform.children.ToArray()) child.gameObject.SetActiveRecursively(state);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if (active && InScene && !Scene.building) Scene.Wake(new List<GameObject> { this });
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components) if (c is T && !c.destroyed) return (T)c;
			return null;
		}

		internal List<T> Components<T>() where T : Component
		{
			List<T> list = new List<T>();
			foreach (Component c in components) if (c is T && !c.destroyed) list.Add((T)c);
			return list;
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> list = new List<T>();
			CollectActive(this, list);
			return list.ToArray();
		}

		static void CollectActive<T>(GameObject go, List<T> list) where T : Component
		{
			if (!go.active) return;
			list.AddRange(go.Components<T>());
			foreach (Transform child in go.transform.children) CollectActive(child.gameObject, list);
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!active || !InScene) return;
			bool received = false;
			foreach (MonoBehaviour b in Components<MonoBehaviour>())
				received |= Scene.Call(b, methodName, value, true);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
		}

		public static GameObject Find(string name)
		{
			GameObject found = null;
			foreach (GameObject go in Scene.Live()) if (go.active && go.name == name) found = go;
			return found;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject go in Scene.Live()) if (go.active && go.tag == tag) return go;
			return null;
		}

		public Camera camera { get { return GetComponent<Camera>(); } }
		public Light light { get { return GetComponent<Light>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public new string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }
		public Camera camera { get { return gameObject.camera; } }
		public Light light { get { return gameObject.light; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider collider { get { return gameObject.collider; } }
		public ParticleEmitter particleEmitter { get { return gameObject.particleEmitter; } }
		// Called on a fresh copy made by Instantiate, to copy what must not be shared.
		internal virtual void OnCloned() { }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		internal bool awoken, started;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (value == isEnabled) return;
				isEnabled = value;
				if (!awoken || !gameObject.active || !gameObject.InScene) return;
				if (value) Scene.Enable(this);
				else Scene.Call(this, "OnDisable", null, false);
			}
		}

		internal override void OnCloned() { awoken = started = false; }
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine) { return Scene.StartCoroutine(this, routine, null); }
		public Coroutine StartCoroutine(string methodName)
		{
			MethodInfo m = Scene.Method(GetType(), methodName, 0);
			// A name with no matching method gives a null MethodInfo here, so Invoke throws a
			// NullReferenceException, whereas Unity logs an error that the coroutine could not be
			// started.
			return Scene.StartCoroutine(this, (IEnumerator)m.Invoke(this, null), methodName);
		}
		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine c in Scene.coroutines) if (c.owner == this && c.methodName == methodName) c.done = true;
		}
		public void StopAllCoroutines()
		{
			foreach (Coroutine c in Scene.coroutines) if (c.owner == this) c.done = true;
		}
		public static void print(object message) { Debug.Log(message); }
	}

	public class YieldInstruction { }
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal Stack<IEnumerator> routines = new Stack<IEnumerator>();
		internal string methodName;
		internal bool done;
		internal int resumeTick;
		internal float resumeTime;
		internal Func<bool> waitFor;
	}
}

// Stand-in for the Unity engine (the host program, not rebuilt): the scene objects and components the
// scripts use, and Engine, through which a host builds scenes, runs frames and loads levels with Unity's
// order: a scene's objects are all built, then Awake runs on each, then Start before its first Update;
// coroutines step after Update; Destroy and LoadLevel take effect at the end of the frame, with OnDestroy
// on each script that woke.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		private string _name;
		internal bool destroyed;

		public virtual string name {
			get { return _name; }
			set { _name = value; }
		}

		public static bool operator == (Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			if (aNull || bNull) {
				return aNull && bNull;
			}
			return ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool (Object o)
		{
			return o != null;
		}

		public static void Destroy (Object o)
		{
			Engine.toDestroy.Add (o);
		}

		public static void DontDestroyOnLoad (Object o)
		{
			GameObject go = o is Component ? ((Component)o).gameObject : (GameObject)o;
			go.dontDestroy = true;
		}

		/// <summary>
		/// Only a GameObject can be copied here, and a Component argument throws
		/// InvalidCastException. Unity copies the component's whole object and returns the copied
		/// component.
		/// </summary>
		public static Object Instantiate (Object original)
		{
			return Engine.Clone ((GameObject)original);
		}

		/// <summary>
		/// Only components are gathered, so with T as GameObject this returns nothing, unlike
		/// Unity.
		/// </summary>
		public static T[] FindObjectsOfType<T> () where T : Object
		{
			List<T> found = new List<T> ();
			foreach (GameObject go in Engine.objects.ToArray ()) {
				if (go.activeInHierarchy) {
					foreach (Component c in go.components) {
						if (c is T) {
							found.Add ((T)(object)c);
						}
					}
				}
			}
			return found.ToArray ();
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool dontDestroy;
		internal bool inScene = true;
		private bool _activeSelf = true;

		public string tag = "Untagged";
		public readonly Transform transform;

		public GameObject () : this ("New Game Object")
		{
		}

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform ();
			transform.gameObject = this;
			Engine.objects.Add (this);
		}

		public GameObject gameObject {
			get { return this; }
		}

		public bool activeSelf {
			get { return _activeSelf; }
		}

		public bool activeInHierarchy {
			get { return _activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Only Awake follows activation here. OnEnable and OnDisable, which Unity sends, are never
		/// sent by this stub.
		/// </summary>
		public void SetActive (bool value)
		{
			_activeSelf = value;
			if (value && activeInHierarchy) {
				Engine.AwakeTree (this);
			}
		}

		public T AddComponent<T> () where T : Component
		{
			T component;
			try {
				component = (T)Activator.CreateInstance (typeof(T), true);
			} catch (TargetInvocationException e) {
				throw e.InnerException;
			}
			component.gameObject = this;
			components.Add (component);
			if (!Engine.building && inScene && activeInHierarchy) {
				Engine.Awake (component);
			}
			return component;
		}

		public T GetComponent<T> ()
		{
			foreach (Component c in components) {
				if (c is T && !c.destroyed) {
					return (T)(object)c;
				}
			}
			return default(T);
		}

		public T GetComponentInChildren<T> ()
		{
			T found = GetComponent<T> ();
			if (found != null) {
				return found;
			}
			foreach (Transform child in transform.children) {
				if (child.gameObject.activeSelf) {
					found = child.gameObject.GetComponentInChildren<T> ();
					if (found != null) {
						return found;
					}
				}
			}
			return default(T);
		}

		public T GetComponentInParent<T> ()
		{
			T found = GetComponent<T> ();
			if (found == null && transform.parent != null) {
				return transform.parent.gameObject.GetComponentInParent<T> ();
			}
			return found;
		}

		/// <summary>
		/// The whole name is compared, so a path such as "Parent/Child", which Unity resolves,
		/// finds nothing here.
		/// </summary>
		public static GameObject Find (string name)
		{
			foreach (GameObject go in Engine.objects) {
				if (go.name == name && go.activeInHierarchy) {
					return go;
				}
			}
			return null;
		}

		/// <summary>
		/// Any string is accepted as a tag here, while Unity throws for a tag that is not defined.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			return Engine.objects.FindAll (go => go.tag == tag && go.activeInHierarchy).ToArray ();
		}
	}

	public class Component : Object
	{
		internal bool awoken;
		internal bool started;

		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public string tag {
			get { return gameObject.tag; }
			set { gameObject.tag = value; }
		}

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}

		public T GetComponentInChildren<T> ()
		{
			return gameObject.GetComponentInChildren<T> ();
		}

		public T GetComponentInParent<T> ()
		{
			return gameObject.GetComponentInParent<T> ();
		}

		internal virtual Component CloneFor (GameObject copy)
		{
			Component c = (Component)MemberwiseClone ();
			c.gameObject = copy;
			c.awoken = c.started = false;
			return c;
		}
	}

	public class Transform : Component
	{
		internal Transform parent;
		internal readonly List<Transform> children = new List<Transform> ();

		/// <summary>
		/// worldPositionStays is ignored, since this Transform has no position.
		/// </summary>
		public void SetParent (Transform newParent, bool worldPositionStays)
		{
			if (parent != null) {
				parent.children.Remove (this);
			}
			parent = newParent;
			if (parent != null) {
				parent.children.Add (this);
			}
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal object waitingFor;
		internal float due;
		internal int startFrame;
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print (object message)
		{
			Debug.Log (message);
		}

		public Coroutine StartCoroutine (IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine { owner = this, routine = routine, startFrame = Engine.frame };
			if (Engine.Step (coroutine)) {
				Engine.coroutines.Add (coroutine);
			}
			return coroutine;
		}
	}

	/// <summary>
	/// The host's side of the engine: BuildScene makes a scene's objects when a level loads, Frame runs one
	/// frame with the host's input applied between the Start and Update calls.
	/// </summary>
	public static class Engine
	{
		public static Action<string> BuildScene;

		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Object> toDestroy = new List<Object> ();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine> ();
		internal static string levelToLoad;
		internal static bool building;
		internal static int frame;
		internal static float time;
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode> ();
		private static readonly Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo> ();

		public static bool QuitRequested { get; internal set; }

		/// <summary>Every object in the scene, in the order it was made; children follow their parents.</summary>
		public static List<GameObject> Roots ()
		{
			return objects.FindAll (go => go.transform.parent == null);
		}

		public static List<Transform> Children (GameObject go)
		{
			return new List<Transform> (go.transform.children);
		}

		public static List<Component> Components (GameObject go)
		{
			return new List<Component> (go.components);
		}

		/// <summary>Takes an object built for a scene out of it, to be copied by Instantiate.</summary>
		public static void MakePrefab (GameObject go)
		{
			go.inScene = false;
			objects.Remove (go);
			foreach (Transform child in go.transform.children) {
				MakePrefab (child.gameObject);
			}
		}

		public static void PressKey (KeyCode key)
		{
			keys.Add (key);
		}

		public static void LoadLevel (string name)
		{
			foreach (GameObject go in objects.ToArray ()) {
				if (!Root (go).dontDestroy) {
					Kill (go);
				}
			}
			Application.loadedLevelName = name;
			int first = objects.Count;
			building = true;
			try {
				BuildScene (name);
			} finally {
				building = false;
			}
			foreach (GameObject go in objects.GetRange (first, objects.Count - first)) {
				if (go.activeInHierarchy) {
					foreach (Component c in go.components.ToArray ()) {
						Awake (c);
					}
				}
			}
		}

		/// <summary>
		/// Only Start and Update are sent each frame. FixedUpdate, LateUpdate and OnGUI, which
		/// Unity also sends, never run here.
		/// </summary>
		public static void Frame (float deltaTime, Action input)
		{
			frame++;
			time += deltaTime;
			Time.deltaTime = Time.unscaledDeltaTime = deltaTime;
			foreach (MonoBehaviour script in LiveScripts ()) {
				if (!script.started && !script.destroyed) {
					script.started = true;
					Send (script, "Start");
				}
			}
			if (input != null) {
				Guard (input);
			}
			foreach (MonoBehaviour script in LiveScripts ()) {
				if (script.started && !script.destroyed) {
					Send (script, "Update");
				}
			}
			foreach (Coroutine coroutine in coroutines.ToArray ()) {
				if (coroutine.startFrame != frame && (coroutine.owner.destroyed || !Step (coroutine))) {
					coroutines.Remove (coroutine);
				}
			}
			foreach (Object o in toDestroy.ToArray ()) {
				if (o is GameObject) {
					Kill ((GameObject)o);
				} else if (o is Component) {
					((Component)o).gameObject.components.Remove ((Component)o);
					o.destroyed = true;
				}
			}
			toDestroy.Clear ();
			keys.Clear ();
			if (levelToLoad != null) {
				string level = levelToLoad;
				levelToLoad = null;
				Guard (() => LoadLevel (level));
			}
		}

		/// <summary>
		/// Only WaitForSeconds and WWW hold a coroutine back here. Any other yielded value resumes
		/// the coroutine on the next frame, including a Coroutine from a nested StartCoroutine,
		/// which Unity waits on until it finishes.
		/// </summary>
		internal static bool Step (Coroutine coroutine)
		{
			if (coroutine.waitingFor is WaitForSeconds && time < coroutine.due) {
				return true;
			}
			if (coroutine.waitingFor is WWW && !((WWW)coroutine.waitingFor).isDone) {
				return true;
			}
			bool more = false;
			Guard (() => more = coroutine.routine.MoveNext ());
			if (more) {
				coroutine.waitingFor = coroutine.routine.Current;
				if (coroutine.waitingFor is WaitForSeconds) {
					coroutine.due = time + ((WaitForSeconds)coroutine.waitingFor).seconds;
				}
			}
			return more;
		}

		internal static void Awake (Component c)
		{
			if (!c.awoken) {
				c.awoken = true;
				if (c is MonoBehaviour) {
					Send ((MonoBehaviour)c, "Awake");
				}
			}
		}

		internal static void AwakeTree (GameObject go)
		{
			if (building || !go.inScene) {
				return;
			}
			foreach (Component c in go.components.ToArray ()) {
				Awake (c);
			}
			foreach (Transform child in go.transform.children.ToArray ()) {
				if (child.gameObject.activeSelf) {
					AwakeTree (child.gameObject);
				}
			}
		}

		internal static GameObject Clone (GameObject original)
		{
			Dictionary<Object, Object> copies = new Dictionary<Object, Object> ();
			GameObject copy = CloneTree (original, copies);
			copy.name = original.name + "(Clone)";
			foreach (Object o in copies.Values) {
				if (o is Component && !(o is Transform)) {
					for (Type type = o.GetType (); type != typeof(Object); type = type.BaseType) {
						foreach (FieldInfo field in type.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
							Object value = field.GetValue (o) as Object;
							if ((object)value != null && copies.ContainsKey (value)) {
								field.SetValue (o, copies [value]);
							}
						}
					}
				}
			}
			// The copy is made active even when the original was inactive, whereas Unity keeps the
			// original's active state.
			copy.SetActive (true);
			return copy;
		}

		private static GameObject CloneTree (GameObject original, Dictionary<Object, Object> copies)
		{
			GameObject copy = new GameObject (original.name);
			copy.tag = original.tag;
			copy.SetActive (original.activeSelf);
			copies [original] = copy;
			copies [original.transform] = copy.transform;
			foreach (Component c in original.components) {
				Component clone = c.CloneFor (copy);
				copy.components.Add (clone);
				copies [c] = clone;
			}
			foreach (Transform child in original.transform.children) {
				CloneTree (child.gameObject, copies).transform.SetParent (copy.transform, false);
			}
			return copy;
		}

		private static MonoBehaviour[] LiveScripts ()
		{
			return Array.FindAll (Object.FindObjectsOfType<MonoBehaviour> (), script => script.enabled);
		}

		private static void Kill (GameObject go)
		{
			if (go.destroyed) {
				return;
			}
			go.destroyed = true;
			foreach (Component c in go.components) {
				if (c.awoken && c is MonoBehaviour) {
					Send ((MonoBehaviour)c, "OnDestroy");
				}
				c.destroyed = true;
			}
			foreach (Transform child in go.transform.children.ToArray ()) {
				Kill (child.gameObject);
			}
			objects.Remove (go);
			coroutines.RemoveAll (c => (object)c.owner.gameObject == go);
		}

		private static GameObject Root (GameObject go)
		{
			return go.transform.parent == null ? go : Root (go.transform.parent.gameObject);
		}

		private static void Send (MonoBehaviour script, string message)
		{
			string key = script.GetType ().FullName + "." + message;
			MethodInfo method;
			if (!messages.TryGetValue (key, out method)) {
				for (Type type = script.GetType (); method == null && type != typeof(MonoBehaviour); type = type.BaseType) {
					method = type.GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				}
				messages [key] = method;
			}
			if (method != null) {
				Guard (() => method.Invoke (script, null));
			}
		}

		/// <summary>Runs a script's callback; an exception is printed and the frame goes on, as in Unity.</summary>
		public static void Guard (Action action)
		{
			try {
				action ();
			} catch (Exception e) {
				while (e is TargetInvocationException && e.InnerException != null) {
					e = e.InnerException;
				}
				Debug.Log (e.GetType ().Name + ": " + e.Message + "\n" + e.StackTrace);
			}
		}
	}
}

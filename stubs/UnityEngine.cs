// Stand-in for the Unity engine, which is not rebuilt here: a plain scene of objects with only the
// members the game's scripts call. Engine.Frame plays the engine's part: it wakes objects, calls
// Start and Update, and runs coroutines. Nothing is drawn, heard or simulated.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }

		/// <summary>
		/// Only the object's own components are copied, not its children, unlike Unity, which
		/// clones the whole hierarchy. Any original that is not a GameObject fails the cast.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			var source = (GameObject)original;
			var copy = new GameObject(source.name + "(Clone)") { tag = source.tag, activeSelf = source.activeSelf };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var component in source.components)
				copy.components.Add(component.CopyTo(copy));
			return copy;
		}
		/// <summary>
		/// Takes only components and removes them at once, unlike Unity, which also destroys
		/// GameObjects and defers removal to the end of the frame.
		/// </summary>
		public static void Destroy (Object obj) {
			var component = (Component)obj;
			component.gameObject.components.Remove(component);
		}
		public static void DontDestroyOnLoad (Object target) => ((GameObject)target).kept = true;
	}

	public class Component : Object {
		internal bool woken, started;
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T> () => gameObject.GetComponent<T>();
		internal Component CopyTo (GameObject owner) {
			var copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			copy.woken = copy.started = false;
			return copy;
		}
		// Calls the named method, public or private, as the engine calls Start or a message.
		internal void Call (string method, object value = null) {
			var found = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (found != null)
				found.Invoke(this, BindingFlags.DoNotWrapExceptions, null, found.GetParameters().Length == 0 ? null : new[] { value }, null);
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		public void StartCoroutine (IEnumerator routine) => Engine.Run(this, routine);
		public static void print (object message) => Debug.Log(message);
	}

	public class GameObject : Object {
		internal List<Component> components = new();
		internal bool kept;
		public string tag;
		public Transform transform { get; }
		public bool activeSelf { get; internal set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public GameObject gameObject => this;

		public GameObject (string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.Scene.Add(this);
		}
		/// <summary>
		/// Components that were never woken get no Awake or OnEnable here until the next
		/// Engine.Frame, whereas Unity runs them during SetActive. Deactivating calls no OnDisable,
		/// unlike Unity.
		/// </summary>
		public void SetActive (bool value) {
			bool was = activeInHierarchy;
			activeSelf = value;
			if (!was && activeInHierarchy)
				foreach (var component in GetComponentsInChildren<Component>())
					if (component.woken && component.gameObject.activeInHierarchy)
						component.Call("OnEnable");
		}
		public T AddComponent<T> () where T : Component, new() {
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}
		public T GetComponent<T> () => components.OfType<T>().FirstOrDefault();
		public T[] GetComponentsInChildren<T> () => components.OfType<T>().Concat(transform.Cast<Transform>().SelectMany(child => child.gameObject.GetComponentsInChildren<T>())).ToArray();
		public void SendMessage (string methodName, object value = null) {
			foreach (var component in components.ToList())
				component.Call(methodName, value);
		}
		public static GameObject Find (string name) => Engine.Scene.FirstOrDefault(g => g.activeInHierarchy && g.name == name);
		public static GameObject FindGameObjectWithTag (string tag) => Engine.Scene.FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);
	}

	public class Transform : Component, IEnumerable {
		public Vector3 position;
		public Quaternion rotation;
		public Transform parent;

		IEnumerable<Transform> children => Engine.Scene.Select(g => g.transform).Where(child => child.parent == this).ToList();
		public Transform FindChild (string name) => children.FirstOrDefault(child => child.name == name);
		public IEnumerator GetEnumerator () => children.GetEnumerator();
	}

	public class Collider : Component { }
	public class CharacterJoint : Component { }
	public class AudioClip : Object { }
	public class Sprite : Object { }
	public class Camera : Behaviour { }
	public class Animator : Behaviour { }

	public class Rigidbody : Component {
		public bool isKinematic;
		public Vector3 velocity, angularVelocity;

		/// <summary>
		/// Adds the force straight to velocity, ignoring mass, rotation and the physics step,
		/// unlike Unity.
		/// </summary>
		public void AddRelativeForce (Vector3 force) {
			if (!isKinematic)
				velocity = velocity + force;
		}
		public void AddRelativeTorque (Vector3 torque) {
			if (!isKinematic)
				angularVelocity = angularVelocity + torque;
		}
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1;
		public bool isPlaying;

		public void Play () => isPlaying = true;
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		// Moves current toward target by at most maxDistanceDelta, never past it.
		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta) {
			var way = target + current * -1;
			float distance = (float)Math.Sqrt(way.x * way.x + way.y * way.y + way.z * way.z);
			return distance <= maxDistanceDelta ? target : current + way * (maxDistanceDelta / distance);
		}
	}

	public struct Quaternion {
		public static Quaternion identity;
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) => this.seconds = seconds;
	}

	public class HideInInspector : Attribute { }

	public static class Time {
		public static float deltaTime, timeScale = 1;
	}

	public static class RenderSettings {
		public static bool fog;
	}

	/// <summary>
	/// Values live only in memory for the process and are never written to disk, unlike Unity.
	/// </summary>
	public static class PlayerPrefs {
		static readonly Dictionary<string, int> ints = new();

		public static int GetInt (string key, int defaultValue) => ints.TryGetValue(key, out int value) ? value : defaultValue;
		public static void SetInt (string key, int value) => ints[key] = value;
	}

	public static class Application {
		public static int loadedLevel;

		// The host builds the new level's objects; only those kept by DontDestroyOnLoad stay.
		public static void LoadLevel (int index) {
			loadedLevel = index;
			Engine.Scene.RemoveAll(g => !g.kept);
		}
	}

	public static class Debug {
		public static void Log (object message) => Console.WriteLine(message);
	}

	// The host's entry: the host builds a scene's objects and sets their fields, then calls Frame,
	// and sends triggers and animation events with GameObject.SendMessage.
	public static class Engine {
		public static readonly List<GameObject> Scene = new();
		static List<(MonoBehaviour owner, IEnumerator routine, float wait)> routines = new();

		// Runs a coroutine to its next yield; WaitForSeconds waits scaled time, anything else a frame.
		internal static void Run (MonoBehaviour owner, IEnumerator routine) {
			if (routine.MoveNext())
				routines.Add((owner, routine, (routine.Current as WaitForSeconds)?.seconds ?? 0));
		}
		public static void Frame (float seconds) {
			Time.deltaTime = seconds * Time.timeScale;
			var waiting = routines;
			routines = new();
			foreach (var (owner, routine, wait) in waiting)
				if (wait > Time.deltaTime)
					routines.Add((owner, routine, wait - Time.deltaTime));
				else if (Scene.Contains(owner.gameObject))
					Run(owner, routine);
			foreach (var component in Components())
				if (!component.woken && Live(component)) {
					component.woken = true;
					component.Call("Awake");
					component.Call("OnEnable");
				}
			foreach (var behaviour in Components().OfType<MonoBehaviour>())
				if (behaviour.woken && !behaviour.started && behaviour.enabled && Live(behaviour)) {
					behaviour.started = true;
					behaviour.Call("Start");
				}
			foreach (var behaviour in Components().OfType<MonoBehaviour>())
				if (behaviour.started && behaviour.enabled && Live(behaviour))
					behaviour.Call("Update");
		}
		static List<Component> Components () => Scene.SelectMany(g => g.components).ToList();
		static bool Live (Component component) => component.gameObject.activeInHierarchy && Scene.Contains(component.gameObject);
	}
}

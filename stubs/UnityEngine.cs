// Stand-in for the Unity engine (UnityEngine): plain objects, components and a frame loop that
// call the scripts as Unity does, with no rendering, physics, animation or audio playback.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;
		public string name;

		public static implicit operator bool (Object obj) {
			return !ReferenceEquals (obj, null) && !obj.destroyed;
		}

		public static bool operator == (Object a, Object b) {
			return (!(bool) a && !(bool) b) || ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b) {
			return !(a == b);
		}

		public override bool Equals (object other) {
			return this == other as Object;
		}

		public override int GetHashCode () {
			return base.GetHashCode ();
		}

		internal Object clone () {
			return (Object) MemberwiseClone ();
		}

		/// <summary>
		/// Copies a GameObject, its children and its components' fields; the copy is active.
		/// </summary>
		public static Object Instantiate (Object original) {
			// Unlike Unity, the copy is always made active, though Unity gives a clone the
			// original's active state, and no Awake runs on its scripts. Fields are copied
			// shallowly, so references into the original are not redirected to the copy as Unity
			// does.
			GameObject copy = ((GameObject) original).copy ();
			copy.name += "(Clone)";
			copy.SetActive (true);
			return copy;
		}

		/// <summary>
		/// Destruction happens at once here, while Unity waits until the end of the frame. A
		/// component passed in is left alone, while Unity removes it.
		/// </summary>
		public static void Destroy (Object obj) {
			GameObject gameObject = obj as GameObject;
			if (!gameObject) {
				return;
			}
			foreach (Transform child in gameObject.transform.children.ToArray ()) {
				Destroy (child.gameObject);
			}
			foreach (Component component in gameObject.components) {
				Engine.call (component, "OnDestroy");
				component.destroyed = true;
			}
			gameObject.destroyed = true;
			gameObject.transform.parent = null;
			Engine.objects.Remove (gameObject);
		}

		public static T FindObjectOfType<T> () where T : Object {
			return FindObjectsOfType<T> ().FirstOrDefault ();
		}

		public static T[] FindObjectsOfType<T> () where T : Object {
			return Engine.objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<T> ()).ToArray ();
		}
	}

	public class GameObject : Object {
		bool activeSelf = true;
		internal List<Component> components = new List<Component> ();
		public Transform transform { get; private set; }

		public GameObject (string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add (transform);
			Engine.objects.Add (this);
		}

		public GameObject gameObject { get { return this; } }

		public bool activeInHierarchy {
			get { return !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public static GameObject Find (string name) {
			return Engine.objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy);
		}

		public Component AddComponent (Type type) {
			Component component = (Component) Activator.CreateInstance (type);
			component.gameObject = this;
			components.Add (component);
			if (activeInHierarchy) {
				// Only Awake is called here; Unity also calls OnEnable when a component is added
				// to an active object.
				Engine.call (component, "Awake");
			}
			return component;
		}

		public T AddComponent<T> () where T : Component {
			return (T) AddComponent (typeof (T));
		}

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T[] GetComponents<T> () {
			return components.OfType<T> ().ToArray ();
		}

		public T GetComponentInChildren<T> () {
			T found = GetComponent<T> ();
			foreach (Transform child in transform.children) {
				if (found == null && child.gameObject.activeInHierarchy) {
					found = child.gameObject.GetComponentInChildren<T> ();
				}
			}
			return found;
		}

		/// <summary>
		/// Calls the method, public or not, on every component; one with no parameter is called
		/// without the value.
		/// </summary>
		public void SendMessage (string methodName, object value = null) {
			foreach (Component component in components.ToArray ()) {
				// A message with no receiver is dropped silently, while Unity's default logs an
				// error.
				MethodInfo method = component.GetType ().GetMethods (Engine.INSTANCE).FirstOrDefault (m => m.Name == methodName && m.GetParameters ().Length <= 1);
				if (method != null) {
					method.Invoke (component, BindingFlags.DoNotWrapExceptions, null, method.GetParameters ().Length == 0 ? null : new [] { value }, null);
				}
			}
		}

		internal GameObject copy () {
			GameObject copy = new GameObject (name) { activeSelf = activeSelf };
			copy.transform.localPosition = transform.localPosition;
			copy.transform.eulerAngles = transform.eulerAngles;
			foreach (Component component in components.Where (c => !(c is Transform))) {
				Component clone = (Component) component.clone ();
				clone.gameObject = copy;
				if (clone is MonoBehaviour script) {
					script.started = false;
				}
				copy.components.Add (clone);
			}
			foreach (Transform child in transform.children) {
				GameObject childCopy = child.gameObject.copy ();
				childCopy.transform.parent = copy.transform;
				childCopy.transform.localPosition = child.localPosition;
			}
			return copy;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}

		public void SendMessage (string methodName, object value = null) {
			gameObject.SendMessage (methodName, value);
		}
	}

	public class Behaviour : Component {
		public virtual bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		/// <summary>
		/// Runs the routine at once up to its first yield; the frame loop resumes it.
		/// </summary>
		public void StartCoroutine (IEnumerator routine) {
			Engine.step (new Engine.Routine { owner = this, body = routine });
		}

		public void StartCoroutine (string methodName) {
			StartCoroutine ((IEnumerator) Engine.call (this, methodName));
		}
	}

	public class Transform : Component {
		Transform parentTransform;
		internal List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Vector3 eulerAngles;

		public Vector3 position {
			// Parent rotation and scale are ignored here, unlike in Unity; a world position is
			// just the parent's position plus the local offset.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		/// <summary>
		/// A new parent keeps the world position.
		/// </summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				parentTransform?.children.Remove (this);
				parentTransform = value;
				parentTransform?.children.Add (this);
				position = world;
			}
		}

		public void Rotate (Vector3 eulers) {
			eulerAngles = eulerAngles + eulers;
		}

		public Transform Find (string name) {
			return children.FirstOrDefault (c => c.gameObject.name == name);
		}
	}

	/// <summary>
	/// Runs the frames: scene activation, Start, Update and coroutines, as Unity orders them.
	/// </summary>
	public static class Engine {
		internal const BindingFlags INSTANCE = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
		internal static List<GameObject> objects = new List<GameObject> ();
		static List<Routine> routines = new List<Routine> ();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();

		internal class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public int frame;
			public float resumeAt;
		}

		internal static object call (Component component, string name) {
			MethodInfo method;
			if (!methods.TryGetValue ((component.GetType (), name), out method)) {
				method = methods[(component.GetType (), name)] = component.GetType ().GetMethod (name, INSTANCE, null, Type.EmptyTypes, null);
			}
			return method == null ? null : method.Invoke (component, BindingFlags.DoNotWrapExceptions, null, null, null);
		}

		/// <summary>
		/// An exception in a script is printed and the frame goes on, as in Unity.
		/// </summary>
		static void guard (Action action) {
			try {
				action ();
			} catch (Exception e) {
				Console.Error.WriteLine (e);
			}
		}

		internal static void step (Routine routine) {
			bool more = false;
			guard (() => more = routine.body.MoveNext ());
			routines.Remove (routine);
			if (more) {
				WaitForSeconds wait = routine.body.Current as WaitForSeconds;
				routine.frame = Time.frameCount;
				routine.resumeAt = wait == null ? 0 : Time.time + wait.seconds;
				routines.Add (routine);
			}
		}

		static bool runs (MonoBehaviour script) {
			return script && script.enabled && script.gameObject.activeInHierarchy;
		}

		public static void Frame (float deltaTime) {
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			Time.frameCount++;
			SceneManager.activatePending ();
			List<MonoBehaviour> scripts = objects.SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ();
			foreach (MonoBehaviour script in scripts.Where (s => !s.started)) {
				if (runs (script)) {
					script.started = true;
					guard (() => call (script, "Start"));
				}
			}
			foreach (MonoBehaviour script in scripts) {
				if (runs (script) && script.started) {
					// Unity also calls LateUpdate and FixedUpdate; this frame loop calls neither.
					guard (() => call (script, "Update"));
				}
			}
			foreach (Routine routine in routines.ToArray ()) {
				AsyncOperation operation = routine.body.Current as AsyncOperation;
				bool ready = operation != null ? operation.isDone : Time.time >= routine.resumeAt - 0.0001f;
				// Only a destroyed owner drops its routine here; Unity also stops an owner's
				// coroutines when its GameObject is deactivated.
				if (!routine.owner) {
					routines.Remove (routine);
				} else if (routine.frame < Time.frameCount && ready) {
					step (routine);
				}
			}
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public class AsyncOperation {
		internal string sceneName;
		public bool allowSceneActivation = true;
		public bool isDone;
	}

	public static class Time {
		public static float deltaTime;
		public static float time;
		public static int frameCount;
	}

	public struct Vector2 {
		public float x;
		public float y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3 (Vector2 v) {
			return new Vector3 (v.x, v.y, 0);
		}
	}

	public struct Vector3 {
		public float x;
		public float y;
		public float z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float magnitude { get { return (float) Math.Sqrt (x * x + y * y + z * z); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d) {
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}

		public static Vector3 operator / (Vector3 a, float d) {
			return new Vector3 (a.x / d, a.y / d, a.z / d);
		}

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) {
			return a + (b - a) * Math.Clamp (t, 0, 1);
		}
	}

	public struct Rect {
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public struct Bounds {
		public Vector3 size;
	}

	public struct Color32 {
		public byte r;
		public byte g;
		public byte b;
		public byte a;

		public Color32 (byte r, byte g, byte b, byte a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct Color {
		public float r;
		public float g;
		public float b;
		public float a;
		public static Color white = new Color { r = 1, g = 1, b = 1, a = 1 };
		public static Color black = new Color { a = 1 };

		public static implicit operator Color (Color32 c) {
			return new Color { r = c.r / 255f, g = c.g / 255f, b = c.b / 255f, a = c.a / 255f };
		}
	}

	/// <summary>
	/// A blank placeholder with a size.
	/// </summary>
	public class Sprite : Object {
		public Vector2 size;

		public Sprite (Vector2 size) {
			this.size = size;
		}
	}

	public class SpriteRenderer : Component {
		public Sprite sprite;
		public Color color = Color.white;

		public Bounds bounds { get { return new Bounds { size = sprite ? sprite.size : new Vector2 () }; } }
	}

	public class LineRenderer : Behaviour {
	}

	public class Canvas : Behaviour {
	}

	/// <summary>
	/// Orthographic: it sees orthographicSize up and down from its position, and as far left and
	/// right as the screen's aspect gives.
	/// </summary>
	public class Camera : Behaviour {
		/// <summary>
		/// This camera is always orthographic, while a Unity camera is perspective unless it is set
		/// otherwise.
		/// </summary>
		public float orthographicSize = 5;

		Vector3 half { get { return new Vector3 (orthographicSize * Screen.width / Screen.height, orthographicSize, 0); } }

		public Vector3 WorldToViewportPoint (Vector3 position) {
			Vector3 offset = position - transform.position + half;
			return new Vector3 (offset.x / (2 * half.x), offset.y / (2 * half.y), offset.z);
		}

		public Vector3 WorldToScreenPoint (Vector3 position) {
			Vector3 viewport = WorldToViewportPoint (position);
			return new Vector3 (viewport.x * Screen.width, viewport.y * Screen.height, viewport.z);
		}

		public Vector3 ScreenToWorldPoint (Vector3 position) {
			return transform.position - half + new Vector3 (position.x / Screen.width * 2 * half.x, position.y / Screen.height * 2 * half.y, position.z);
		}
	}

	/// <summary>
	/// Keeps what it was told and prints each animation played or triggered.
	/// </summary>
	public class Animator : Behaviour {
		Dictionary<string, bool> bools = new Dictionary<string, bool> ();

		public void Play (string stateName) {
			Debug.Log ("animation: " + stateName);
		}

		public void SetTrigger (string name) {
			Debug.Log ("animation: " + name);
		}

		public void SetBool (string name, bool value) {
			bools[name] = value;
		}

		public bool GetBool (string name) {
			return bools.GetValueOrDefault (name);
		}
	}

	public class AudioClip : Object {
	}

	/// <summary>
	/// Prints what it plays.
	/// </summary>
	public class AudioSource : Behaviour {
		public override bool enabled {
			get { return base.enabled; }
			set {
				if (value && !base.enabled) {
					Debug.Log ("music: playing");
				}
				base.enabled = value;
			}
		}

		public void PlayOneShot (AudioClip clip) {
			Debug.Log ("sound: " + clip.name);
		}
	}

	public class TextAsset : Object {
		public string text;

		public override string ToString () {
			return text;
		}
	}

	/// <summary>
	/// Reads Resources/&lt;path&gt;.* beside the program: a .wav is an AudioClip, anything else a
	/// TextAsset; null when absent.
	/// </summary>
	public static class Resources {
		public static Object Load (string path) {
			string full = Path.Combine (AppContext.BaseDirectory, "Resources", path);
			string folder = Path.GetDirectoryName (full);
			string file = Directory.Exists (folder) ? Directory.GetFiles (folder, Path.GetFileName (full) + ".*").FirstOrDefault () : null;
			if (file == null) {
				return null;
			}
			if (file.EndsWith (".wav")) {
				return new AudioClip { name = Path.GetFileNameWithoutExtension (file) };
			}
			return new TextAsset { name = Path.GetFileNameWithoutExtension (file), text = File.ReadAllText (file) };
		}

		public static Object Load (string path, Type type) {
			Object asset = Load (path);
			return type.IsInstanceOfType (asset) ? asset : null;
		}

		public static T Load<T> (string path) where T : Object {
			return Load (path) as T;
		}
	}

	/// <summary>
	/// Keeps its ints in a file in the working folder, so a later start remembers them.
	/// </summary>
	public static class PlayerPrefs {
		const string FILE = "PlayerPrefs.txt";
		static Dictionary<string, int> ints;

		static Dictionary<string, int> load () {
			if (ints == null) {
				ints = File.Exists (FILE) ? File.ReadAllLines (FILE).Select (l => l.Split ('=')).ToDictionary (p => p[0], p => int.Parse (p[1])) : new Dictionary<string, int> ();
			}
			return ints;
		}

		public static int GetInt (string key, int defaultValue = 0) {
			return load ().GetValueOrDefault (key, defaultValue);
		}

		public static void SetInt (string key, int value) {
			load ()[key] = value;
			// The file is rewritten on every SetInt, while Unity saves on quit or on Save. Only
			// ints are kept.
			File.WriteAllLines (FILE, ints.Select (p => p.Key + "=" + p.Value));
		}

		public static void DeleteAll () {
			ints = new Dictionary<string, int> ();
			File.Delete (FILE);
		}
	}

	public static class Random {
		static System.Random random = new System.Random ();

		public static int Range (int min, int max) {
			return max <= min ? min : random.Next (min, max);
		}

		public static float Range (float min, float max) {
			return min + (float) random.NextDouble () * (max - min);
		}
	}

	public enum KeyCode {
		None,
		Escape
	}

	/// <summary>
	/// The host sets the key that is down this frame, the mouse buttons held and the pointer.
	/// </summary>
	public static class Input {
		public static KeyCode keyDown;
		public static bool[] mouseButtons = new bool[3];
		public static Vector3 mousePosition;

		public static bool GetKeyDown (KeyCode key) {
			return key == keyDown;
		}

		public static bool GetMouseButton (int button) {
			return mouseButtons[button];
		}
	}

	public static class Screen {
		public static int width = 1400;
		public static int height = 800;
		public static int sleepTimeout;
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public static class Application {
		public static event Action quitting;

		/// <summary>
		/// This only raises quitting and leaves ending the process to its handlers, while Unity
		/// closes the player.
		/// </summary>
		public static void Quit () {
			quitting?.Invoke ();
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text = string.Empty;
	}

	public class Toggle : Behaviour {
		public bool isOn;
	}

	public class RawImage : Behaviour {
		public Rect uvRect = new Rect (0, 0, 1, 1);
	}
}

namespace UnityEngine.SceneManagement {
	public enum LoadSceneMode {
		Single,
		Additive
	}

	public struct Scene {
		public string name;
	}

	public static class SceneManager {
		public static event Action<Scene, LoadSceneMode> sceneLoaded;
		static Scene active;
		static AsyncOperation pending;

		public static Scene GetActiveScene () {
			return active;
		}

		/// <summary>
		/// Destroys the current scene's objects and raises sceneLoaded, on which the host builds
		/// the named scene.
		/// </summary>
		public static void LoadScene (string sceneName) {
			foreach (GameObject root in Engine.objects.Where (o => o.transform.parent == null).ToArray ()) {
				Object.Destroy (root);
			}
			// The name is stored as passed, folder included, while Unity's Scene.name has no path.
			// The old objects are removed and the new ones built at once, while Unity finishes
			// loading on the next frame.
			active.name = sceneName;
			sceneLoaded?.Invoke (active, LoadSceneMode.Single);
		}

		public static AsyncOperation LoadSceneAsync (string sceneName, LoadSceneMode mode) {
			// The mode is ignored, so an Additive load replaces the scene as a Single load does.
			return pending = new AsyncOperation { sceneName = sceneName };
		}

		internal static void activatePending () {
			if (pending != null && pending.allowSceneActivation) {
				AsyncOperation operation = pending;
				pending = null;
				LoadScene (operation.sceneName);
				operation.isDone = true;
			}
		}
	}
}

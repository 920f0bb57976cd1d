// Stand-in for the Unity 4 engine: only what the scripts, the example and the tests call. It holds
// one scene of objects, runs its frames and prints what a player would see or hear.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public static Vector3 forward = new Vector3(0, 0, 1);
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }
	}

	public static class Mathf
	{
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Math.Clamp(t, 0, 1); }
	}

	public class GameObject
	{
		internal static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public string name, tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform;

		/// <summary>
		/// Behaviours made here get no Awake until the engine wakes them, whereas Unity calls Awake
		/// as each one is added to an active object.
		/// </summary>
		public GameObject(string name, params Type[] types)
		{
			this.name = name;
			foreach(Type type in types.Prepend(typeof(Transform)))
			{
				Component component = (Component)Activator.CreateInstance(type);
				component.gameObject = this;
				components.Add(component);
			}
			transform = GetComponent<Transform>();
			scene.Add(this);
		}

		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

		// Finds active objects only
		public static GameObject Find(string name) { return scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy); }
		/// <summary>
		/// A tag that was never defined gives null here; Unity throws instead.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) { return scene.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy); }

		// An object activated after its scene has loaded gets Awake then
		public void SetActive(bool value)
		{
			activeSelf = value;
			if(value)
				Engine.Wake(this);
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			if(!activeInHierarchy)
				return new T[0];
			return components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();
		}

		// Messages reach the enabled behaviours; a method may leave the argument out
		public void SendMessage(string method, object value = null)
		{
			// A message with no method to receive it is dropped silently here, where Unity's
			// default logs an error.
			foreach(MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
				if(behaviour.enabled)
					behaviour.Call(method, value);
		}
	}

	public class Component
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Animation animation { get { return gameObject.animation; } }
		public ParticleSystem particleSystem { get { return gameObject.particleSystem; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : Component { return gameObject.GetComponentsInChildren<T>().FirstOrDefault(); }
	}

	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;
		/// <summary>
		/// position is kept as set and does not follow the parent, unlike Unity's world position.
		/// </summary>
		public Vector3 position, localScale = new Vector3(1, 1, 1);

		public Transform parent
		{
			get { return parentTransform; }
			// Setting null throws here, and the old parent keeps the child in its list. Unity
			// accepts null, moving the object to the root, and removes it from the old parent's
			// children.
			set { parentTransform = value; value.children.Add(this); }
		}

		// Finds a child by name, inactive ones too
		public Transform Find(string name) { return children.FirstOrDefault(c => c.gameObject.name == name); }
		public Transform GetChild(int index) { return children[index]; }
		public void Translate(Vector3 move) { position = position + move; }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		/// <summary>
		/// Turning a behaviour on or off calls no OnEnable or OnDisable here, as Unity would.
		/// </summary>
		public virtual bool enabled { get { return isEnabled; } set { isEnabled = value; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void StartCoroutine(IEnumerator routine) { Engine.Step(routine); }

		internal void Call(string method, params object[] args)
		{
			MethodInfo found = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if(found != null)
				found.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args.Take(found.GetParameters().Length).ToArray(), null);
		}
	}

	// Sources that play on awake are the looping ones; the others are short effects
	public class AudioSource : Behaviour
	{
		public bool playOnAwake;
		bool playing;

		public override bool enabled
		{
			set { if(!value) Stop(); base.enabled = value; }
		}

		public void Play()
		{
			if(!enabled || !gameObject.activeInHierarchy)
				return;
			playing = playOnAwake;
			Console.WriteLine("sound: " + gameObject.name);
		}

		public void Stop()
		{
			if(playing)
				Console.WriteLine("sound stops: " + gameObject.name);
			playing = false;
		}
	}

	public class AnimationState
	{
		public float speed = 1, normalizedTime;
	}

	public class Animation : Component
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string clip]
		{
			get
			{
				if(!states.ContainsKey(clip))
					states[clip] = new AnimationState();
				return states[clip];
			}
		}

		public void Play() { Play(states.Keys.First()); }
		public void Play(string clip) { Console.WriteLine("animation " + clip + " on " + gameObject.name + ", speed " + this[clip].speed); }
	}

	public class Animator : Component
	{
		public void Play(string state) { Console.WriteLine("animator: " + state); }
		public void SetTrigger(string trigger) { Console.WriteLine("animator trigger: " + trigger); }
	}

	public class ParticleSystem : Component
	{
		public void Play() { Console.WriteLine("particles: " + gameObject.name); }
	}

	public class Rigidbody : Component
	{
		public void AddForce(Vector3 force) { Console.WriteLine("push: " + gameObject.name); }
	}

	public class Sprite
	{
		public string name;
	}

	public class SpriteRenderer : Behaviour
	{
		public Sprite sprite;
	}

	public class TextMesh : Component
	{
		string shown;

		public string text
		{
			get { return shown; }
			set { shown = value; Console.WriteLine("text " + gameObject.name + ": " + value); }
		}
	}

	public class Collider : Behaviour
	{
		public bool isTrigger;
	}

	public class BoxCollider : Collider
	{
	}

	public class Collision
	{
		public Collider collider;
		public Collision(Collider collider) { this.collider = collider; }
	}

	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				GameObject found = GameObject.FindGameObjectWithTag("MainCamera");
				return found == null ? null : found.GetComponent<Camera>();
			}
		}

		// A 16 by 9 view around the camera
		public Vector3 ViewportToWorldPoint(Vector3 point)
		{
			return new Vector3(transform.position.x + (point.x - 0.5f) * 16, transform.position.y + (point.y - 0.5f) * 9, point.z);
		}
	}

	public class WaitForSeconds
	{
		public float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time
	{
		/// <summary>
		/// deltaTime stays at one sixtieth of a second and time moves only with frames; in Unity
		/// both follow the real clock.
		/// </summary>
		public static float time, deltaTime = 1f / 60;
	}

	public enum KeyCode
	{
		Escape
	}

	// The example sets what the player does for one frame
	public static class Input
	{
		public static bool mouseDown;
		public static Vector3 mousePosition;
		public static KeyCode? keyDown, keyUp;
		/// <summary>
		/// The button number is ignored, so any press counts; Unity checks the button asked for.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return mouseDown; }
		public static bool GetKeyDown(KeyCode key) { return keyDown == key; }
		public static bool GetKeyUp(KeyCode key) { return keyUp == key; }
	}

	public static class Screen
	{
		public static int width = 800;
	}

	public static class Handheld
	{
		public static void Vibrate() { Console.WriteLine("vibrate"); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	// Saved in a small file in the working folder, so they last from one start to the next
	public static class PlayerPrefs
	{
		const string file = "prefs.txt";
		static Dictionary<string, int> prefs;

		static Dictionary<string, int> Prefs()
		{
			if(prefs == null)
				prefs = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
			return prefs;
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			int value;
			return Prefs().TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Prefs()[key] = value;
			Save();
			Console.WriteLine("saved " + key + "=" + value);
		}

		public static void DeleteAll() { Prefs().Clear(); Save(); }
		static void Save() { File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value)); }
	}

	public static class Application
	{
		public static string loadedLevelName;
		public static bool quit;
		internal static string pending;

		// Takes effect at the end of the frame
		public static void LoadLevel(string name)
		{
			pending = name;
		}

		public static void Quit()
		{
			quit = true;
			Console.WriteLine("quit");
		}
	}

	public static class Social
	{
		public static SocialPlatforms.ISocialPlatform Active;
	}

	// The player loop: loads scenes with the example's builders and runs the frames
	public static class Engine
	{
		public static Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static List<Action> later = new List<Action>();
		static List<KeyValuePair<IEnumerator, float>> routines = new List<KeyValuePair<IEnumerator, float>>();
		static int frames;

		public static void Launch(string scene)
		{
			frames = 0;
			Time.time = 0;
			Application.quit = false;
			later.Clear();
			Application.pending = scene;
			Load();
		}

		// Runs at the start of the next frame
		public static void Later(Action action) { later.Add(action); }

		// What the player does (input, collisions) comes after Start
		public static void Frame(Action input = null)
		{
			Time.time = ++frames * Time.deltaTime;
			List<Action> due = later;
			later = new List<Action>();
			foreach(Action action in due)
				action();
			Each("Start");
			if(input != null)
				input();
			Each("FixedUpdate");
			// Coroutines resume here, before Update, where Unity resumes them after Update and
			// before LateUpdate. FixedUpdate also runs exactly once per frame here, while Unity
			// runs it zero or more times by its fixed timestep.
			foreach(KeyValuePair<IEnumerator, float> routine in routines.Where(r => r.Value <= Time.time).ToList())
			{
				routines.Remove(routine);
				Step(routine.Key);
			}
			Each("Update");
			Each("LateUpdate");
			Input.mouseDown = false;
			Input.keyDown = Input.keyUp = null;
			if(Application.pending != null)
				Load();
		}

		// Start comes once, before any other call of the frame loop
		static void Each(string method)
		{
			foreach(MonoBehaviour behaviour in GameObject.scene.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList())
			{
				if(behaviour.awoken && behaviour.enabled && behaviour.gameObject.activeInHierarchy && (method == "Start") != behaviour.started)
				{
					behaviour.started = true;
					behaviour.Call(method);
				}
			}
		}

		internal static void Step(IEnumerator routine)
		{
			if(routine.MoveNext())
			{
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				routines.Add(new KeyValuePair<IEnumerator, float>(routine, wait == null ? 0 : Time.time + wait.seconds));
			}
		}

		internal static void Wake(GameObject root)
		{
			foreach(MonoBehaviour behaviour in root.GetComponentsInChildren<MonoBehaviour>())
			{
				if(!behaviour.awoken)
				{
					behaviour.awoken = true;
					behaviour.Call("Awake");
				}
			}
		}

		// The old scene goes, the new one is built whole, then it wakes and its looping sources start
		static void Load()
		{
			Application.loadedLevelName = Application.pending;
			Application.pending = null;
			GameObject.scene.Clear();
			routines.Clear();
			Console.WriteLine("scene " + Application.loadedLevelName + " loaded");
			builders[Application.loadedLevelName]();
			foreach(GameObject loaded in GameObject.scene.ToList())
				Wake(loaded);
			foreach(GameObject source in GameObject.scene.Where(g => g.audio != null && g.audio.playOnAwake).ToList())
				source.audio.Play();
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
	}

	public interface ILocalUser
	{
		void Authenticate(Action<bool> callback);
	}
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
	public class GameCenterPlatform
	{
	}
}

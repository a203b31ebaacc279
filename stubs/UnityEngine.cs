// Stand-in for the Unity engine (namespace UnityEngine): objects, components, the frame loop, time,
// prefs and the application, as far as the game's scripts call them. Nothing is rendered, loaded or
// simulated; the host (example/ or a test) builds the scene in code and runs frames with Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		/// <summary>False for null and, as in the engine, for an object that has been destroyed.</summary>
		public static implicit operator bool (Object obj)
		{
			return obj != null && !obj.destroyed;
		}

		/// <summary>The object goes at the end of the frame in which t (scaled) seconds have passed.</summary>
		public static void Destroy (Object obj, float t = 0f)
		{
			Engine.destroys.Add ((Time.time + t, obj));
		}

		/// <summary>Scenes are never unloaded here, so every object already outlives a load.</summary>
		public static void DontDestroyOnLoad (Object target)
		{
		}

		public static T FindObjectOfType<T> ()
		{
			return Engine.objects.Where (g => g.activeInHierarchy).SelectMany (g => g.components).OfType<T> ().FirstOrDefault ();
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		public readonly Transform transform = new Transform ();
		public string tag = "Untagged";
		bool active = true;

		public GameObject (string name = "GameObject")
		{
			this.name = name;
			transform.gameObject = this;
			components.Add (transform);
			Engine.objects.Add (this);
		}

		public GameObject gameObject => this;
		public bool activeSelf => active;
		public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive (bool value)
		{
			active = value;
		}

		/// <summary>Awake runs at once when the object is active, else on the first frame that finds it active.</summary>
		public T AddComponent<T> () where T : Component, new ()
		{
			T component = new T { gameObject = this };
			components.Add (component);
			if (component is MonoBehaviour script && activeInHierarchy)
				Engine.Awake (script);
			return component;
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		/// <summary>This object first, then each parent up to the root.</summary>
		public T GetComponentInParent<T> ()
		{
			for (Transform t = transform; t != null; t = t.parent) {
				T component = t.GetComponent<T> ();
				if (component != null)
					return component;
			}
			return default;
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			return Engine.objects.FirstOrDefault (g => g.tag == tag && g.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}

		public T GetComponentInParent<T> ()
		{
			return gameObject.GetComponentInParent<T> ();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		/// <summary>Calls the named method, private ones too, after time (scaled) seconds.</summary>
		public void Invoke (string methodName, float time)
		{
			Engine.invokes.Add ((Time.time + time, this, methodName));
		}

		/// <summary>Runs the routine to its first yield now, then a step a frame or after each WaitForSeconds.</summary>
		public void StartCoroutine (IEnumerator routine)
		{
			Engine.Step (this, routine);
		}

		public static void print (object message)
		{
			Debug.Log (message);
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	/// <summary>
	/// The host's side of the stand-in: runs frames as the engine would, quits, and clears everything
	/// between runs.
	/// </summary>
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<(float due, MonoBehaviour script, string method)> invokes = new List<(float, MonoBehaviour, string)> ();
		internal static readonly List<(float due, MonoBehaviour script, IEnumerator routine)> coroutines = new List<(float, MonoBehaviour, IEnumerator)> ();
		internal static readonly List<(float due, Object target)> destroys = new List<(float, Object)> ();

		/// <summary>
		/// One frame of the given length: Awake and Start where due, every Update, the Invokes and
		/// coroutine steps that fall due, every LateUpdate, then the Destroys that fall due.
		/// </summary>
		public static void RunFrame (float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour script in Running ()) {
				if (!script.awoken)
					Awake (script);
				if (!script.started && Runs (script)) {
					script.started = true;
					Call (script, "Start");
				}
			}
			foreach (MonoBehaviour script in Running ())
				if (script.started && Runs (script))
					Call (script, "Update");
			foreach (var invoke in invokes.Where (i => i.due <= Time.time).OrderBy (i => i.due).ToList ()) {
				invokes.Remove (invoke);
				if (!invoke.script.destroyed)
					Call (invoke.script, invoke.method);
			}
			foreach (var step in coroutines.Where (c => c.due <= Time.time).ToList ()) {
				coroutines.Remove (step);
				if (Runs (step.script))
					Step (step.script, step.routine);
			}
			foreach (MonoBehaviour script in Running ())
				if (script.started && Runs (script))
					Call (script, "LateUpdate");
			foreach (var destroy in destroys.Where (d => d.due <= Time.time).ToList ()) {
				destroys.Remove (destroy);
				Kill (destroy.target);
			}
		}

		/// <summary>Frames of the given length until the given (unscaled) seconds have run.</summary>
		public static void Run (float seconds, float frame = 1f / 60f)
		{
			for (int i = (int)Math.Ceiling (seconds / frame); i > 0; i--)
				RunFrame (frame);
		}

		/// <summary>The application quits: OnApplicationQuit on every script.</summary>
		public static void Quit ()
		{
			foreach (MonoBehaviour script in objects.ToList ().SelectMany (g => g.components.OfType<MonoBehaviour> ()).ToList ())
				Call (script, "OnApplicationQuit");
		}

		/// <summary>Clears all objects, time, prefs, input and the other stand-ins' state.</summary>
		public static void Reset ()
		{
			objects.Clear ();
			invokes.Clear ();
			coroutines.Clear ();
			destroys.Clear ();
			Time.time = Time.deltaTime = 0f;
			Time.timeScale = 1f;
			PlayerPrefs.ints.Clear ();
			Input.axes.Clear ();
			SceneManagement.SceneManager.active = default;
			Advertisements.Advertisement.initialized = false;
			GoogleMobileAds.Api.RewardBasedVideoAd.instance = null;
			ChartboostSDK.Chartboost.cached.Clear ();
			Analytics.events.Clear ();
			iTween.cameraFadeAmount = 0f;
			RCC_Settings.instance = null;
		}

		internal static void Awake (MonoBehaviour script)
		{
			script.awoken = true;
			Call (script, "Awake");
		}

		internal static void Step (MonoBehaviour script, IEnumerator routine)
		{
			bool more = false;
			Guard (() => more = routine.MoveNext ());
			if (more)
				coroutines.Add ((Time.time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0f), script, routine));
		}

		static List<MonoBehaviour> Running ()
		{
			return objects.ToList ().SelectMany (g => g.components.OfType<MonoBehaviour> ()).Where (Runs).ToList ();
		}

		static bool Runs (MonoBehaviour script)
		{
			return script.enabled && !script.destroyed && script.gameObject.activeInHierarchy;
		}

		static void Call (MonoBehaviour script, string method)
		{
			for (Type type = script.GetType (); type != null; type = type.BaseType) {
				MethodInfo info = type.GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (info != null) {
					Guard (() => info.Invoke (script, null));
					return;
				}
			}
		}

		/// <summary>As in the engine, an exception in a script is logged and the frame goes on.</summary>
		static void Guard (Action action)
		{
			try {
				action ();
			} catch (Exception e) {
				Console.WriteLine ((e is TargetInvocationException ? e.InnerException : e).ToString ());
			}
		}

		static void Kill (Object target)
		{
			target.destroyed = true;
			if (target is GameObject gameObject) {
				objects.Remove (gameObject);
				gameObject.components.ForEach (c => c.destroyed = true);
				foreach (Transform child in gameObject.transform.children.ToList ())
					Kill (child.gameObject);
			}
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale = 1f;
	}

	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key, int defaultValue = 0)
		{
			return ints.TryGetValue (key, out int value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			ints[key] = value;
		}

		/// <summary>Prefs live in memory for the run, so there is nothing to write.</summary>
		public static void Save ()
		{
		}
	}

	public static class Application
	{
		public static void LoadLevel (string name)
		{
			SceneManagement.SceneManager.LoadScene (name);
		}

		public static void OpenURL (string url)
		{
			Debug.Log ("OpenURL: " + url);
		}
	}

	public static class Input
	{
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float> ();

		public static float GetAxis (string axisName)
		{
			return axes.TryGetValue (axisName, out float value) ? value : 0f;
		}

		/// <summary>The host's side: the value GetAxis returns for this axis from now on.</summary>
		public static void SetAxis (string axisName, float value)
		{
			axes[axisName] = value;
		}
	}

	public enum ScreenOrientation { Portrait, LandscapeLeft }

	public static class Screen
	{
		public static ScreenOrientation orientation;
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}

		public static void DrawLine (Vector3 start, Vector3 end)
		{
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public static Color red => new Color { r = 1f, a = 1f };
	}

	public static class Gizmos
	{
		public static Color color;

		public static void DrawWireSphere (Vector3 center, float radius)
		{
		}
	}

	public class Sprite : Object
	{
	}

	public class Material : Object
	{
	}

	public class MeshRenderer : Component
	{
		public Material material;
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1f;
		public bool isPlaying;

		public void Play ()
		{
			isPlaying = true;
		}
	}

	public class AudioListener : Behaviour
	{
	}

	public class Animator : Behaviour
	{
		public float speed = 1f;
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool> ();

		public void SetBool (string name, bool value)
		{
			bools[name] = value;
		}

		public bool GetBool (string name)
		{
			return bools.TryGetValue (name, out bool value) && value;
		}
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu (string menuName)
		{
		}
	}

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute (string header)
		{
		}
	}

	public class SpaceAttribute : Attribute
	{
		public SpaceAttribute (float height)
		{
		}
	}
}

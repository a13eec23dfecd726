// Stand-in for the Unity engine, which can't run here: what src/ and the player call. Each change
// that a viewer would see or hear prints a line.
global using Vector3 = System.Numerics.Vector3;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Component
	{
		public GameObject gameObject;
		public Transform transform => GetComponent<Transform> ();
		public T GetComponent<T> () => gameObject.GetComponent<T> ();
		protected void Say (string what) => Console.WriteLine ($"{gameObject.name} {what}");
	}

	public class Behaviour : Component
	{
		public bool enabled
		{
			get;
			set
			{
				field = value;
				Say (value ? "on" : "off");
			}
		} = true;
	}

	public class MonoBehaviour : Behaviour
	{
	}

	public class GameObject
	{
		internal static readonly List<GameObject> scene = new ();
		readonly List<Component> components;
		public string name, tag;
		public bool activeSelf = true;
		public Transform transform => GetComponent<Transform> ();

		public GameObject (string name, params Type[] types)
		{
			this.name = name;
			components = [.. types.Prepend (typeof (Transform)).Select (type => (Component) Activator.CreateInstance (type))];
			components.ForEach (component => component.gameObject = this);
			scene.Add (this);
		}

		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();

		public void SetActive (bool value)
		{
			activeSelf = value;
			Console.WriteLine ($"{name} {(value ? "shown" : "hidden")}");
		}

		/// <summary>
		/// This stub also finds inactive objects, unlike Unity, whose GameObject.Find returns only
		/// active ones.
		/// </summary>
		public static GameObject Find (string name) => scene.Find (o => o.name == name);
		public static GameObject FindGameObjectWithTag (string tag) => scene.Find (o => o.tag == tag);

		// Calls the method, private or public, on each component that has it.
		public void SendMessage (string method, object value = null)
		{
			foreach (var component in components)
			{
				// A message with no receiver is skipped silently here, unlike Unity, which logs an
				// error by default. This stub also calls components that are not MonoBehaviours,
				// which Unity does not.
				var m = component.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				m?.Invoke (component, m.GetParameters ().Length == 0 ? null : new[] { value });
			}
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public void Translate (Vector3 translation) => position += translation;
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// This ignores whether the camera is enabled, unlike Unity, which returns the first
		/// enabled camera tagged MainCamera.
		/// </summary>
		public static Camera main => GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<Camera> ();
	}

	public class Animator : Component
	{
		readonly Dictionary<string, bool> values = new ();
		public bool GetBool (string name) => values.GetValueOrDefault (name);
		public void SetBool (string name, bool value)
		{
			values[name] = value;
			Say ($"{name} {value}");
		}
		public void SetTrigger (string name) => SetBool (name, true);
		public void ResetTrigger (string name) => values[name] = false;
	}

	public class AudioClip
	{
	}

	public class AudioSource : Component
	{
		bool paused;
		public bool isPlaying;
		public void Play ()
		{
			isPlaying = true;
			paused = false;
			Say ("plays");
		}
		public void Stop ()
		{
			isPlaying = paused = false;
			Say ("stops");
		}
		public void Pause ()
		{
			paused = isPlaying;
			isPlaying = false;
			Say ("pauses");
		}
		public void UnPause ()
		{
			if (paused)
			{
				Play ();
			}
		}
		public void PlayOneShot (AudioClip clip) => Say ("bang");
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying;
		public void Play ()
		{
			isPlaying = true;
			Say ("sparks");
		}
	}

	public class Collision
	{
	}

	public enum KeyCode
	{
		Space, T, Escape
	}

	public static class Input
	{
		public static KeyCode? down, up;
		public static bool GetKeyDown (KeyCode key) => down == key;
		public static bool GetKeyUp (KeyCode key) => up == key;
	}

	public static class Time
	{
		public static float timeScale = 1, unscaledDeltaTime;
		public static float deltaTime => unscaledDeltaTime * timeScale;
	}

	public static class Application
	{
		public static event Action quitting;
		public static void Quit () => quitting?.Invoke ();
	}

	public class UnityEvent
	{
		event Action calls;
		public void AddListener (Action call) => calls += call;
		public void Invoke () => calls?.Invoke ();
	}
}

namespace UnityEngine.UI
{
	public class Button : MonoBehaviour
	{
		public readonly UnityEvent onClick = new ();
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex;
	}

	public static class SceneManager
	{
		// Set by the player: the build settings' scenes, and what builds a scene's objects.
		public static string[] names;
		public static Action<int> build;
		static int active;
		public static int sceneCount => 1;
		public static Scene GetActiveScene () => new Scene { buildIndex = active };
		public static void LoadScene (string name) => LoadScene (Array.IndexOf (names, name));
		/// <summary>
		/// The scene loads at once, being cleared and rebuilt inside this call, unlike Unity, where
		/// LoadScene completes in the next frame.
		/// </summary>
		public static void LoadScene (int buildIndex)
		{
			GameObject.scene.Clear ();
			active = buildIndex;
			Console.WriteLine ($"Scene {names[buildIndex]} loaded");
			build (buildIndex);
		}
	}
}

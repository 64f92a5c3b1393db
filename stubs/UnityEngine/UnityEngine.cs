// Stands in for Unity's UnityEngine so that the scripts build and run here; it is not Unity. It holds what the scripts
// call and Unity's own part that the example and the tests drive: objects, messages, coroutines in game time, input, frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public enum KeyCode { E, W, A, S, D, Space, Mouse0 }

	public class Object {
		public string name;
	}

	public class GameObject : Object {
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name) {
			this.name = name;
			scene.Add(this);
		}

		public void SetActive(bool value) {
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() {
			return components.OfType<T>().FirstOrDefault();
		}

		// Calls the method of that name, private ones too, on each component that has one.
		public void SendMessage(string methodName, object value = null) {
			foreach (Component component in components.ToArray()) {
				component.Call(methodName, value);
			}
		}
	}

	public class Component {
		public GameObject gameObject { get; internal set; }
		public string name { get { return gameObject.name; } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}

		internal object Call(string methodName, object value = null) {
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return method?.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
		}
	}

	public class MonoBehaviour : Component {
		class Coroutine {
			public string name;
			public IEnumerator body;
			public float resumeAt;
		}

		readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal bool started;

		public void StartCoroutine(string methodName) {
			Coroutine coroutine = new Coroutine { name = methodName, body = (IEnumerator)Call(methodName) };
			coroutines.Add(coroutine);
			Resume(coroutine);
		}

		public void StopCoroutine(string methodName) {
			coroutines.RemoveAll(coroutine => coroutine.name == methodName);
		}

		// Runs the coroutine to its next yield; one that ends there, or was stopped meanwhile, is not resumed again.
		void Resume(Coroutine coroutine) {
			if (coroutine.body.MoveNext()) {
				// Every yield must be a WaitForSeconds in this stub; a yield of null throws here,
				// unlike Unity, which resumes it the next frame.
				coroutine.resumeAt = PlayerLoop.time + ((WaitForSeconds)coroutine.body.Current).seconds;
			} else {
				coroutines.Remove(coroutine);
			}
		}

		internal void ResumeWaitsOver() {
			foreach (Coroutine coroutine in coroutines.ToArray()) {
				if (coroutines.Contains(coroutine) && coroutine.resumeAt <= PlayerLoop.time) {
					Resume(coroutine);
				}
			}
		}
	}

	// Unity's frame loop, driven by the host: each call is one frame of game time, with the keys held in it.
	public static class PlayerLoop {
		public static float time { get; private set; }

		public static void Frame(float deltaTime, params KeyCode[] held) {
			Input.Hold(held);
			time += deltaTime;
			List<MonoBehaviour> behaviours = GameObject.scene.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour behaviour in behaviours) {
				if (!behaviour.started) {
					behaviour.started = true;
					behaviour.Call("Start");
				}
			}
			foreach (MonoBehaviour behaviour in behaviours) {
				behaviour.Call("Update");
			}
			foreach (MonoBehaviour behaviour in behaviours) {
				behaviour.ResumeWaitsOver();
			}
		}
	}

	public static class Input {
		static HashSet<KeyCode> held = new HashSet<KeyCode>(), heldBefore = new HashSet<KeyCode>();

		internal static void Hold(KeyCode[] keys) {
			heldBefore = held;
			held = new HashSet<KeyCode>(keys);
		}

		public static bool GetKey(KeyCode key) {
			return held.Contains(key);
		}

		public static bool GetKeyDown(KeyCode key) {
			return held.Contains(key) && !heldBefore.Contains(key);
		}

		public static bool GetMouseButtonDown(int button) {
			return button == 0 && GetKeyDown(KeyCode.Mouse0);
		}
	}

	public class Collider : Component { }

	public class AudioClip : Object { }

	public class Sprite : Object { }

	public class AudioSource : Component {
		// The clip playing, until Stop.
		public AudioClip clip { get; private set; }

		/// <summary>
		/// PlayOneShot sets clip in this stub, unlike Unity, where it leaves clip unchanged, and
		/// Stop there does not clear it either.
		/// </summary>
		public void PlayOneShot(AudioClip clip) {
			this.clip = clip;
		}

		public void Stop() {
			clip = null;
		}
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public static class Random {
		static readonly System.Random generator = new System.Random();

		public static int Range(int min, int max) {
			return generator.Next(min, max);
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}

	public static class Application {
		public static string loadedLevelName { get; private set; }

		// The objects of the level before are gone.
		public static void LoadLevel(string name) {
			GameObject.scene.Clear();
			loadedLevelName = name;
		}
	}
}

namespace UnityEngine.UI {
	public class Image : Component {
		public Sprite sprite;
	}
}

namespace UnityEngine.Rendering {
	// A placeholder: the image-effect settings only name this namespace in a using.
	public enum ShadowCastingMode { Off }
}

// Stand-in for the Unity engine, which can't run here: only the members that the code calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class GameObject {
		readonly List<Component> components = new ();
		public readonly Transform transform;
		public bool activeSelf { get; private set; } = true;

		public GameObject () {
			transform = AddComponent<Transform> ();
		}

		public T AddComponent<T> () where T : Component, new () {
			T component = new T { gameObject = this };
			components.Add (component);
			// Awake runs here even when the object is inactive, unlike Unity, which delays it
			// until activation.
			component.Call ("Awake", null);
			if (activeSelf) {
				component.Call ("OnEnable", null);
			}
			return component;
		}

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public void SetActive (bool value) {
			if (activeSelf != value) {
				activeSelf = value;
				SendMessage (value ? "OnEnable" : "OnDisable");
			}
		}

		public void SendMessage (string methodName, object value = null) {
			foreach (Component component in components.ToArray ()) {
				component.Call (methodName, value);
			}
		}
	}

	public class Component {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}

		internal void Call (string methodName, object value) {
			MethodInfo method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method?.Invoke (this, method.GetParameters ().Length == 0 ? null : new [] { value });
		}

		/// <summary>
		/// This only deactivates the object, unlike Unity, which removes it at the end of the
		/// frame.
		/// </summary>
		public static void Destroy (GameObject obj) {
			obj.SetActive (false);
		}

		public static void DontDestroyOnLoad (GameObject obj) {
		}

		public static implicit operator bool (Component component) {
			return component is not null;
		}
	}

	public class Transform : Component {
		public Transform parent;
		public Transform root => parent == null ? this : parent.root;
	}

	public class MonoBehaviour : Component {
		/// <summary>
		/// Runs the coroutine to its end at once.
		/// </summary>
		public void StartCoroutine (IEnumerator routine) {
			while (routine.MoveNext ()) {
			}
		}
	}

	public class Collider : Component {
		public bool enabled = true;
	}

	public class BoxCollider : Collider {
	}

	public class WaitForSeconds {
		/// <summary>
		/// The seconds are ignored, unlike Unity, where the coroutine resumes only after that much
		/// time.
		/// </summary>
		public WaitForSeconds (float seconds) {
		}
	}

	public static class PlayerPrefs {
		/// <summary>
		/// Values live only in memory for the process, unlike Unity, which saves them to disk.
		/// </summary>
		static readonly Dictionary<string, int> ints = new ();

		public static int GetInt (string key, int defaultValue = 0) {
			return ints.GetValueOrDefault (key, defaultValue);
		}

		public static void SetInt (string key, int value) {
			ints [key] = value;
		}

		public static void DeleteAll () {
			ints.Clear ();
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}

	public class HeaderAttribute : Attribute {
		public HeaderAttribute (string header) {
		}
	}

	public class SerializeField : Attribute {
	}
}

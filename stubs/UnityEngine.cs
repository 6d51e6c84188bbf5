// A stand-in for the Unity engine: only the members that the scripts call.
using System.Collections.Generic;
using System.Numerics;
using System.Reflection;

namespace UnityEngine {

	public enum KeyCode { Space, Escape, Z, X, N, M }

	public class Component {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
	}

	public class GUITexture : Behaviour {
	}

	public class GameObject {
		public Transform transform = new Transform();
		List<Component> components = new List<Component>();

		public T AddComponent<T> () where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public void SendMessage (string methodName) {
			foreach (Component component in components) {
				MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method != null) {
					method.Invoke(component, null);
				}
			}
		}
	}

	public class Transform {
		public Vector3 position;
		public Quaternion rotation = Quaternion.Identity;
		public Vector3 up { get { return Vector3.Transform(Vector3.UnitY, rotation); } }

		public void Translate (Vector3 translation) {
			position += Vector3.Transform(translation, rotation);
		}

		public void RotateAroundLocal (Vector3 axis, float angle) {
			rotation *= Quaternion.CreateFromAxisAngle(Vector3.Normalize(axis), angle);
		}
	}

	public static class Input {
		// Set by the host each frame.
		public static KeyCode[] keys = {};

		public static bool GetKey (KeyCode key) {
			return System.Array.IndexOf(keys, key) >= 0;
		}

		/// <summary>
		/// Unlike Unity, where GetKeyDown is true only in the frame a key goes down, this stub
		/// reports a held key on every frame, the same as GetKey.
		/// </summary>
		public static bool GetKeyDown (KeyCode key) {
			return GetKey(key);
		}
	}

	public static class Time {
		public static float deltaTime;
	}

	public static class Random {
		static System.Random random = new System.Random();

		public static float Range (float min, float max) {
			return min + (float)random.NextDouble() * (max - min);
		}
	}

	public static class Application {
		public static bool quitRequested;
		public static string loadedLevelName;

		public static void Quit () {
			quitRequested = true;
		}

		/// <summary>
		/// Only records the name; unlike Unity, nothing loads here, and Program.Frame swaps the
		/// scene.
		/// </summary>
		public static void LoadLevel (string name) {
			loadedLevelName = name;
		}
	}
}

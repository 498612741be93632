// Stand-in for the Unity engine, which is not on these machines: only the members that the
// actions, ContactNative, the example and the tests call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		public string name;

		/// <summary>
		/// Returns a copy of the original, named as the engine names its clones.
		/// </summary>
		public static Object Instantiate(Object original) {
			Object copy = (Object)original.MemberwiseClone();
			copy.name = original.name + "(Clone)";
			return copy;
		}
	}

	public class Component : Object {
	}

	public class MonoBehaviour : Component {
	}

	public class Material : Object {
	}

	public class SkinnedMeshRenderer : Component {
		public Material material;
	}

	public class GameObject : Object {
		private readonly List<Component> components = new List<Component>();

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() {
			return components.OfType<T>().FirstOrDefault();
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}

	public static class Mathf {
		public static int FloorToInt(float f) {
			return (int)Math.Floor(f);
		}
	}

	/// <summary>
	/// Kept in memory for as long as the process runs.
	/// </summary>
	public static class PlayerPrefs {
		private static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue) {
			return ints.TryGetValue(key, out int value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value) {
			ints[key] = value;
		}
	}
}

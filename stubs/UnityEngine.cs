// A plain stand-in for the Unity engine, which is not rebuilt here: the members that src/ calls,
// and the few by which a host plays the engine's part. No physics, collision detection,
// rendering, scene files or editor.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 left => new Vector3 (-1, 0, 0);
		public static Vector3 right => new Vector3 (1, 0, 0);
		public static Vector3 operator * (Vector3 v, float f) => new Vector3 (v.x * f, v.y * f, v.z * f);
		public override string ToString () => $"({x:0.##}, {y:0.##}, {z:0.##})";
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public override string ToString () => $"({x:0.##}, {y:0.##})";
	}

	public enum KeyCode { A, D, W, LeftArrow, RightArrow, UpArrow, Space, Return }

	public class Transform
	{
		public Vector3 position;

		public void Translate (Vector3 translation)
		{
			position = new Vector3 (position.x + translation.x, position.y + translation.y, position.z + translation.z);
		}
	}

	public class GameObject
	{
		public string tag = "Untagged";
		public Transform transform = new Transform ();
		List<Component> components = new List<Component> ();

		public T AddComponent<T> () where T : Component, new ()
		{
			T component = new T { gameObject = this };
			components.Add (component);
			return component;
		}

		// Calls the method of that name, public or not, on each component that has it.
		public void SendMessage (string methodName, object value = null)
		{
			foreach (Component component in components)
			{
				MethodInfo method = component.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				method?.Invoke (component, method.GetParameters ().Length == 0 ? null : new[] { value });
			}
		}
	}

	public class Component
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
	}

	public class MonoBehaviour : Component
	{
	}

	// No physics: the forces added are summed for the host to read.
	public class Rigidbody2D : Component
	{
		public Vector2 force;

		public void AddForce (Vector2 f)
		{
			force = new Vector2 (force.x + f.x, force.y + f.y);
		}
	}

	public class Collision2D
	{
		public GameObject gameObject;
	}

	public static class Input
	{
		static HashSet<KeyCode> held = new HashSet<KeyCode> (), before = new HashSet<KeyCode> ();

		// The host gives the keys held in this frame.
		public static void SetKeys (params KeyCode[] keys)
		{
			before = held;
			held = new HashSet<KeyCode> (keys);
		}

		public static bool GetKey (KeyCode key) => held.Contains (key);
		public static bool GetKeyDown (KeyCode key) => held.Contains (key) && !before.Contains (key);
		public static bool GetKeyUp (KeyCode key) => !held.Contains (key) && before.Contains (key);
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public static class Application
	{
		public static bool quitAsked;

		public static void Quit ()
		{
			quitAsked = true;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex, handle;
		public string name;
	}

	public static class SceneManager
	{
		// The build settings: scene names in build order.
		public static string[] buildSettings = new string[0];
		static Scene active;

		public static Scene GetActiveScene () => active;
		public static void LoadScene (string sceneName) => Load (Array.IndexOf (buildSettings, sceneName), sceneName);
		public static void LoadScene (int sceneBuildIndex) => Load (sceneBuildIndex, sceneBuildIndex.ToString ());

		// Each load, a reload too, gives the active scene a new handle.
		static void Load (int index, string asked)
		{
			if (index < 0 || index >= buildSettings.Length)
			{
				Console.Error.WriteLine ($"Scene {asked} is not in the build settings: nothing loaded.");
				return;
			}
			active = new Scene { buildIndex = index, name = buildSettings[index], handle = active.handle + 1 };
		}
	}
}

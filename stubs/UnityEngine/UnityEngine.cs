// A plain stand-in for the Unity engine: the members that the scripts call and the few that a host needs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public record struct Vector3(float x, float y, float z)
	{
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
	}

	public record struct Vector2(float x, float y)
	{
		public static Vector2 up => new Vector2(0, 1);
		public static Vector2 operator *(Vector2 a, float f) => new Vector2(a.x * f, a.y * f);
	}

	public record struct Quaternion(float x, float y, float z, float w);

	public class Transform
	{
		public Vector3 position;
		public Quaternion rotation;
		public Transform parent;

		public void SetParent(Transform parent) => this.parent = parent;
	}

	public class GameObject
	{
		public static List<GameObject> all = new();
		public string name, tag;
		public bool activeSelf = true;
		public Transform transform = new();
		List<Component> components = new();

		public GameObject(string name, string tag = "Untagged")
		{
			this.name = name;
			this.tag = tag;
			all.Add(this);
		}

		/// <summary>
		/// Unity's GameObject.Find skips inactive objects; this stub returns the first registered
		/// object with the name, active or not.
		/// </summary>
		public static GameObject Find(string name) => all.Find(o => o.name == name);
		public void SetActive(bool value) => activeSelf = value;
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public void SendMessage(string method, object value = null)
		{
			foreach (Component c in components)
			{
				MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				m?.Invoke(c, value == null ? null : new[] { value });
			}
		}
	}

	public class Component
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;

		public static void Destroy(GameObject obj)
		{
			// Removal here is immediate, while Unity's Destroy takes effect only after the current
			// Update loop.
			GameObject.all.Remove(obj);
		}
	}

	public class MonoBehaviour : Component
	{
	}

	public enum ForceMode2D { Impulse }

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;

		public void AddForce(Vector2 force, ForceMode2D mode)
		{
			velocity.x += force.x;
			velocity.y += force.y;
		}
	}

	public class Animator : Component
	{
		public Dictionary<string, object> values = new();

		public void SetFloat(string name, float value) => values[name] = value;
		public void SetBool(string name, bool value) => values[name] = value;
	}

	public class Collision2D
	{
		public GameObject gameObject;
	}

	public class Collider2D : Component
	{
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Time
	{
		public static float timeScale = 1, frameTime;
		public static float deltaTime => frameTime * timeScale;
	}

	public enum KeyCode { A, D, E, Space }

	public static class Input
	{
		public static HashSet<KeyCode> held = new(), pressed = new(), released = new();

		public static bool GetKey(KeyCode key) => held.Contains(key);
		public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
		public static bool GetKeyUp(KeyCode key) => released.Contains(key);
	}

	public static class Engine
	{
		public static void Send(string message)
		{
			foreach (GameObject o in GameObject.all.ToArray())
			{
				o.SendMessage(message);
			}
		}

		public static void Frame(float seconds, params KeyCode[] held)
		{
			Input.pressed = held.Except(Input.held).ToHashSet();
			Input.released = Input.held.Except(held).ToHashSet();
			Input.held = held.ToHashSet();
			Time.frameTime = seconds;
			Send("FixedUpdate");
			Send("Update");
		}

		public static void Touch(GameObject a, GameObject b, string message = "OnCollisionEnter2D")
		{
			a.SendMessage(message, new Collision2D { gameObject = b });
			b.SendMessage(message, new Collision2D { gameObject = a });
		}

		public static void Trigger(GameObject obj, GameObject other)
		{
			obj.SendMessage("OnTriggerEnter2D", new Collider2D { gameObject = other });
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static string loaded;

		public static void LoadScene(string name)
		{
			// This stub clears every object at once, while Unity completes a LoadScene call on the
			// next frame.
			GameObject.all.Clear();
			loaded = name;
		}
	}
}

// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI), not the engine itself: only the members that
// the scripts and the example call. The scene is a list of GameObjects; the example plays the engine's loop.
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

		public static implicit operator bool(Object o) { return o != null; }

		// Copy a GameObject with its components and its children.
		public static T Instantiate<T>(T original) where T : Object
		{
			GameObject _original = original as GameObject;
			GameObject _copy = new GameObject(_original.name + "(Clone)");
			Copy_into(_original, _copy);
			return _copy as T;
		}

		static void Copy_into(GameObject original, GameObject copy)
		{
			copy.tag = original.tag;
			copy.SetActive(original.activeSelf);
			copy.transform.position = original.transform.position;
			foreach (Component _component in original.components.Skip(1))
			{
				Component _clone = (Component)_component.MemberwiseClone();
				_clone.gameObject = copy;
				copy.components.Add(_clone);
			}
			foreach (Transform _child in original.transform)
			{
				GameObject _copy = new GameObject(_child.gameObject.name);
				Copy_into(_child.gameObject, _copy);
				_copy.transform.SetParent(copy.transform);
			}
		}

		// Take a GameObject and its children out of the scene and out of its parent.
		public static void Destroy(GameObject obj)
		{
			// Removal happens at once in this stub, unlike Unity, where Destroy takes effect only
			// after the current Update loop, so a FindWithTag in the same frame no longer sees the
			// object here.
			obj.transform.SetParent(null);
			GameObject.scene.RemoveAll(go => go.transform.IsChildOf(obj.transform));
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return FindObjectsOfType<T>(false).FirstOrDefault();
		}

		// The GameObjects and components of the scene, of active objects only unless includeInactive.
		public static T[] FindObjectsOfType<T>(bool includeInactive) where T : Object
		{
			return GameObject.scene.ToList().Where(go => includeInactive || go.activeInHierarchy)
				.SelectMany(go => go.components.Cast<Object>().Prepend(go)).OfType<T>().ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) { activeSelf = value; }

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public T GetComponentInChildren<T>() where T : class
		{
			return GetComponent<T>() ?? transform.children.Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T _component = new T { gameObject = this };
			components.Add(_component);
			return _component;
		}

		public bool CompareTag(string tag) { return this.tag == tag; }

		// Call the method of that name, public or private, on every component.
		public void SendMessage(string methodName, object value = null)
		{
			// When no component has the method, nothing happens in this stub, unlike Unity, which
			// by default logs an error that the message had no receiver.
			object[] _args = value == null ? new object[0] : new[] { value };
			foreach (Component _component in components.ToList())
			{
				MethodInfo _method = _component.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == _args.Length);
				_method?.Invoke(_component, _args);
			}
		}

		/// <summary>
		/// Only a plain name matches in this stub, unlike Unity, which also accepts a path with
		/// slashes.
		/// </summary>
		public static GameObject Find(string name) { return scene.FirstOrDefault(go => go.name == name && go.activeInHierarchy); }

		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindWithTag(string tag) { return scene.FirstOrDefault(go => go.tag == tag && go.activeInHierarchy); }

		public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : class { return gameObject.GetComponentInChildren<T>(); }
		public bool CompareTag(string tag) { return gameObject.CompareTag(tag); }
		public void SendMessage(string methodName, object value = null) { gameObject.SendMessage(methodName, value); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) { Debug.Log(message); }
	}

	public class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> children = new List<Transform>();
		public Transform parent { get; private set; }
		public Vector3 position;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);

		public Transform root { get { return parent == null ? this : parent.root; } }
		public int childCount { get { return children.Count; } }

		public void SetParent(Transform p)
		{
			parent?.children.Remove(this);
			parent = p;
			p?.children.Add(this);
		}

		public Transform Find(string n) { return children.FirstOrDefault(c => c.gameObject.name == n); }

		public bool IsChildOf(Transform t) { return this == t || (parent != null && parent.IsChildOf(t)); }

		public void DetachChildren() { foreach (Transform _child in children.ToList()) _child.SetParent(null); }

		// A copy, so that a child may be destroyed on the way.
		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
	}

	public class RectTransform : Component
	{
		public Vector2 sizeDelta;
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public static readonly Color white = new Color { r = 1f, g = 1f, b = 1f, a = 1f };
	}

	public class Animation : Behaviour
	{
		// The clip played last.
		public string playing { get; private set; }
		public void Play(string animation) { playing = animation; }
		public void CrossFade(string animation) { playing = animation; }
	}

	public class Material : Object
	{
		public Material(string name) { this.name = name; }
	}

	public static class RenderSettings
	{
		public static Material skybox;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Application
	{
		public static event Action quitting;
		/// <summary>
		/// This stub only raises quitting, unlike a Unity build, which also closes the application.
		/// </summary>
		public static void Quit() { quitting?.Invoke(); }
	}

	public class ExecuteInEditMode : Attribute { }
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
		public Color color;
	}
}

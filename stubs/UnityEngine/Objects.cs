// Stand-in for the Unity engine's scene objects (UnityEngine.Object, GameObject, Component,
// Behaviour, MonoBehaviour, Transform, RectTransform, Vector3, Collider): only what the game's
// scripts call, plus what the host needs to build scenes. No rotation or scale.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		/// <summary>
		/// Takes effect at the end of the frame.
		/// </summary>
		public static void Destroy (Object obj)
		{
			PlayerLoop.toDestroy.Add (obj);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component> ();
		bool active = true;

		/// <summary>
		/// Adds the object to the scene being built; a RectTransform among the types makes it a UI object.
		/// </summary>
		public GameObject (string name, params Type[] components)
		{
			this.name = name;
			transform = Array.IndexOf (components, typeof (RectTransform)) >= 0 ? new RectTransform () : new Transform ();
			Attach (transform);
			PlayerLoop.objects.Add (this);
		}

		public bool activeSelf => active;

		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive (bool value)
		{
			active = value;
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T[] GetComponents<T> ()
		{
			return components.OfType<T> ().ToArray ();
		}

		public T AddComponent<T> () where T : Component, new()
		{
			return Attach (new T ());
		}

		T Attach<T> (T component) where T : Component
		{
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		/// <summary>
		/// The first active object of that name.
		/// </summary>
		public static GameObject Find (string name)
		{
			return PlayerLoop.objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		/// <summary>
		/// Calls the method of that name after time seconds of scaled time, also while disabled.
		/// </summary>
		public void Invoke (string methodName, float time)
		{
			PlayerLoop.Invoke (this, methodName, time);
		}

		public static void print (object message)
		{
			Debug.Log (message);
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		/// <summary>
		/// Setting it keeps the world position.
		/// </summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
				position = world;
			}
		}

		public int childCount => children.Count;

		public Transform GetChild (int index)
		{
			return children [index];
		}

		public void Translate (float x, float y, float z)
		{
			localPosition = localPosition + new Vector3 (x, y, z);
		}
	}

	public class RectTransform : Transform
	{
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);

		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
	}

	/// <summary>
	/// A box of the given size round its object's position.
	/// </summary>
	public class Collider : Component
	{
		public Vector3 size;
	}
}

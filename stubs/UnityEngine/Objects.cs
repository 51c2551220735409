// Stand-in for the Unity engine: scene objects (Object, GameObject, Component, MonoBehaviour, Transform,
// Renderer, SpriteRenderer, Camera). A destroyed object compares equal to null, as in Unity.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static void Destroy(Object obj) { Destroy(obj, 0f); }

		/// <summary>
		/// With no delay the object is marked at once, so it equals null on the very next line,
		/// unlike Unity, which destroys it after the current update loop.
		/// </summary>
		public static void Destroy(Object obj, float t)
		{
			if (obj == null) return;
			if (t > 0f) Engine.DestroyLater(obj, Time.time + t);
			else obj.Kill();
		}

		internal virtual void Kill() { destroyed = true; }

		/// <summary>Copies a GameObject into the scene, active, named as Unity names clones.</summary>
		public static Object Instantiate(Object original)
		{
			// Only a GameObject is accepted, and only its name, position and scale are copied,
			// unlike Unity, which accepts any Object and clones every component and child.
			GameObject source = original as GameObject;
			if (source == null) throw new ArgumentException("Instantiate: not a GameObject");
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.instance = true;
			copy.transform.position = source.transform.position;
			copy.transform.localScale = source.transform.localScale;
			return copy;
		}

		public static bool operator ==(Object a, Object b)
		{
			bool anull = a is null || a.destroyed;
			bool bnull = b is null || b.destroyed;
			if (anull || bnull) return anull && bnull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return o is Object other && this == other; }
		public override int GetHashCode() { return base.GetHashCode(); }
	}

	public class GameObject : Object
	{
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		internal bool instance;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			if (inScene) Engine.scene.Add(this);
		}

		public void SetActive(bool value) { active = value; }

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour mb) Engine.behaviours.Add(mb);
			return c;
		}

		public T GetComponent<T>() where T : class
		{
			if (transform is T t) return t;
			foreach (Component c in components)
				if (c is T found) return found;
			return null;
		}

		internal override void Kill()
		{
			destroyed = true;
			foreach (Component c in components) c.destroyed = true;
			Engine.scene.Remove(this);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) { Engine.Log.WriteLine(message); }
	}

	public class Material
	{
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class Camera : Behaviour
	{
		static Camera mainCamera;
		public static Camera main => mainCamera ??= new Camera();
		public float orthographicSize;
	}
}

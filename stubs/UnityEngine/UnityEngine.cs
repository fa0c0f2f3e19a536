// A plain stand-in for the Unity engine: only what the scripts and the example call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal static List<GameObject> mScene = new List<GameObject>();
		public string name;

		/// <summary>
		/// Only a null check here; Unity's operator is also false for a destroyed object.
		/// </summary>
		public static implicit operator bool(Object o) => o is not null;

		public static Object Instantiate(Object original)
		{
			GameObject clone = new GameObject();
			clone.mComponents = ((Component)original).gameObject.mComponents.Select(c => (Component)c.MemberwiseClone()).ToList();
			clone.mComponents.ForEach(c => c.gameObject = clone);
			return clone.mComponents.First(c => c.GetType() == original.GetType());
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Component clone = (Component)Instantiate(original);
			clone.transform.position = position;
			return clone;
		}

		/// <summary>
		/// Gives components in the order their objects were made, which Buttons relies on; Unity
		/// promises no order.
		/// </summary>
		public static T[] FindObjectsOfType<T>() => mScene.SelectMany(g => g.mComponents.OfType<T>()).ToArray();
	}

	public class GameObject : Object
	{
		internal List<Component> mComponents = new List<Component>();

		public GameObject()
		{
			mScene.Add(this);
			AddComponent<Transform>();
		}

		public Transform transform => GetComponent<Transform>();

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this };
			mComponents.Add(c);
			return c;
		}

		public T GetComponent<T>() => mComponents.OfType<T>().FirstOrDefault();

		public void SendMessage(string methodName)
		{
			mComponents.ForEach(c => c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, null));
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public Renderer renderer => GetComponent<Renderer>();

		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component
	{
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
	}

	public class Renderer : Component
	{
		Material mMaterial;
		public Material material => mMaterial ??= new Material();

		// a quad facing the camera, as wide and high as its scale
		public Bounds bounds => new Bounds { center = transform.position, size = transform.localScale };
	}

	public class Material
	{
		public Texture mainTexture;
	}

	public class Texture : Object
	{
	}

	/// <summary>
	/// Load never gives null here; Unity gives null when no resource exists at the path.
	/// </summary>
	public static class Resources
	{
		// the art is not here: a blank texture
		public static Object Load(string path) => new Texture { name = path };
	}

	public static class Screen
	{
		public static int width, height;
	}

	public struct Touch
	{
		public Vector2 position;
	}

	public static class Input
	{
		public static Touch[] touches = { };
		public static int touchCount => touches.Length;

		public static Touch GetTouch(int index) => touches[index];
	}

	public class Camera : Component
	{
		/// <summary>
		/// A plain field here; Unity's Camera.main is read-only and finds the camera tagged
		/// MainCamera.
		/// </summary>
		public static Camera main;
		public static Camera mainCamera => main;
		public float orthographicSize;
		public float aspect => (float)Screen.width / Screen.height;

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (2 * p.x / Screen.width - 1) * orthographicSize * aspect, c.y + (2 * p.y / Screen.height - 1) * orthographicSize, c.z + p.z);
		}
	}

	public struct Vector2
	{
		public float x, y;

		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public override string ToString() => $"({x}, {y}, {z})";
	}

	public struct Quaternion
	{
		public Vector3 eulerAngles;
	}

	public struct Bounds
	{
		public Vector3 center, size;

		public bool Contains(Vector3 p) => Math.Abs(p.x - center.x) <= size.x / 2 && Math.Abs(p.y - center.y) <= size.y / 2;
	}
}

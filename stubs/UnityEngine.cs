// A plain stand-in for the Unity engine that src/ calls.
global using System.Numerics;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

static class UnityMath
{
	extension(Vector3 v)
	{
		public float z => v.Z;
		public float magnitude => v.Length();
		public float sqrMagnitude => v.LengthSquared();
		public Vector3 normalized => Vector3.Normalize(v);
		public static Vector3 up => Vector3.UnitY;
		public static Vector3 down => -Vector3.UnitY;
	}
}

static class Time
{
	public static float deltaTime, time;
}

static class Random
{
	public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
}

public class Object
{
	internal static List<Component> all = new();
	internal static List<Action> jobs = new();
	bool dead;

	public static implicit operator bool(Object o) => o is { dead: false } && (o is not Component c || c.gameObject);
	public static bool operator ==(Object a, Object b) => a ? (object)a == b : !b;
	public static bool operator !=(Object a, Object b) => !(a == b);
	public static T[] FindObjectsOfType<T>() => all.OfType<T>().ToArray();

	public static void Frame(float deltaTime)
	{
		Time.time += Time.deltaTime = deltaTime;
		foreach (MonoBehaviour b in FindObjectsOfType<MonoBehaviour>().Where(b => b.enabled))
		{
			b.Call("Update");
		}
		jobs.ToList().ForEach(j => j());
		all.RemoveAll(c => !c);
	}

	public static void Destroy(Object o, float t = 0)
	{
		float at = Time.time + t;
		jobs.Add(() => o?.dead |= Time.time >= at);
	}

	public static Transform Instantiate(Transform original, Vector3 position, Quaternion rotation)
	{
		Transform t = new GameObject().transform;
		t.position = position;
		t.rotation = rotation;
		Array.ForEach(original.gameObject.components[1..], c => t.gameObject.Add((Component)c.MemberwiseClone()));
		return t;
	}
}

public class GameObject : Object
{
	public Transform transform;

	public GameObject() => transform = AddComponent<Transform>();

	internal Component[] components => all.Where(c => c.gameObject == this).ToArray();
	public T AddComponent<T>() where T : Component, new() => (T)Add(new T());

	internal Component Add(Component c)
	{
		c.gameObject = this;
		all.Add(c);
		c.Call("Awake");
		// Start runs at once after Awake, unlike Unity, which runs it just before the first
		// Update.
		c.Call("Start");
		return c;
	}
}

public class Component : Object
{
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
	public T GetComponent<T>() => gameObject.components.OfType<T>().FirstOrDefault();
	/// <summary>
	/// Searches only this object, unlike Unity, which also searches the children.
	/// </summary>
	public T GetComponentInChildren<T>() => GetComponent<T>();

	internal void Call(string name, params object[] args) => GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(this, args);
}

public class Transform : Component
{
	public Vector3 position;
	public Quaternion rotation = Quaternion.Identity;
	public Transform root => this;
	public Vector3 forward => Vector3.Transform(Vector3.UnitZ, rotation);
	public Vector3 InverseTransformPoint(Vector3 point) => Vector3.Transform(point - position, Quaternion.Inverse(rotation));

	public void LookAt(Vector3 point) => rotation = Quaternion.CreateFromRotationMatrix(Matrix4x4.CreateWorld(default, position - point, Vector3.UnitY));
}

class RectTransform : Transform;

public class MonoBehaviour : Component
{
	public bool enabled = true;

	public void InvokeRepeating(string name, float time, float rate)
	{
		float next = Time.time + time;
		jobs.Add(() =>
		{
			if (this && Time.time >= next)
			{
				next += rate;
				Call(name);
			}
		});
	}
}

class Camera : MonoBehaviour
{
	/// <summary>
	/// Takes the first Camera of any kind and throws if there is none, unlike Unity, which looks
	/// for an enabled camera tagged MainCamera and gives null.
	/// </summary>
	public static Camera main => FindObjectsOfType<Camera>()[0];
}

public class Rigidbody : Component
{
	public Vector3 velocity;
	public float mass = 1;
	public bool isKinematic;
}

class Collider : MonoBehaviour;
class Renderer : Component;
class Animator : MonoBehaviour;
record Collision(ContactPoint[] contacts);
record struct ContactPoint(Collider otherCollider);
record struct RaycastHit(Vector3 point);

static class Physics
{
	public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
	{
		// Hits depend only on how far origin is above each enabled collider's position, not on the
		// direction or the collider's shape as in Unity.
		float h = Object.all.OfType<Collider>().Where(c => c.enabled).Select(c => origin.Y - c.transform.position.Y)
			.Where(d => d >= 0 && d <= maxDistance).DefaultIfEmpty(-1).Min();
		hit = new RaycastHit(origin + direction * h);
		return h >= 0;
	}
}

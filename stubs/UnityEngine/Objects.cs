// A stand-in for the Unity engine: objects, components and the frame that runs the scripts.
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
		internal bool destroyed;
		internal int destroyAt = int.MaxValue;

		// Unity's null rule: a destroyed object equals null and is false.
		public static implicit operator bool (Object obj) => !(obj is null || obj.destroyed);
		public static bool operator == (Object a, Object b) => a ? ReferenceEquals(a, b) : !b;
		public static bool operator != (Object a, Object b) => !(a == b);
		public override bool Equals (object obj) => obj is Object other && this == other;
		public override int GetHashCode () => base.GetHashCode();

		// The GameObject goes t seconds of frame time later; of several calls the earliest wins.
		public static void Destroy (Object obj, float t = 0)
		{
			obj.destroyAt = Math.Min(obj.destroyAt, Engine.frame + Engine.Frames(t));
		}
	}

	public class GameObject : Object
	{
		public List<Component> components = new List<Component>();
		public Transform transform;

		public GameObject (string name)
		{
			this.name = name;
			Engine.objects.Add(this);
			transform = AddComponent<Transform>();
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T> () where T : Component => (T)components.Find(c => c is T);
		public Renderer renderer => GetComponent<Renderer>();

		public static GameObject Find (string name) => Engine.objects.Find(o => o.name == name);
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public AudioSource audio => gameObject.GetComponent<AudioSource>();
		public Rigidbody rigidbody => gameObject.GetComponent<Rigidbody>();
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion localRotation = Quaternion.identity;
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public void StartCoroutine (IEnumerator routine) => Engine.Resume(this, routine);
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	/// <summary>
	/// For the host: the scene's objects, the clock in frames, what the frame drew, and the frame itself.
	/// </summary>
	public static class Engine
	{
		public static int frame;
		public static List<GameObject> objects = new List<GameObject>();
		public static List<string> drawn = new List<string>();
		static List<(MonoBehaviour owner, IEnumerator routine, int due)> routines = new List<(MonoBehaviour, IEnumerator, int)>();

		internal static int Frames (float seconds) => (int)Math.Round(seconds * 60);

		internal static void Resume (MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext())
				routines.Add((owner, routine, frame + (routine.Current is WaitForSeconds wait ? Frames(wait.seconds) : 1)));
		}

		// Start on each behaviour not yet started, Update on each, the due coroutines, OnGUI on
		// each; then the clock moves on 1/60 s, what is due is destroyed and the input is cleared.
		public static void Frame ()
		{
			drawn.Clear();
			GUI.taken = false;
			List<MonoBehaviour> behaviours = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
			foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started))
			{
				behaviour.started = true;
				Call(behaviour, "Start");
			}
			foreach (MonoBehaviour behaviour in behaviours)
				Call(behaviour, "Update");
			foreach (var due in routines.Where(r => r.due <= frame).ToList())
			{
				routines.Remove(due);
				if (due.owner)
					Resume(due.owner, due.routine);
			}
			foreach (MonoBehaviour behaviour in behaviours)
				Call(behaviour, "OnGUI");
			frame++;
			foreach (GameObject obj in objects.Where(o => o.destroyAt <= frame).ToList())
				Remove(obj);
			Input.touches = new Touch[0];
			Input.heldKey = null;
		}

		// Destroys every object, as loading a scene does.
		public static void Clear ()
		{
			objects.ToList().ForEach(Remove);
			routines.Clear();
		}

		// OnDestroy on each behaviour, then the object and its components are destroyed.
		static void Remove (GameObject obj)
		{
			obj.components.OfType<MonoBehaviour>().ToList().ForEach(b => Call(b, "OnDestroy"));
			obj.destroyed = true;
			obj.components.ForEach(c => c.destroyed = true);
			objects.Remove(obj);
		}

		static void Call (MonoBehaviour behaviour, string name)
		{
			behaviour.GetType().GetMethod(name, Type.EmptyTypes)?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}
}

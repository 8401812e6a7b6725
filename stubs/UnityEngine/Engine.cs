// A plain stand-in for the Unity engine: the scene, its frame loop and what the host feeds in and reads out.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		// Set by the host: the builder of each scene, by name.
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		// Fed by the host for the next frame: keys down by name ("space", "s"), the button clicked, the text typed.
		public static readonly List<string> keys = new List<string>();
		public static string click;
		public static string typed;
		// Fed by the host: the Horizontal axis, -1 to 1, for as long as it is held.
		public static float horizontal;
		// Read by the host: the lines the last frame's GUI drew, and whether the game quit.
		public static readonly List<string> gui = new List<string>();
		public static bool quit;
		public static float step = 0.02f;

		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> doomed = new List<Object>();
		internal static string nextScene;
		static readonly List<Routine> routines = new List<Routine>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static int frameCount;

		class Routine
		{
			public Component owner;
			public IEnumerator steps;
			public int frame;
			public float wake;
		}

		// Replaces the scene with the named one: every object goes, coroutines and invokes stop.
		public static void Load(string scene)
		{
			objects.Clear();
			routines.Clear();
			touching.Clear();
			nextScene = null;
			scenes[scene]();
		}

		// Runs one frame; true when it ended by loading another scene.
		public static bool Frame()
		{
			frameCount++;
			Time.deltaTime = step;
			Time.time += step;
			for (int i = 0; i < objects.Count; i++)
				foreach (Component component in objects[i].components.ToArray())
					if (!component.started)
					{
						component.started = true;
						if (Send(component, "Start") is IEnumerator steps)
							Run(component, steps);
					}
			Each("Update");
			foreach (Routine routine in routines.ToArray())
				if (frameCount > routine.frame && Time.time >= routine.wake)
					Advance(routine);
			Touch();
			See();
			gui.Clear();
			Each("OnGUI");
			keys.Clear();
			click = typed = null;
			foreach (Object obj in doomed)
				if (obj is GameObject gameObject)
					objects.Remove(gameObject);
				else
					((Component)obj).gameObject.components.Remove((Component)obj);
			doomed.Clear();
			if (nextScene == null)
				return false;
			Load(nextScene);
			return true;
		}

		internal static void Run(Component owner, IEnumerator steps)
		{
			var routine = new Routine { owner = owner, steps = steps };
			routines.Add(routine);
			Advance(routine);
		}

		// Runs a coroutine up to its next yield: null waits a frame, WaitForSeconds that much game time.
		static void Advance(Routine routine)
		{
			if (routine.owner.dead || !routine.steps.MoveNext())
			{
				routines.Remove(routine);
				return;
			}
			routine.frame = frameCount;
			routine.wake = routine.steps.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
		}

		// OnTriggerEnter to both sides when two colliders begin to touch.
		static void Touch()
		{
			var colliders = new List<Collider>();
			foreach (GameObject o in objects)
				foreach (Component component in o.components)
					if (component is Collider collider && !collider.dead)
						colliders.Add(collider);
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					Vector3 apart = a.transform.position - b.transform.position;
					if (a.gameObject == b.gameObject || Math.Sqrt(apart.x * apart.x + apart.y * apart.y) >= a.radius + b.radius)
						continue;
					now.Add((a, b));
					if (!touching.Contains((a, b)) && !a.dead && !b.dead)
					{
						SendAll(a.gameObject, "OnTriggerEnter", b);
						SendAll(b.gameObject, "OnTriggerEnter", a);
					}
				}
			touching = now;
		}

		// OnBecameInvisible when an object with a Renderer leaves the camera's view.
		static void See()
		{
			Camera camera = Camera.main;
			if (camera == null)
				return;
			foreach (GameObject o in objects.ToArray())
			{
				Renderer renderer = o.GetComponent<Renderer>();
				if (renderer == null || renderer.dead)
					continue;
				bool seen = camera.Sees(o.transform.position);
				if (renderer.visible && !seen)
					SendAll(o, "OnBecameInvisible");
				renderer.visible = seen;
			}
		}

		static void Each(string message)
		{
			for (int i = 0; i < objects.Count; i++)
				foreach (Component component in objects[i].components.ToArray())
					if (component.started)
						Send(component, message);
		}

		internal static void SendAll(GameObject gameObject, string message, params object[] args)
		{
			foreach (Component component in gameObject.components.ToArray())
				Send(component, message, args);
		}

		// Calls the component's method of that name, if it has one and is not destroyed.
		internal static object Send(Component component, string message, params object[] args)
		{
			if (component.dead)
				return null;
			var key = (component.GetType(), message);
			if (!methods.TryGetValue(key, out MethodInfo method))
				methods[key] = method = key.Item1.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return method?.Invoke(component, method.GetParameters().Length == 0 ? null : args);
		}
	}
}

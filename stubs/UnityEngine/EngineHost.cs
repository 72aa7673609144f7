// Plain stand-in for the Unity engine: the host side. A host names how each scene is built, sets
// the screen, gives a frame's touches and keys, runs frames, and resets everything between runs.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class EngineHost
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Component> components = new List<Component>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly List<KeyValuePair<string, bool>> loads = new List<KeyValuePair<string, bool>>();
		static List<KeyValuePair<Collider2D, Collider2D>> touching = new List<KeyValuePair<Collider2D, Collider2D>>();
		// Behaviours added while scenes load wait here for Awake until every object of the loads exists.
		static List<MonoBehaviour> awaiting;

		/// <summary>
		/// Whether Application.Quit was called.
		/// </summary>
		public static bool quit { get; internal set; }

		public static void Scene(string name, Action build)
		{
			scenes[name] = build;
		}

		public static void SetScreen(int width, int height)
		{
			Screen.width = width;
			Screen.height = height;
		}

		/// <summary>
		/// Takes the object and its children out of the scene, to be copied by Instantiate.
		/// </summary>
		public static GameObject Prefab(GameObject go)
		{
			objects.Remove(go);
			components.RemoveAll(c => c.gameObject == go);
			foreach (Transform child in go.transform.children)
				Prefab(child.gameObject);
			return go;
		}

		public static void Reset()
		{
			objects.Clear();
			components.Clear();
			loads.Clear();
			touching.Clear();
			awaiting = null;
			PlayerPrefs.values.Clear();
			Input.touches = new Touch[0];
			Input.keys = new KeyCode[0];
			quit = false;
			Application.loadedLevelName = null;
		}

		/// <summary>
		/// One frame: Start for new behaviours, triggers, Update, then destroys and loads.
		/// </summary>
		public static void Frame(Touch[] touches, params KeyCode[] keys)
		{
			Input.touches = touches;
			Input.keys = keys;
			foreach (MonoBehaviour b in Behaviours())
			{
				if (!b.started && b.live)
				{
					b.started = true;
					b.Send("Start");
				}
			}
			Triggers();
			foreach (MonoBehaviour b in Behaviours())
			{
				if (b.started && b.live)
					b.Send("Update");
			}
			Input.touches = new Touch[0];
			Input.keys = new KeyCode[0];
			Sweep();
			Loads();
		}

		public static void Frame()
		{
			Frame(new Touch[0]);
		}

		internal static void Load(string name, bool additive)
		{
			loads.Add(new KeyValuePair<string, bool>(name, additive));
		}

		internal static void Added(Component c)
		{
			components.Add(c);
			MonoBehaviour b = c as MonoBehaviour;
			if (b == null)
				return;
			if (awaiting != null)
				awaiting.Add(b);
			else
				b.Send("Awake");
		}

		internal static MonoBehaviour[] Behaviours()
		{
			return components.OfType<MonoBehaviour>().ToArray();
		}

		internal static List<BoxCollider2D> Colliders()
		{
			return components.OfType<BoxCollider2D>().Where(c => c.live).ToList();
		}

		static void Loads()
		{
			if (loads.Count == 0)
				return;
			awaiting = new List<MonoBehaviour>();
			KeyValuePair<string, bool>[] asked = loads.ToArray();
			loads.Clear();
			foreach (KeyValuePair<string, bool> load in asked)
			{
				if (!load.Value)
				{
					foreach (GameObject o in objects)
						Object.Destroy(o);
					Sweep();
					Application.loadedLevelName = load.Key;
				}
				scenes[load.Key]();
			}
			List<MonoBehaviour> woken = awaiting;
			awaiting = null;
			foreach (MonoBehaviour b in woken)
			{
				if (!b.destroyed)
					b.Send("Awake");
			}
		}

		static void Sweep()
		{
			foreach (GameObject o in objects.FindAll(o => o.destroyed && o.transform.parent != null))
				o.transform.parent.children.Remove(o.transform);
			objects.RemoveAll(o => o.destroyed);
			foreach (Component c in components.FindAll(c => c.destroyed))
				c.gameObject.components.Remove(c);
			components.RemoveAll(c => c.destroyed);
		}

		/// <summary>
		/// Pairs of boxes that overlap, not merely touch: Enter on the first frame, Stay after, Exit
		/// when they part while both are still live.
		/// </summary>
		static void Triggers()
		{
			List<BoxCollider2D> boxes = Colliders();
			Vector2[] min = new Vector2[boxes.Count], max = new Vector2[boxes.Count];
			for (int i = 0; i < boxes.Count; i++)
				boxes[i].Bounds(out min[i], out max[i]);
			List<KeyValuePair<Collider2D, Collider2D>> now = new List<KeyValuePair<Collider2D, Collider2D>>();
			for (int i = 0; i < boxes.Count; i++)
			{
				for (int j = i + 1; j < boxes.Count; j++)
				{
					if (min[i].x < max[j].x && min[j].x < max[i].x && min[i].y < max[j].y && min[j].y < max[i].y)
						now.Add(new KeyValuePair<Collider2D, Collider2D>(boxes[i], boxes[j]));
				}
			}
			List<KeyValuePair<Collider2D, Collider2D>> before = touching;
			touching = now;
			foreach (KeyValuePair<Collider2D, Collider2D> pair in now)
				Message(pair, before.Contains(pair) ? "OnTriggerStay2D" : "OnTriggerEnter2D");
			foreach (KeyValuePair<Collider2D, Collider2D> pair in before)
			{
				if (!now.Contains(pair) && pair.Key.live && pair.Value.live)
					Message(pair, "OnTriggerExit2D");
			}
		}

		static void Message(KeyValuePair<Collider2D, Collider2D> pair, string message)
		{
			foreach (MonoBehaviour b in pair.Key.gameObject.components.OfType<MonoBehaviour>().ToArray())
			{
				if (!b.destroyed)
					b.Send(message, pair.Value);
			}
			foreach (MonoBehaviour b in pair.Value.gameObject.components.OfType<MonoBehaviour>().ToArray())
			{
				if (!b.destroyed)
					b.Send(message, pair.Key);
			}
		}
	}
}

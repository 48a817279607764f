// A stand-in for the Unity engine (not Unity's code): the host side that Unity itself would be.
// The host registers the build list with the code that makes each scene's objects, loads scenes,
// steps frames, presses keys and clicks, and reads back what OnGUI drew.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		class Timer
		{
			public float due, repeat;
			public int frame;
			public Object owner;
			public bool coroutine;
			public Action run;
			public string name;
		}

		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<string> sceneNames = new List<string> ();
		static readonly List<Action> builders = new List<Action> ();
		static readonly List<Timer> timers = new List<Timer> ();
		static readonly List<KeyCode> pressed = new List<KeyCode> ();
		static readonly HashSet<KeyCode> lastHeld = new HashSet<KeyCode> ();
		static bool loading;
		static int frame;
		internal static int pendingLevel = -1;
		internal static Vector3? click;

		// What OnGUI drew in the last frame, one line a label, button or texture.
		public static readonly List<string> screen = new List<string> ();
		// What Debug.Log and Debug.LogWarning wrote.
		public static readonly List<string> log = new List<string> ();
		public static bool quit;
		public static string openedUrl;

		// Adds a scene to the build list, or replaces the one of that name.
		public static void AddScene (string name, Action build)
		{
			int index = sceneNames.IndexOf (name);
			if (index < 0) {
				sceneNames.Add (name);
				builders.Add (build);
			} else {
				builders [index] = build;
			}
		}

		// A prefab: an object outside the scene, which Instantiate copies into it.
		public static GameObject Prefab (string name)
		{
			GameObject prefab = new GameObject (name);
			prefab.asset = true;
			return prefab;
		}

		// Unloads the current scene's objects and makes the objects of the scene at that build
		// index; all of them exist before the first Awake.
		public static void Load (int index)
		{
			foreach (GameObject o in objects.ToArray ()) {
				Remove (o);
			}
			timers.Clear ();
			pendingLevel = -1;
			Application.loadedLevel = index;
			Application.isPlaying = true;
			loading = true;
			builders [index] ();
			loading = false;
			foreach (GameObject o in objects.ToArray ()) {
				Wake (o);
			}
		}

		// Keys pressed during the next frame; a key pressed on consecutive frames is held.
		public static void Press (params KeyCode[] keys)
		{
			pressed.AddRange (keys);
		}

		// A click at that screen point during the next frame.
		public static void Click (float x, float y)
		{
			click = new Vector3 (x, y, 0f);
		}

		// One frame of that many real seconds: Start, Update, the agents, the timers, OnGUI, then
		// a level load that was asked for.
		public static void Frame (float seconds)
		{
			frame++;
			Input.held.Clear ();
			Input.held.UnionWith (pressed);
			Input.down.Clear ();
			Input.down.UnionWith (Input.held.Except (lastHeld));
			lastHeld.Clear ();
			lastHeld.UnionWith (Input.held);
			pressed.Clear ();
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour m in Behaviours ()) {
				if (Running (m) && !m.started) {
					m.started = true;
					Guard (() => m.Call ("Start"));
				}
			}
			foreach (MonoBehaviour m in Behaviours ()) {
				if (Running (m) && m.started) {
					Guard (() => m.Call ("Update"));
				}
			}
			foreach (GameObject o in objects.ToArray ()) {
				NavMeshAgent agent = o.GetComponent<NavMeshAgent> ();
				if (agent && agent.enabled && o.activeInHierarchy) {
					agent.Move (Time.deltaTime);
				}
			}
			RunTimers ();
			screen.Clear ();
			foreach (MonoBehaviour m in Behaviours ()) {
				if (Running (m) && m.started) {
					Guard (() => m.Call ("OnGUI"));
				}
			}
			RunTimers ();
			Input.held.Clear ();
			Input.down.Clear ();
			click = null;
			if (pendingLevel >= 0) {
				Load (pendingLevel);
			}
		}

		// Frames of that many seconds until the time has passed.
		public static void Run (float seconds, float step)
		{
			for (float t = 0f; t < seconds; t += step) {
				Frame (step);
			}
		}

		// Empties the scenes, objects, time, keys and saved settings.
		public static void Reset ()
		{
			foreach (GameObject o in objects.ToArray ()) {
				Remove (o);
			}
			sceneNames.Clear ();
			builders.Clear ();
			timers.Clear ();
			lastHeld.Clear ();
			screen.Clear ();
			log.Clear ();
			PlayerPrefs.values.Clear ();
			pendingLevel = -1;
			Time.time = 0f;
			Time.timeScale = 1f;
			Time.fixedDeltaTime = 0.02f;
			Application.isPlaying = false;
			quit = false;
			openedUrl = null;
		}

		public static IEnumerable<KeyValuePair<string, object>> SavedPrefs ()
		{
			return PlayerPrefs.values.OrderBy (p => p.Key);
		}

		static List<MonoBehaviour> Behaviours ()
		{
			return objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ();
		}

		static bool Running (MonoBehaviour m)
		{
			return m && m.enabled && m.gameObject.activeInHierarchy;
		}

		// Awake for each behaviour of an active object that has not had it, and its children.
		internal static void Wake (GameObject o)
		{
			if (loading || !o.activeInHierarchy) {
				return;
			}
			foreach (Component c in o.components.ToArray ()) {
				MonoBehaviour m = c as MonoBehaviour;
				if (m && !m.awoken) {
					m.awoken = true;
					m.Call ("Awake");
				}
			}
			foreach (Transform child in o.transform.children.ToArray ()) {
				Wake (child.gameObject);
			}
		}

		internal static void Remove (Object obj)
		{
			GameObject o = obj as GameObject;
			if (!obj) {
				return;
			}
			if (ReferenceEquals (o, null)) {
				Component c = (Component)obj;
				c.destroyed = true;
				c.gameObject.components.Remove (c);
				return;
			}
			foreach (Transform child in o.transform.children.ToArray ()) {
				Remove (child.gameObject);
			}
			foreach (Component c in o.components) {
				c.destroyed = true;
			}
			o.destroyed = true;
			objects.Remove (o);
		}

		// Scaled time: nothing comes due while the time scale is 0.
		internal static void Schedule (float delay, Object owner, bool coroutine, Action run, float repeat = 0f, string name = null)
		{
			timers.Add (new Timer { due = Time.time + delay, owner = owner, coroutine = coroutine, run = run, repeat = repeat, frame = frame, name = name });
		}

		internal static void Cancel (Object owner, string name)
		{
			timers.RemoveAll (t => t.owner == owner && t.name == name);
		}

		internal static void Resume (MonoBehaviour owner, IEnumerator routine)
		{
			bool more = false;
			Guard (() => more = routine.MoveNext ());
			if (more) {
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				Schedule (wait == null ? 0f : wait.seconds, owner, true, () => Resume (owner, routine));
			}
		}

		static void RunTimers ()
		{
			for (;;) {
				Timer next = timers.Where (t => t.due <= Time.time && (!t.coroutine || t.frame < frame)).OrderBy (t => t.due).FirstOrDefault ();
				if (next == null) {
					return;
				}
				timers.Remove (next);
				if (!next.owner || next.coroutine && !((Component)next.owner).gameObject.activeInHierarchy) {
					continue;
				}
				if (next.repeat > 0f) {
					next.due += next.repeat;
					timers.Add (next);
				}
				Guard (next.run);
			}
		}

		// As Unity does, an exception thrown by a script is written to the log and the frame goes
		// on with the next script.
		static void Guard (Action run)
		{
			try {
				run ();
			} catch (Exception e) {
				Debug.Log (e.GetType ().Name + ": " + e.Message);
			}
		}

		// A copy of the object with its children and components; fields that point inside the
		// original point at the copy.
		internal static GameObject Copy (GameObject original)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object> ();
			GameObject copy = CopyTree (original, map);
			foreach (Object c in map.Values) {
				for (Type t = c.GetType (); t != typeof(Component) && t != typeof(GameObject); t = t.BaseType) {
					foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						Object value = f.GetValue (c) as Object;
						if (!ReferenceEquals (value, null) && map.ContainsKey (value)) {
							f.SetValue (c, map [value]);
						}
					}
				}
			}
			Wake (copy);
			return copy;
		}

		static GameObject CopyTree (GameObject original, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject (original.name);
			copy.tag = original.tag;
			copy.SetActive (original.activeSelf);
			copy.transform.position = original.transform.position;
			copy.transform.rotation = original.transform.rotation;
			map [original] = copy;
			map [original.transform] = copy.transform;
			foreach (Component c in original.components) {
				if (c is Transform) {
					continue;
				}
				Component clone = (Component)c.Clone ();
				clone.gameObject = copy;
				MonoBehaviour m = clone as MonoBehaviour;
				if (m) {
					m.awoken = false;
					m.started = false;
				}
				copy.components.Add (clone);
				map [c] = clone;
			}
			foreach (Transform child in original.transform.children) {
				CopyTree (child.gameObject, map).transform.parent = copy.transform;
			}
			return copy;
		}
	}
}

// Stand-in for the Unity engine's player loop (UnityEngine), which is not rebuilt. The host (the
// example or a test) calls Frame to run one frame: starts, updates, due invokes and coroutines,
// physics with trigger messages, OnGUI, then the frame's destroys and scene load. Messages are found
// by name, private ones too, as Unity does. Reset clears everything for the next test.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public static class EngineHost
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> pendingDestroy = new List<Object>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static string sceneName = "", nextScene;
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		// The host's input, and what the last OnGUI showed.
		public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static bool mouseDown;
		public static Vector3 mousePosition;
		public static readonly List<string> labels = new List<string>();
		public static string click;

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }

		// A prefab stays out of the frames; Instantiate copies it.
		public static void MakePrefab(GameObject go)
		{
			Walk(go, g => objects.Remove(g));
			go.prefab = true;
			go.active = true;
		}

		public static void Reset()
		{
			foreach (var go in objects)
			{
				go.destroyed = true;
				go.components.ForEach(c => c.destroyed = true);
			}
			objects.Clear();
			pendingDestroy.Clear();
			scenes.Clear();
			touching.Clear();
			keys.Clear();
			labels.Clear();
			sceneName = "";
			nextScene = click = null;
			mouseDown = false;
			PlayerPrefs.DeleteAll();
			Time.time = Time.deltaTime = Time.unscaledDeltaTime = 0f;
			Time.frameCount = 0;
			Time.timeScale = 1f;
			Screen.SetResolution(1280, 720, true);
			QualitySettings.SetQualityLevel(1, true);
			Random.InitState(0);
		}

		public static void Frame(float seconds)
		{
			Time.frameCount++;
			Time.unscaledDeltaTime = seconds;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;

			var live = Object.FindObjectsOfType<MonoBehaviour>();
			foreach (var b in live)
				if (!b.started && Runs(b)) { b.started = true; Send(b, "Start"); }
			foreach (var b in live)
				if (b.started && Runs(b)) Send(b, "Update");

			foreach (var b in AllBehaviours())
			{
				foreach (var i in b.invokes.ToArray())
				{
					if (b.destroyed || i.at > Time.time + 1e-4f || !b.invokes.Contains(i))
						continue;
					if (i.repeat > 0f) i.at += i.repeat; else b.invokes.Remove(i);
					Send(b, i.method);
				}
				foreach (var c in b.routines.ToArray())
					if (c.frame < Time.frameCount && c.at <= Time.time + 1e-4f && b.routines.Contains(c))
						Step(b, c);
			}

			Physics(Time.deltaTime);

			labels.Clear();
			foreach (var b in Object.FindObjectsOfType<MonoBehaviour>())
				if (Runs(b)) Send(b, "OnGUI");
			click = null;

			DestroyPending();
			if (nextScene != null)
				LoadScene();
		}

		// Once Destroy is called on it, a behaviour gets no more messages.
		static bool Runs(MonoBehaviour b)
		{
			return b.enabled && !b.destroyed && b.gameObject.activeInHierarchy && !pendingDestroy.Contains(b) && !pendingDestroy.Contains(b.gameObject);
		}

		// Inactive objects' behaviours too, as their invokes still run.
		static List<MonoBehaviour> AllBehaviours()
		{
			var list = new List<MonoBehaviour>();
			foreach (var go in objects.ToArray())
				foreach (var c in go.components)
					if (c is MonoBehaviour m) list.Add(m);
			return list;
		}

		internal static void Send(MonoBehaviour b, string message, object arg = null)
		{
			var key = (b.GetType(), message);
			if (!methods.TryGetValue(key, out MethodInfo m))
			{
				for (var t = b.GetType(); m == null && t != null; t = t.BaseType)
					foreach (var x in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (x.Name == message && x.GetParameters().Length <= 1) m = x;
				methods[key] = m;
			}
			m?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { arg }, null);
		}

		// Runs a coroutine to its next yield: a WaitForSeconds resumes it after that long, anything
		// else on the next frame.
		internal static void Step(MonoBehaviour b, Coroutine c)
		{
			c.frame = Time.frameCount;
			if (!c.routine.MoveNext())
			{
				b.routines.Remove(c);
				return;
			}
			c.at = c.routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0f;
		}

		internal static void Walk(GameObject go, Action<GameObject> action)
		{
			action(go);
			foreach (var child in go.transform.children.ToArray())
				Walk(child.gameObject, action);
		}

		internal static List<(GameObject, bool)> States(GameObject go)
		{
			var list = new List<(GameObject, bool)>();
			Walk(go, g => list.Add((g, g.activeInHierarchy)));
			return list;
		}

		// Sends Awake, OnEnable or OnDisable to the objects whose activity changed, parents first.
		internal static void Refresh(List<(GameObject, bool)> before)
		{
			foreach (var (go, was) in before)
				if (go.activeInHierarchy != was)
					foreach (var c in go.components.ToArray())
						if (c is MonoBehaviour m) Activate(m, !was);
		}

		internal static void Activate(MonoBehaviour m, bool on)
		{
			if (on && !m.awoken)
			{
				m.awoken = true;
				Send(m, "Awake");
			}
			if (!m.enabled || !m.awoken)
				return;
			if (!on)
				m.routines.Clear();
			Send(m, on ? "OnEnable" : "OnDisable");
		}

		// Trigger messages need a Rigidbody on at least one of the two objects, as in Unity.
		static void Physics(float dt)
		{
			var colliders = new List<Collider>();
			var bodies = new HashSet<GameObject>();
			foreach (var go in objects.ToArray())
			{
				if (!go.activeInHierarchy)
					continue;
				var rb = go.GetComponent<Rigidbody>();
				if (rb != null)
				{
					rb.Step(dt);
					bodies.Add(go);
				}
				foreach (var c in go.components)
					if (c is Collider col && col.enabled) colliders.Add(col);
			}
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if ((a.isTrigger || b.isTrigger) && (bodies.Contains(a.gameObject) || bodies.Contains(b.gameObject))
						&& Vector3.Distance(a.transform.position, b.transform.position) < a.radius + b.radius)
						now.Add((a, b));
				}
			foreach (var (a, b) in now)
				Touch(a, b, touching.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter");
			foreach (var (a, b) in touching)
				if (!now.Contains((a, b)) && a.gameObject.activeInHierarchy && b.gameObject.activeInHierarchy)
					Touch(a, b, "OnTriggerExit");
			touching = now;
		}

		static void Touch(Collider a, Collider b, string message)
		{
			Tell(a, b, message);
			Tell(b, a, message);
		}

		// The behaviours on the collider's object, while it is active, get the message about the other.
		static void Tell(Collider to, Collider other, string message)
		{
			foreach (var c in to.gameObject.components.ToArray())
				if (c is MonoBehaviour m && to.gameObject.activeInHierarchy) Send(m, message, other);
		}

		static void DestroyPending()
		{
			var list = pendingDestroy.ToArray();
			pendingDestroy.Clear();
			foreach (var o in list)
				Kill(o);
		}

		static void Kill(Object o)
		{
			if (o.destroyed)
				return;
			if (o is GameObject go)
			{
				go.SetActive(false);
				go.transform.parent?.children.Remove(go.transform);
				Walk(go, g =>
				{
					g.destroyed = true;
					objects.Remove(g);
					g.components.ForEach(c => c.destroyed = true);
				});
			}
			else if (o is Component c)
			{
				if (c is MonoBehaviour m && m.awoken && m.enabled && c.gameObject.activeInHierarchy)
					Send(m, "OnDisable");
				c.gameObject.components.Remove(c);
			}
			o.destroyed = true;
		}

		// Unloads all but the kept objects, then builds the scene (an unregistered name is empty).
		static void LoadScene()
		{
			string name = nextScene;
			nextScene = null;
			foreach (var go in objects.ToArray())
				if (go.transform.parent == null && !go.kept)
					Kill(go);
			DestroyPending();
			sceneName = name;
			if (scenes.TryGetValue(name, out Action build))
				build();
		}

		// Instantiate: a copy of the whole object, whose fields that point inside the original point
		// inside the copy; a copy of any other object, field by field.
		internal static Object Clone(Object original, Vector3? position, Quaternion rotation)
		{
			var map = new Dictionary<object, object>();
			GameObject root = original as GameObject ?? (original as Component)?.gameObject;
			if (root == null)
			{
				var copy = (Object)RuntimeHelpers.GetUninitializedObject(original.GetType());
				CopyFields(original, copy, map, typeof(object));
				copy.name = original.name + "(Clone)";
				return copy;
			}
			var pairs = new List<(Component, Component)>();
			GameObject Make(GameObject g)
			{
				var c = new GameObject(g.name) { layer = g.layer, tag = g.tag, active = g.active };
				map[g] = c;
				foreach (var comp in g.components)
				{
					Component cc = comp == g.transform ? c.transform : (Component)Activator.CreateInstance(comp.GetType());
					if (cc != c.transform)
					{
						cc.gameObject = c;
						c.components.Add(cc);
					}
					map[comp] = cc;
					pairs.Add((comp, cc));
				}
				foreach (var child in g.transform.children)
					Make(child.gameObject);
				return c;
			}
			GameObject clone = Make(root);
			foreach (var (a, b) in pairs)
				CopyFields(a, b, map, typeof(Component));
			clone.transform.Detach();
			clone.name = root.name + "(Clone)";
			if (position.HasValue)
			{
				clone.transform.localPosition = position.Value;
				clone.transform.localRotation = rotation;
			}
			Walk(clone, g =>
			{
				if (g.activeInHierarchy)
					foreach (var c in g.components.ToArray())
						if (c is MonoBehaviour m) Activate(m, true);
			});
			return (Object)map[original];
		}

		static void CopyFields(object from, object to, Dictionary<object, object> map, Type stop)
		{
			for (var t = from.GetType(); t != stop && t != null; t = t.BaseType)
				if (t != typeof(MonoBehaviour))
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						f.SetValue(to, Remap(f.GetValue(from), map));
		}

		// References inside the copied object are pointed at their copies; arrays, lists and
		// serializable classes are copied, as Unity's serialization copies them.
		static object Remap(object v, Dictionary<object, object> map)
		{
			if (v is Object u)
				return map.TryGetValue(u, out object m) ? m : u;
			if (v is Array a)
			{
				var copy = (Array)a.Clone();
				for (int i = 0; i < copy.Length; i++)
					copy.SetValue(Remap(a.GetValue(i), map), i);
				return copy;
			}
			if (v is IList l && v.GetType().IsGenericType)
			{
				var copy = (IList)Activator.CreateInstance(v.GetType());
				foreach (var x in l)
					copy.Add(Remap(x, map));
				return copy;
			}
			Type t = v?.GetType();
			if (t != null && t.IsClass && (t.Attributes & TypeAttributes.Serializable) != 0 && !t.FullName.StartsWith("System."))
			{
				object copy = RuntimeHelpers.GetUninitializedObject(t);
				CopyFields(v, copy, map, typeof(object));
				return copy;
			}
			return v;
		}
	}
}

// Stand-in for the Unity engine (UnityEngine), which is not rebuilt: its object model, components
// and transform hierarchy, plain, with just what the game's scripts use. The frames, the messages
// and the host's controls are in EngineHost.cs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type m_Type0;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}

	public enum HideFlags { DontSave = 52 }

	public class Object
	{
		internal bool destroyed;
		public HideFlags hideFlags;
		public virtual string name { get; set; }

		// A destroyed object equals null, as in Unity.
		static bool Alive(Object o) { return (object)o != null && !o.destroyed; }
		public static bool operator ==(Object a, Object b) { return Alive(a) && Alive(b) ? ReferenceEquals(a, b) : Alive(a) == Alive(b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return Alive(o); }
		public override bool Equals(object other) { return other is Object o ? this == o : other == null && !Alive(this); }
		public override int GetHashCode() { return base.GetHashCode(); }

		// Destroyed at the end of the frame.
		public static void Destroy(Object obj) { if ((object)obj != null) EngineHost.pendingDestroy.Add(obj); }
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			// This stub keeps the root of any object it is given; Unity keeps only root objects
			// and warns for a child.
			go.transform.root.gameObject.kept = true;
		}
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			var found = new List<T>();
			foreach (var go in EngineHost.objects)
				if (go.activeInHierarchy)
					foreach (var c in go.components)
						if (c is T t) found.Add(t);
			return found.ToArray();
		}
		public static T Instantiate<T>(T original) where T : Object { return (T)EngineHost.Clone(original, null, Quaternion.identity); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return (T)EngineHost.Clone(original, position, rotation);
		}
	}

	public class ScriptableObject : Object { }

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true, kept, prefab;
		public int layer;
		/// <summary>
		/// Any string is taken as a tag in this stub, unlike Unity, which throws for a tag that is
		/// not defined.
		/// </summary>
		public string tag = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			components.Add(new Transform { gameObject = this });
			EngineHost.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy
		{
			get { return active && !prefab && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (value == active)
				return;
			var before = EngineHost.States(this);
			active = value;
			EngineHost.Refresh(before);
		}

		public bool CompareTag(string t) { return tag == t; }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.m_Type0) == null)
					AddComponent(r.m_Type0);
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			// On an active object it wakes at once; on an inactive one it waits for SetActive(true).
			if (c is MonoBehaviour m && activeInHierarchy)
				EngineHost.Activate(m, true);
			return c;
		}

		public Component GetComponent(Type type) { return components.Find(type.IsInstanceOfType); }
		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		// The object itself is always searched; its children only while they are active.
		public T[] GetComponentsInChildren<T>()
		{
			var found = new List<T>();
			foreach (var c in components)
				if (c is T t) found.Add(t);
			foreach (var child in transform.children)
				if (child.gameObject.activeInHierarchy) found.AddRange(child.gameObject.GetComponentsInChildren<T>());
			return found.ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
	}

	public class Behaviour : Component
	{
		bool on = true;
		public bool enabled
		{
			get { return on; }
			set
			{
				if (on == value)
					return;
				on = value;
				if (this is MonoBehaviour m && m.awoken && gameObject.activeInHierarchy)
					EngineHost.Send(m, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		internal readonly List<Invocation> invokes = new List<Invocation>();
		internal readonly List<Coroutine> routines = new List<Coroutine>();

		public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, 0f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			invokes.Add(new Invocation { method = methodName, at = Time.time + time, repeat = repeatRate });
		}
		public void CancelInvoke() { invokes.Clear(); }

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var c = new Coroutine { routine = routine };
			routines.Add(c);
			EngineHost.Step(this, c);
			return c;
		}
	}

	internal class Invocation
	{
		public string method;
		public float at, repeat;
	}

	public sealed class Coroutine
	{
		internal IEnumerator routine;
		internal float at;
		internal int frame;
	}

	public sealed class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public enum Space { World, Self }

	public class Transform : Component
	{
		Transform m_Parent;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		// Setting the parent keeps the world position and rotation.
		public Transform parent
		{
			get { return m_Parent; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				if (m_Parent != null)
					m_Parent.children.Remove(this);
				m_Parent = value;
				if (value != null)
					value.children.Add(this);
				position = p;
				rotation = r;
			}
		}
		internal void Detach() { m_Parent = null; }
		public Transform root { get { return m_Parent == null ? this : m_Parent.root; } }

		public Vector3 position
		{
			// Parents' scale is ignored in this stub, unlike Unity, where a parent's scale also
			// stretches its children's world positions.
			get { return m_Parent == null ? localPosition : m_Parent.position + m_Parent.rotation * localPosition; }
			set { localPosition = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * (value - m_Parent.position); }
		}
		public Quaternion rotation
		{
			get { return m_Parent == null ? localRotation : m_Parent.rotation * localRotation; }
			set { localRotation = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		public void Translate(Vector3 translation, Space relativeTo = Space.Self)
		{
			position += relativeTo == Space.World ? translation : rotation * translation;
		}
		public void Rotate(Vector3 eulers, Space relativeTo = Space.Self)
		{
			if (relativeTo == Space.Self)
				localRotation = localRotation * Quaternion.Euler(eulers);
			else
				rotation = Quaternion.Euler(eulers) * rotation;
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
	}
}

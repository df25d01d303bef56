// Stand-in for the Unity engine's (UnityEngine) built-in components: plain physics, rendering, sound
// and animation state, with just what the game's scripts use. Nothing is drawn or heard; physics
// moves bodies by their velocity and treats each collider as a sphere around its transform.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode { Force = 0, Acceleration = 5, Impulse = 1, VelocityChange = 2 }

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public float maxAngularVelocity = 7f;
		public bool useGravity = true;
		bool kinematic;

		// A kinematic body is moved by its transform alone, so switching it on clears its motion.
		public bool isKinematic
		{
			get { return kinematic; }
			set { kinematic = value; if (value) velocity = angularVelocity = Vector3.zero; }
		}

		// Every body weighs 1, so a force acts as an acceleration and an impulse as a velocity change.
		Vector3 Change(Vector3 f, ForceMode mode)
		{
			return mode == ForceMode.Force || mode == ForceMode.Acceleration ? f * Time.deltaTime : f;
		}
		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			if (!kinematic)
				velocity += Change(force, mode);
		}
		public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force)
		{
			if (!kinematic)
				angularVelocity = Vector3.ClampMagnitude(angularVelocity + Change(torque, mode), maxAngularVelocity);
		}
		public void AddRelativeTorque(Vector3 torque, ForceMode mode = ForceMode.Force) { AddTorque(transform.rotation * torque, mode); }
		// Falls off linearly to nothing at the radius.
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier = 0f, ForceMode mode = ForceMode.Force)
		{
			Vector3 d = transform.position - explosionPosition;
			if (d.magnitude <= explosionRadius)
				AddForce(d.normalized * explosionForce * (1f - d.magnitude / explosionRadius), mode);
		}

		internal void Step(float dt)
		{
			if (kinematic)
				return;
			if (useGravity)
				velocity += new Vector3(0, -9.81f, 0) * dt;
			transform.position += velocity * dt;
			if (angularVelocity != Vector3.zero)
				transform.rotation = Quaternion.Euler(angularVelocity * (Mathf.Rad2Deg * dt)) * transform.rotation;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true, isTrigger;
		public float radius = 0.5f;
	}

	public class Texture : Object { }

	public class Texture2D : Texture
	{
		public int width, height;
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Shader : Object
	{
		// The shaders this build holds; Find answers null for any other.
		static readonly string[] included = { "Standard", "Unlit/Color", "Unlit/Texture" };
		static readonly Dictionary<string, int> ids = new Dictionary<string, int>();
		public static Shader Find(string name) { return Array.IndexOf(included, name) < 0 ? null : new Shader { name = name }; }
		public static int PropertyToID(string name)
		{
			if (!ids.TryGetValue(name, out int id))
				ids[name] = id = ids.Count + 1;
			return id;
		}
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		readonly Dictionary<int, float> floats = new Dictionary<int, float>();

		public Material(Shader shader) { name = shader.name; }
		public Material(Material source)
		{
			name = source.name;
			color = source.color;
			mainTexture = source.mainTexture;
			floats = new Dictionary<int, float>(source.floats);
		}
		public void SetFloat(int nameID, float value) { floats[nameID] = value; }
		public float GetFloat(int nameID) { return floats.TryGetValue(nameID, out float v) ? v : 0f; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Rendering.ShadowCastingMode shadowCastingMode;
		Material shared;
		bool own;

		public Material sharedMaterial { get { return shared; } }
		// Reading it gives this renderer its own copy of the shared material.
		public Material material
		{
			get
			{
				if (shared == null)
					shared = new Material(Shader.Find("Standard"));
				else if (!own)
					shared = new Material(shared) { name = shared.name + " (Instance)" };
				own = true;
				return shared;
			}
			set { shared = value; own = true; }
		}
	}

	public class MeshRenderer : Renderer { }

	public class Mesh : Object
	{
		public Vector3[] vertices;
		public int[] triangles;
		public Vector2[] uv;
		public void Clear() { vertices = null; triangles = null; uv = null; }
		// Nothing is lit here, so no normals are kept.
		public void RecalculateNormals() { }
	}

	public class MeshFilter : Component
	{
		Mesh m_Mesh;
		public Mesh mesh { get { return m_Mesh ?? (m_Mesh = new Mesh()); } set { m_Mesh = value; } }
	}

	public class Camera : Behaviour
	{
		// The first active camera tagged MainCamera.
		public static Camera main { get { return Array.Find(FindObjectsOfType<Camera>(), c => c.tag == "MainCamera"); } }
	}

	public class AnimationState
	{
		public float speed = 1f;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string playing;
		public void Play(string animation) { playing = animation; }
		public bool IsPlaying(string name) { return playing == name; }
		public AnimationState this[string name]
		{
			get
			{
				if (!states.TryGetValue(name, out var s))
					states[name] = s = new AnimationState();
				return s;
			}
		}
	}

	public class ParticleSystem : Component
	{
		public bool enableEmission = true;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
	}
}

namespace UnityEngine.Rendering
{
	public enum ShadowCastingMode { Off }
}

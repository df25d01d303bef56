using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Builds objects as a scene does (fields set before Awake) and runs the stand-in engine's frames.
public abstract class Kit : IDisposable
{
	protected Kit() { EngineHost.Reset(); }
	public void Dispose() { EngineHost.Reset(); }

	protected static T Make<T>(Action<T> setup = null, int layer = 0, bool prefab = false) where T : Component
	{
		var go = new GameObject(typeof(T).Name) { layer = layer };
		go.SetActive(false);
		T c = go.AddComponent<T>();
		setup?.Invoke(c);
		if (prefab)
			EngineHost.MakePrefab(go);
		else
			go.SetActive(true);
		return c;
	}

	protected static Collider Trigger(Component c, float radius = 1f)
	{
		var col = c.gameObject.AddComponent<Collider>();
		col.isTrigger = true;
		col.radius = radius;
		return col;
	}

	// A collider on a layer that arrives at the position on the next frame, with a Rigidbody as the
	// player's car has.
	protected static Collider Visit(Vector3 position, int layer = 9)
	{
		return Make<Collider>(c =>
		{
			c.transform.position = position;
			c.gameObject.AddComponent<Rigidbody>().useGravity = false;
		}, layer);
	}

	protected static void Run(float seconds, float dt = 0.02f)
	{
		for (float t = 0; t < seconds - 1e-4f; t += dt)
			EngineHost.Frame(dt);
	}

	protected static string Logged(Action action)
	{
		var old = Console.Out;
		var log = new System.IO.StringWriter();
		Console.SetOut(log);
		try { action(); } finally { Console.SetOut(old); }
		return log.ToString();
	}

	protected static GeneralManager General(int current = 0)
	{
		return Make<GeneralManager>(g =>
		{
			g.carNames = new[] { "SEDAN", "COUPE" };
			g.unlockDescriptions = new[] { "", "FIND IT" };
			g.currentCar = current;
		});
	}

	// The game scene's manager, with a player that drives at the given velocity.
	protected static GameManager Manager(Vector3 velocity = default)
	{
		var player = Make<Rigidbody>(rb => { rb.useGravity = false; rb.velocity = velocity; }, 9);
		return Make<GameManager>(g => g.player = player.transform);
	}
}

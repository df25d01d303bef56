/*
 * Exercises movement, look and lifetime components through the shared Kit helpers. Each test
 * builds components with Make, usually wiring fields in its callback. It then advances simulated
 * time with Run or with single EngineHost frames, and reads back transforms, bodies, renderers and
 * materials. Tests that need round state call General and Manager first.
 */
using System.IO;
using DG.Tweening;
using UnityEngine;
using Xunit;

// Movement, looks and lifetimes.
public class LooksTests : Kit
{
	/// <summary>
	/// Adds a gravity-free Rigidbody, so any velocity checked later comes only from the component
	/// under test and not from falling.
	/// </summary>
	static Rigidbody Body(Component c)
	{
		var rb = c.gameObject.AddComponent<Rigidbody>();
		rb.useGravity = false;
		return rb;
	}

	[Fact]
	public void LaunchesPushSpinPlaceAndRoll()
	{
		var add = Make<AddForce>(a => { a.rb = Body(a); a.myTransform = a.transform; });
		// AddForce launches as soon as it is made: 6.6 forward and 1.47 times that upward, about
		// 9.7, with some spin as well.
		Assert.Equal(new Vector3(0, 1.47f * 6.6f, 6.6f), add.rb.velocity);
		Assert.NotEqual(Vector3.zero, add.rb.angularVelocity);
		var push = Make<PushAndTurn>(p => { p.rb = Body(p); p.forceMode = ForceMode.VelocityChange; p.pushPower = 5f; });
		var set = Make<SetVelocity>(s => { s.rb = Body(s); s.rb.velocity = Vector3.up; });
		var circle = Make<PlaceOnCircle>(p => p.origo = new Vector3(1, 2, 3));
		Transform child = new GameObject("ball").transform;
		var roller = Make<Vierija>(v => { child.parent = v.transform; v.child = child; });
		Run(1f);
		// The push sets velocity once to pushPower along z and the body keeps it, while the
		// PushAndTurn component itself is gone, as Unity's overloaded == reports for a destroyed
		// object.
		Assert.Equal(new Vector3(0, 0, 5), push.rb.velocity);
		Assert.True(push == null);
		// SetVelocity replaces the upward start velocity instead of adding to it.
		Assert.Equal(new Vector3(0, 0, 15), set.rb.velocity);
		Vector3 offset = circle.transform.position - circle.origo;
		// PlaceOnCircle puts the object 90 units from origo in the horizontal plane, at origo's
		// height.
		Assert.Equal(90f, new Vector2(offset.x, offset.z).magnitude, 3);
		Assert.Equal(0f, offset.y);
		// After one second the roller has moved to (0.45, 0, 9) and has turned its child.
		Assert.Equal(new Vector3(0.45f, 0, 9f), roller.transform.position);
		Assert.NotEqual(Quaternion.identity, child.localRotation);
	}

	[Fact]
	public void FollowerFollowsUntilATargetJumpsAndScaleMeSwitchesSize()
	{
		var target = new GameObject("target").transform;
		var follower = Make<SimpleFollower>();
		Run(0.02f);
		// The target is set only after a first frame, so the follower starts with none.
		follower.SetTarget(target);
		target.position = new Vector3(1, 0, 0);
		Run(0.02f);
		Assert.Equal(target.position, follower.transform.position);
		target.position = new Vector3(50, 0, 0);
		// A jump from 1 to 50 within one frame is not followed; the follower stays at its last
		// point until SetTarget is called again.
		Run(0.02f);
		Assert.Equal(new Vector3(1, 0, 0), follower.transform.position);
		follower.SetTarget(target);
		// After retargeting and 0.82 s the follower sits on the jumped target at 50, and the next
		// one-unit step is not taken within a frame.
		Run(0.82f);
		target.position = new Vector3(51, 0, 0);
		Run(0.02f);
		Assert.Equal(new Vector3(50, 0, 0), follower.transform.position);
		var scale = Make<ScaleMe>();
		// DoScale switches size at once: true gives 2.6 on each axis and false gives 1 back.
		scale.DoScale(true);
		Assert.Equal(Vector3.one * 2.6f, scale.transform.localScale);
		scale.DoScale(false);
		Assert.Equal(Vector3.one, scale.transform.localScale);
	}

	/// <summary>
	/// Steps 5 ms frames and returns the furthest the shaken transform got from its rest point,
	/// Vector3.up; 20 frames cover 0.1 s.
	/// </summary>
	static float Widest(Shake shake, int frames)
	{
		float widest = 0f;
		for (int i = 0; i < frames; i++)
		{
			EngineHost.Frame(0.005f);
			widest = System.Math.Max(widest, Vector3.Distance(shake.transform.localPosition, Vector3.up));
		}
		return widest;
	}

	[Fact]
	public void ShakeMeInItsThreeFormsIsCappedAtTenAndSnapsBackAtGameOver()
	{
		General();
		var gm = Manager();
		var shake = Make<Shake>(s => s.transform.localPosition = Vector3.up);
		shake.ShakeMe();
		// The overloads give growing amplitudes: none, an int amount, and a float amount with a
		// second argument.
		Assert.InRange(Widest(shake, 20), 0.05f, 0.2f);
		shake.ShakeMe(25);
		Assert.InRange(Widest(shake, 20), 1f, 2.2f);
		shake.ShakeMe(100f, 0.2f);
		Assert.InRange(Widest(shake, 20), 5f, 10f);
		// 500 stays in the same 5 to 10 band as 100, so the offset is capped at 10; after 45
		// frames, 0.225 s, the transform is back at rest.
		shake.ShakeMe(500);
		Assert.InRange(Widest(shake, 45), 5f, 10f);
		Assert.Equal(Vector3.up, shake.transform.localPosition);
		shake.ShakeMe();
		// Game over during a shake puts the transform back at rest within one frame.
		gm.GameOver();
		Run(0.02f);
		Assert.Equal(Vector3.up, shake.transform.localPosition);
	}

	[Fact]
	public void ObjectsGoAfterTheirTimeFallOrDisable()
	{
		var boom = Make<AudioSource>(prefab: true);
		var delayed = Make<DestroyDelayCS>(d => { d.delay = 1f; d.explosionPrefab = boom.transform; });
		var fallen = Make<DestroyFallen>();
		var timed = Make<ObjectDestroyer>(o => o.lifespan = 0.5f);
		var pooled = Make<ObjectDestroyer>(o => o.randomize = true);
		// Nine disable and enable cycles on a randomized ObjectDestroyer; it is still active at
		// 0.52 s, while the one with a 0.5 s lifespan is not.
		for (int i = 0; i < 9; i++)
		{
			pooled.gameObject.SetActive(false);
			pooled.gameObject.SetActive(true);
		}
		var removed = Make<RemoveOnDisable>();
		var particles = Make<ParticleSystem>();
		var helper = Make<PooledParticleHelper>(p => p.myParticles = particles);
		Assert.True(particles.isPlaying && particles.enableEmission);
		// At y = -3 DestroyFallen switches its object off within 0.52 s.
		fallen.transform.position = new Vector3(0, -3, 0);
		removed.gameObject.SetActive(false);
		Run(0.52f);
		Assert.False(fallen.gameObject.activeSelf || timed.gameObject.activeSelf);
		// RemoveOnDisable destroys its object when it is disabled, not just leaving it inactive.
		Assert.True(removed == null);
		Assert.True(delayed.gameObject.activeSelf && pooled.gameObject.activeSelf);
		// At 1.02 s the 1 s delay has passed: the delayed object is off and a single AudioSource
		// is found.
		Run(0.5f);
		Assert.False(delayed.gameObject.activeSelf);
		// Disabling the helper stops the particles and turns emission off; it had started them
		// when made.
		helper.gameObject.SetActive(false);
		Assert.False(particles.isPlaying || particles.enableEmission);
		Assert.Single(Object.FindObjectsOfType<AudioSource>());
	}

	[Fact]
	public void PurchaseBoundObjectsStayAndHideWhileUnpaid()
	{
		var ads = Make<MainosManager>();
		var button = new GameObject("restore");
		Make<ButtonVisibility>(b => b.myButton = button);
		var banner = Make<RemoveIfPurchased>();
		Run(0.1f);
		// With no receipt the banner stays and the restore button stays hidden.
		Assert.True(banner);
		Assert.False(button.activeSelf);
		// The receipt is global to Purchaser, so the finally block clears it even when an
		// assertion fails, and later tests start unpaid.
		Purchaser.SetReceiptForTest(ads.removeAdsProduct, true);
		try
		{
			Run(0.02f);
			Assert.True(banner == null);
			Assert.True(button.activeSelf);
		}
		finally
		{
			Purchaser.SetReceiptForTest(ads.removeAdsProduct, false);
		}
	}

	[Fact]
	public void TweensColourScaleBlinkAndRandomizedMovers()
	{
		var color = Make<AnimColor>(a => { a.gameObject.AddComponent<MeshRenderer>(); a.duration = 1f; a.myEase = Ease.Linear; });
		var blink = Make<DoTweenBlink>(b => { b.rendi = b.gameObject.AddComponent<MeshRenderer>(); b.myEase = Ease.Linear; });
		var mover = Make<AnimMover>(m => m.myEase = Ease.Linear);
		var rotator = Make<AnimRotator>();
		Make<AnimRandomizer>(r => { r.movers = new[] { mover }; r.rotators = new[] { rotator }; });
		// The randomizer shifts mover and rotator durations by the same random amount, and the
		// shift stays within 0.4.
		Assert.Equal(mover.duration - 2f, rotator.duration - 4f, 5);
		Assert.InRange(mover.duration, 1.6f, 2.4f);
		Run(0.52f);
		Color now = color.GetComponent<Renderer>().material.color;
		// With a linear 1 s tween, red and green read 0.5 at 0.52 s.
		Assert.Equal(0.5f, now.r, 3);
		Assert.Equal(0.5f, now.g, 3);
		Assert.True(blink.rendi.enabled);
		Assert.True(mover.transform.localPosition.y > 0.2f);
		Assert.NotEqual(Quaternion.identity, rotator.transform.localRotation);
		// At 1.0 s the linear blink has turned the renderer off.
		Run(0.48f);
		Assert.False(blink.rendi.enabled);
		var scale = Make<AnimScale>(a => { a.skaalaus = 2f; a.myEase = Ease.Linear; });
		// AnimScale still grows with the time scale at zero, reaching 1.5 on its way to skaalaus 2
		// after one simulated second.
		Time.timeScale = 0f;
		Run(1f);
		Assert.Equal(1.5f, scale.transform.localScale.x, 3);
	}

	[Fact]
	public void AnimColorWithoutARendererIsLoggedAndRunsNothing()
	{
		// With no renderer, AnimColor logs that it is missing, and no DOTweenUpdater is found
		// afterward.
		string log = Logged(() => { Make<AnimColor>(); Run(0.1f); });
		Assert.Contains("Missing renderer in AnimColor", log);
		Assert.Empty(Object.FindObjectsOfType<DOTweenUpdater>());
	}

	[Fact]
	public void BlinkersLightsTexturesPaintAndWheel()
	{
		var gm = Manager();
		var paint = new Texture2D(1, 1);
		// With one paint, RandomPaint's choice can only be this texture.
		gm.paints = new[] { paint };
		var blinky = Make<Blinky>(b => b.visibleMesh = b.gameObject.AddComponent<MeshRenderer>());
		// Blinky starts hidden, shows by 0.1 s and hides by 0.26 s; after SwitchOn(false) it shows
		// again within a second.
		Assert.False(blinky.visibleMesh.enabled);
		var blue = Make<MeshRenderer>().gameObject;
		var red = Make<MeshRenderer>().gameObject;
		var lights = Make<CopLights>(c => { c.blue = blue; c.red = red; });
		// A CopLights without its red object removes itself, while the complete one stays.
		var broken = Make<CopLights>(c => c.blue = blue);
		Texture2D first = new Texture2D(1, 1), second = new Texture2D(1, 1);
		var swap = Make<SwapTextures>(s => { s.frames = new[] { first, second }; s.rendi = s.gameObject.AddComponent<MeshRenderer>(); });
		var painted = Make<RandomPaint>(p => p.gameObject.AddComponent<MeshRenderer>());
		Assert.Same(paint, painted.rendi.material.mainTexture);
		var wheel = Make<ExampleWheelController>(w => { Body(w); w.acceleration = 50f; w.motionVectorRenderer = w.gameObject.AddComponent<MeshRenderer>(); });
		// Holding the up arrow spins the wheel body to a negative x angular velocity and sets
		// _MotionAmount to 0.05.
		EngineHost.keys.Add(KeyCode.UpArrow);
		Run(0.1f);
		Assert.True(blinky.visibleMesh.enabled);
		Assert.NotEqual(blue.transform.localScale, red.transform.localScale);
		Assert.True(broken == null && lights);
		Assert.Same(first, swap.rendi.material.mainTexture);
		Assert.True(wheel.GetComponent<Rigidbody>().angularVelocity.x < 0f);
		Assert.Equal(0.05f, wheel.motionVectorRenderer.material.GetFloat(Shader.PropertyToID("_MotionAmount")), 3);
		Run(0.16f);
		Assert.False(blinky.visibleMesh.enabled);
		blinky.SwitchOn(false);
		Run(1f);
		Assert.True(blinky.visibleMesh.enabled);
		// By 1.26 s the swap has moved from the first texture to the second.
		Assert.Same(second, swap.rendi.material.mainTexture);
	}
}

/*
 * Plays through a round: the car's steering and skid, cop triggers, pooled skid marks, player
 * death, spawners, weapons, pickups and landmarks. Most tests call General and Manager to get the
 * round and its records. They place objects with Make on a given layer, sometimes as prefabs, and
 * enter triggers with Visit. They read the round's record text through getCurrentCarSpecs after
 * GameOver. Visit on layer 8 is the visitor each pickup must ignore, while the default Visit sets
 * it off.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The round and what happens in it.
public class RoundTests : Kit
{
	/// <summary>
	/// Builds a cop prefab on layer 10, tagged Enemy, with a gravity-free body and activity
	/// tracking; spawners clone it.
	/// </summary>
	static GameObject Cop()
	{
		return Make<Runner>(r =>
		{
			r.rb = r.gameObject.AddComponent<Rigidbody>();
			r.rb.useGravity = false;
			r.gameObject.AddComponent<TrackMyActivity>();
			r.tag = "Enemy";
		}, 10, true).gameObject;
	}

	/// <summary>
	/// Places a tracked, gravity-free target on a layer, 10 by default, so explosion tests can mix
	/// tags and masks; any velocity on it can only come from a push.
	/// </summary>
	static GameObject Enemy(Vector3 at, string tag, int layer = 10)
	{
		return Make<TrackMyActivity>(t =>
		{
			t.transform.position = at;
			t.tag = tag;
			t.gameObject.AddComponent<Rigidbody>().useGravity = false;
		}, layer).gameObject;
	}

	/// <summary>
	/// Makes a car on layer 9; its Rigidbody is already there, so only gravity is switched off.
	/// </summary>
	static CarCtrl Car(float speed = 20f)
	{
		return Make<CarCtrl>(c => { c.speed = speed; c.GetComponent<Rigidbody>().useGravity = false; }, 9);
	}

	[Fact]
	public void TheCarSteersByKeysOrScreenHalvesAndSkidsWhileTurning()
	{
		var car = Car();
		var wheel = Make<TiltTires>(t => t.myCtrl = car);
		EngineHost.keys.Add(KeyCode.LeftArrow);
		// One second of left arrow sets skid, turns the tire to 330 degrees, that is -30, and
		// keeps velocity at forward times speed.
		Run(1f);
		Assert.True(car.skid);
		Assert.Equal(330f, wheel.transform.localEulerAngles.y, 0);
		Assert.Equal(car.transform.forward * car.speed, car.GetComponent<Rigidbody>().velocity);
		Assert.NotEqual(Vector3.zero, car.transform.position);
		EngineHost.keys.Clear();
		EngineHost.mouseDown = true;
		// On the 1280-wide default screen the overlay test reports, x = 1000 is in the right half,
		// which getMySteering reads as 1.
		EngineHost.mousePosition = new Vector3(1000, 100, 0);
		Assert.Equal(1, car.getMySteering());
		EngineHost.mouseDown = false;
		// One frame without input clears the skid.
		Run(0.02f);
		Assert.False(car.skid);
	}

	[Fact]
	public void ACopsTriggerBoostsTheCarLeavingItSlidesTheCopAndLayer13IsPulledIn()
	{
		var car = Car(0f);
		car.gameObject.AddComponent<Collider>();
		car.gameObject.AddComponent<PlayerScore>().myCtrl = car;
		// A trigger of radius 10 around the cop reaches the car; within 0.1 s the car is moving at
		// boostSpeed.
		var cop = Make<CopAI>(c => Trigger(c, 10f), 10);
		Run(0.1f);
		Assert.Equal(car.boostSpeed, car.GetComponent<Rigidbody>().velocity.magnitude, 3);
		// Leaving the trigger sets the cop's skid for a while, and it is clear again one second
		// later.
		cop.transform.position = new Vector3(100, 0, 0);
		Run(0.02f);
		Assert.True(cop.skid);
		Run(1f);
		Assert.False(cop.skid);
		// A collider on layer 13, five units off and inside a radius 10 trigger, is pulled to
		// within 2 to 3 units of the car in 0.1 s.
		var loot = Make<Collider>(c => c.transform.position = car.transform.position + new Vector3(5, 0, 0), 13);
		Trigger(loot, 10f);
		Run(0.1f);
		Assert.InRange(Vector3.Distance(loot.transform.position, car.transform.position), 2f, 3f);
	}

	/// <summary>
	/// Sets up what a skid mark needs: a smoke prefab on the manager, a SkidPooler with an oil
	/// prefab, and a marker wheel at (3, 0, 0) that reads the cop's skid flag.
	/// </summary>
	static SkidmarkerCS Wheel(CopAI cop)
	{
		var gm = Manager();
		gm.skidSmokePrefab = Make<ParticleSystem>(prefab: true).transform;
		Make<SkidPooler>(p => p.oilPrefab = new GameObject("oil"));
		return Make<SkidmarkerCS>(m => { m.copAI = cop; m.transform.position = new Vector3(3, 0, 0); });
	}

	[Fact]
	public void ASkiddingWheelLaysPooledQuadsAtItsPlaceAndSmokes()
	{
		var cop = Make<CopAI>();
		var marker = Wheel(cop);
		Run(0.02f);
		var smoke = marker.GetComponentsInChildren<ParticleSystem>()[0];
		// The smoke is a child of the marker, with emission off while the cop is not skidding.
		Assert.False(smoke.enableEmission);
		cop.skid = true;
		Run(0.1f);
		var marks = Object.FindObjectsOfType<MeshFilter>();
		Assert.Equal(5, marks.Length);
		// This mark vertex lies 0.2 to the side of the wheel at x = 3 and 0.02 above y = 0.
		Assert.Equal(new Vector3(3.2f, 0.02f, 0), marks[1].mesh.vertices[3]);
		Assert.True(marker.isSkidding() && smoke.enableEmission);
		// A move of one unit lays a quad whose first edge is the last quad's end edge, so the
		// marks join; a jump of nine lays one whose start edge equals its own end, so it stands
		// apart.
		marker.transform.position = new Vector3(3, 0, 1);
		Run(0.02f);
		marker.transform.position = new Vector3(3, 0, 10);
		Run(0.02f);
		marks = Object.FindObjectsOfType<MeshFilter>();
		Vector3[] last = marks[4].mesh.vertices, joined = marks[5].mesh.vertices, apart = marks[6].mesh.vertices;
		Assert.Equal((last[3], last[2]), (joined[0], joined[1]));
		Assert.Equal((apart[3], apart[2]), (apart[0], apart[1]));
		Mesh used = marks[0].mesh;
		// Disabling a mark destroys the mesh it had, and the filter then has a new one.
		marks[0].gameObject.SetActive(false);
		Run(0.02f);
		Assert.True(used == null && marks[0].mesh.vertices != null);
	}

	[Fact]
	public void NoMarkIsLaidWhileAllTwoHundredAreInUse()
	{
		var cop = Make<CopAI>(c => c.skid = true);
		Wheel(cop);
		// 1.05 s at 5 ms steps is 210 skidding frames, more than 200 marks, so the pool is empty
		// and GetPooledObject returns null.
		Run(1.05f, 0.005f);
		Assert.Equal(200, Object.FindObjectsOfType<MeshFilter>().Length);
		Assert.Null(SkidPooler.current.GetPooledObject());
	}

	[Fact]
	public void SwitchingThePlayerOffEndsTheRoundOnceAndRecordsItOnTheCar()
	{
		var general = General();
		var gm = Manager(new Vector3(0, 0, 10));
		var death = gm.player.gameObject.AddComponent<PlayerDeath>();
		// After 1.5 s the record shows a time of 00:01 and a distance of 14 m.
		Run(1.5f);
		death.gameObject.SetActive(false);
		Assert.True(gm.isGameOver());
		// Switching the player on and off again does not end a second round, so GAMES PLAYED stays
		// 1.
		death.gameObject.SetActive(true);
		death.gameObject.SetActive(false);
		Assert.Equal("GAMES PLAYED: 1\nTIME RECORD: 00:01\nTOTAL TIME: 00:01\nCRASH RECORD: 0\nTOTAL CRASHES CAUSED: 0"
			+ "\nDISTANCE RECORD: 14 m\nODOMETER: 14 m\nITEMS PICKED: 0\nSPECIALS FOUND: 0", general.getCurrentCarSpecs());
	}

	[Fact]
	public void APlayerSwitchedOffAfterDisableMeLeavesTheRoundRunning()
	{
		General();
		var gm = Manager();
		var death = gm.player.gameObject.AddComponent<PlayerDeath>();
		// After DisableMe, switching the player off does not end the round.
		death.DisableMe();
		death.gameObject.SetActive(false);
		Assert.False(gm.isGameOver());
	}

	[Fact]
	public void PooledCopsAppearAroundThePlayerFacingItRegisterAndChaseUntilGameOver()
	{
		var general = General();
		var gm = Manager();
		var spawner = Make<SpawnerCS>(s => { s.enemyType = new[] { Cop() }; s.maxCops = 3; });
		// By 0.52 s one cop is out, 90 units from the player at the origin and facing it.
		Run(0.52f);
		var cop = Object.FindObjectsOfType<Runner>().Single().transform;
		Assert.Equal(90f, cop.position.magnitude, 3);
		Assert.True(Vector3.Distance(-cop.position.normalized, cop.forward) < 1e-3f);
		Run(1f);
		// In the next second it closes in by about 6 units.
		Assert.InRange(cop.position.magnitude, 83.8f, 84.2f);
		Run(0.5f);
		Assert.Equal(3, Object.FindObjectsOfType<Runner>().Length);
		// With all three of maxCops out, the spawner's pool has nothing left to give.
		Assert.Null(spawner.GetPooledObject());
		// Radius 100 around the origin, tag Enemy, and mask -1 for all layers; the three cops
		// killed show as the crash record.
		gm.KillSurroundings(Vector3.zero, 100f, "Enemy", -1);
		Assert.Empty(Object.FindObjectsOfType<Runner>());
		gm.GameOver();
		Assert.Contains("CRASH RECORD: 3\n", general.getCurrentCarSpecs());
		// After game over, a cop switched back on neither moves nor is joined by new ones.
		cop.gameObject.SetActive(true);
		Vector3 at = cop.position;
		Run(1f);
		Assert.Single(Object.FindObjectsOfType<Runner>());
		Assert.Equal(at, cop.position);
	}

	[Fact]
	public void WithoutEnemiesTheSpawnersGo()
	{
		var gm = Manager();
		// With useEnemies off, both spawners remove themselves within 1.1 s without spawning.
		gm.useEnemies = false;
		var spawner = Make<SpawnerCS>(s => s.enemyType = new[] { Cop() });
		var swat = Make<SpawnSwat>(s => s.enemyPrefab = Cop());
		Run(1.1f);
		Assert.True(spawner == null && swat == null);
		Assert.Empty(Object.FindObjectsOfType<Runner>());
	}

	[Fact]
	public void ASwatUnitAppearsAheadAlongThePlayersVelocityAndTheNextCallIsScheduled()
	{
		General();
		var gm = Manager(new Vector3(0, 0, 10));
		// With a 0.5 s delay the first unit is out by 1.02 s, 90 ahead of the player along its z
		// velocity and facing back at it.
		gm.swatDelay = 0.5f;
		Make<SpawnSwat>(s => s.enemyPrefab = Make<CopAI>(prefab: true).gameObject);
		Run(1.02f);
		var unit = Object.FindObjectsOfType<CopAI>().Single().transform;
		Assert.Equal(90f, unit.position.z - gm.player.position.z, 0);
		Assert.Equal(0f, unit.position.x);
		Assert.True(Vector3.Distance(-Vector3.forward, unit.forward) < 1e-3f);
		// CallSwat returns false right after a spawn and true one second later.
		Assert.False(gm.CallSwat());
		Run(1f);
		Assert.True(gm.CallSwat());
		unit.gameObject.SetActive(false);
		// With the player still, the next unit appears 90 units away, facing the player.
		gm.player.GetComponent<Rigidbody>().velocity = Vector3.zero;
		Run(1f);
		Vector3 offset = unit.position - gm.player.position;
		Assert.Equal(90f, offset.magnitude, 0);
		Assert.True(Vector3.Distance(-offset.normalized, unit.forward) < 1e-3f);
		unit.gameObject.SetActive(false);
		// After game over a disabled unit is not brought back.
		gm.GameOver();
		Run(1f);
		Assert.Empty(Object.FindObjectsOfType<CopAI>());
	}

	[Fact]
	public void TheTornadoHidesThenAppearsRightOfThePlayerChasesAndHeadsAway()
	{
		General();
		var gm = Manager();
		var tornado = Make<Tornado>().transform;
		Run(0.1f);
		// The tornado waits at y = -999; 55 s later it is at x 89 to 90, then closes to 60 to 85
		// in 5 s, and it keeps moving along z, also after game over.
		Assert.Equal(-999f, tornado.position.y);
		Run(55f, 0.1f);
		Assert.InRange(tornado.position.x, 89f, 90f);
		Run(5f, 0.1f);
		Assert.InRange(tornado.position.x, 60f, 85f);
		float z = tornado.position.z;
		Run(20f, 0.1f);
		Assert.True(tornado.position.z > z + 10f);
		Run(24f, 0.1f);
		z = tornado.position.z;
		gm.GameOver();
		Run(2.5f, 0.1f);
		Assert.True(tornado.position.z > z + 3f);
	}

	[Fact]
	public void TheGunShootsEveryIntervalUntilGameOverAndABulletsEndKillsTaggedEnemiesAndPushesTheRest()
	{
		General();
		var gm = Manager();
		gm.explosions = new[] { null, Make<ParticleSystem>(prefab: true).transform };
		var tagged = Enemy(new Vector3(3, 0, 5), "Enemy");
		var other = Enemy(new Vector3(-3, 0, 5), "Untagged");
		var far = Enemy(new Vector3(0, 0, 50), "Enemy");
		var offMask = Enemy(new Vector3(0, 0, -5), "Enemy", 11);
		var bullet = Make<BulletRB>(b =>
		{
			b.rb = b.gameObject.AddComponent<Rigidbody>();
			b.rb.useGravity = false;
			b.lifespan = 0.5f;
			// Only layer 10 is on the mask, so the enemy on layer 11 is neither killed nor pushed.
			b.killMask = 1 << 10;
		}, 0, true);
		Make<TankGun>(g => { g.ammus = bullet.gameObject; g.firerate = 1f; });
		// At firerate 1 the first bullet is out by 1.02 s and, with its 0.5 s lifespan, gone by
		// 1.56 s; it has killed the nearby tagged enemy, spared the one at 50, and pushed the
		// untagged one toward negative x.
		Run(1.02f);
		Assert.Single(Object.FindObjectsOfType<BulletRB>());
		Run(0.54f);
		Assert.Empty(Object.FindObjectsOfType<BulletRB>());
		Assert.Single(Object.FindObjectsOfType<ParticleSystem>());
		Assert.False(tagged.activeSelf);
		Assert.True(far.activeSelf && offMask.activeSelf);
		Assert.True(other.GetComponent<Rigidbody>().velocity.x < 0f);
		Assert.Equal(Vector3.zero, offMask.GetComponent<Rigidbody>().velocity);
		// A second bullet follows by 2.02 s; after game over none are left within 1.04 s.
		Run(0.46f);
		Assert.Single(Object.FindObjectsOfType<BulletRB>());
		gm.GameOver();
		Run(1.04f);
		Assert.Empty(Object.FindObjectsOfType<BulletRB>());
	}

	[Fact]
	public void ABombDroppedOnDisableKillsTaggedEnemiesInRadiusAndOnTheMaskAndPushesTheRest()
	{
		var gm = Manager();
		gm.explosions = new[] { null, Make<ParticleSystem>(prefab: true).transform };
		gm.bombPrefab = Make<Bomb>(b => b.explosionMask = 1 << 10, 0, true).gameObject;
		var near = Enemy(new Vector3(5, 0, 0), "Enemy");
		var pushed = Enemy(new Vector3(0, 0, 5), "Untagged");
		var far = Enemy(new Vector3(30, 0, 0), "Enemy");
		var offMask = Enemy(new Vector3(-5, 0, 0), "Enemy", 11);
		var carrier = Make<BombOnDisable>();
		Run(0.02f);
		// Disabling the carrier drops the bomb. It kills the tagged layer 10 enemy 5 units away,
		// spares the one at 30 and the one on layer 11, and pushes the untagged one along +z.
		carrier.gameObject.SetActive(false);
		Run(0.02f);
		Assert.False(near.activeSelf);
		Assert.True(far.activeSelf && offMask.activeSelf);
		Assert.True(pushed.GetComponent<Rigidbody>().velocity.z > 0f);
		Assert.Equal(Vector3.zero, offMask.GetComponent<Rigidbody>().velocity);
	}

	[Fact]
	public void GhostsAndUfoCrashesReachTheRoundsRecord()
	{
		var general = General();
		var gm = Manager();
		Make<CountGhost>();
		var ufo = Make<CountUfo>();
		// A CountGhost counts one special, and disabling a CountUfo counts one crash.
		Run(0.1f);
		ufo.gameObject.SetActive(false);
		gm.GameOver();
		Assert.Contains("CRASH RECORD: 1\n", general.getCurrentCarSpecs());
		Assert.Contains("SPECIALS FOUND: 1", general.getCurrentCarSpecs());
	}

	[Fact]
	public void APakocalypsePickupFiresOnlyForLayer9AndLastsItsDuration()
	{
		var general = General();
		var gm = Manager();
		gm.flashPrefab = Make<ParticleSystem>(prefab: true).transform;
		gm.pakocalypseEffect = new GameObject("effect");
		var fire = Make<ParticleSystem>(p => p.enableEmission = false);
		var pickup = Make<TriggerPakocalypse>(p => { p.pakocalypseFire = new[] { fire }; p.duration = 2; Trigger(p); });
		// A layer 8 visitor leaves the pickup and the effect untouched.
		Visit(Vector3.zero, 8);
		Run(0.1f);
		Assert.True(pickup.gameObject.activeSelf);
		Assert.False(gm.pakocalypseEffect.activeSelf);
		Visit(Vector3.zero);
		Run(0.02f);
		// The default visitor uses up the pickup, turns the effect on and starts the fire, and two
		// particle systems are found.
		Assert.False(pickup.gameObject.activeSelf);
		Assert.True(gm.pakocalypseEffect.activeSelf && fire.isPlaying && fire.enableEmission);
		Assert.Equal(2, Object.FindObjectsOfType<ParticleSystem>().Length);
		// The effect ends after its 2 s duration, and the pickup counts as one item and one
		// special.
		Run(2f);
		Assert.False(gm.pakocalypseEffect.activeSelf);
		gm.GameOver();
		Assert.Contains("ITEMS PICKED: 1\nSPECIALS FOUND: 1", general.getCurrentCarSpecs());
	}

	[Fact]
	public void AnUnlockPickupUnlocksALockedCarWithItsNameAndSoundButGivesNothingForAnUnlockedOne()
	{
		var general = General();
		var gm = Manager();
		gm.nameText = Make<Text>();
		var sfx = Make<AudioSource>();
		Make<TriggerUnlock>(u => { u.unlockSFX = sfx; Trigger(u); });
		// The layer 8 visitor unlocks nothing; the default one unlocks COUPE, shows its name for
		// less than 1.6 s and plays the sound.
		Visit(Vector3.zero, 8);
		Run(0.1f);
		Assert.False(general.isUnlocked("COUPE") || sfx.isPlaying);
		Assert.Equal("", gm.nameText.text);
		Visit(Vector3.zero);
		Run(0.1f);
		Assert.True(general.isUnlocked("COUPE"));
		Assert.Equal("COUPE UNLOCKED", gm.nameText.text);
		Assert.True(sfx.isPlaying);
		Run(1.5f);
		Assert.Equal("", gm.nameText.text);
		var again = Make<AudioSource>();
		// A second pickup for a car that is already unlocked plays no sound and shows no text.
		Make<TriggerUnlock>(u => { u.unlockSFX = again; Trigger(u); u.transform.position = new Vector3(20, 0, 0); });
		Visit(new Vector3(20, 0, 0));
		Run(0.1f);
		Assert.False(again.isPlaying);
		Assert.Equal("", gm.nameText.text);
	}

	[Fact]
	public void TheSecretAchievementIsLoggedOnceForLayer9()
	{
		Make<DebugAchievement>(a => Trigger(a));
		// Leaving and coming back logs the achievement only once.
		Assert.Empty(Logged(() => { Visit(Vector3.zero, 8); Run(0.04f); }));
		string log = Logged(() =>
		{
			var car = Visit(Vector3.zero);
			Run(0.04f);
			car.transform.position = new Vector3(50, 0, 0);
			Run(0.04f);
			car.transform.position = Vector3.zero;
			Run(0.04f);
		});
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(log, "SECRET ACHIEVEMENT: </color>bear statue"));
	}

	[Fact]
	public void VisitingAllWaypointsWithinEightSecondsEachLaunchesTheHelicopter()
	{
		var sound = Make<AudioSource>();
		var heli = Make<HelicopterCtrl>(h => h.engineSound = sound);
		var first = Make<Waypoint>(w => Trigger(w));
		var second = Make<Waypoint>(w => { Trigger(w); w.transform.position = new Vector3(50, 0, 0); });
		Make<Helipad>(p => { p.waypoints = new[] { first, second }; p.heliCtrl = heli; });
		Visit(Vector3.zero, 8);
		Run(0.1f);
		Assert.False(first.isVisited());
		var car = Visit(Vector3.zero);
		Run(0.1f);
		Assert.True(first.isVisited());
		// The first waypoint is no longer visited 8.2 s after it was entered, although the car
		// left and came back 4.1 s after entering.
		Run(4f);
		car.transform.position = new Vector3(20, 0, 0);
		Run(0.1f);
		car.transform.position = Vector3.zero;
		Run(4f);
		Assert.False(first.isVisited());
		// Reaching the second waypoint alone does not start the engine; going back to the first
		// within the time does.
		car.transform.position = new Vector3(50, 0, 0);
		Run(0.1f);
		Assert.False(sound.isPlaying);
		car.transform.position = Vector3.zero;
		Run(0.1f);
		Assert.True(sound.isPlaying);
		// The helicopter is still on the ground 1.2 s after the last visit and rising by 1.7 s.
		Run(1.1f);
		Assert.Equal(0f, heli.transform.position.y);
		Run(0.5f);
		Assert.True(heli.transform.position.y > 0f);
		// A fresh engine sound stays silent after another round of visits, so the launch happens
		// once.
		heli.engineSound = Make<AudioSource>();
		car.transform.position = new Vector3(50, 0, 0);
		Run(0.1f);
		car.transform.position = Vector3.zero;
		Run(0.1f);
		Assert.False(heli.engineSound.isPlaying);
	}

	[Fact]
	public void ACheckpointBlinksTheGodMaterialForLayer9AndEndsOnItsOwn()
	{
		var gm = Manager();
		gm.godMat = new Material(Shader.Find("Standard"));
		var rend = Make<MeshRenderer>();
		Make<CheckpointLights>(c => { c.rendi = rend; Trigger(c); });
		// A layer 8 visitor leaves the renderer on its own material.
		Visit(Vector3.zero, 8);
		Run(0.1f);
		Material own = rend.sharedMaterial;
		Assert.NotSame(gm.godMat, own);
		Visit(Vector3.zero);
		bool god = false;
		// At 0.03 s frames the blink swaps seven times, so only its last paint brings back its own.
		for (int i = 0; i < 21; i++)
		{
			EngineHost.Frame(0.03f);
			god |= rend.sharedMaterial == gm.godMat;
		}
		Assert.True(god);
		Assert.Same(own, rend.sharedMaterial);
	}

	[Fact]
	public void ABirdFliesOffWhenAColliderOnItsMaskArrivesAndGoesPastItsCeiling()
	{
		// The bird listens on layer 9 with a trigger of radius 2.
		var bird = Make<BirdFlyer>(b => { b.gameObject.AddComponent<Animation>(); b.mask = 1 << 9; Trigger(b, 2f); });
		var anim = bird.GetComponent<Animation>();
		Visit(Vector3.zero, 8);
		Run(0.1f);
		Assert.True(anim.IsPlaying("bird_idle"));
		Visit(Vector3.zero);
		Run(1f);
		// Within a second of the visitor arriving, the bird plays its fly clip and has moved.
		Assert.True(anim.IsPlaying("bird_fly"));
		Assert.NotEqual(Vector3.zero, bird.transform.position);
		// At y = 71 it is past its ceiling and switches off.
		bird.transform.position = new Vector3(0, 71, 0);
		Run(0.02f);
		Assert.False(bird.gameObject.activeSelf);
	}
}

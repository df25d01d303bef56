// The start: Unity would build these scenes from its scene files; here they are registered in code
// with the stand-in engine, which then runs frames. The game's own scripts carry the rest.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

static class Program
{
	const float FrameTime = 0.02f;

	/// <summary>
	/// Objects start inactive so fields can be set before their scripts wake; AddComponent on an
	/// inactive object waits for SetActive(true).
	/// </summary>
	static GameObject Make(string name)
	{
		var go = new GameObject(name);
		go.SetActive(false);
		return go;
	}

	static GameObject Prefab(GameObject go)
	{
		EngineHost.MakePrefab(go);
		return go;
	}

	/// <summary>
	/// Runs fixed 0.02 s frames, about 50 for Run(1f), and prints a scene change once, as seen
	/// after the frame that made it.
	/// </summary>
	static void Run(float seconds)
	{
		string scene = SceneManager.GetActiveScene().name;
		for (float t = 0; t < seconds; t += FrameTime)
		{
			EngineHost.Frame(FrameTime);
			if (SceneManager.GetActiveScene().name != scene)
			{
				scene = SceneManager.GetActiveScene().name;
				Console.WriteLine("scene loaded: " + scene);
			}
		}
	}

	static void Main()
	{
		EngineHost.RegisterScene("boot", () => Make("Boot").AddComponent<ResolutionPreset>().gameObject.SetActive(true));
		EngineHost.RegisterScene("blank", () => Make("Blank").AddComponent<BlankLoader>().gameObject.SetActive(true));
		EngineHost.RegisterScene("splash", BuildSplash);
		EngineHost.RegisterScene("game", BuildGame);

		// Printed before boot, so the line after Run shows what the boot scene changed.
		Screen.SetResolution(2560, 1440, true);
		Console.WriteLine("screen: " + Screen.width + "x" + Screen.height);
		SceneManager.LoadScene("boot");
		Run(1f);
		Console.WriteLine("resolution: " + Screen.width + "x" + Screen.height + ", stored " + PlayerPrefs.GetString("CurrentResolution"));

		// Where the menu's Play button would load the game.
		MySceneLoader.LoadLevel("game");
		Run(0.5f);

		// Instance is set when the game scene's GameManager wakes, so this must come after the Run
		// that loads that scene.
		Transform car = GameManager.Instance.getPlayerTransform();
		// Held for four half-second runs: two seconds of steering left.
		EngineHost.keys.Add(KeyCode.LeftArrow);
		for (int i = 0; i < 4; i++)
		{
			Run(0.5f);
			Console.WriteLine("car at " + car.position + ", steering " + car.GetComponent<CarCtrl>().getMySteering()
				+ ", skidding " + car.GetComponentsInChildren<SkidmarkerCS>()[0].isSkidding() + ", skid marks laid " + SkidMarks());
		}
		EngineHost.keys.Clear();
		Run(3f);
		Console.WriteLine("car at " + car.position + ", steering " + car.GetComponent<CarCtrl>().getMySteering() + ", cops live " + UnityEngine.Object.FindObjectsOfType<Runner>().Length);

		car.gameObject.SetActive(false);
		Run(0.1f);
		Console.WriteLine("game over: " + GameManager.Instance.isGameOver());
		Console.WriteLine(GeneralManager.Instance.getCurrentCarName() + " specs:\n" + GeneralManager.Instance.getCurrentCarSpecs());
	}

	static int SkidMarks()
	{
		int n = 0;
		foreach (var filter in UnityEngine.Object.FindObjectsOfType<MeshFilter>())
			if (filter.name.StartsWith("skidmark_")) n++;
		return n;
	}

	static void BuildSplash()
	{
		var managers = Make("Managers");
		managers.AddComponent<DontDestroy>();
		managers.AddComponent<GPManager>();
		managers.AddComponent<SoundManager>();
		managers.AddComponent<MainosManager>();
		var general = managers.AddComponent<GeneralManager>();
		// GeneralManager's Awake reads both arrays by the same index, so they are filled, equal in
		// length, before the object goes active.
		general.carNames = new[] { "SEDAN", "COUPE" };
		general.unlockDescriptions = new[] { "", "FIND THE COUPE ON THE MAP" };
		managers.SetActive(true);
	}

	static void BuildGame()
	{
		var smoke = Prefab(Make("SkidSmoke"));
		smoke.AddComponent<ParticleSystem>();

		var car = Make("Player");
		car.layer = 9;
		car.AddComponent<Rigidbody>().useGravity = false;
		car.AddComponent<Collider>().radius = 1f;
		var ctrl = car.AddComponent<CarCtrl>();
		car.AddComponent<PlayerScore>().myCtrl = ctrl;
		car.AddComponent<PlayerDeath>();
		var wheel = Make("Wheel");
		wheel.transform.parent = car.transform;
		wheel.AddComponent<TiltTires>().myCtrl = ctrl;
		wheel.SetActive(true);
		var marker = Make("RearWheel");
		marker.transform.parent = car.transform;
		marker.AddComponent<SkidmarkerCS>().carCtrl = ctrl;
		marker.SetActive(true);

		var manager = Make("GameManager");
		var gm = manager.AddComponent<GameManager>();
		// GameManager's Start reads player.position, so the player is set while the manager is
		// still inactive.
		gm.player = car.transform;
		gm.skidSmokePrefab = smoke.transform;
		manager.AddComponent<EditorSceneCheck>();

		var pooler = Make("SkidPooler").AddComponent<SkidPooler>();
		pooler.skidMat = new Material(Shader.Find("Unlit/Color"));
		pooler.oilPrefab = Prefab(Make("Oil"));

		var cop = Make("Cop");
		cop.layer = 10;
		cop.tag = "Enemy";
		var body = cop.AddComponent<Rigidbody>();
		body.useGravity = false;
		cop.AddComponent<Collider>().isTrigger = true;
		cop.AddComponent<Runner>().rb = body;
		cop.AddComponent<CopAI>();
		cop.AddComponent<TrackMyActivity>();
		var spawner = Make("Spawner").AddComponent<SpawnerCS>();
		spawner.enemyType = new[] { Prefab(cop) };
		spawner.maxCops = 5;

		car.SetActive(true);
		manager.SetActive(true);
		pooler.gameObject.SetActive(true);
		spawner.gameObject.SetActive(true);
	}
}

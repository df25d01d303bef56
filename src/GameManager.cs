using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Runs the round in the game scene: it starts in Start and ends once in GameOver, which records it
/// on the current car. Keeps the live enemies and the effects that the other scripts ask for.
/// </summary>
public class GameManager : MonoBehaviour
{
	public static GameManager Instance;

	public bool useEnemies = true;
	public Transform player;
	public Transform skidSmokePrefab;
	public Transform[] explosions;
	public GameObject bombPrefab;
	public Transform flashPrefab;
	public GameObject pakocalypseEffect;
	public Material godMat;
	public Texture2D[] paints;
	public Text nameText;
	public GameObject hud;
	public GameObject[] cameras;
	public float swatDelay = 30f;

	private bool gameStarted;
	private bool gameOver;
	private float startTime;
	private float nextSwat;
	private Vector3 lastPlayerPos;
	private float distance;
	private int crashes;
	private int itemsPicked;
	private bool special;
	private int cameraMode;
	private List<GameObject> enemies = new List<GameObject> ();

	void Awake ()
	{
		// Set in Awake so other scripts can reach it from their own Start.
		Instance = this;
	}

	void Start ()
	{
		gameStarted = true;
		startTime = Time.time;
		nextSwat = Time.time + swatDelay;
		lastPlayerPos = player.position;
	}

	void Update ()
	{
		// Metres driven count until the round ends.
		if (!gameStarted || gameOver) {
			return;
		}
		// Summed frame by frame, so a curving path counts its full length, not the straight-line
		// gap.
		distance += Vector3.Distance (player.position, lastPlayerPos);
		lastPlayerPos = player.position;
	}

	public bool isGameStarted ()
	{
		return gameStarted;
	}

	public bool isGameOver ()
	{
		return gameOver;
	}

	public void GameOver ()
	{
		// The round is recorded only once; later calls return here.
		if (gameOver) {
			return;
		}
		gameOver = true;
		CarData car = GeneralManager.Instance.getCurrentCarData ();
		car.UpdateData (Time.time - startTime, crashes, distance, itemsPicked, special);
		// Mileage is whole metres, truncated: 123.9 adds 123.
		car.AccumulateMileageBy ((int)distance);
		PlayerPrefs.SetInt ("FirstBootDone", 1);
	}

	public Transform getPlayerTransform ()
	{
		return player;
	}

	public Vector3 getPlayerVelocity ()
	{
		return player.GetComponent<Rigidbody> ().velocity;
	}

	/*******************************************
	 *** Enemies
	 *******************************************/

	public void AddEnemy (GameObject enemy)
	{
		if (!enemies.Contains (enemy)) {
			enemies.Add (enemy);
		}
	}

	public void RemoveEnemy (GameObject enemy)
	{
		enemies.Remove (enemy);
	}

	public void ReleaseEnemy (Transform enemy)
	{
		// The pools switch their enemies off in the round's first frame; those are no crashes.
		if (gameStarted && !gameOver && Time.time > startTime) {
			crashes++;
		}
	}

	public void KillSurroundings (Vector3 pos, float radius, string enemyTag, LayerMask mask)
	{
		foreach (GameObject enemy in EnemiesNear (pos, radius, mask)) {
			if (enemy.CompareTag (enemyTag)) {
				enemy.SetActive (false);
			}
		}
	}

	public void ExplosionForce (Vector3 pos, float radius, float force, LayerMask mask)
	{
		foreach (GameObject enemy in EnemiesNear (pos, radius, mask)) {
			Rigidbody rb = enemy.GetComponent<Rigidbody> ();
			if (rb) {
				rb.AddExplosionForce (force, pos, radius, 0f, ForceMode.Impulse);
			}
		}
	}

	private List<GameObject> EnemiesNear (Vector3 pos, float radius, LayerMask mask)
	{
		// Reads as (1 << layer) & mask, since << binds tighter: layer 10 tests bit 1024. FindAll
		// returns a new list, so callers may switch enemies off while looping.
		return enemies.FindAll (e => (1 << e.layer & mask) != 0 && Vector3.Distance (e.transform.position, pos) <= radius);
	}

	public bool CallSwat ()
	{
		// Stays true from nextSwat until ScheduleNextSwat moves it swatDelay further on.
		return Time.time >= nextSwat;
	}

	public void ScheduleNextSwat ()
	{
		nextSwat = Time.time + swatDelay;
	}

	/*******************************************
	 *** Effects
	 *******************************************/

	public void Explode (int type, Vector3 pos)
	{
		Instantiate (explosions [type], pos, Quaternion.identity);
	}

	public void Bomb (Vector3 pos)
	{
		Instantiate (bombPrefab, pos, Quaternion.identity);
	}

	public void Flash (Vector3 pos)
	{
		Instantiate (flashPrefab, pos, Quaternion.identity);
		// Each flash counts as one item picked in the round's record.
		itemsPicked++;
	}

	public void setPakocalypse (bool on)
	{
		if (pakocalypseEffect) {
			pakocalypseEffect.SetActive (on);
		}
	}

	public void PerformPakocalypse (float seconds)
	{
		special = true;
		setPakocalypse (true);
		// Called by name, so renaming EndPakocalypse stops the effect from ending. An earlier
		// call's timer can end a later, longer one.
		Invoke ("EndPakocalypse", seconds);
	}

	private void EndPakocalypse ()
	{
		setPakocalypse (false);
	}

	public void NameTimer (string text, float seconds)
	{
		nameText.text = text;
		Invoke ("ClearName", seconds);
	}

	private void ClearName ()
	{
		nameText.text = string.Empty;
	}

	public Material getGodMat ()
	{
		return godMat;
	}

	public Texture2D getRandomPaint ()
	{
		// paints must not be empty: Range(0, 0) gives 0 and the index throws.
		return paints [Random.Range (0, paints.Length)];
	}

	public void GhostBirth ()
	{
		special = true;
	}

	public void UfoCrash ()
	{
		crashes++;
	}

	public void ToggleHUD ()
	{
		hud.SetActive (!hud.activeSelf);
	}

	public void ToggleCameraMode ()
	{
		// cameras must not be empty, as % 0 throws; with three cameras it cycles 0, 1, 2, 0.
		cameraMode = (cameraMode + 1) % cameras.Length;
		for (int i = 0; i < cameras.Length; i++) {
			cameras [i].SetActive (i == cameraMode);
		}
	}
}

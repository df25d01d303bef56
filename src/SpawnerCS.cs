/*
 * Fills a pool of maxCops inactive copies of the first enemyType prefab and shuffles it. Every
 * half second, while the game is started and not over, it places one inactive copy at a random
 * point 90 units from the player. Spawning pauses once every pooled copy is active and resumes as
 * copies are deactivated. activeEnemyCount counts the active copies and keeps the highest count
 * seen in mostEnemies.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpawnerCS : MonoBehaviour
{
		public GameObject[] enemyType;
		public Transform player;
		[SerializeField] private List<GameObject> mediumCops;
		private int mostEnemies;
		private float delay = 0.5f;
		public int maxCops = 15;
		public bool lookAtPlayer = true;


		// Use this for initialization
		void Start ()
		{
				if (!GameManager.Instance.useEnemies)
				{//enemy manager if one exists
						Destroy (this);
				}

				mediumCops = new List<GameObject> ();
				for (int c = 0; c < maxCops; ++c) { //add to the enemy car pool

						GameObject medium = Instantiate (enemyType [0]);
						medium.SetActive (false);
						medium.name = "ENEMY_" + c;
						mediumCops.Add (medium);
				}


				//shuffle it
				for (int i = 0; i < mediumCops.Count; i++) {

						var temp = mediumCops [i];

						// Fisher–Yates swap: index i trades places with a random index from i up
						// to the end. This way the linear search in GetPooledObject hands out
						// copies in random order.
						int randomIndex = UnityEngine.Random.Range (i, mediumCops.Count);

						mediumCops [i] = mediumCops [randomIndex];

						mediumCops [randomIndex] = temp;
				}


				InvokeRepeating ("StartSpawning", delay, delay);
		}


		void StartSpawning ()
		{
				if (GameManager.Instance.isGameOver () || !GameManager.Instance.isGameStarted ())
						return;

				if (!player)

						player = GameManager.Instance.getPlayerTransform ();
				CircleSpawn ();
		}


		/// <summary>
		/// spawns a unit at a random point on a circle around the player
		/// </summary>
		void CircleSpawn ()
		{


				// Normalizing a point from inside the unit circle moves it onto the circle's edge,
				// and it is then scaled to 90 units in the XZ plane.
				Vector2 rand2D = UnityEngine.Random.insideUnitCircle.normalized * 90;
				Vector3 randPos = new Vector3 (rand2D.x, 0, rand2D.y);
				Vector3 enemyPos = player.position + randPos;
				Vector3 dir = player.position - enemyPos;

				var enemy = GetPooledObject ();
				if (enemy == null)
						return;

				enemy.transform.position = enemyPos;
				 if(lookAtPlayer)
						enemy.transform.rotation = Quaternion.LookRotation (dir, transform.up);

				enemy.SetActive (true);
		}




		/// <summary>
		/// /get an inactive gameobject
		/// </summary>
		/// <returns>The pooled object.</returns>
		public GameObject GetPooledObject ()
		{
				//find inactives
				for (int i = 0; i < mediumCops.Count; i++) {
						if (!mediumCops [i].activeInHierarchy) {
								if (mediumCops [i].GetComponent<Rigidbody> ()) {
										Rigidbody rb = mediumCops [i].GetComponent<Rigidbody> ();
										rb.isKinematic = true;
										rb.isKinematic = false;

								}
								return mediumCops [i];
						}
				}
				return null;
		}


		/// <summary>
		/// List of live cops
		/// </summary>
		/// <returns></returns>
		int activeEnemyCount ()
		{
				int retCount = 0;
				for (int i = 0; i < mediumCops.Count; ++i) {
						if (mediumCops [i].activeInHierarchy) {
							
								retCount++;
						}
				}



				// mostEnemies only ever grows, so it holds the peak number of copies active at one
				// time.
				if (retCount > mostEnemies)
						mostEnemies = retCount;
				return retCount;
		}





}

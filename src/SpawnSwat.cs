/*
 * Keeps a fixed pool of maxCops inactive enemy copies. Once per second it places one near the
 * player, but only while the game is running and GameManager.CallSwat allows it. PlayerVeloSpawn
 * puts the unit radius units ahead along the player's horizontal velocity, facing back toward the
 * player, and falls back to CircleSpawn when there is no velocity. Each successful placement calls
 * ScheduleNextSwat. When the pool has no inactive object, nothing spawns and nothing is scheduled.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpawnSwat : MonoBehaviour 
{
    public GameObject enemyPrefab;
    private Transform player;
    [SerializeField] private List<GameObject> swatList;
    private int radius = 90;
    private float delay=1f;
    public int maxCops=1;
    public bool lookAtPlayer=true;


        // Use this for initialization
        void Start()
    {
        if (!GameManager.Instance.useEnemies)
        {
            // Destroy takes effect at the end of the frame, so the rest of Start still runs after
            // this call.
            Destroy(this);
        }

        swatList = new List<GameObject>();
        for (int c = 0; c < maxCops; ++c)
        {//add to the enemy car pool
            GameObject enemy = Instantiate(enemyPrefab);
            enemy.SetActive(false);
            enemy.name = "SWAT_" + c;
            swatList.Add(enemy);
        }
        // The first call comes after delay seconds and then repeats every delay seconds, which is
        // one second here.
        InvokeRepeating("StartSpawning", delay, delay);
    }


    void StartSpawning()
    {
        if (GameManager.Instance.isGameOver() || !GameManager.Instance.CallSwat()) {
            return;
        }

        if (!player) {
            // The player transform is fetched on the first allowed tick and cached after that.
            player = GameManager.Instance.getPlayerTransform();
        }

        PlayerVeloSpawn();
    }


    /// <summary>
    /// spawns a unit at a random point on a circle around the player
    /// </summary>
    void CircleSpawn()
    {


        Vector2 rand2D = Random.insideUnitCircle.normalized * radius;
        Vector3 randPos = new Vector3(rand2D.x, 0, rand2D.y);
        Vector3 enemyPos = player.position + randPos;
        Vector3 dir = player.position - enemyPos;
        var enemy = GetPooledObject();

        if (enemy == null) {
            return;
        }

        enemy.transform.position = enemyPos;
        if (lookAtPlayer)
        {
            enemy.transform.rotation = Quaternion.LookRotation(dir, Vector3.up);
        }

        enemy.SetActive(true);

        GameManager.Instance.ScheduleNextSwat();
    }


    void PlayerVeloSpawn()
    {
        // The offset is radius 90 along the normalized velocity, so a player moving along +x gets
        // the unit at player + (90, 0, 0). Because y is zeroed after scaling, any vertical motion
        // shortens the horizontal offset.
        Vector3 randPos = GameManager.Instance.getPlayerVelocity().normalized * radius;
        randPos.y = 0;
        // A player standing still has no heading, so the unit goes on the circle around them.
        if (randPos == Vector3.zero) {
            CircleSpawn();
            return;
        }

        Vector3 enemyPos = player.position+randPos;
        // This is the reverse of the offset, so the unit faces the player.
        Vector3 dir = -randPos;

        var enemy=GetPooledObject();

        if(enemy==null){
            return;
        }

        enemy.transform.position = enemyPos;

        if (lookAtPlayer)
        {
            enemy.transform.rotation = Quaternion.LookRotation(dir, Vector3.up);
        }
        enemy.SetActive(true);

        GameManager.Instance.ScheduleNextSwat();
    }



    public GameObject GetPooledObject()
    {
        //find inactives
        for (int i = 0; i < swatList.Count; i++)
        {
            if (!swatList[i].activeInHierarchy)
            {
                if (swatList[i].GetComponent<Rigidbody>())
                {
                    Rigidbody rb = swatList[i].GetComponent<Rigidbody>();
                    rb.isKinematic = true;
                    rb.isKinematic = false;

                }
                // The search is linear, so the earliest inactive entry in the list is always
                // handed out first.
                return swatList[i];
            }
        }
        return null;
    }

}

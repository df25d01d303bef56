/*
 * Moves an object that first sits parked far below the scene, then reappears 90 units to the
 * player's right and drifts toward the player. Start and Hide set the wake-up time, and Reset
 * unhides the object and restarts both timers. After lifespan seconds, or once the game is over,
 * goAway aims it at a point 999 units along world forward from the player instead.
 */
using UnityEngine;

public class Tornado : MonoBehaviour {
	public Transform target;
	public float radius = 5.0f;
	public float power = -3.0f;
	public float speed = 4.0f;
	float offsetRight = 1.0f;
	float offsetForward = -4.0f;
	public float slowness = 0.64f;
	bool goAway;
	Vector3 targetDir = Vector3.forward;
	Vector3 curVel = Vector3.forward;
	float endTime=15.0f;
	float nextTime;
	int stormRate=41; //tornado spawning
	int lifespan=11; //siivuuniaika
	bool hidden = true;
	public int hiddenDelay=55; //kauanko ujona odotteleepi

	void Start(){
		target = GameManager.Instance.getPlayerTransform ();
		endTime = Time.time + lifespan;
		// Hide overwrites this at once, so the first appearance comes hiddenDelay seconds after
		// Start (55 by default).
		nextTime = Time.time + stormRate;
		Hide ();
	}
	void Hide(){	//vakoilemasta
		nextTime = Time.time + hiddenDelay;
		hidden = true;
		goAway = true;
		transform.position = -Vector3.up*999.0f;
	}
	void Update(){
		if (Time.time > endTime || GameManager.Instance.isGameOver ()) {
			goAway = true;
		}

		if (Time.time > nextTime) {
			Reset ();
		}

		if (hidden)
			return;

		Move ();
	}
	void Reset(){ //vakoilu on ohi RUN FORREST RUN
		hidden = false;
		goAway = false;
		endTime = Time.time + lifespan;
		nextTime = Time.time + stormRate;
		//spawnaus
		transform.position = GameManager.Instance.getPlayerTransform().position+GameManager.Instance.getPlayerTransform().right*90.0f;
	}



	void Move(){ //define speed
		target = GameManager.Instance.getPlayerTransform ();
		//forward
		Vector3 targetPos = target.position;

		if (goAway) {
			targetPos += Vector3.forward*999.0f;
		}


		targetDir = (targetPos - transform.position).normalized;
		//move in the middle of target/tornado
		curVel = Vector3.Lerp(curVel, targetDir,slowness*Time.deltaTime);
		//move 
		transform.Translate (curVel * speed * Time.deltaTime, Space.World);

	}


}

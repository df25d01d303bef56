/*
 * Each frame, checks whether all assigned waypoints report visited; once they do, it resets them,
 * counts a loop, and calls the helicopter's Ignite, then Fly 1.3 seconds later. After that allDone
 * stays true, so Update stops checking.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Helipad : MonoBehaviour {
	private int totalWaypoints = 3;


	private int wayPointsDone;
	private int loopsDone;
	public Waypoint[] waypoints;
	private bool allDone = false;

	public HelicopterCtrl heliCtrl;

	// Use this for initialization
	void Start () {
		allDone = false;
		wayPointsDone = 0;
		loopsDone = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if (allDone) {
			return;
		}
		int done = 0;
		foreach (Waypoint w in waypoints) {
			if (w.isVisited ()) {
				done++;
			}
		}
		// With an empty waypoints array, done is 0 and 0 >= 0, so the loop completes on the first
		// frame.
		if (done >= waypoints.Length) {
			LoopDone ();
		}
	}

	public void LoopDone() {
		allDone = true;
		wayPointsDone = 0;
		loopsDone ++;
		ResetPoints ();
		StartCoroutine (Tehoste ());
	}

	void ResetPoints () {
		foreach (Waypoint w in waypoints) {
			w.Reset ();
		}
	}

	IEnumerator Tehoste () {
		heliCtrl.Ignite ();
		yield return new WaitForSeconds (1.3f);
		heliCtrl.Fly ();
	}
}

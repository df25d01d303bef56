/*
 * After SetTarget, snaps this object onto the target every frame for 0.8 seconds, stopping early
 * if the target is missing or inactive.
 */
using UnityEngine;

public class SimpleFollower : MonoBehaviour {
    private Transform me;
    private Transform target;
    private float timer = 0;
    private Vector3 myLastPos;
    private float lifespan = 0.8f;

    public void SetTarget(Transform wantedTarget) {
        target = wantedTarget;
        myLastPos = target.position;
        timer = Time.time + lifespan;
    }
    // Use this for initialization
    void Start () {
        me = transform;
    }
	
	// Update is called once per frame
	void Update () {
        if (target == null || target.gameObject.activeInHierarchy == false || Time.time > timer) {
            return;
        }
        // Follows only while the target lies within 5 units (squared 25) of the last stored
        // position, so larger jumps are ignored.
        if ((myLastPos - target.position).sqrMagnitude < 25) {
            me.position = target.position;
        }        
        myLastPos = me.position;
	}
}

/*
 * Keeps a bird idle until a collider on a masked layer enters its trigger, then flies it toward
 * random points that are re-picked every 0–1 second. Update does nothing until that trigger sets
 * the flag. While flying, each pick resets the wing animation to a fast flap that eases back
 * toward normal speed. The bird's speed swings between 4 and 6. Once it climbs above a ceiling
 * measured from where it started, it is deactivated.
 */
using UnityEngine;

public class BirdFlyer : MonoBehaviour {
	private Vector3 targetPosition;
    private string idleAnim = "bird_idle"; //animation name :)
    private string flyAnim = "bird_fly";
    private float MaxWaitTime = 1f; //the bird changes direction once update, which happens every 0-1 second
    private float RandomPositionXRange = 15f;
    private float RandomPositionYRange = 3f;
    private float RandomPositionZRange = 15f;
    private float RotSpeed = 1f;
    private float MoveSpeed = 4f;
    private float AnimSpeed = 2.8f;
    private bool fly;
	private Animation anim;
    private int ceiling = 70;

    public LayerMask mask = -1;
	
	void Awake () {
        fly = false;
        anim = GetComponent<Animation>();
        anim.Play(idleAnim);
        anim[flyAnim].speed = AnimSpeed;
        // The ceiling becomes relative to the start height: a bird at y = 12.3 gets 70 + 13 = 83.
        ceiling += (int)Mathf.Ceil(transform.position.y);
	}

    private float nextBrain;
	// Update is called once per frame
	void Update () {
        if (!fly)
            return;

        BirdBrain();

        // Each new target sets AnimSpeed to 2, and this eases it toward 1. The 1.05 cutoff stops
        // the easing before it reaches 1, since a lerp would only creep closer forever.
        if (AnimSpeed > 1.05f)
            AnimSpeed = Mathf.Lerp(AnimSpeed, 1f, Time.deltaTime * 1.6f);
		anim[flyAnim].speed = AnimSpeed;

        // PingPong swings between 0 and 2 over time, so speed cycles from 4 to 6 and back.
        MoveSpeed = Mathf.PingPong(Time.time, 2f) + 4f;
		transform.Translate(transform.forward * Time.deltaTime * MoveSpeed, Space.World);
		
		Quaternion targetRotation = Quaternion.LookRotation (targetPosition - transform.position);
        transform.rotation = Quaternion.Slerp (transform.rotation, targetRotation, RotSpeed * Time.deltaTime);

        if (transform.position.y > ceiling)
            gameObject.SetActive(false);
	}

    private void BirdBrain()
    {
        if (Time.time <= nextBrain)
            return;

        Vector3 dir = Vector3.zero;
        dir.x = (Random.value * 2f - 1f) * RandomPositionXRange;
        // Vertical offset is only upward, 0 to 9 units, so the bird tends to climb until it passes
        // the ceiling.
        dir.y = Random.value * 3f * RandomPositionYRange;
        dir.z = (Random.value * 2f - 1f) * RandomPositionZRange;

        targetPosition = transform.position + dir;

        AnimSpeed = 2f;
        nextBrain = Time.time + Random.value * MaxWaitTime;
    }
	
    private void OnTriggerEnter(Collider other)
    {
        if (fly)
            return;
        // Shifts 1 by the collider's layer number to make a bit, then tests that bit against the
        // mask. The default mask of -1 accepts every layer.
        if ((1 << other.gameObject.layer & mask) != 0)
        {
            //fly away :)
            MyDebug.Log("bird hit by " + other.gameObject.name);
            anim.Play(flyAnim);
            fly = true;
        }
    }
}

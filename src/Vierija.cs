/*
 * Moves this object each frame along its starting forward direction, nudged slightly right, at
 * speed units per second. Meanwhile child spins around its own right axis.
 */
using UnityEngine;

public class Vierija : MonoBehaviour {
    public Transform child;
    public float speed = 9.0f;
    public float rollSpeed = 1.5f;
	private float heightPosFix = 1.4f;
	
	private Vector3 myDir = Vector3.forward;

    // Use this for initialization
    void Start () {
    	heightPosFix = transform.localScale.y/2.0f*0.95f;
        myDir = transform.forward + (transform.right * 0.05f);
    }
    
    // Update is called once per frame
    void Update () {
    	transform.Translate(myDir * speed * Time.deltaTime, Space.World);
    
        // The roll is applied per frame without Time.deltaTime.
        child.Rotate(child.right*rollSpeed,Space.World);
    }
}

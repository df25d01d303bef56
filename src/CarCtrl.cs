using UnityEngine;

/// <summary>
/// The player's car: steers by the arrow keys or a press on either half of the screen, and drives
/// forward through its Rigidbody. It skids while it turns.
/// </summary>
[RequireComponent(typeof(Rigidbody))]
public class CarCtrl : MonoBehaviour {
	public float speed = 20f;
	public float boostSpeed = 30f;
	public float boostTime = 0.5f;
	public float turnSpeed = 120f;
	public bool skid;

	private Rigidbody rb;
	private float boostEnds;

	void Awake () {
		rb = GetComponent<Rigidbody>();
	}

	void Update () {
		int steering = getMySteering();
		skid = steering != 0;
		transform.Rotate(new Vector3(0, steering * turnSpeed * Time.deltaTime, 0));

		float currentSpeed = (Time.time < boostEnds) ? boostSpeed : speed;
		Vector3 velocity = transform.forward * currentSpeed;
		velocity.y = rb.velocity.y;
		rb.velocity = velocity;
	}

	/// <summary>
	/// -1 for left, 1 for right, 0 straight on.
	/// </summary>
	public int getMySteering () {
		if (Input.GetKey(KeyCode.LeftArrow))
			return -1;
		if (Input.GetKey(KeyCode.RightArrow))
			return 1;
		if (Input.GetMouseButton(0))
			return (Input.mousePosition.x < Screen.width / 2f) ? -1 : 1;
		return 0;
	}

	public void Boost () {
		boostEnds = Time.time + boostTime;
	}
}

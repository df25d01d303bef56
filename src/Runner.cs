/*
 * Chases the player on the ground plane. Once the game has started and until game over, each frame
 * it turns smoothly toward the player's current position and moves forward at speed. The target is
 * read again from GameManager every frame, so the OnEnable lookup only sets a starting value.
 */
using UnityEngine;

public class Runner : MonoBehaviour {
    public Rigidbody rb;
    public Transform target;
    private Vector3 targetDir = Vector3.forward;
    public float speed = 6.0f;
    Vector3 wantedEuler;
    float lastTurnValue = 0;
    float rotSpeed = 30;

    private void OnEnable() {
        if (GameManager.Instance != null) {
            target = GameManager.Instance.getPlayerTransform();
        }        
    }

    void Update () {
        if (GameManager.Instance.isGameOver()) {
            return;
        }
        if (GameManager.Instance.isGameStarted() == false) {
            return;
        }
        Move();
    }

    void Move () {
        target = GameManager.Instance.getPlayerTransform();
        Vector3 lookAtMe = target.position;
        targetDir = (lookAtMe - transform.position).normalized;
        Quaternion targetRot = Quaternion.LookRotation(targetDir);
        wantedEuler = targetRot.eulerAngles;
        // Zeroing pitch and roll keeps the runner upright even when the player is higher or lower
        // than it.
        wantedEuler.x = 0;
        wantedEuler.z = 0;
        targetRot = Quaternion.Euler(wantedEuler);
        // With rotSpeed 30, the turn closes about half the remaining angle per frame at 60 fps.
        transform.rotation = Quaternion.Slerp(transform.rotation, targetRot, Time.deltaTime * rotSpeed);
        lastTurnValue = transform.localEulerAngles.y;
        transform.localEulerAngles = new Vector3(0, lastTurnValue, 0);
        transform.Translate(transform.forward * speed * Time.deltaTime, Space.World);
    }
}

/*
 * Moves the object once, on Awake, to a random point on a circle of the given radius around origo
 * in the XZ plane.
 */
using UnityEngine;

public class PlaceOnCircle : MonoBehaviour {
    public Vector3 origo = Vector3.zero;
    public int radius = 90;
    private void Awake() {
        Vector2 pointOnUnitCircle = Random.insideUnitCircle.normalized * radius;
        Vector3 spawnPos = origo + new Vector3(pointOnUnitCircle.x, 0, pointOnUnitCircle.y);
        transform.position = spawnPos;
    }
}

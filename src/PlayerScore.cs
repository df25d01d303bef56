/*
 * While colliders stay in this trigger, layer 10 objects make myCtrl boost and layer 13 objects
 * are drawn toward this object; layer 10 objects leaving get Sladitus called on their CopAI.
 */
using UnityEngine;

public class PlayerScore : MonoBehaviour {
    public CarCtrl myCtrl;
    private void OnTriggerStay(Collider other) {
        if (other.gameObject.layer == 10) {
            myCtrl.Boost();
        } else if (other.gameObject.layer == 13) {
            Vector3 dir = (transform.position - other.transform.position).normalized;
            // The direction points from the other object to this one, so it moves closer at 30
            // units per second regardless of frame rate.
            other.transform.Translate(dir * Time.deltaTime * 30, Space.World);
        }
    }
    private void OnTriggerExit(Collider other) {
        if (other.gameObject.layer == 10) {
            other.gameObject.GetComponent<CopAI>().Sladitus();
        }
    }
}

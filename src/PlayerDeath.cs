/*
 * Triggers game over whenever this object is disabled, unless DisableMe was called beforehand to
 * switch that off.
 */
using UnityEngine;

public class PlayerDeath : MonoBehaviour {
    private bool leadsToGameover = true;

    public void DisableMe() {
        leadsToGameover = false;
    }
    private void OnDisable() {
        if (leadsToGameover) {
            if (GameManager.Instance != null) {
                GameManager.Instance.GameOver();
            }            
        }
    }
}

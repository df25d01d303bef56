/*
 * On each enable, sets the renderer's main texture to one picked by GameManager, and does nothing
 * if the object has no Renderer.
 */
using UnityEngine;

public class RandomPaint : MonoBehaviour {
    public Renderer rendi;
    private void OnEnable() {
        if (GetComponent<Renderer>() == null) {
            return;
        } else {
            if (!rendi) {
                rendi = GetComponent<Renderer>();
            }
            rendi.material.mainTexture = GameManager.Instance.getRandomPaint();
        }
    }
}

/*
 * Jitters the object's local position around where it sat at Awake for a limited time. The ShakeMe
 * overloads set the amplitude and duration, capping amplitude at 10. Update counts the duration
 * down on unscaled time, so a shake also runs while timescale is zero. When time runs out, or
 * there is no GameManager, or the game is over, the object snaps back.
 */
using UnityEngine;

public class Shake : MonoBehaviour {
    private Vector3 originalPos;
    public bool autoShake;
    public float duration = 0.4f;
    private float initDuration = 0.4f;
    public float amplitude = 0.2f;
    private float initAmplitude = 0.2f;
    private float maxAmplitude = 10.0f;
    public float decreaseFactor = 2.0f;

    private void Awake () {
        originalPos = transform.localPosition;
        initDuration = duration;
        initAmplitude = amplitude;
        // Inspector values become the defaults for ShakeMe(), and duration is cleared so nothing
        // shakes until asked.
        duration = 0;
        if (autoShake) {
            ShakeMe();
        }
    }
    void Update () {
        Shaking();
    }
    public void ShakeMe () {
        amplitude = initAmplitude;
        duration = initDuration;
    }
    public void ShakeMe (int power) {
        // Integer division applies here: power 25 adds 2, and any power under 10 adds nothing.
        amplitude = initAmplitude + power / 10;
        if (amplitude > maxAmplitude) {
            amplitude = maxAmplitude;
        }
        duration = initDuration;
    }
    public void ShakeMe (float presetPower, float presetDuration) {
        amplitude = presetPower;
        if (amplitude > maxAmplitude) {
            amplitude = maxAmplitude;
        }
        duration = presetDuration;
    }

    void Shaking () {
        if (duration > 0 && GameManager.Instance != null && GameManager.Instance.isGameOver() == false) {
            transform.localPosition = originalPos + Random.insideUnitSphere * amplitude;
            // With decreaseFactor 2, a 0.4 duration lasts 0.2 seconds.
            duration -= Time.unscaledDeltaTime * decreaseFactor;
        }
        else {
            duration = 0f;
            transform.localPosition = originalPos;
        }
    }
}

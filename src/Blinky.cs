using UnityEngine;

/// <summary>
/// Flashes a renderer on and off while enabled, with shown phases twice as long as hidden ones.
/// SwitchOn(false) stops the flashing and leaves the mesh visible.
/// </summary>
public class Blinky : MonoBehaviour {

    private float lastBlink;
    private float setBlinkRate = 0.14f;
    private float blinkRate = 0.14f;
    private bool renderOn = true;
    private bool disabled;
    public Renderer visibleMesh;

    public void SwitchOn(bool status)
    {
        disabled = !status;
    }

    void OnEnable()
    {
        // Every enable starts with the mesh hidden, so the first visible flash comes after the
        // short phase.
        Blink(false);
    }
	
	// Update is called once per frame
	void Update () {
        if (disabled)
        {
            if (!renderOn)
            {
                Blink(true);
            }
            return;
        }
        // The wait depends on the phase just set: the mesh stays visible 0.14 s, then hidden 0.07
        // s.
        if (Time.time > blinkRate + lastBlink )
        {
            if (renderOn)
                Blink(false);
            else
                Blink(true);
            lastBlink = Time.time;
        }
	}

    void Blink(bool state)
    {
        visibleMesh.enabled = state;
        renderOn = state;
        if (renderOn)
            blinkRate = setBlinkRate;
        else
            blinkRate = setBlinkRate / 2f;
    }
}

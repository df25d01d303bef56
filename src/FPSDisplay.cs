/*
 * Draws a cyan frame-time and frame-rate label at the top left, using a smoothed unscaled frame
 * time.
 */
using UnityEngine;

public class FPSDisplay : MonoBehaviour
{
    float deltaTime;

    void Update()
    {
        // Moves the average a tenth of the way toward the latest frame time each frame.
        deltaTime += (Time.unscaledDeltaTime - deltaTime) * 0.1f;
    }

    void OnGUI()
    {
        int w = Screen.width, h = Screen.height;

        GUIStyle style = new GUIStyle();

        // Label height and font size are two percent of screen height, truncated by integer
        // division.
        Rect rect = new Rect(10, 0, w, h * 2 / 100);
        style.alignment = TextAnchor.UpperLeft;
        style.fontSize = h * 2 / 100;
        style.normal.textColor = Color.cyan;
        float msec = deltaTime * 1000.0f;
        // Infinity while deltaTime is still zero; the division does not throw.
        float fps = 1.0f / deltaTime;
        string text = string.Format("{0:0.0} ms ({1:0.} fps)", msec, fps);
        GUI.Label(rect, text, style);
    }
}

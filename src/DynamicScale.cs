/*
 * Each frame, sets a RectTransform's size to its size at Awake, or to a larger one when
 * GeneralManager reports landscape.
 */
using UnityEngine;

public class DynamicScale : MonoBehaviour
{
    public RectTransform me;

    private Vector2 origScale = new Vector2(16, 16);
    private Vector2 altScale = new Vector2(28, 28);

    // Use this for initialization
    void Awake()
    {
        origScale = me.sizeDelta;

        // Scales by 1.778 and truncates: 16x16 becomes 28x28.
        altScale = new Vector2((int)(origScale.x * 1.778f), (int)(origScale.y * 1.778f));
    }

    void Start()
    {
        me.sizeDelta = origScale;
    }

    // Update is called once per frame
    void Update()
    {
        if (GeneralManager.Instance.isPortrait())
            me.sizeDelta = origScale;
        else
            me.sizeDelta = altScale;
    }
}

/*
 * Switches a RectTransform's size and a Text's font size between their original values and smaller
 * ones for portrait screens. Awake records the originals and derives the small set by dividing by
 * 1.778. Start applies the small set, and Update then picks a set each frame from GeneralManager's
 * portrait check. Either reference may be left unassigned, and its part is then skipped.
 */
using UnityEngine;
using UnityEngine.UI;

public class PortraitScale : MonoBehaviour {
    public RectTransform me;
    public Text myText;
    private bool transformEnabled = false;
    private bool textEnabled = false;

    /// <summary>
    /// These defaults only matter when the matching reference is unassigned; Awake overwrites them
    /// otherwise.
    /// </summary>
    private int origFontSize = 40;
    private int altFontSize = 22;
    private Vector2 origScale = new Vector2(128, 48);
    private Vector2 altScale = new Vector2(72, 27);

    void Awake () {
        if (me != null) {
            transformEnabled = true;
        }
        if (myText != null) {
            textEnabled = true;
        }
        if (transformEnabled) {
            origScale = me.sizeDelta;
            // Example: a 128 by 48 size becomes 71 by 26 after truncation to whole numbers.
            altScale = new Vector2((int)(origScale.x / 1.778f), (int)(origScale.y / 1.778f));
        }
        if (textEnabled) {
            origFontSize = myText.fontSize;
            // Example: font size 40 becomes 22.
            altFontSize = (int)(origFontSize / 1.778f);
        }
    }	

    void Start () {
        if (transformEnabled) {
            me.sizeDelta = altScale;
        }
        if (textEnabled) {
            myText.fontSize = altFontSize;
        }
    }

    private void Update () {
        if (GeneralManager.Instance.isPortrait()) {
            if (transformEnabled) {
                me.sizeDelta = altScale;
            }
            if (textEnabled) {
                myText.fontSize = altFontSize;
            }            
        } else {
            if (transformEnabled) {
                me.sizeDelta = origScale;
            }
            if (textEnabled) {
                myText.fontSize = origFontSize;
            }            
        }        
    }
}

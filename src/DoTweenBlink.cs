using UnityEngine;
using DG.Tweening;

public class DoTweenBlink : MonoBehaviour
{
    public Ease		myEase;
    public LoopType myLoop;
    public Renderer rendi;

    float		    initValue = 1.0f;
    float		    currentValue	   = 1.0f;
    public float	duration	   = 1.0f;

    float		    endValue	   = 3.0f;
    public float	treshold	   = 0.1f;

    bool highPhase;
    public bool negative;

    // Use this for initialization
    void Start()
    {
        // Keeps the threshold between 0.1 and duration minus 0.1, so both switch points stay
        // reachable.
        if (treshold < 0.1f)
            treshold = 0.1f;
        else if (treshold >= duration)
            treshold = duration - 0.1f;

        initValue = currentValue;
        DOTween.Init(false, true, LogBehaviour.ErrorsOnly);
        // Tweens currentValue from 1 to 3 forever; the loop type decides whether it runs back or
        // restarts.
        DOTween.To(() => currentValue,
                   x => currentValue = x,
                   endValue,
                   duration)
               .SetEase(myEase)
               .SetLoops(-1, myLoop);
    }

    // Update is called once per frame
    void Update()
    {
        // Between the two thresholds the flag keeps its last value, so the renderer does not
        // flicker at a single boundary.
        if (currentValue > endValue - treshold)
            highPhase = true;
        else if (currentValue < initValue + treshold)
            highPhase = false;

        // With negative off, the renderer shows while the flag is false.
        rendi.enabled = highPhase == negative;
    }
}

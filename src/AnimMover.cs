using UnityEngine;
using DG.Tweening;

public class AnimMover : MonoBehaviour {
	public Vector3 moveBy = Vector3.up;
	public float duration = 2.0f;
	public Ease myEase;
	public LoopType myLoop = LoopType.Yoyo;

	private float progress;

	// Started in Start, so a duration changed in Awake counts.
	void Start ()
	{
		Vector3 startPos = transform.localPosition;
		DOTween.Init(false,true,LogBehaviour.ErrorsOnly);
		// Loops forever (-1); Yoyo carries the object from startPos to startPos + moveBy and back,
		// duration each way.
		DOTween.To(() => progress,
		           x => { progress = x; transform.localPosition = startPos + moveBy * x; },
		           1f,
		           duration)
		       .SetEase(myEase)
		       .SetLoops(-1,myLoop);
	}
}

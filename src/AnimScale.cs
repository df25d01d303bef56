/*
 * Tweens this transform's uniform scale to skaalaus over duration seconds, looping endlessly.
 */
using UnityEngine;
using DG.Tweening;

public class AnimScale : MonoBehaviour {
	public float duration = 2.0f;
	public float skaalaus = 1.2f;
	public Ease myEase;
	public LoopType myLoop;
	
	// Use this for initialization
	void Start ()
	{
		DOTween.Init(false,true,LogBehaviour.ErrorsOnly);
		// SetUpdate(true) keeps the tween running even when the time scale is zero.
		transform.DOScale(skaalaus, duration).SetEase(myEase).SetLoops(-1,myLoop).SetUpdate(true);
	}
}

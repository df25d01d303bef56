using UnityEngine;
using DG.Tweening;

public class AnimRotator : MonoBehaviour {
	public Vector3 axis = Vector3.up;
	public float angle = 360f;
	public float duration = 4.0f;
	public Ease myEase = Ease.Linear;
	public LoopType myLoop;

	private float startAngle;
	private float progress;

	/// <summary>
	/// Shifts the starting angle by offset degrees.
	/// </summary>
	public void Randomize (float offset)
	{
		startAngle += offset;
	}

	// Started in Start, so changes made in Awake count.
	void Start ()
	{
		Quaternion startRot = transform.localRotation * Quaternion.Euler(axis * startAngle);
		DOTween.Init(false,true,LogBehaviour.ErrorsOnly);
		DOTween.To(() => progress,
		           x => { progress = x; transform.localRotation = startRot * Quaternion.Euler(axis * (angle * x)); },
		           1f,
		           duration)
		       .SetEase(myEase)
		       .SetLoops(-1,myLoop);
	}
}

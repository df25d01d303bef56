/*
 * Tweens this object's material color from startColor to toColor over duration seconds, looping
 * endlessly with the chosen ease and loop type.
 */
using UnityEngine;
using DG.Tweening;

public class AnimColor : MonoBehaviour {
	public Color startColor = Color.green;
	public Color toColor = Color.red;
	public float duration = 5.0f;
	public Ease myEase;
	public LoopType myLoop;
	
	private Renderer rendi;

	// Use this for initialization
	void Start () 
	{
		// With no renderer it logs and returns before any tween starts.
		if(GetComponent<Renderer>() == null)
		{
			MyDebug.Log("Missing renderer in " + gameObject.name);
			return;
		}
	
		rendi = GetComponent<Renderer>();
		rendi.material.color = startColor;
		
		DOTween.Init(false,true,LogBehaviour.ErrorsOnly);
		rendi.material.DOColor(toColor,duration).SetEase(myEase).SetLoops(-1,myLoop);
	}
}

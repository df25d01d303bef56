/*
 * When an object on layer 9 enters the trigger, the renderer blinks for 0.6 seconds between its
 * own material and the one GameManager.getGodMat returns, then goes back to the original. The
 * coroutine only raises and lowers the signal flag, and Update does the blinking.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CheckpointLights : MonoBehaviour
{
	private Material origMat;
	public Renderer rendi;
	/// <summary>
	/// Minimum seconds between swaps, which gives about seven swaps over the 0.6 s effect and fewer
	/// when frames are slow.
	/// </summary>
	private float blinkRate = 0.0829f;
	private float lastBlink;
	private bool signal = false;
	private bool renderOn = true;

	private void Start()
	{
		origMat = rendi.material;
	}

	private void Update()
	{
		if (signal) {
			BlinkPaint ();
		}
	}

	/*******************************************
	 *** Coroutines
	 *******************************************/

	private IEnumerator Tehoste()
	{
		signal = true;
		yield return new WaitForSeconds(0.6f);
		signal = false;
		// Resetting renderOn makes the next effect begin by swapping away from the original
		// material.
		renderOn = true;
		Paint (origMat);
	}

	/*******************************************
	 *** Implementations
	 *******************************************/

	private void BlinkPaint()
	{
		if (Time.time > blinkRate + lastBlink) {
			if (renderOn) {
				renderOn = false;
				Paint (GameManager.Instance.getGodMat ());
			} else {
				renderOn = true;
				Paint (origMat);
			}
			lastBlink = Time.time;
		}
	}

	private void Paint(Material mat)
	{
		rendi.material = mat;
	}

	/*******************************************
	 *** Collider enter-metodi
	 *******************************************/

	private void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.layer == 9) {
			StartCoroutine (Tehoste ());
		}


	}

}

using UnityEngine;

/// <summary>
/// Cycles the renderer's main texture through frames over time.
/// </summary>
public class SwapTextures : MonoBehaviour
{
		public Texture2D[] frames;
		private int random;
		public Renderer rendi;
		private float framesPerSecond = 1f;
		// Use this for initialization
		void Start ()
		{
				if (!rendi)
						rendi = GetComponent<Renderer> ();
		}
	
		// Update is called once per frame
		void Update ()
		{
				int index = (int)(Time.time * framesPerSecond);
				// Wraps, so at 1 frame per second a 4-frame set repeats every 4 s; an empty array
				// divides by zero.
				index = index % frames.Length;
				rendi.material.mainTexture = frames [index];
		}
}

using UnityEngine;

/// <summary>
/// Poliisivalojen skaalaus ja kiilto
/// </summary>

public class CopLights : MonoBehaviour 
{
	public GameObject blue;
	public GameObject red;
	private Renderer blueRend;
	private Renderer redRend;
	public float scaling = 2f;
	public float speed = 10f;


	/*******************************************
	 *** Monobehaviour
	 *******************************************/
	private void Start()
	{
		// A small random speed offset keeps several cop cars from pulsing in step.
		speed += Random.Range (-0.2f, 0.2f);

		// jos jompikumpi on tuntemattomasta syystä tuhottu, tuhotaan koko scripti
		if (blue == null || red == null || blue.GetComponent<Renderer>()==null || red.GetComponent<Renderer>()==null)
		{
			// Destroy is deferred, so Update is stopped now.
			enabled = false;
			Destroy (this);
			return;
		}

		blueRend = blue.GetComponent<Renderer> ();
		redRend = red.GetComponent<Renderer> ();

	}

	private void Switchi(bool paalla)
	{
		redRend.enabled = paalla;
		blueRend.enabled = paalla;
	}

	private void Update()
	{
		// PingPong runs the scale between 0 and scaling; red is offset by half of scaling, so with
		// scaling 2 one light is at 1 while the other is at 0 or 2.
		blue.transform.localScale = Mathf.PingPong (speed * Time.time, scaling) * Vector3.one;
		red.transform.localScale = Mathf.PingPong ((speed * Time.time + scaling / 2f), scaling) * Vector3.one;
	}
}

/*
 * One-shot trigger where the first layer 9 collider to enter flashes at this position and starts
 * the GameManager pakocalypse for duration. It then swaps myParticles for the pakocalypseFire
 * systems and deactivates this object.
 */
using UnityEngine;

public class TriggerPakocalypse : MonoBehaviour {
	bool isDone;
	public ParticleSystem myParticles;
	public ParticleSystem[] pakocalypseFire; // turn this on
	public int duration = 10;
	
	// Use this for initialization
	void Start ()
	{
		isDone = false;
		
		// Each start turns the manager's pakocalypse state off.
		GameManager.Instance.setPakocalypse(false);
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(!isDone && other.gameObject.layer == 9)
		{
			isDone = true;
			
			GameManager.Instance.Flash(transform.position);
			
			GameManager.Instance.PerformPakocalypse(duration);
			
			if(myParticles)
			{
				myParticles.Stop();
			}
			
			foreach(ParticleSystem pa in pakocalypseFire)
			{
				pa.enableEmission = true;
				pa.Play();
			}
			
			gameObject.SetActive(false);
		}
	}
}

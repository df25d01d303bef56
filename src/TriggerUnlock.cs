/*
 * On the first layer 9 entry, unlocks carName through GeneralManager, shows a timed message and
 * plays unlockSFX.
 */
using UnityEngine;

public class TriggerUnlock : MonoBehaviour {
	bool isDone;
	public AudioSource unlockSFX;
	public string carName = "COUPE";
	
	// Use this for initialization
	void Start ()
	{
		isDone = false;
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(!isDone && other.gameObject.layer == 9)
		{
			isDone = true;
			
			// An already unlocked car gets no message or sound, but isDone is still set.
			if(!GeneralManager.Instance.isUnlocked(carName))
			{
				GeneralManager.Instance.Unlock(carName);
				
				GameManager.Instance.NameTimer(carName + " UNLOCKED",1.4f);
				
				if(unlockSFX)
				{
					unlockSFX.Play();
				}
			}
		}
	}
}

using UnityEngine;

public class AnimRandomizer : MonoBehaviour {
	
	public AnimMover[] movers; //Tuodaan listalta kaikki movembentit
	public AnimRotator[] rotators; //tuodaan kaikki rotatiot
	private float randomOffset;
	
	// Use this for initialization
	void Awake ()
	{
		// randomOffset starts at 0, so the offset ranges from -0.4 to 0.4 seconds.
		randomOffset += Random.Range(-0.4f,0.4f);
		if(movers != null && movers.Length > 0)
		{
			for(int i =0; i < movers.Length; i++)
			{
				// All movers and rotators get the same offset, so they stay in step with each
				// other.
				movers[i].duration += randomOffset;
			}
		}
		
		if(rotators != null && rotators.Length > 0)
		{
			for(int i =0; i < rotators.Length; i++)
			{
				rotators[i].Randomize(randomOffset);
				rotators[i].duration += randomOffset;
			}
		}
	}
	

}

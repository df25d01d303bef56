/*
 * Marks itself visited when a layer 9 collider enters. Update clears the mark maxDelay seconds
 * later, or Reset clears it at once.
 */
using UnityEngine;

public class Waypoint : MonoBehaviour {
	[SerializeField] bool visited;
    private float visitWearsOffAt;
    private int maxDelay = 8;
	

	// Use this for initialization
	void Start ()
    {
        visited = false;
	}

    private void Update()
    {
        if(Time.time>visitWearsOffAt)
            visited = false;
    }

    public void Reset()
    {
        visited = false;
    }

    void PlayerEntered()
    {
        visited = true;
        visitWearsOffAt = Time.time + maxDelay;
    }

    public bool isVisited()
    {
        return visited;
    }
	
    private void OnTriggerEnter(Collider other)
    {
        // While visited, further entries are ignored, so the timeout is not extended.
        if (visited)
            return;

        if(other.gameObject.layer == 9) //Vehicle
        {
            PlayerEntered();
        }
    }
}

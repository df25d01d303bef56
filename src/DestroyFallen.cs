using UnityEngine;

public class DestroyFallen : MonoBehaviour
{
    private Transform myTransform;
    private bool	  fallen;

    // Use this for initialization
    void OnEnable()
    {
        // Reset on every enable so a reused object can fall and be removed again.
        fallen = false;
        myTransform = GetComponent<Transform>();
    }

    // Update is called once per frame
    void Update()
    {
        // Skips the height check once removed, until the next enable.
        if (fallen)
            return;

        if (myTransform.position.y < -2.0f)
            Remove();
    }

    void Remove()
    {
        fallen = true;
        gameObject.SetActive(false);
    }
}

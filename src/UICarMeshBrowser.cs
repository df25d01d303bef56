/*
 * Each frame shows only the mesh of GeneralManager's current car. It paints that mesh with the
 * car's own material, or with naMat while the car is locked.
 */
using UnityEngine;

public class UICarMeshBrowser : MonoBehaviour {
	public GameObject[] carMeshes;
	public Material[] carMats;
	public Material naMat;
	
	private int previous;
	private int current;
	// Use this for initialization
	void Awake ()
	{
		HideAll();
		
		UpdateCarMesh();
	}
	
	// Update is called once per frame
	void Update ()
	{
		UpdateCarMesh();
	}
	
	void UpdateCarMesh()
	{
		if(GeneralManager.Instance != null)
		{
			current = GeneralManager.Instance.getCurrentCarIndex();
			
			// An index outside carMeshes falls back to 0. carMats is indexed with the same value,
			// so it needs at least as many entries as carMeshes.
			if(current < 0 || current >= carMeshes.Length)
			{
				current = 0;
			}
			
			HideAll();
			
			if(!GeneralManager.Instance.isCurrentUnlocked())
			{
				Paint(naMat);
			}
			else
			{
				Paint(carMats[current]);
			}
			
			carMeshes[current].SetActive(true);	
			
			previous = current;	
		
		}
	}
	
	private void Paint(Material mat)
	{
		// Only renderers under the current mesh are repainted, and each one gets its own material
		// instance.
		Renderer[] children = carMeshes[current].GetComponentsInChildren<Renderer>();
		foreach(Renderer R in children)
		{
			R.material = mat;
		}
	}
	
	private void HideAll()
	{
		for(int i =0; i < carMeshes.Length;i++)
		{
			carMeshes[i].SetActive(false);
		}
	}
}

/*
 * Keeps two pools of 200 inactive objects each: skidmark objects built in code with the skid
 * material and an ObjectDestroyer, and copies of the oil prefab. Awake publishes the instance
 * through current, but the lists are filled in Start, so the getters fail before then. Each getter
 * returns the first inactive object in its list, or null when all are active. On a skidmark,
 * ObjectDestroyer deactivates the object after its lifespan, which returns it to the pool.
 */
using System.Collections.Generic;
using UnityEngine;

public class SkidPooler : MonoBehaviour {
    public static SkidPooler current;
    public Material skidMat;
    private List<GameObject> pooledSkidmark;
    private List<GameObject> pooledOil;
    public GameObject oilPrefab;
    private int pooledAmount = 200;

    private void Awake () {
        current = this;
    }
    private void Start () {
        pooledSkidmark = new List<GameObject>();
        pooledOil = new List<GameObject>();
        for (int i = 0; i < pooledAmount; i++) {
            GameObject tempSkid = new GameObject("skidmark_" + i);
            tempSkid.AddComponent<MeshFilter>();
            Renderer tempRend = tempSkid.AddComponent<MeshRenderer>();
            tempRend.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
            tempRend.material = skidMat;
            // Adding ObjectDestroyer while the object is active schedules its timer, which the
            // SetActive(false) on the next line cancels.
            tempSkid.AddComponent<ObjectDestroyer>();
            tempSkid.SetActive(false);
            pooledSkidmark.Add(tempSkid);
        }
        for (int i = 0; i < pooledAmount; i++) {
            GameObject tempOil = Instantiate(oilPrefab);
            tempOil.SetActive(false);
            pooledOil.Add(tempOil);
        }
    }
    public GameObject GetPooledObject () {
        for (int i = 0; i < pooledSkidmark.Count; i++) {
            // Inactive objects count as free; whoever takes one must activate it, or the next call
            // returns the same object.
            if (!pooledSkidmark[i].activeInHierarchy) {
                return pooledSkidmark[i];
            }
        }
        return null;
    }
    public GameObject GetPooledOil () {
        for (int i = 0; i < pooledOil.Count; i++) {
            if (!pooledOil[i].activeInHierarchy) {
                return pooledOil[i];
            }
        }
        return null;
    }
}

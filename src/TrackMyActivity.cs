/*
 * When enabled, it registers this object with GameManager as an enemy. When disabled, it removes
 * the object and releases its transform. Both steps happen only when a GameManager instance
 * exists.
 */
using UnityEngine;

public class TrackMyActivity : MonoBehaviour {

		void OnEnable ()
		{
				if (GameManager.Instance != null)
						GameManager.Instance.AddEnemy (this.gameObject);
		}



		void OnDisable(){
				if(GameManager.Instance!=null)
				{
						GameManager.Instance.RemoveEnemy(this.gameObject);
						GameManager.Instance.ReleaseEnemy(this.transform);
				}
		}

}

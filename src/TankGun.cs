/*
 * Every firerate seconds it spawns the ammus prefab at this object's position and rotation. It
 * skips the shot while the object is inactive or the game is over.
 */
using UnityEngine;

public class TankGun : MonoBehaviour
{
		public GameObject ammus;
		public float firerate = 3.3f;

		// Use this for initialization
		void Start ()
		{
			
				InvokeRepeating ("Shoot", firerate, firerate);
		}

	private void Shoot(){
			if(gameObject.activeInHierarchy && !(GameManager.Instance != null && GameManager.Instance.isGameOver()))
				Instantiate (ammus, transform.position, transform.rotation);
		}
}

using UnityEngine;

/// <summary>
/// Turns the wheel around Y toward the car's steering input.
/// </summary>
public class TiltTires : MonoBehaviour {
	private int tilttaus;
	public CarCtrl myCtrl;
	int smooth=10; //tiltausten responsiivsus kurviin, mitä suurempi niin nopeampi reagoimaan (=roskeempi)
	int tiltAngle=30; //kulma jolla tires kääntyy (30)

		// Update is called once per frame
		void Update () 
		{
		tilttaus = myCtrl.getMySteering();	//ui suunta talteen
		// Steering is expected as -1, 0 or 1, giving -30°, 0° or 30°.
		int tilt = tilttaus*tiltAngle;		//suunnan kerratan-kulma
		Quaternion rotation = Quaternion.Euler(0,tilt,0);
		// Slerp factor deltaTime × 10 eases toward the target angle instead of snapping.
		transform.localRotation = Quaternion.Slerp(transform.localRotation, rotation,Time.deltaTime * smooth);
		}
}

/*
 * Serializable snapshot of one car pose, holding a position and a rotation.
 */
using UnityEngine;

[System.Serializable]
public class CarRecordData
{
	public Vector3 pos;
	public Quaternion rot;

	// constructor
	public CarRecordData( Vector3 p, Quaternion r )
	{
		pos = p;
		rot = r;
	}
}

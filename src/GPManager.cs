using UnityEngine;

/// <summary>
/// Created in the splash scene; fronts the sign-in service, which is not part of this build.
/// </summary>
public class GPManager : MonoBehaviour
{
	public static GPManager Instance;

	void Awake ()
	{
		Instance = this;
	}
}

using UnityEngine;

/// <summary>
/// Created in the splash scene; holds the cars' records and the current car. The first car is
/// unlocked from the start.
/// </summary>
public class GeneralManager : MonoBehaviour
{
	public static GeneralManager Instance;
	public string[] carNames;
	public string[] unlockDescriptions;
	public int currentCar;
	private CarData[] cars;

	void Awake ()
	{
		Instance = this;
		// unlockDescriptions needs at least as many entries as carNames; only car 0 starts
		// unlocked.
		cars = new CarData[carNames.Length];
		for (int i = 0; i < carNames.Length; i++) {
			cars [i] = new CarData (i, carNames [i], i == 0, unlockDescriptions [i]);
		}
	}

	public bool isPortrait ()
	{
		return Screen.height > Screen.width;
	}

	public int getCurrentCarIndex ()
	{
		return currentCar;
	}

	public CarData getCurrentCarData ()
	{
		// currentCar must be a valid index into carNames.
		return cars [currentCar];
	}

	public string getCurrentCarName ()
	{
		return getCurrentCarData ().myName;
	}

	public string getCurrentCarSpecs ()
	{
		return getCurrentCarData ().Specs ();
	}

	public bool isCurrentUnlocked ()
	{
		return getCurrentCarData ().unlocked;
	}

	public bool isUnlocked (string carName)
	{
		CarData car = FindCar (carName);
		return car != null && car.unlocked;
	}

	public void Unlock (string carName)
	{
		CarData car = FindCar (carName);
		if (car != null) {
			car.UnlockMe ();
		}
	}

	private CarData FindCar (string carName)
	{
		// Gives the first car with that name, or null, which isUnlocked reads as locked and Unlock
		// ignores.
		return System.Array.Find (cars, c => c.myName == carName);
	}
}

/*
 * Holds one car's unlock state and running stats as a serializable record. The constructor sets
 * its identity. UnlockMe flags it unlocked and records its name in PlayerPrefs for the game to
 * notice. UpdateData folds one finished round into the stats. Specs turns them into display text,
 * or shows the unlock hint while the car is still locked.
 */
using UnityEngine;


[System.Serializable]
public class CarData {
    public int index;
    public int odometer;
    public bool unlocked;
    public string myName;
    public int games;
    public float timeRecord;
    public int crashRecord;
    public float distanceRecord;
    public int itemsPicked;
    public int specialsFound;
    public float totalTime;
    public int totalCrashCount;
    /// <summary>
    /// The constructor overwrites this default with "LOCKED" followed by a blank line and the
    /// description.
    /// </summary>
    public string unlockDescription = "LOCKED\n";

    public CarData(int idx, string nam, bool unlockStatus, string desc) {
        index = idx;
        myName = nam;
        unlocked = unlockStatus;
        unlockDescription = "LOCKED\n\n" + desc;
    }

    public void UnlockMe() {
        if (!unlocked) {
            // Only the first unlock writes the name, so calling this on an unlocked car will not
            // announce it again.
            PlayerPrefs.SetString("UnlockedSomething", myName);
            unlocked = true;
        }
    }

    public void AccumulateMileageBy(int meters) {
        odometer += meters;
    }

    /// <summary>
    /// Record fields keep the maximum across rounds, and total fields add up. A round of 40 s with
    /// 3 crashes after records of 55 s and 2 crashes leaves timeRecord at 55 and raises crashRecord
    /// to 3, while totalTime grows by 40.
    /// </summary>
    public void UpdateData(float time, int crashes, float dist, int itemsPickedThisRound, bool special) {
        if (time > timeRecord)
            timeRecord = time;
        if (crashes > crashRecord)
            crashRecord = crashes;
        if (dist > distanceRecord)
            distanceRecord = dist;
        if (special)
            specialsFound++;
        itemsPicked += itemsPickedThisRound;
        totalTime += time;
        totalCrashCount += crashes;
        games++;
    }

    public string Specs() {
        if (unlocked) {
            return "GAMES PLAYED: " + games + "\nTIME RECORD: " + MyUtils.floatToTimecodeString(timeRecord)
                + "\nTOTAL TIME: " + MyUtils.floatToTimecodeString(totalTime) + "\nCRASH RECORD: " + crashRecord
                + "\nTOTAL CRASHES CAUSED: " + totalCrashCount + "\nDISTANCE RECORD: "
                + MyUtils.formattedDistance(distanceRecord) + "\nODOMETER: " + MyUtils.formattedDistance(odometer)
                + "\nITEMS PICKED: " + itemsPicked + "\nSPECIALS FOUND: " + specialsFound;
        }

        return unlockDescription;
    }
}

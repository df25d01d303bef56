using System.Globalization;

/// <summary>
/// Text for the car records.
/// </summary>
public static class MyUtils
{
	// Minutes and seconds, e.g. 75.4 seconds gives "01:15".
	public static string floatToTimecodeString(float seconds)
	{
		int total = (int)seconds;
		return (total / 60).ToString("00") + ":" + (total % 60).ToString("00");
	}

	// Metres below a kilometre, e.g. "850 m"; kilometres with one decimal above, e.g. "1.2 km".
	public static string formattedDistance(float metres)
	{
		if (metres < 1000f)
			return (int)metres + " m";
		return (metres / 1000f).ToString("0.0", CultureInfo.InvariantCulture) + " km";
	}
}

/*
 * Serializable day-and-hour clock that keeps hour in 0 to 23 and compares two times by their total
 * hours.
 */
using System;

[Serializable]
public class GameTime : IComparable
{
	public int day;
	public int hour;

	public int totalHours
	{
		get
		{
			return day * 24 + hour;
		}
	}

	public void Increase()
	{
		// The hour rolls into the day: hour 23 of day 2 becomes hour 0 of day 3.
		hour++;
		if (hour >= 24)
		{
			hour -= 24;
			day++;
		}
	}

	public void Decrease()
	{
		// Stops at day 0, hour 0, so decreasing from there changes nothing.
		if (hour > 0)
		{
			hour--;
		}
		else if (day > 0)
		{
			day--;
			hour = 23;
		}
	}

	public GameTime Clone()
	{
		return new GameTime { day = day, hour = hour };
	}

	public int CompareTo(object other)
	{
		return totalHours.CompareTo(((GameTime)other).totalHours);
	}

	public override string ToString()
	{
		return day + " d. " + hour + " h.";
	}
}

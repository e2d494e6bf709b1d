/// <summary>
/// Counts down the hours to a transformation. Setting the target restarts timeLeft from a copy and
/// clears ready, and a null target stops the count.
/// </summary>
[System.Serializable]
public class TransformerCounter
{
	public GameTime _timeForTransformation;
	public GameTime timeLeft = new GameTime();
	public bool ready;

	public GameTime timeForTransformation
	{
		get
		{
			return _timeForTransformation;
		}
		set
		{
			_timeForTransformation = value;
			timeLeft = value == null ? new GameTime() : value.Clone();
			ready = false;
		}
	}

	public void OnNextHour()
	{
		if (timeForTransformation == null || ready)
		{
			return;
		}
		timeLeft.Decrease();
		// For a 2-hour target, the first hour leaves 1 and the second sets ready. A 0-hour target
		// becomes ready on the first call.
		ready = timeLeft.totalHours == 0;
	}
}

/// <summary>
/// Visit counter where Initialise resets visitsLeft to the configured visits.
/// </summary>
[System.Serializable]
public class Intention
{
	public int visits;
	public int visitsLeft;

	public void Initialise()
	{
		visitsLeft = visits;
	}
}

/// <summary>
/// Serializable data class whose one field is an int nameId.
/// </summary>
[System.Serializable]
public class MagicEffect
{
	public int nameId;
}

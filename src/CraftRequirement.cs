/// <summary>
/// A requirement matches items of one type, and also of one material attribute unless that
/// attribute is None.
/// </summary>
[System.Serializable]
public class CraftRequirement
{
	public int nameId;
	public ItemType type;
	public MaterialAttribute attribute;
	public int count;

	public int Id()
	{
		return nameId;
	}

	public bool MaterialMatchesRequirement(Item material)
	{
		return material.type == type && (attribute == MaterialAttribute.None || material.attribute == attribute);
	}
}

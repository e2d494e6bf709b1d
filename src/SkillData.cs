/// <summary>
/// A named skill's value and whether the skill has a specialization.
/// </summary>
[System.Serializable]
public class SkillData
{
	public SkillName name;
	public int value;
	public bool hasSpecialization;
}

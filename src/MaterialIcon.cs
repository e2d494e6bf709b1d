/*
 * Material icon whose chosen count is clamped to the stack size, shown as chosen/total and
 * reported to its requirement realization.
 */
using UnityEngine;

public class MaterialIcon : SlotIcon
{
	public int count;
	public float width = 60f;
	public float height = 60f;

	public RequirementRealization realization { get; set; }

	public void SetCount(int value)
	{
		// Clamps to the range 0 to item.count: with 5 items, 7 gives 5 and -2 gives 0.
		count = Mathf.Min(item.count, Mathf.Max(0, value));
		ShowLabel();
		realization.OnCountChanged();
	}

	public void SetPosition(int row, int column, float top)
	{
		// Places the icon on a grid of width-by-height cells, with rows going downward from top.
		transform.localPosition = new Vector3(column * width, -top - row * height, 0f);
	}

	protected override void ShowLabel()
	{
		label.text = item.name + " " + count + "/" + item.count;
	}
}

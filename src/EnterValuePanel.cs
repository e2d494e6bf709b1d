/*
 * A numeric entry bound to getter and setter delegates. Load stores them together with limits and
 * shows the current value. Enter clamps its input into the range from min to max, passes it to the
 * setter, and then shows what the getter returns. Input is ignored while the button is not
 * interactable.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnterValuePanel : MonoBehaviour
{
	public Text valueText;
	public Button enterButton;
	GetValue getValue;
	SetValue setValue;
	int min;
	int max;

	public void Load(GetValue _getValue, SetValue _setValue, Vector2 limits)
	{
		Load(_getValue, _setValue, Mathf.RoundToInt(limits.x), Mathf.RoundToInt(limits.y));
	}

	public void Load(GetValue _getValue, SetValue _setValue, int _min, int _max)
	{
		getValue = _getValue;
		setValue = _setValue;
		min = _min;
		max = _max;
		ShowValue();
	}

	public void SetInteractable(bool interactable)
	{
		enterButton.interactable = interactable;
	}

	public void Enter(int value)
	{
		if (!enterButton.interactable)
		{
			return;
		}
		// With min 1 and max 10, an input of 15 becomes 10 and an input of -3 becomes 1.
		setValue(Mathf.Min(max, Mathf.Max(min, value)));
		ShowValue();
	}

	void ShowValue()
	{
		valueText.text = getValue().ToString();
	}
}

/*
 * Icon for one item in a container panel. Load binds the item and its controller, and a press goes
 * to the controller before the label is redrawn.
 */
using UnityEngine;
using UnityEngine.UI;

public class SlotIcon : MonoBehaviour
{
	public bool selected;
	public Item item;
	public Text label;
	protected ContainerUVCController controller;

	public void Load(Item _item, ContainerUVCController _controller)
	{
		item = _item;
		controller = _controller;
		name = controller.name + item.name;
		ShowLabel();
	}

	public void OnButtonPressed()
	{
		controller.OnSlotButtonPressed(this);
		ShowLabel();
	}

	protected virtual void ShowLabel()
	{
		bool showCount = controller.panel == null || controller.panel.showCount;
		// Produces labels such as "Sword x3 [selected]"; the count is hidden only when a panel
		// exists and has showCount off.
		label.text = item.name + (showCount ? " x" + item.count : "") + (selected ? " [selected]" : "");
	}
}

/// <summary>
/// Slot button that adds no behaviour to SlotWithNumber.
/// </summary>
public class ItemButton : SlotWithNumber
{
}

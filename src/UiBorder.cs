/// <summary>
/// An empty class: no fields, no methods, no state.
/// </summary>
public class UiBorder
{
}

/// <summary>
/// Outcome of a slot action: a success flag and a decline reason.
/// </summary>
public class SlotFeedback
{
	public bool successful;
	public DeclineReason reason;

	public SlotFeedback(bool _successful, DeclineReason _reason)
	{
		successful = _successful;
		reason = _reason;
	}
}

/// <summary>
/// Aliases Show and Hide for pulling the panel out and putting it back in.
/// </summary>
public class PointPulloutPanel : PulloutPanel
{
	public void Show()
	{
		PullOut();
	}

	public void Hide()
	{
		PuttIn();
	}
}

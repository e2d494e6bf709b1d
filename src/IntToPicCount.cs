public partial class IntToPic
{
    /// <summary>
    /// Counts the images whose color equals activeColor.
    /// </summary>
    private int CountValue()
    {
        return images.FindAll(x => x.color == activeColor).Count;
    }
}

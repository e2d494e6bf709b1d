public interface ISpecificAction
{
  /// <summary>
  /// Checks whether some conditions are correct.
  /// It can be some number of aeras explored,
  /// some condition is true, etc.
  /// </summary>
  bool InteractionIsSufficient();

  int messageId { get; }
}

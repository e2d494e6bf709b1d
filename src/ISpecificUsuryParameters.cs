/// <summary>
/// A trade-proposal handler checks and takes a proposal, loads prices, and handles accept and
/// decline.
/// </summary>
public interface ISpecificUsuryParameters
{
  bool CheckIfIsAppropriateAndSet(TradeProposal _proposal);
  void LoadPricePanel();
  void SetAutoSetParameter();
  void OnAcceptButtonPressed();
  void OnDeclineButtonPressed();
}

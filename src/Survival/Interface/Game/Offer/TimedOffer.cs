namespace Survival.Interface.Game.Offer
{
	/// <summary>
	/// An offer shown for a limited time (see TimeParams).
	/// </summary>
	public class TimedOffer : Offer
	{
	}
}

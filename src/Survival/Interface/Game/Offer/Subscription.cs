namespace Survival.Interface.Game.Offer
{
	/// <summary>
	/// An offer sold as a subscription.
	/// </summary>
	public class Subscription : Offer
	{
	}
}

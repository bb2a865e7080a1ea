namespace Survival.Interface.Game.Offer
{
	/// <summary>
	/// How an offer shows its awards ("awards_ui"). No member is named by the code yet; values are
	/// read as numbers.
	/// </summary>
	public enum AwardInterfaceType
	{
	}
}

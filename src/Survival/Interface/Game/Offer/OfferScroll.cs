using System.Collections.Generic;
using UnityEngine;

namespace Survival.Interface.Game.Offer
{
	/// <summary>
	/// The scroll list of offer tiles; each OfferBox adds itself on Start and removes itself on
	/// destroy.
	/// </summary>
	public class OfferScroll : MonoBehaviour
	{
		public List<OfferBox> OfferBoxesList = new List<OfferBox>();
	}
}

using System.Collections.Generic;
using ClubWebApi;

namespace ElvaDex
{
    /// <summary>
    /// Distinct by offer id: offers with no id all hash to 0, and equality is decided by
    /// ElvaDexManager.EqualOfferId.
    /// </summary>
    public class OfferModelDistinctComparer : IEqualityComparer<ShortOfferModel>
    {
        public bool Equals(ShortOfferModel x, ShortOfferModel y)
        {
            return ElvaDexManager.EqualOfferId(x, y.OfferId);
        }

        public int GetHashCode(ShortOfferModel offer)
        {
            if (offer.OfferId.HasValue)
            {
                return offer.OfferId.Value;
            }
            else
            {
                return 0;
            }
        }
    }
}

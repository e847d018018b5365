namespace ClubWebApi
{
    using System = global::System;
    using HttpMethod = global::System.Net.Http.HttpMethod;

    /// <summary>
    /// The club web API's card calls: check a card number, and give a member a new card.
    /// </summary>
    public partial class CardClient : ClubClientBase
    {
        public static CardClient Instance { get; } = new CardClient();

        public static class Routes
        {
            public const string IsCardNumberValid = "api/Card/IsCardNumberValid";
            public const string UpdateCard = "api/Card/UpdateCard";
        }

        /// <summary>ReturnCode None and the card's ExpiryDate for a valid unused card, else a DisplayMessage saying why not.</summary>
        public System.Threading.Tasks.Task<MessageHeader> IsCardNumberValidAsync(string cardNumber)
        {
            return SendAsync<MessageHeader>(HttpMethod.Get, Routes.IsCardNumberValid, null, "cardNumber", cardNumber);
        }

        public System.Threading.Tasks.Task<SaveStatusDTO> UpdateCardAsync(string cardNumber, System.Guid memberId)
        {
            return SendAsync<SaveStatusDTO>(HttpMethod.Post, Routes.UpdateCard, null, "cardNumber", cardNumber, "memberId", memberId);
        }
    }
}

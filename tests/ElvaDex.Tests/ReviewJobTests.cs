/*
 * Drives the app through the review screen of an offer and checks both what the screen shows and
 * what reaches the club server's in-memory store. Each test logs in to Home, opens an offer by
 * name and runs scripted device commands. It then reads the current activity, the open dialog and
 * view properties. The store is read afterwards to see what was sent, or seeded beforehand so the
 * server answers differently.
 */
using System;
using System.Linq;
using ClubServer;
using ClubWebApi;
using Xunit;

namespace ElvaDex.Tests
{
    public class ReviewJobTests : OfferJobTest
    {
        public ReviewJobTests(ClubServerFixture server) : base(server) { }

        /// <summary>
        /// Reads the view's Alpha through Device.Ui, so the property is read on the UI thread; the
        /// tests expect 0.3f for a rate button that no longer applies.
        /// </summary>
        float AlphaOf(string id) => Device.Ui(() => Device.FindView(id).Alpha);

        [Fact]
        public void AReviewIsStoredForApprovalAndThanked()
        {
            LogInToHome();
            Open("eye test");
            Run("tap lvFirstRate");
            Assert.Equal("ReviewActivity", Activity);
            Assert.Equal("Hi Aoife", Text("tv_username"));
            Assert.Equal("Please leave your review for Harbour Opticians", Text("tv_merchant_name"));
            Run("type ev_comment Quick and friendly", "tap title_send_review");
            Assert.Equal("ReviewActivity", Activity);    // the rating was not moved

            // Once the rating bar is moved to 4, the same send goes through and returns to the
            // offer, with a thanks dialog addressed by first name.
            Run("seek rating_bar 4", "tap title_send_review");
            Assert.Equal("OfferDetailActivity", Activity);
            Assert.Equal("Thanks Aoife!", Device.OpenDialogs.Single().Title);
            Assert.Equal(Constants.MESSAGE_THANKS_REVIEW, Dialog);
            Run("dialog OK");
            // After the thanks, lvFirstRate is dimmed and tapping it again stays on the offer, so
            // a second review cannot be started.
            Assert.Equal(0.3f, AlphaOf("lvFirstRate"));
            Run("tap lvFirstRate");
            Assert.Equal("OfferDetailActivity", Activity);

            var review = ClubServerHost.Store.Ratings.Last();
            Assert.True(review.OfferId == 3 && review.MemberId == Member().Member.MemberId && review.Rating == 4 && review.RatingText == "Quick and friendly");
            // The review is stored unpublished, so SingleOffer reports AlreadyRated while its
            // Ratings list stays empty.
            Assert.False(review.IsPublished);
            var offer = ClubServerHost.Store.SingleOffer(3, 6, Member().Member.MemberId.Value);
            Assert.True(offer.AlreadyRated);
            Assert.Empty(offer.Ratings);
        }

        [Fact]
        public void AnUndatedLongReviewIsListedAndReadMoreShowsItWhole()
        {
            // Five copies of the sentence, so the whole text is never on screen until Read more is
            // tapped.
            var text = string.Concat(Enumerable.Repeat("Friendly staff and a real discount at the till. ", 5));
            // Published with no AddedDate and no MemberId; it is one of the three rows the list
            // adapter is expected to hold for offer 1.
            ClubServerHost.Store.Ratings.Add(new CM_Offerratings { OfferId = 1, Rating = 4, RatingText = text, IsPublished = true, MemberName = "Ben Carter" });
            LogInToHome();
            Open("full-price clothing");
            Assert.Equal(3, Device.Ui(() => Device.FindView<Android.Widget.ListView>("listviewReviews").Adapter.Count));
            Assert.DoesNotContain(text, Device.Screen());
            Run("tap tv_read_more");
            Assert.Contains(text, Device.Screen());
        }

        [Fact]
        public void AReviewOfflineOrRefusedStaysOnTheReviewScreen()
        {
            LogInToHome();
            Open("full-price clothing");    // Aoife has reviewed it already
            // An offer this member has reviewed shows its rate button dimmed.
            Assert.Equal(0.3f, AlphaOf("lvRateIt"));
            Run("back");
            Open("eye test");
            Run("tap lvFirstRate", "seek rating_bar 3", "network off", "tap title_send_review");
            Assert.Equal(Constants.MESSAGE_OFFLINE, Dialog);

            Run("dialog OK", "network on");
            // Seeded after the review screen opened, so only the server's check can catch it; its
            // refusal is shown and the screen stays.
            ClubServerHost.Store.Ratings.Add(new CM_Offerratings { OfferId = 3, MemberId = Member().Member.MemberId, Rating = 5, AddedDate = DateTime.Now });
            Run("tap title_send_review");
            Assert.Equal("You have already reviewed this offer.", Dialog);
            Run("dialog OK");
            Assert.Equal("ReviewActivity", Activity);
        }
    }
}

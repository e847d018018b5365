/*
 * Pairs a rating with whether its row is collapsed; collapsed unless told otherwise.
 */
using ClubWebApi;

namespace ElvaDex
{
    public class ReviewModel
    {
        public CM_Offerratings Review;
        public bool IsCollapsed = true;

        public ReviewModel(CM_Offerratings review, bool isCollapsed = true)
        {
            Review = review;
            IsCollapsed = isCollapsed;
        }
    }
}

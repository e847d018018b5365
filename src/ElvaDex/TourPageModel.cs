namespace ElvaDex
{
    /// <summary>
    /// Title and body text for one page of the tour.
    /// </summary>
    public class TourPageModel
    {
        /// <summary>
        /// Title of the tour Pages
        /// </summary>
        /// <value>The title.</value>
        public string Title { get; set; }

        /// <summary>
        /// Body of the tour Pages
        /// </summary>
        /// <value>The body.</value>
        public string Body { get; set; }

        public TourPageModel(string title, string body)
        {
            Title = title;
            Body = body;
        }
    }
}

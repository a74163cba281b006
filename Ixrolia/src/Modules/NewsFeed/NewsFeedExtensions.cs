/*
 * Maps a NewsType to its board colour, icon file, page title and detail page, so feed items and
 * pages share one place for these choices.
 */
using Ixrolia.Globalization;
using Ixrolia.Modules.Gallery;
using Ixrolia.Modules.NewsFeed.Models;
using Ixrolia.Modules.Survey;
using Xamarin.Forms;

namespace Ixrolia.Modules.NewsFeed
{
    public static class NewsFeedExtensions
    {
        /// <summary>
        /// Only Survey and Announcement have their own colours; every other type takes
        /// NotificationColor.
        /// </summary>
        public static Color GetColorByType(NewsType type) => type switch
        {
            NewsType.Survey => IxroliaColors.SurveyColor,
            NewsType.Announcement => IxroliaColors.AnnouncementColor,
            _ => IxroliaColors.NotificationColor
        };

        /// <summary>
        /// Uses the enum member's name, so NewsType.Survey gives SurveyIcon.svg.
        /// </summary>
        public static string GetIconNameByType(NewsType type) => type + "Icon.svg";

        /// <summary>
        /// Types other than Survey and Gallery are titled as announcements.
        /// </summary>
        public static string GetPageTitleByType(NewsType type) => type switch
        {
            NewsType.Survey => AppResources.Survey,
            NewsType.Gallery => AppResources.Gallery,
            _ => AppResources.Announcement
        };

        /// <summary>
        /// The page a feed item opens: a survey's detail, a gallery, else the news detail.
        /// </summary>
        public static Page GetDetailPage(NewsDto news) => news.Type switch
        {
            NewsType.Survey => new SurveyDetailPage(news.ExternalId),
            NewsType.Gallery => new GalleryPage(news.ExternalId),
            _ => new NewsFeedDetailPage(news.ExternalId)
        };
    }
}

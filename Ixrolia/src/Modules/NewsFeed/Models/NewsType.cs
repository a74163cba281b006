/*
 * News item kinds, from survey to blog, numbered one to five.
 */
namespace Ixrolia.Modules.NewsFeed.Models
{
	public enum NewsType
	{
		Survey = 1,
		Announcement = 2,
		Gallery = 3,
		SitePage = 4,
		Blog = 5
	}
}

/*
 * Enumerations that parameterize board listing queries by category, list scope, post type and sort
 * order.
 */
namespace Ixrolia.Modules.SiteBoard.Models
{
    public enum BoardCategoryType
    {
        All = 1,
        Electronic = 2,
        Clothes = 3,
        Vehicle = 4,
        Housing = 5,
        Furniture = 6,
        HouseholdAppliances = 7,
        Other = 8,
        /// <summary>
        /// The sharing categories jump to 100 and 101, so BoardPostType.RideSharing (4) and this
        /// member differ numerically.
        /// </summary>
        RideSharing = 100,
        VehicleSharing = 101
    }

    public enum BoardListType
    {
        BoardPost = 1,
        MinePost = 2,
        ArchivePost = 3
    }

    public enum BoardPostType
    {
        All = 1,
        Help = 2,
        Ad = 3,
        RideSharing = 4
    }

    public enum BoardSortType
    {
        Newest = 1,
        Oldest = 2
    }
}

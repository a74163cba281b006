/*
 * String keys grouped as constants, each holding exactly its own identifier as its value, for
 * refresh, scroll, payment, removal and toolbar signals across profile, dashboard, board, finance,
 * reservation and credit card screens.
 */
namespace Ixrolia.Utility
{
    /// <summary>
    /// A struct with only const members holds no instance data; callers read the keys as
    /// EventType.Name, and because they are const, their values are built into calling code at
    /// compile time, so changing a value means rebuilding every caller.
    /// </summary>
    public struct EventType
    {
        /// <summary>
        /// Each value equals its name, so nameof on a constant yields the same string; a new key
        /// that keeps this pattern cannot share a value with another key.
        /// </summary>
        public const string ProfileRefreshUser = "ProfileRefreshUser";
        public const string DashboardRefreshUser = "DashboardRefreshUser";
        public const string MenuRefreshUser = "MenuRefreshUser";
        public const string DashboardRefreshSiteBoard = "DashboardRefreshSiteBoard";
        public const string DashboardRefreshFeeds = "DashboardRefreshFeeds";
        public const string DashboardRefresh = "DashboardRefresh";
        public const string SiteBoardRefresh = "SiteBoardRefresh";
        public const string BoardMessagesRefresh = "BoardMessagesRefresh";
        public const string NotificationBannerCheckStatus = "NotificationBannerCheckStatus";
        public const string MyBoardRefresh = "MyBoardRefresh";
        public const string LeaseRefreshContracts = "LeaseRefreshContracts";
        public const string RegisterMatchSiteRefresh = "RegisterMatchSiteRefresh";
        public const string SiteFinanceScrollToCenter = "SiteFinanceScrollToCenter";
        public const string DebtDetailRefreshCreditCards = "DebtDetailRefreshCreditCards";
        public const string ReservationPaymentCompleted = "ReservationPaymentCompleted";
        public const string ReservationPaymentFail = "ReservationPaymentFail";
        public const string PoolValuesScrollToCenter = "PoolValuesScrollToCenter";
        public const string AddCreditCardHandle3dResult = "AddCreditCardHandle3dResult";
        public const string DebtStatusRefreshCreditCards = "DebtStatusRefreshCreditCards";
        public const string AndroidUpdateToolbarShadow = "AndroidUpdateToolbarShadow";
        public const string SpecialOffersRefreshVelledorLifeStatus = "SpecialOffersRefreshVelledorLifeStatus";
        public const string ReservationRemove = "ReservationRemove";
        public const string VisitorRemove = "VisitorRemove";
        public const string SiteSpecificScrollToCenter = "SiteSpecificScrollToCenter";
        public const string CreditCardsSetToolbarItem = "CreditCardsSetToolbarItem";
        public const string AutoPaymentUpdateCreditCard = "AutoPaymentUpdateCreditCard";
        public const string AutoPaymentSaveProfile = "AutoPaymentSaveProfile";
        public const string CreditCardsRefresh = "CreditCardsRefresh";
    }
}

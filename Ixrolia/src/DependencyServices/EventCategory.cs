/*
 * Holds a fixed set of event-name strings, each exposed as a static read-only property whose
 * getter returns a literal. The struct has no fields or instance members, so nothing needs
 * constructing and every access returns the same value. Property names and returned strings form
 * two separate vocabularies: the string is usually longer, naming the screen and the button, and
 * sometimes spelled differently from its property, so anything that matches on these events must
 * use the returned value rather than the property name.
 */
namespace Ixrolia.DependencyServices
{
    public struct EventCategory
    {
        /// <summary>
        /// Returns exactly its own property name, which holds for only a few entries here, such as
        /// this one and InsuranceDetail.
        /// </summary>
        public static string Payment
        {
            get => "Payment";
        }
        public static string CampaignOfTheMonth
        {
            get => "CampaignOfTheMonthClick";
        }
        public static string InsuranceDetail
        {
            get => "InsuranceDetail";
        }
        /// <summary>
        /// The value names the save button on the create screen, not just the create action the
        /// property name suggests.
        /// </summary>
        public static string TicketCreate
        {
            get => "TicketCreateSaveButtonClick";
        }
        public static string TicketDetailChat
        {
            get => "TicketDetailManagerChatButtonClick";
        }
        public static string TicketDetailCancel
        {
            get => "TicketDetailCancelButtonClick";
        }
        public static string DashboardAllCampaign
        {
            get => "DashboardCampaignViewAllClick";
        }
        public static string DashboardAccountTabPayment
        {
            get => "DashboardAccountTabPaymentButtonClick";
        }
        public static string DashboardProfileImage
        {
            get => "DashboardProfileImageClick";
        }
        public static string DashboardFeedViewAll
        {
            get => "DashboardFeedViewAllButtonClick";
        }
        public static string DashboardFeedDetail
        {
            get => "DashboardFeedDetailClick";
        }
        /// <summary>
        /// These three MyAccount values share the prefix "MyAccountFSummary", which does not appear
        /// in their property names.
        /// </summary>
        public static string MyAccountSummaryPreviewButton
        {
            get => "MyAccountFSummaryPreviewClick";
        }
        public static string MyAccountSendSummaryButton
        {
            get => "MyAccountFSummarySendClick";
        }
        public static string MyAccountDatePicker
        {
            get => "MyAccountFSummaryCustomDatePicker";
        }
        /// <summary>
        /// The value uses an underscore and a spelling that differ from the property name, so
        /// comparisons must use the returned string.
        /// </summary>
        public static string SignupClick
        {
            get => "Singup_Click";
        }
        public static string MenuPageProfile
        {
            get => "MenuPageProfileImageClick";
        }
        /// <summary>
        /// The value adds the popup and its save button to what the property name states.
        /// </summary>
        public static string ReservationAddGuest
        {
            get => "ReservationAddGuestPopupSaveButtonClick";
        }
        public static string ReservationCancel
        {
            get => "ReservationCancelButtonClick";
        }
        public static string ShipmentCreate
        {
            get => "ShipmentCreateSaveButtonClick";
        }
        public static string ContactsMail
        {
            get => "ContactsMailButtonClick";
        }
        public static string ContactsPhone
        {
            get => "ContactsPhoneButtonClick";
        }
        /// <summary>
        /// These two manager entries return the same value shape as the contacts pair above, with
        /// "Manager" prefixed.
        /// </summary>
        public static string ManagerContactsPhone
        {
            get => "ManagerContactsPhoneButtonClick";
        }
        public static string ManagerContactsMail
        {
            get => "ManagerContactsMailButtonClick";
        }
        public static string SurveySave
        {
            get => "SurveySaveButtonClick";
        }
        public static string VisitorCreate
        {
            get => "VisitorCreateSaveButtonClick";
        }
        public static string VisitorUpdate
        {
            get => "VisitorUpdateButtonClick";
        }
        public static string VisitorCancel
        {
            get => "VisitorCancelButtonClick";
        }
        public static string PersonalInfo
        {
            get => "PersonalInformationClick";
        }
        public static string JoinNewSite
        {
            get => "SettingsMySitesJoinToNewSiteSaveClick";
        }
        /// <summary>
        /// The returned spelling differs from the property name; match on the value, not the name.
        /// </summary>
        public static string JoinToMatchedSite
        {
            get => "JoitToMatchedSiteClick";
        }
        public static string SendFeedback
        {
            get => "SendFeedbackClick";
        }
        public static string Logout
        {
            get => "LogoutClick";
        }
        /// <summary>
        /// The literal begins with a space, which is part of the returned value, so an exact
        /// comparison with "AddCard_Save_click" does not match.
        /// </summary>
        public static string PaymentSaveCreditCard
        {
            get => " AddCard_Save_click";
        }
        /// <summary>
        /// This payment-card group, through PaymentAutoPaymentButton, uses underscore-separated
        /// values ending in lower-case "click", unlike the camel-case values elsewhere.
        /// </summary>
        public static string PaymentAutoPaymentSave
        {
            get => "AutoPayment_Done_click";
        }
        public static string PaymentUpdateCardPassiveModal
        {
            get => "EditCard_PassiveModal_Done_click";
        }
        public static string PaymentDeleteCard
        {
            get => "EditCard_DeleteModal_Done_click";
        }
        public static string PaymentEmptyStateAddCard
        {
            get => "RegisteredCards_EmptyStateAdd_click";
        }
        public static string PaymentAutoPaymentButton
        {
            get => "RegisteredCards_AutoPayment_click";
        }
        /// <summary>
        /// The value drops "Detail" from the property name.
        /// </summary>
        public static string AdDetailPhone
        {
            get => "AdPhoneButtonClick";
        }
        public static string RideSharingPhone
        {
            get => "RideSharingPhoneButtonClick";
        }
        /// <summary>
        /// Each notification prompt group has four entries in this order: the in-app Yes and Later
        /// buttons, then the device permission Allow and Cancel; four such groups follow.
        /// </summary>
        public static string NotificationsPageMobileNotificationYesButtonClick
        {
            get => "NotificationPagePushNotifAllowYesClick";
        }
        public static string NotificationsPageMobileNotificationLaterButtonClick
        {
            get => "NotificationPagePushNotifAllowLaterClick";
        }
        /// <summary>
        /// Device permission values end without a "Click" suffix, unlike the in-app button values
        /// in the same group.
        /// </summary>
        public static string NotificationsPageMobileNotificationDeviceAllowButtonClick
        {
            get => "NotificationPagePushNotifDeviceAllow";
        }
        public static string NotificationsPageMobileNotificationDeviceCancelButtonClick
        {
            get => "NotificationPagePushNotifDeviceCancel";
        }
        /// <summary>
        /// Values for this group start with "FinancePage" rather than the "FinancialSummary" prefix
        /// of the property names.
        /// </summary>
        public static string FinancialSummaryMobileNotificationYesButtonClick
        {
            get => "FinancePagePushNotifYesButtonClick";
        }
        public static string FinancialSummaryMobileNotificationLaterButtonClick
        {
            get => "FinancePagePushNotifLaterButtonClick";
        }
        public static string FinancialSummaryMobileNotificationDeviceAllowButtonClick
        {
            get => "FinancePagePushNotifDeviceAllow";
        }
        public static string FinancialSummaryMobileNotificationDeviceCancelButtonClick
        {
            get => "FinancePagePushNotifDeviceCancel";
        }
        public static string MyRequestPageMobileNotificationYesButtonClick
        {
            get => "MyRequestPagePushNotifAllowYesClick";
        }
        /// <summary>
        /// The Later property returns a value ending in "AllowCancelClick", not one naming Later.
        /// </summary>
        public static string MyRequestPageMobileNotificationLaterButtonClick
        {
            get => "MyRequestPagePushNotifAllowCancelClick";
        }
        public static string MyRequestPageMobileNotificationDeviceAllowButtonClick
        {
            get => "MyRequestPagePushNotifDeviceAllow";
        }
        public static string MyRequestPageMobileNotificationDeviceCancelButtonClick
        {
            get => "MyRequestPagePushNotifDeviceCancel";
        }
        /// <summary>
        /// This group's Yes and Later values have no "Allow" segment, unlike the notifications page
        /// group.
        /// </summary>
        public static string SiteBoardMessagingMobileNotificationYesButtonClick
        {
            get => "SiteBoardMessagingPushNotifYesClick";
        }
        public static string SiteBoardMessagingMobileNotificationLaterButtonClick
        {
            get => "SiteBoardMessagingPushNotifLaterClick";
        }
        public static string SiteBoardMessagingMobileNotificationDeviceAllowButtonClick
        {
            get => "SiteBoardMessagingPushNotifDeviceAllow";
        }
        public static string SiteBoardMessagingMobileNotificationDeviceCancelButtonClick
        {
            get => "SiteBoardMessagingPushNotifDeviceCancel";
        }
    }
}

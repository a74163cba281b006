/*
 * Turns each UI text into a lookup on one localization manager, which the Autofac container
 * supplies the first time any text is read. Plain properties call GetString, the nested Locale
 * group calls GetLocaleString, outer aliases forward to Locale members, and the upper-case
 * properties re-read a mixed-case sibling and upper-case it. Only the manager itself is kept
 * between reads. The outer properties are internal, so other assemblies reach only Locale's public
 * members; each of those has an outer alias, and no internal Locale member has one.
 */
using System;
using Autofac;
namespace Ixrolia.Globalization
{
    /// <summary>
    /// Static facade over ILocalizationResourceManager. Every property asks the manager again on
    /// each read and caches nothing, so a language change in the manager shows up on the next read.
    /// Each property's key is the property name itself. Two exceptions: the upper-case aliases, and
    /// the entries that point at the Locale group. Renaming a property without keeping the key
    /// string breaks the lookup, so keep the two in step.
    /// </summary>
    public class AppResources
    {
        /// <summary>
        /// The manager is resolved from the Autofac container on the first text read, not when the
        /// type loads. The first read must happen after IOC.AppContainer.Instance is built and
        /// ILocalizationResourceManager is registered. Lazy&lt;T&gt; uses ExecutionAndPublication
        /// by default. If the first resolve throws, that exception is cached and thrown again on
        /// every later read. The manager instance is held for the life of the process. Replacing
        /// the registration after the first read has no effect here.
        /// </summary>
        static readonly Lazy<ILocalizationResourceManager> lazy = new Lazy<ILocalizationResourceManager>(() => IOC.AppContainer.Instance.Resolve<ILocalizationResourceManager>());

        /// <summary>
        /// All lookups go through this one property, so the first text read from any thread
        /// triggers the container resolve.
        /// </summary>
        static ILocalizationResourceManager LocalizationResourceManager => lazy.Value;

        /// <summary>
        /// Texts fetched with GetLocaleString instead of GetString, a separate device-locale
        /// lookup. Several of these show when sites, menus, resources or apartments could not be
        /// fetched, or when there is no internet. A key added here must exist in the locale source,
        /// not the regular one. The outer class reads a few of them through aliases further down.
        /// </summary>
        public class Locale
        {
            /// <summary>
            /// The internal members here are only reachable inside this assembly. The public ones
            /// below are also read from outside it.
            /// </summary>
            internal static string AnErrorOccurredLocale => LocalizationResourceManager.GetLocaleString("AnErrorOccurredLocale");
            /// <summary>
            /// Only GetLocaleString reads the four ProblemFetching keys. No outer property forwards
            /// to them or asks GetString for these names, so code in this assembly must write
            /// Locale.ProblemFetchingSites and the like.
            /// </summary>
            internal static string ProblemFetchingSites => LocalizationResourceManager.GetLocaleString("ProblemFetchingSites");
            internal static string ProblemFetchingMenus => LocalizationResourceManager.GetLocaleString("ProblemFetchingMenus");
            internal static string ProblemFetchingResources => LocalizationResourceManager.GetLocaleString("ProblemFetchingResources");
            internal static string ProblemFetchingApartments => LocalizationResourceManager.GetLocaleString("ProblemFetchingApartments");
            /// <summary>
            /// Internal and without an outer alias, so it is reachable only as Locale.RetryLocale
            /// from inside this assembly.
            /// </summary>
            internal static string RetryLocale => LocalizationResourceManager.GetLocaleString("RetryLocale");
            /// <summary>
            /// Unaliased like RetryLocale. Reading AppResources.ExceptionMessage gives the
            /// regular-source text instead, so the caller picks the source by the name it writes.
            /// </summary>
            internal static string ExceptionMessageLocale => LocalizationResourceManager.GetLocaleString("ExceptionMessageLocale");
            /// <summary>
            /// Public members in this group keep the "Locale" suffix in both the property name and
            /// the key. The outer aliases drop the suffix, for example OfflineQrPassRetry below
            /// reads this one.
            /// </summary>
            public static string OfflineQrPassRetryLocale => LocalizationResourceManager.GetLocaleString("OfflineQrPassRetryLocale");
            /// <summary>
            /// Public, so another assembly can read it as AppResources.Locale.NoInternetLocale.
            /// Inside this assembly, the outer NoInternet alias returns the same string through one
            /// extra property call.
            /// </summary>
            public static string NoInternetLocale => LocalizationResourceManager.GetLocaleString("NoInternetLocale");
            /// <summary>
            /// Read by the outer GeneratePassCode alias, which sits among the appended entries at
            /// the end of the class rather than under G.
            /// </summary>
            public static string GeneratePassCodeLocale => LocalizationResourceManager.GetLocaleString("GeneratePassCodeLocale");
            /// <summary>
            /// Same arrangement as GeneratePassCodeLocale: its alias, CreateQrCode, is declared at
            /// the end of the class, not under C.
            /// </summary>
            public static string CreateQrCodeLocale => LocalizationResourceManager.GetLocaleString("CreateQrCodeLocale");
            /// <summary>
            /// Its alias is ChangeProperty, which names this property rather than the key. A rename
            /// here must keep the literal "ChangePropertyLocale" in step with the resource entry.
            /// </summary>
            public static string ChangePropertyLocale => LocalizationResourceManager.GetLocaleString("ChangePropertyLocale");
            /// <summary>
            /// Aliased as LoginWithQr. Login and LoginSignUp are separate regular-source keys with
            /// no link to this one.
            /// </summary>
            public static string LoginWithQrLocale => LocalizationResourceManager.GetLocaleString("LoginWithQrLocale");
            /// <summary>
            /// Aliased as ContactlessAccessQr; the key keeps the Locale suffix even though the
            /// alias drops it.
            /// </summary>
            public static string ContactlessAccessQrLocale => LocalizationResourceManager.GetLocaleString("ContactlessAccessQrLocale");
            /// <summary>
            /// Aliased as Seconds. SecondSubDemandType, sorted next to that alias, is an unrelated
            /// regular-source key.
            /// </summary>
            public static string SecondsLocale => LocalizationResourceManager.GetLocaleString("SecondsLocale");
            /// <summary>
            /// Aliased as ThenQrCodeWillBeRenewed; like SecondsLocale, it is read only through
            /// GetLocaleString.
            /// </summary>
            public static string ThenQrCodeWillBeRenewedLocale => LocalizationResourceManager.GetLocaleString("ThenQrCodeWillBeRenewedLocale");
            /// <summary>
            /// Aliased as CustomQrCode; CreateQrCodeLocale is a different key despite the similar
            /// name.
            /// </summary>
            public static string CustomQrCodeLocale => LocalizationResourceManager.GetLocaleString("CustomQrCodeLocale");
            public static string WelcomeLocale => LocalizationResourceManager.GetLocaleString("WelcomeLocale");
            /// <summary>
            /// Public like the other non-internal members of this group, so another assembly can
            /// read it without the outer alias, which is internal.
            /// </summary>
            public static string UnderMaintenanceLocale => LocalizationResourceManager.GetLocaleString("UnderMaintenanceLocale");
            /// <summary>
            /// Read by the outer VelledorInfrastructureUpdated alias. The outer class also has an
            /// unrelated regular key, InfrastructureUpdate.
            /// </summary>
            public static string VelledorInfrastructureUpdatedLocale => LocalizationResourceManager.GetLocaleString("VelledorInfrastructureUpdatedLocale");
        }

        /// <summary>
        /// Regular texts start here, one GetString key per property, listed roughly alphabetically.
        /// A few entries are out of order, such as InExecution and After, so search by name rather
        /// than by position.
        /// </summary>
        internal static string AboutCancelYourReservation => LocalizationResourceManager.GetString("AboutCancelYourReservation");
        /// <summary>
        /// One of several consent texts kept as separate keys. CommercialElectronicMessage,
        /// CommercialEmailConsent, ReceiveEmailsAboutCampaigns and ReceiveSmsAboutCampaigns each
        /// have their own translation.
        /// </summary>
        internal static string AcceptCommercialMessages => LocalizationResourceManager.GetString("AcceptCommercialMessages");
        /// <summary>
        /// Separate key from SendAccountStatement, AccountStatementPreview,
        /// AccountStatementSubmission and YourAccountStatementSent; editing one text leaves the
        /// others unchanged.
        /// </summary>
        internal static string AccessAccountStatement => LocalizationResourceManager.GetString("AccessAccountStatement");
        internal static string AccessCreatedSurveys => LocalizationResourceManager.GetString("AccessCreatedSurveys");
        /// <summary>
        /// AccessToken and AccessTokenCopied are two keys. PushNotificationToken follows the same
        /// pair pattern, while RefreshToken's pair is RefreshTokenCopiedToPinBoard.
        /// </summary>
        internal static string AccessToken => LocalizationResourceManager.GetString("AccessToken");
        internal static string AccessTokenCopied => LocalizationResourceManager.GetString("AccessTokenCopied");
        /// <summary>
        /// Not the plural of Balance: AccountBalances, AccountBalancesReceivables, Balance,
        /// TotalBalance, ShortBalance and DebtBalance are all separate lookups.
        /// </summary>
        internal static string AccountBalances => LocalizationResourceManager.GetString("AccountBalances");
        internal static string AccountBalancesReceivables => LocalizationResourceManager.GetString("AccountBalancesReceivables");
        internal static string AccountBanRemoval => LocalizationResourceManager.GetString("AccountBanRemoval");
        internal static string AccountChart => LocalizationResourceManager.GetString("AccountChart");
        internal static string AccountStatementPreview => LocalizationResourceManager.GetString("AccountStatementPreview");
        internal static string AccountStatementSubmission => LocalizationResourceManager.GetString("AccountStatementSubmission");
        internal static string AccountSummary => LocalizationResourceManager.GetString("AccountSummary");
        internal static string AccountTransactions => LocalizationResourceManager.GetString("AccountTransactions");
        /// <summary>
        /// Active, Passive and All share names with members of the State enum in Entities, but
        /// nothing in this class turns an enum value into one of these texts.
        /// </summary>
        internal static string Active => LocalizationResourceManager.GetString("Active");
        internal static string ActiveCards => LocalizationResourceManager.GetString("ActiveCards");
        /// <summary>
        /// Two-letter key passed to GetString as written. AdDetail, NewAdvertisement,
        /// FreeAdvertisement, RemovedAd and UpdateAd are separate keys.
        /// </summary>
        internal static string Ad => LocalizationResourceManager.GetString("Ad");
        /// <summary>
        /// Add and AddWithPlus are separate keys, so the second is not built by putting a plus sign
        /// before this text.
        /// </summary>
        internal static string Add => LocalizationResourceManager.GetString("Add");
        internal static string AddAndFollowPost => LocalizationResourceManager.GetString("AddAndFollowPost");
        internal static string AddCard => LocalizationResourceManager.GetString("AddCard");
        internal static string AdDetail => LocalizationResourceManager.GetString("AdDetail");
        internal static string AdditionalInfo => LocalizationResourceManager.GetString("AdditionalInfo");
        internal static string AddLeaseAgreement => LocalizationResourceManager.GetString("AddLeaseAgreement");
        /// <summary>
        /// The number 10 exists only in the key name and in whatever the translated text says;
        /// nothing in this class limits how many photos are added.
        /// </summary>
        internal static string AddMax10Photos => LocalizationResourceManager.GetString("AddMax10Photos");
        internal static string AddMobilePhoneNumber => LocalizationResourceManager.GetString("AddMobilePhoneNumber");
        internal static string AddMyDues => LocalizationResourceManager.GetString("AddMyDues");
        internal static string AddNewGuest => LocalizationResourceManager.GetString("AddNewGuest");
        internal static string AddNewPost => LocalizationResourceManager.GetString("AddNewPost");
        internal static string AddPhoto => LocalizationResourceManager.GetString("AddPhoto");
        internal static string AddPhotoToRentalAgreement => LocalizationResourceManager.GetString("AddPhotoToRentalAgreement");
        internal static string Address => LocalizationResourceManager.GetString("Address");
        internal static string AddWithPlus => LocalizationResourceManager.GetString("AddWithPlus");
        internal static string AdvertiserInformation => LocalizationResourceManager.GetString("AdvertiserInformation");
        internal static string AdvertiserResponsibility => LocalizationResourceManager.GetString("AdvertiserResponsibility");
        /// <summary>
        /// ALL, just below, reads this property and upper-cases it, so every ALL read also costs
        /// this GetString call.
        /// </summary>
        internal static string All => LocalizationResourceManager.GetString("All");
        /// <summary>
        /// Upper-case variant built from the localized All at each read rather than stored as its
        /// own key. ToUpper() with no argument uses the current culture. The result depends on the
        /// thread culture as well as the translated text, and it can differ between languages with
        /// special casing rules. No separate translation is kept, so changing All changes this too.
        /// </summary>
        internal static string ALL => All.ToUpper();
        internal static string AllPaid => LocalizationResourceManager.GetString("AllPaid");
        internal static string Allow => LocalizationResourceManager.GetString("Allow");
        internal static string AllowVelledorToSendNotification => LocalizationResourceManager.GetString("AllowVelledorToSendNotification");
        /// <summary>
        /// Separate from Feedback, FeedbackConsent, FeedbackSubmission, FeedbackUnderReview,
        /// FeedbackReceivedAndUnderReview, ShareFeedback and ShareYourFeedback.
        /// </summary>
        internal static string AllYourFeedbacksAreRead => LocalizationResourceManager.GetString("AllYourFeedbacksAreRead");
        internal static string AlmostDone => LocalizationResourceManager.GetString("AlmostDone");
        internal static string AlphaEnvironmentsAndOther => LocalizationResourceManager.GetString("AlphaEnvironmentsAndOther");
        /// <summary>
        /// Amount, AmountPaid, AmountToBePaid and TotalAmount are four independent lookups; none is
        /// composed from another.
        /// </summary>
        internal static string Amount => LocalizationResourceManager.GetString("Amount");
        internal static string AmountPaid => LocalizationResourceManager.GetString("AmountPaid");
        internal static string AmountToBePaid => LocalizationResourceManager.GetString("AmountToBePaid");
        /// <summary>
        /// Regular-source counterpart of Locale.AnErrorOccurredLocale. The two are separate keys
        /// and can hold different texts.
        /// </summary>
        internal static string AnErrorOccurred => LocalizationResourceManager.GetString("AnErrorOccurred");
        internal static string Announcement => LocalizationResourceManager.GetString("Announcement");
        internal static string Announcements => LocalizationResourceManager.GetString("Announcements");
        internal static string Annoyed => LocalizationResourceManager.GetString("Annoyed");
        internal static string ApartmentNumber => LocalizationResourceManager.GetString("ApartmentNumber");
        internal static string ApartmentResident => LocalizationResourceManager.GetString("ApartmentResident");
        internal static string ApplicationConfirmation => LocalizationResourceManager.GetString("ApplicationConfirmation");
        internal static string ApplicationMessageSetting => LocalizationResourceManager.GetString("ApplicationMessageSetting");
        internal static string ApplicationSatisfaction => LocalizationResourceManager.GetString("ApplicationSatisfaction");
        internal static string ApplicationVersion => LocalizationResourceManager.GetString("ApplicationVersion");
        internal static string AppliedForThisService => LocalizationResourceManager.GetString("AppliedForThisService");
        /// <summary>
        /// Apply, ApplyFilter, ApplyNow and ApplyToAll are separate keys, as is
        /// AppliedForThisService.
        /// </summary>
        internal static string Apply => LocalizationResourceManager.GetString("Apply");
        internal static string ApplyFilter => LocalizationResourceManager.GetString("ApplyFilter");
        internal static string ApplyNow => LocalizationResourceManager.GetString("ApplyNow");
        internal static string ApplyToAll => LocalizationResourceManager.GetString("ApplyToAll");
        /// <summary>
        /// Approval, Approve, Approved, IApprove and IReadAndApprove each map to their own key; no
        /// form is derived from another.
        /// </summary>
        internal static string Approval => LocalizationResourceManager.GetString("Approval");
        internal static string Approve => LocalizationResourceManager.GetString("Approve");
        internal static string Approved => LocalizationResourceManager.GetString("Approved");
        internal static string ApprovedContracts => LocalizationResourceManager.GetString("ApprovedContracts");
        internal static string AProblemDownloadingTheFile => LocalizationResourceManager.GetString("AProblemDownloadingTheFile");
        /// <summary>
        /// This key, the underscore keys after it and the Velledor keys that follow all sit between
        /// AProblemDownloadingTheFile and Archive rather than in their sorted places.
        /// </summary>
        internal static string Ayni_Sitede_Yasayan => LocalizationResourceManager.GetString("Ayni_Sitede_Yasayan");
        internal static string Egitim_Konut_Arac => LocalizationResourceManager.GetString("Egitim_Konut_Arac");
        internal static string Evde_Tuz => LocalizationResourceManager.GetString("Evde_Tuz");
        /// <summary>
        /// The key keeps its upper-case first letter and lower-case later parts exactly. GetString
        /// receives the property name, underscores included.
        /// </summary>
        internal static string Evinizin_ufak_ihtiyaclarini => LocalizationResourceManager.GetString("Evinizin_ufak_ihtiyaclarini");
        internal static string Iletisime_Gec => LocalizationResourceManager.GetString("Iletisime_Gec");
        internal static string Komsudan_Al_Sat => LocalizationResourceManager.GetString("Komsudan_Al_Sat");
        /// <summary>
        /// The OnboardingOptionPage_ prefix belongs to the key string itself. GetString receives
        /// the whole name; it is not a page-scoped lookup.
        /// </summary>
        internal static string OnboardingOptionPage_Ileri => LocalizationResourceManager.GetString("OnboardingOptionPage_Ileri");
        /// <summary>
        /// Starts with a lower-case letter, like yardimlasmasini_saglar under Y. C# allows this,
        /// and the key literal keeps the same case.
        /// </summary>
        internal static string satmak_veya => LocalizationResourceManager.GetString("satmak_veya");
        internal static string Site_Icinde_Ilanini => LocalizationResourceManager.GetString("Site_Icinde_Ilanini");
        internal static string Site_Panosu_Ne_Yapar => LocalizationResourceManager.GetString("Site_Panosu_Ne_Yapar");
        /// <summary>
        /// Underscore form of a Velledor key. The camel-case Velledor keys that follow are
        /// unrelated entries with their own texts.
        /// </summary>
        internal static string Velledor_Site_Panosu_Sizinle => LocalizationResourceManager.GetString("Velledor_Site_Panosu_Sizinle");
        /// <summary>
        /// Separate from the plain Concierge key; this text is not built by combining that one with
        /// anything else.
        /// </summary>
        internal static string VelledorConciergeService => LocalizationResourceManager.GetString("VelledorConciergeService");
        /// <summary>
        /// Alias of a Locale-group text. This one comes from GetLocaleString, not GetString, so a
        /// key of this name in the regular source would never be read.
        /// </summary>
        internal static string VelledorInfrastructureUpdated => Locale.VelledorInfrastructureUpdatedLocale;
        /// <summary>
        /// VelledorLife, VelledorLifeClarificationText, VelledorLifeMembership,
        /// PrivilegesOfVelledorLifeMember and WelcomeToVelledorLife, at the end of the class, are
        /// each their own key.
        /// </summary>
        internal static string VelledorLife => LocalizationResourceManager.GetString("VelledorLife");
        internal static string VelledorLifeClarificationText => LocalizationResourceManager.GetString("VelledorLifeClarificationText");
        internal static string VelledorLifeMembership => LocalizationResourceManager.GetString("VelledorLifeMembership");
        internal static string VelledorManagementPlatform => LocalizationResourceManager.GetString("VelledorManagementPlatform");
        /// <summary>
        /// Separate from NotificationSelection, NotificationPermission,
        /// UpdateNotificationPreference and NotificationPreferencesUpdated.
        /// </summary>
        internal static string VelledorNotificationSetting => LocalizationResourceManager.GetString("VelledorNotificationSetting");
        /// <summary>
        /// The sorted run resumes here, after the underscore and Velledor block that sat between
        /// AProblemDownloadingTheFile and this entry.
        /// </summary>
        internal static string Archive => LocalizationResourceManager.GetString("Archive");
        internal static string ArrangeCarpooling => LocalizationResourceManager.GetString("ArrangeCarpooling");
        internal static string Arrangement => LocalizationResourceManager.GetString("Arrangement");
        internal static string AskYourNeighborForHelp => LocalizationResourceManager.GetString("AskYourNeighborForHelp");
        internal static string AssistanceListingsSharesHere => LocalizationResourceManager.GetString("AssistanceListingsSharesHere");
        internal static string AutomaticPaymentInstruction => LocalizationResourceManager.GetString("AutomaticPaymentInstruction");
        internal static string AutomaticPaymentOrder => LocalizationResourceManager.GetString("AutomaticPaymentOrder");
        internal static string AutomaticPaymentOrderActivation => LocalizationResourceManager.GetString("AutomaticPaymentOrderActivation");
        internal static string AutomaticPaymentOrderCancellation => LocalizationResourceManager.GetString("AutomaticPaymentOrderCancellation");
        internal static string Available => LocalizationResourceManager.GetString("Available");
        /// <summary>
        /// Declared before AwaitingApproval, so this stretch is not strictly alphabetical.
        /// </summary>
        internal static string AwaitingDelivery => LocalizationResourceManager.GetString("AwaitingDelivery");
        internal static string AwaitingApproval => LocalizationResourceManager.GetString("AwaitingApproval");
        internal static string AwaitingResponse => LocalizationResourceManager.GetString("AwaitingResponse");
        /// <summary>
        /// Back and Previous, appended near the end of the class, are different keys; BackSeat is
        /// another, unrelated one.
        /// </summary>
        internal static string Back => LocalizationResourceManager.GetString("Back");
        internal static string BackSeat => LocalizationResourceManager.GetString("BackSeat");
        internal static string Bad => LocalizationResourceManager.GetString("Bad");
        internal static string BaggageEligibility => LocalizationResourceManager.GetString("BaggageEligibility");
        internal static string Balance => LocalizationResourceManager.GetString("Balance");
        internal static string Ban => LocalizationResourceManager.GetString("Ban");
        internal static string BannedUsers => LocalizationResourceManager.GetString("BannedUsers");
        internal static string Before => LocalizationResourceManager.GetString("Before");
        internal static string Beginning => LocalizationResourceManager.GetString("Beginning");
        internal static string Bills => LocalizationResourceManager.GetString("Bills");
        /// <summary>
        /// BlockedPerson, BlockUser, BannedUsers, Ban, Unban, NoBlockedUsersFound,
        /// ConfirmAccountBanning and AccountBanRemoval are all separate lookups.
        /// </summary>
        internal static string BlockedPerson => LocalizationResourceManager.GetString("BlockedPerson");
        internal static string BlockUser => LocalizationResourceManager.GetString("BlockUser");
        internal static string Brand => LocalizationResourceManager.GetString("Brand");
        internal static string BringYourRegisteredVisaCards => LocalizationResourceManager.GetString("BringYourRegisteredVisaCards");
        internal static string BrowseSpecialOffers => LocalizationResourceManager.GetString("BrowseSpecialOffers");
        internal static string Building => LocalizationResourceManager.GetString("Building");
        internal static string BuyOrSellInTheCommunity => LocalizationResourceManager.GetString("BuyOrSellInTheCommunity");
        internal static string BuySellRentFromNeighbor => LocalizationResourceManager.GetString("BuySellRentFromNeighbor");
        /// <summary>
        /// Separate from CannotAccessedCamera, GalleryAccessPermission and
        /// PhotoAccessPermissionInfo; each permission text is fetched on its own.
        /// </summary>
        internal static string CameraAccessPermission => LocalizationResourceManager.GetString("CameraAccessPermission");
        internal static string CampaignsWithPromotionalCode => LocalizationResourceManager.GetString("CampaignsWithPromotionalCode");
        /// <summary>
        /// TransparentDatePicker and TransparentTimePicker return this from the defaultValueCreator
        /// of CancelButtonText. A picker that needs that default runs this lookup, which can be the
        /// very first text read and so trigger the container resolve.
        /// </summary>
        internal static string Cancel => LocalizationResourceManager.GetString("Cancel");
        internal static string CancellationOfRequestToJoin => LocalizationResourceManager.GetString("CancellationOfRequestToJoin");
        /// <summary>
        /// Cancelled, CancelledContracts, ReservationCancellation, VisitorRegistrationCancellation,
        /// AutomaticPaymentOrderCancellation and CancellationOfRequestToJoin are independent keys.
        /// </summary>
        internal static string Cancelled => LocalizationResourceManager.GetString("Cancelled");
        internal static string CancelledContracts => LocalizationResourceManager.GetString("CancelledContracts");
        internal static string CannotAccessedCamera => LocalizationResourceManager.GetString("CannotAccessedCamera");
        internal static string Capacity => LocalizationResourceManager.GetString("Capacity");
        internal static string CardEditing => LocalizationResourceManager.GetString("CardEditing");
        internal static string CardName => LocalizationResourceManager.GetString("CardName");
        internal static string CardNumber => LocalizationResourceManager.GetString("CardNumber");
        /// <summary>
        /// The 15 and the 16 in the two CardNumber keys live only in their names and texts. This
        /// class does no card-length check, and the caller decides which one to show.
        /// </summary>
        internal static string CardNumber15Digits => LocalizationResourceManager.GetString("CardNumber15Digits");
        internal static string CardNumber16Digits => LocalizationResourceManager.GetString("CardNumber16Digits");
        internal static string CardStatus => LocalizationResourceManager.GetString("CardStatus");
        internal static string CargoTracking => LocalizationResourceManager.GetString("CargoTracking");
        /// <summary>
        /// CarPlate, VehicleLicencePlateNumber and EnterYourVehicleLicensePlate are separate keys.
        /// The last two spell licence and license differently, so each literal must be copied
        /// exactly.
        /// </summary>
        internal static string CarPlate => LocalizationResourceManager.GetString("CarPlate");
        internal static string CarRideSharingWithNeighbors => LocalizationResourceManager.GetString("CarRideSharingWithNeighbors");
        /// <summary>
        /// CATEGORY, below, re-reads this property, so a changed Category text shows up in both.
        /// </summary>
        internal static string Category => LocalizationResourceManager.GetString("Category");
        /// <summary>
        /// Upper-case form of Category, same culture-dependent ToUpper rule as ALL.
        /// </summary>
        internal static string CATEGORY => Category.ToUpper();
        internal static string CategoryBasedTracking => LocalizationResourceManager.GetString("CategoryBasedTracking");
        /// <summary>
        /// Change and ChangePassword are regular keys, while ChangeProperty is a Locale alias; the
        /// shared prefix does not mean a shared source.
        /// </summary>
        internal static string Change => LocalizationResourceManager.GetString("Change");
        internal static string ChangePassword => LocalizationResourceManager.GetString("ChangePassword");
        /// <summary>
        /// Forwards to the locale lookup. No "ChangeProperty" key is read from the regular source.
        /// </summary>
        internal static string ChangeProperty => Locale.ChangePropertyLocale;
        /// <summary>
        /// Channel and Channels are separate keys, and the plural is not built from the singular.
        /// SelectChannel and ChannelChangeAllApis are two more.
        /// </summary>
        internal static string Channel => LocalizationResourceManager.GetString("Channel");
        internal static string ChannelChangeAllApis => LocalizationResourceManager.GetString("ChannelChangeAllApis");
        internal static string Channels => LocalizationResourceManager.GetString("Channels");
        internal static string CheckInDate => LocalizationResourceManager.GetString("CheckInDate");
        /// <summary>
        /// Four different connection texts exist: this one, NoInternetConnection, ConnectionError
        /// and the Locale-backed NoInternet alias. They are separate lookups, not interchangeable
        /// ones.
        /// </summary>
        internal static string CheckYourInternetConnection => LocalizationResourceManager.GetString("CheckYourInternetConnection");
        internal static string ChooseCategory => LocalizationResourceManager.GetString("ChooseCategory");
        internal static string ChooseRequestType => LocalizationResourceManager.GetString("ChooseRequestType");
        internal static string ChooseShipmentType => LocalizationResourceManager.GetString("ChooseShipmentType");
        internal static string ChooseShippingCompany => LocalizationResourceManager.GetString("ChooseShippingCompany");
        internal static string City => LocalizationResourceManager.GetString("City");
        /// <summary>
        /// ClarificationText is the plain key. VelledorLifeClarificationText,
        /// ReadMyPrivilegesClarificationText, ReadPdplClarificationText,
        /// CreditCardClarificationText and ClarificationTextApprovals each have their own.
        /// </summary>
        internal static string ClarificationText => LocalizationResourceManager.GetString("ClarificationText");
        internal static string Clean => LocalizationResourceManager.GetString("Clean");
        internal static string Close => LocalizationResourceManager.GetString("Close");
        internal static string ClosedBalanceDisplay => LocalizationResourceManager.GetString("ClosedBalanceDisplay");
        /// <summary>
        /// ClosedMenu and MenuIsClosed are two distinct keys, so changing one text does not change
        /// the other; Close, above, is unrelated to either.
        /// </summary>
        internal static string ClosedMenu => LocalizationResourceManager.GetString("ClosedMenu");
        internal static string Collection => LocalizationResourceManager.GetString("Collection");
        internal static string Comment => LocalizationResourceManager.GetString("Comment");
        internal static string CommercialElectronicMessage => LocalizationResourceManager.GetString("CommercialElectronicMessage");
        internal static string CommercialEmailConsent => LocalizationResourceManager.GetString("CommercialEmailConsent");
        internal static string CommunicateYourDecision => LocalizationResourceManager.GetString("CommunicateYourDecision");
        internal static string CommunicationSettings => LocalizationResourceManager.GetString("CommunicationSettings");
        internal static string CommuteByPersonalVehicle => LocalizationResourceManager.GetString("CommuteByPersonalVehicle");
        /// <summary>
        /// Completed is separate from CompletedSurveyAbsence and NoSurveysCompleted.
        /// </summary>
        internal static string Completed => LocalizationResourceManager.GetString("Completed");
        internal static string CompletedSurveyAbsence => LocalizationResourceManager.GetString("CompletedSurveyAbsence");
        internal static string CompleteMembershipProcess => LocalizationResourceManager.GetString("CompleteMembershipProcess");
        internal static string Concierge => LocalizationResourceManager.GetString("Concierge");
        internal static string ConfirmAccountBanning => LocalizationResourceManager.GetString("ConfirmAccountBanning");
        internal static string ConfirmDeletionOfShipmentRecord => LocalizationResourceManager.GetString("ConfirmDeletionOfShipmentRecord");
        internal static string ConfirmReservation => LocalizationResourceManager.GetString("ConfirmReservation");
        internal static string ConfirmUserAgreement => LocalizationResourceManager.GetString("ConfirmUserAgreement");
        internal static string ConnectionError => LocalizationResourceManager.GetString("ConnectionError");
        internal static string ConnectToVelledorNetwork => LocalizationResourceManager.GetString("ConnectToVelledorNetwork");
        internal static string ConsumptionStatistics => LocalizationResourceManager.GetString("ConsumptionStatistics");
        internal static string ConsumptionStatisticsAbsence => LocalizationResourceManager.GetString("ConsumptionStatisticsAbsence");
        /// <summary>
        /// Separate from ShowContactInformation; neither is derived from the other.
        /// </summary>
        internal static string ContactInformation => LocalizationResourceManager.GetString("ContactInformation");
        /// <summary>
        /// Locale-group alias. The text comes from the device-locale lookup.
        /// </summary>
        internal static string ContactlessAccessQr => Locale.ContactlessAccessQrLocale;
        /// <summary>
        /// ContactYourAdministrator, ContactYourManagement, ContactYourPropertyManager and
        /// ContactYourSiteManager are four separate keys; the caller picks which one to show.
        /// </summary>
        internal static string ContactYourAdministrator => LocalizationResourceManager.GetString("ContactYourAdministrator");
        internal static string ContactYourManagement => LocalizationResourceManager.GetString("ContactYourManagement");
        internal static string ContactYourPropertyManager => LocalizationResourceManager.GetString("ContactYourPropertyManager");
        internal static string ContactYourSiteManager => LocalizationResourceManager.GetString("ContactYourSiteManager");
        /// <summary>
        /// Continue, Continuing and Proceed are separate keys.
        /// </summary>
        internal static string Continue => LocalizationResourceManager.GetString("Continue");
        internal static string Continuing => LocalizationResourceManager.GetString("Continuing");
        /// <summary>
        /// Heads a family where every entry is its own lookup: ContractDate, ContractDeletion,
        /// ContractDetail, ContractName, ContractsPendingApproval, ApprovedContracts,
        /// CancelledContracts and PendingContract.
        /// </summary>
        internal static string Contract => LocalizationResourceManager.GetString("Contract");
        internal static string ContractDate => LocalizationResourceManager.GetString("ContractDate");
        internal static string ContractDeletion => LocalizationResourceManager.GetString("ContractDeletion");
        internal static string ContractDetail => LocalizationResourceManager.GetString("ContractDetail");
        internal static string ContractName => LocalizationResourceManager.GetString("ContractName");
        internal static string ContractsPendingApproval => LocalizationResourceManager.GetString("ContractsPendingApproval");
        /// <summary>
        /// Generic copy confirmation. AccessTokenCopied, PushNotificationTokenCopied,
        /// RefreshTokenCopiedToPinBoard and CurlCopiedToClipboard have their own keys instead of
        /// reusing it.
        /// </summary>
        internal static string CopiedToPinBoard => LocalizationResourceManager.GetString("CopiedToPinBoard");
        internal static string Cost => LocalizationResourceManager.GetString("Cost");
        internal static string CouldNotBeDone => LocalizationResourceManager.GetString("CouldNotBeDone");
        internal static string CouldNotVerify => LocalizationResourceManager.GetString("CouldNotVerify");
        internal static string CounterDebitWarning => LocalizationResourceManager.GetString("CounterDebitWarning");
        /// <summary>
        /// Create, CreateCarShare, CreateContract, CreateJourneySharing and CreateReservations are
        /// independent keys; none is formed by joining Create with another text.
        /// </summary>
        internal static string Create => LocalizationResourceManager.GetString("Create");
        internal static string CreateCarShare => LocalizationResourceManager.GetString("CreateCarShare");
        internal static string CreateContract => LocalizationResourceManager.GetString("CreateContract");
        internal static string CreatedByUser => LocalizationResourceManager.GetString("CreatedByUser");
        internal static string CreateJourneySharing => LocalizationResourceManager.GetString("CreateJourneySharing");
        internal static string CreateReservations => LocalizationResourceManager.GetString("CreateReservations");
        internal static string CreationDate => LocalizationResourceManager.GetString("CreationDate");
        /// <summary>
        /// GetString receives "CreatLeaseAgreement" exactly as the property is spelled. It is a
        /// different key from AddLeaseAgreement and NewLeaseAgreement.
        /// </summary>
        internal static string CreatLeaseAgreement => LocalizationResourceManager.GetString("CreatLeaseAgreement");
        internal static string CreditCardIntegration => LocalizationResourceManager.GetString("CreditCardIntegration");
        /// <summary>
        /// Ends in Clipboard, while the other copy confirmations end in PinBoard or Copied; the key
        /// literal must match this name.
        /// </summary>
        internal static string CurlCopiedToClipboard => LocalizationResourceManager.GetString("CurlCopiedToClipboard");
        /// <summary>
        /// Current and CurrentPassword are separate keys, as are EnterYourCurrentPassword and the
        /// NewPassword pair.
        /// </summary>
        internal static string Current => LocalizationResourceManager.GetString("Current");
        internal static string CurrentPassword => LocalizationResourceManager.GetString("CurrentPassword");
        /// <summary>
        /// Locale-group alias for the custom QR code label.
        /// </summary>
        internal static string CustomQrCode => Locale.CustomQrCodeLocale;
        internal static string CvcNumber => LocalizationResourceManager.GetString("CvcNumber");
        /// <summary>
        /// DataCannotBeDisplayed, DataNotFound, NoRecordsFound and NoResult are four separate keys.
        /// </summary>
        internal static string DataCannotBeDisplayed => LocalizationResourceManager.GetString("DataCannotBeDisplayed");
        internal static string DataNotFound => LocalizationResourceManager.GetString("DataNotFound");
        /// <summary>
        /// DATE, below, upper-cases this text on each read. DateRange, DateTime and the Select…Date
        /// keys are independent of it.
        /// </summary>
        internal static string Date => LocalizationResourceManager.GetString("Date");
        /// <summary>
        /// Upper-case forms such as DATE, DAY, HOUR, NEW, OTHER, TOTAL, UNIT and USER all follow
        /// the same rule. Each derives from its mixed-case sibling at read time with
        /// culture-sensitive ToUpper.
        /// </summary>
        internal static string DATE => Date.ToUpper();
        /// <summary>
        /// DateRange, SelectDateRange, TransactionSelectDateRange and TryChangeDateRange are
        /// separate lookups.
        /// </summary>
        internal static string DateRange => LocalizationResourceManager.GetString("DateRange");
        /// <summary>
        /// This property hides System.DateTime inside AppResources, including the nested Locale
        /// class. An unqualified DateTime there binds to this string property, so any code added
        /// here that needs the struct must write System.DateTime.
        /// </summary>
        internal static string DateTime => LocalizationResourceManager.GetString("DateTime");
        /// <summary>
        /// Day and PaymentDay are separate keys; DAY, next, is the only entry derived from this
        /// one.
        /// </summary>
        internal static string Day => LocalizationResourceManager.GetString("Day");
        /// <summary>
        /// If GetString ever returns null for Day, reading DAY throws NullReferenceException from
        /// ToUpper, while reading Day just returns null.
        /// </summary>
        internal static string DAY => Day.ToUpper();
        internal static string Dear => LocalizationResourceManager.GetString("Dear");
        /// <summary>
        /// Debt, Debts, DebtBalance, TotalDebt, UnpaidDebt and MyDebts are six separate lookups;
        /// the plural is not built from the singular.
        /// </summary>
        internal static string Debt => LocalizationResourceManager.GetString("Debt");
        internal static string DebtBalance => LocalizationResourceManager.GetString("DebtBalance");
        /// <summary>
        /// Debts and NoDebts are separate from each other and from NoDebt, so singular and plural
        /// texts are translated independently.
        /// </summary>
        internal static string Debts => LocalizationResourceManager.GetString("Debts");
        internal static string DecideLater => LocalizationResourceManager.GetString("DecideLater");
        /// <summary>
        /// The trailing D is part of the key, so GetString receives "DelayedPaymentD". LatePayment
        /// and OverDue are separate keys.
        /// </summary>
        internal static string DelayedPaymentD => LocalizationResourceManager.GetString("DelayedPaymentD");
        /// <summary>
        /// Delete, DeleteConversation, DeleteMyAccount, RequestToDeleteCard and
        /// RequestToDeleteConversation are each fetched independently.
        /// </summary>
        internal static string Delete => LocalizationResourceManager.GetString("Delete");
        internal static string DeleteConversation => LocalizationResourceManager.GetString("DeleteConversation");
        internal static string DeleteMyAccount => LocalizationResourceManager.GetString("DeleteMyAccount");
        internal static string InExecution => LocalizationResourceManager.GetString("InExecution");
        /// <summary>
        /// Delivered, DeliveredTo, DeliveryDate, EstimatedDeliveryDate and AwaitingDelivery are
        /// separate keys.
        /// </summary>
        internal static string Delivered => LocalizationResourceManager.GetString("Delivered");
        internal static string DeliveredTo => LocalizationResourceManager.GetString("DeliveredTo");
        internal static string DeliveryDate => LocalizationResourceManager.GetString("DeliveryDate");
        /// <summary>
        /// DemandType, SubDemandType and SecondSubDemandType are three separate keys; none is
        /// composed from the others.
        /// </summary>
        internal static string DemandType => LocalizationResourceManager.GetString("DemandType");
        /// <summary>
        /// Separate from DescriptionFieldCanNotBeEmpty, EnterDescription, SelectDescription and
        /// FacilityDescription.
        /// </summary>
        internal static string Description => LocalizationResourceManager.GetString("Description");
        internal static string DescriptionFieldCanNotBeEmpty => LocalizationResourceManager.GetString("DescriptionFieldCanNotBeEmpty");
        internal static string Destination => LocalizationResourceManager.GetString("Destination");
        internal static string DeveloperOptions => LocalizationResourceManager.GetString("DeveloperOptions");
        internal static string DidNotReceiveCode => LocalizationResourceManager.GetString("DidNotReceiveCode");
        internal static string DiscoverNow => LocalizationResourceManager.GetString("DiscoverNow");
        internal static string Dispatched => LocalizationResourceManager.GetString("Dispatched");
        internal static string District => LocalizationResourceManager.GetString("District");
        internal static string DocumentNumber => LocalizationResourceManager.GetString("DocumentNumber");
        /// <summary>
        /// Done and AlmostDone are separate keys.
        /// </summary>
        internal static string Done => LocalizationResourceManager.GetString("Done");
        /// <summary>
        /// DoNotYouHaveAccount and HaveYouAccount are separate keys with their own texts.
        /// </summary>
        internal static string DoNotYouHaveAccount => LocalizationResourceManager.GetString("DoNotYouHaveAccount");
        /// <summary>
        /// DueDateRule, StartDateRule and VerificationCodeRule are independent keys. The rule
        /// wording lives only in the resources; this class checks no rule.
        /// </summary>
        internal static string DueDateRule => LocalizationResourceManager.GetString("DueDateRule");
        internal static string DueDateSettings => LocalizationResourceManager.GetString("DueDateSettings");
        internal static string EarnsIninalGiftCardsDone => LocalizationResourceManager.GetString("EarnsIninalGiftCardsDone");
        internal static string EasilyFlatTransactions => LocalizationResourceManager.GetString("EasilyFlatTransactions");
        internal static string EasyToPayByCreditCard => LocalizationResourceManager.GetString("EasyToPayByCreditCard");
        /// <summary>
        /// Edit and the Edit… keys (EditAutomaticPaymentOrder, EditPhoto, EditProfile,
        /// EditRideShare) are separate; none is formed by putting Edit in front of another text.
        /// </summary>
        internal static string Edit => LocalizationResourceManager.GetString("Edit");
        internal static string EditAutomaticPaymentOrder => LocalizationResourceManager.GetString("EditAutomaticPaymentOrder");
        internal static string EditPhoto => LocalizationResourceManager.GetString("EditPhoto");
        internal static string EditProfile => LocalizationResourceManager.GetString("EditProfile");
        internal static string EditRideShare => LocalizationResourceManager.GetString("EditRideShare");
        /// <summary>
        /// Email, EmailAddress, EnterEmail, EnterEmailAddress, EnterValidEmailAddress, InvalidEmail
        /// and InvalidEmailFormat are each their own key.
        /// </summary>
        internal static string Email => LocalizationResourceManager.GetString("Email");
        internal static string EmailAddress => LocalizationResourceManager.GetString("EmailAddress");
        internal static string EmailForPaymentInvoice => LocalizationResourceManager.GetString("EmailForPaymentInvoice");
        internal static string EmailNotification => LocalizationResourceManager.GetString("EmailNotification");
        internal static string EmailOrPhoneNumber => LocalizationResourceManager.GetString("EmailOrPhoneNumber");
        internal static string EmptySeat => LocalizationResourceManager.GetString("EmptySeat");
        /// <summary>
        /// EndDate and StartDate are separate keys, as are LeaseStartDate and ReleaseDate.
        /// </summary>
        internal static string EndDate => LocalizationResourceManager.GetString("EndDate");
        internal static string EnjoyableEconomicalTravels => LocalizationResourceManager.GetString("EnjoyableEconomicalTravels");
        internal static string EnterAddress => LocalizationResourceManager.GetString("EnterAddress");
        internal static string EnterAutomaticPaymentOrder => LocalizationResourceManager.GetString("EnterAutomaticPaymentOrder");
        internal static string EnterCategory => LocalizationResourceManager.GetString("EnterCategory");
        internal static string EnterDateInMonthYearFormat => LocalizationResourceManager.GetString("EnterDateInMonthYearFormat");
        internal static string EnterDescription => LocalizationResourceManager.GetString("EnterDescription");
        internal static string EnterDestination => LocalizationResourceManager.GetString("EnterDestination");
        internal static string EnterEmail => LocalizationResourceManager.GetString("EnterEmail");
        internal static string EnterEmailAddress => LocalizationResourceManager.GetString("EnterEmailAddress");
        internal static string EnterEmailOrPhoneNumber => LocalizationResourceManager.GetString("EnterEmailOrPhoneNumber");
        /// <summary>
        /// Separate from Iban and IncorrectIbanNumber.
        /// </summary>
        internal static string EnterIbanNumber => LocalizationResourceManager.GetString("EnterIbanNumber");
        /// <summary>
        /// EnterIdNumber, EnterValidIdNumber, PleaseEnterValidIdNumber and TrIdNumber are four
        /// different keys; the caller chooses which one is shown.
        /// </summary>
        internal static string EnterIdNumber => LocalizationResourceManager.GetString("EnterIdNumber");
        internal static string EnterInformationForRecording => LocalizationResourceManager.GetString("EnterInformationForRecording");
        internal static string EnterInformationWeWillContactYou => LocalizationResourceManager.GetString("EnterInformationWeWillContactYou");
        internal static string EnterName => LocalizationResourceManager.GetString("EnterName");
        /// <summary>
        /// EnterNameLastName and EnterNameSurname, two entries down, are separate keys, as are
        /// NameLastname, NameSurname and NameSurnameInfo.
        /// </summary>
        internal static string EnterNameLastName => LocalizationResourceManager.GetString("EnterNameLastName");
        internal static string EnterNameOfApartmentSiteOrCompany => LocalizationResourceManager.GetString("EnterNameOfApartmentSiteOrCompany");
        internal static string EnterNameSurname => LocalizationResourceManager.GetString("EnterNameSurname");
        internal static string EnterPhoneNumber => LocalizationResourceManager.GetString("EnterPhoneNumber");
        internal static string EnterPhoneNumberToCreateAccount => LocalizationResourceManager.GetString("EnterPhoneNumberToCreateAccount");
        internal static string EnterPriceInformation => LocalizationResourceManager.GetString("EnterPriceInformation");
        internal static string EnterRecipientAddress => LocalizationResourceManager.GetString("EnterRecipientAddress");
        internal static string EnterRentAmount => LocalizationResourceManager.GetString("EnterRentAmount");
        internal static string EnterStart => LocalizationResourceManager.GetString("EnterStart");
        internal static string EnterSubject => LocalizationResourceManager.GetString("EnterSubject");
        /// <summary>
        /// Declared between EnterSubject and EnterTitle, with EnterRecipientPhoneNumber after
        /// EnterTitle, so the Enter… run is not strictly sorted.
        /// </summary>
        internal static string EnterRecipientName => LocalizationResourceManager.GetString("EnterRecipientName");
        internal static string EnterTitle => LocalizationResourceManager.GetString("EnterTitle");
        internal static string EnterRecipientPhoneNumber => LocalizationResourceManager.GetString("EnterRecipientPhoneNumber");
        internal static string EnterTripType => LocalizationResourceManager.GetString("EnterTripType");
        internal static string EnterUsername => LocalizationResourceManager.GetString("EnterUsername");
        /// <summary>
        /// The EnterValid… keys are separate from the Invalid… and Incorrect… keys; for example,
        /// EnterValidEmailAddress and InvalidEmail are two lookups.
        /// </summary>
        internal static string EnterValidCardNumber => LocalizationResourceManager.GetString("EnterValidCardNumber");
        internal static string EnterValidCvcCode => LocalizationResourceManager.GetString("EnterValidCvcCode");
        internal static string EnterValidEmailAddress => LocalizationResourceManager.GetString("EnterValidEmailAddress");
        internal static string EnterValidIdNumber => LocalizationResourceManager.GetString("EnterValidIdNumber");
        /// <summary>
        /// EnterValidMonth and EnterValidYear are separate keys, and EnterDateInMonthYearFormat is
        /// a third.
        /// </summary>
        internal static string EnterValidMonth => LocalizationResourceManager.GetString("EnterValidMonth");
        /// <summary>
        /// EnterValidVerificationCode, VerificationCodeIncorrect, VerificationCodeCanNotBeEmpty and
        /// VerificationCodeLength are separate keys.
        /// </summary>
        internal static string EnterValidVerificationCode => LocalizationResourceManager.GetString("EnterValidVerificationCode");
        internal static string EnterValidYear => LocalizationResourceManager.GetString("EnterValidYear");
        internal static string EnterVerificationCodeAndYourNewPassword => LocalizationResourceManager.GetString("EnterVerificationCodeAndYourNewPassword");
        internal static string EnterVerificationCodeOnThePhone => LocalizationResourceManager.GetString("EnterVerificationCodeOnThePhone");
        /// <summary>
        /// EnterVerificationCodeSent, EnterVerificationCodeOnThePhone and
        /// EnterVerificationCodeAndYourNewPassword are three separate keys.
        /// </summary>
        internal static string EnterVerificationCodeSent => LocalizationResourceManager.GetString("EnterVerificationCodeSent");
        internal static string EnterVisitorName => LocalizationResourceManager.GetString("EnterVisitorName");
        internal static string EnterYearOfYourVehicle => LocalizationResourceManager.GetString("EnterYearOfYourVehicle");
        internal static string EnterYourCityInformation => LocalizationResourceManager.GetString("EnterYourCityInformation");
        internal static string EnterYourCurrentPassword => LocalizationResourceManager.GetString("EnterYourCurrentPassword");
        internal static string EnterYourDistrictInformation => LocalizationResourceManager.GetString("EnterYourDistrictInformation");
        internal static string EnterYourGuestsInformation => LocalizationResourceManager.GetString("EnterYourGuestsInformation");
        internal static string EnterYourPassword => LocalizationResourceManager.GetString("EnterYourPassword");
        internal static string EnterYourVehicleLicensePlate => LocalizationResourceManager.GetString("EnterYourVehicleLicensePlate");
        /// <summary>
        /// EnvironmentType and EnvironmentTypes are separate keys, and AlphaEnvironmentsAndOther is
        /// a third.
        /// </summary>
        internal static string EnvironmentType => LocalizationResourceManager.GetString("EnvironmentType");
        internal static string EnvironmentTypes => LocalizationResourceManager.GetString("EnvironmentTypes");
        /// <summary>
        /// Declared after EnvironmentTypes, although it sorts between EmailForPaymentInvoice and
        /// EmailNotification.
        /// </summary>
        internal static string EmailFromSiteManagement => LocalizationResourceManager.GetString("EmailFromSiteManagement");
        /// <summary>
        /// Error and ErrorCode are separate keys; ErrorCode is not built from Error.
        /// </summary>
        internal static string Error => LocalizationResourceManager.GetString("Error");
        internal static string ErrorCode => LocalizationResourceManager.GetString("ErrorCode");
        /// <summary>
        /// ErrorOccured, AnErrorOccurred, UnexpectedErrorOccured and the Locale group's
        /// AnErrorOccurredLocale are four different keys with differing spellings, so each literal
        /// must match its property exactly.
        /// </summary>
        internal static string ErrorOccured => LocalizationResourceManager.GetString("ErrorOccured");
        internal static string EstimatedDeliveryDate => LocalizationResourceManager.GetString("EstimatedDeliveryDate");
        /// <summary>
        /// Regular-source text. The Locale group has its own ExceptionMessageLocale key, and this
        /// one does not fall back to it.
        /// </summary>
        internal static string ExceptionMessage => LocalizationResourceManager.GetString("ExceptionMessage");
        internal static string ExpectedCheckInDate => LocalizationResourceManager.GetString("ExpectedCheckInDate");
        internal static string ExpectedCheckInTime => LocalizationResourceManager.GetString("ExpectedCheckInTime");
        /// <summary>
        /// ExpirationDate, ExpiredCardCannotBeRegistered and ExpireToken are separate keys.
        /// </summary>
        internal static string ExpirationDate => LocalizationResourceManager.GetString("ExpirationDate");
        internal static string ExpiredCardCannotBeRegistered => LocalizationResourceManager.GetString("ExpiredCardCannotBeRegistered");
        internal static string ExpireToken => LocalizationResourceManager.GetString("ExpireToken");
        internal static string Explanation => LocalizationResourceManager.GetString("Explanation");
        internal static string ExplicitConsentStatement => LocalizationResourceManager.GetString("ExplicitConsentStatement");
        internal static string FacilityDescription => LocalizationResourceManager.GetString("FacilityDescription");
        internal static string FaultFacilityAbsence => LocalizationResourceManager.GetString("FaultFacilityAbsence");
        internal static string Fax => LocalizationResourceManager.GetString("Fax");
        internal static string Fee => LocalizationResourceManager.GetString("Fee");
        internal static string Feedback => LocalizationResourceManager.GetString("Feedback");
        internal static string FeedbackConsent => LocalizationResourceManager.GetString("FeedbackConsent");
        internal static string FeedbackReceivedAndUnderReview => LocalizationResourceManager.GetString("FeedbackReceivedAndUnderReview");
        internal static string FeedbackSubmission => LocalizationResourceManager.GetString("FeedbackSubmission");
        internal static string FeedbackUnderReview => LocalizationResourceManager.GetString("FeedbackUnderReview");
        internal static string FilterFileNotFound => LocalizationResourceManager.GetString("FilterFileNotFound");
        /// <summary>
        /// Finance, FinanceFillThisArea, FinancialStatusOfSite and NoFinancialData are separate
        /// keys.
        /// </summary>
        internal static string Finance => LocalizationResourceManager.GetString("Finance");
        internal static string FinanceFillThisArea => LocalizationResourceManager.GetString("FinanceFillThisArea");
        internal static string FinancialStatusOfSite => LocalizationResourceManager.GetString("FinancialStatusOfSite");
        internal static string FlatInformationNotFound => LocalizationResourceManager.GetString("FlatInformationNotFound");
        /// <summary>
        /// ForgotMyPassword, PasswordReset and ResendPassword are separate keys.
        /// </summary>
        internal static string ForgotMyPassword => LocalizationResourceManager.GetString("ForgotMyPassword");
        /// <summary>
        /// Free, FreeAdvertisement, JoinForFree and BenefitFromNowForFree, appended near the end,
        /// are separate keys.
        /// </summary>
        internal static string Free => LocalizationResourceManager.GetString("Free");
        internal static string FreeAdvertisement => LocalizationResourceManager.GetString("FreeAdvertisement");
        /// <summary>
        /// Weekday names come from the resource source by key, not from CultureInfo day names, so
        /// they follow the manager's language even when the thread culture differs.
        /// </summary>
        internal static string Friday => LocalizationResourceManager.GetString("Friday");
        internal static string Full => LocalizationResourceManager.GetString("Full");
        /// <summary>
        /// Gallery, SelectFromGallery, ViewGallery and GalleryAccessPermission are separate keys.
        /// </summary>
        internal static string Gallery => LocalizationResourceManager.GetString("Gallery");
        internal static string GalleryAccessPermission => LocalizationResourceManager.GetString("GalleryAccessPermission");
        internal static string GaveUpSelling => LocalizationResourceManager.GetString("GaveUpSelling");
        internal static string GeneralSettings => LocalizationResourceManager.GetString("GeneralSettings");
        internal static string GetInformationAboutCampaign => LocalizationResourceManager.GetString("GetInformationAboutCampaign");
        internal static string GetMobileNotificationsAboutCampaigns => LocalizationResourceManager.GetString("GetMobileNotificationsAboutCampaigns");
        internal static string GetReceiptPreview => LocalizationResourceManager.GetString("GetReceiptPreview");
        internal static string Good => LocalizationResourceManager.GetString("Good");
        internal static string GrandTotal => LocalizationResourceManager.GetString("GrandTotal");
        /// <summary>
        /// Gsm, MobilePhone and Phone are three separate keys.
        /// </summary>
        internal static string Gsm => LocalizationResourceManager.GetString("Gsm");
        /// <summary>
        /// Guest and Guests are separate keys; the plural is not derived from the singular.
        /// </summary>
        internal static string Guest => LocalizationResourceManager.GetString("Guest");
        internal static string Guests => LocalizationResourceManager.GetString("Guests");
        internal static string HaveYouAccount => LocalizationResourceManager.GetString("HaveYouAccount");
        /// <summary>
        /// Help, HelpFound and the longer Help… keys are each their own lookup; NeighbourHelp and
        /// AskYourNeighborForHelp are others.
        /// </summary>
        internal static string Help => LocalizationResourceManager.GetString("Help");
        internal static string HelpFound => LocalizationResourceManager.GetString("HelpFound");
        internal static string HelpingNeighborAskingForHelp => LocalizationResourceManager.GetString("HelpingNeighborAskingForHelp");
        internal static string HelpRequestDisplayLimitation => LocalizationResourceManager.GetString("HelpRequestDisplayLimitation");
        internal static string HelpRequestRemoved => LocalizationResourceManager.GetString("HelpRequestRemoved");
        internal static string HelpRequestsListingsSharesOnThisBoard => LocalizationResourceManager.GetString("HelpRequestsListingsSharesOnThisBoard");
        internal static string History => LocalizationResourceManager.GetString("History");
        /// <summary>
        /// HomeOwner, Owner, PreviousOwner and SelectOwner are separate keys.
        /// </summary>
        internal static string HomeOwner => LocalizationResourceManager.GetString("HomeOwner");
        internal static string Homepage => LocalizationResourceManager.GetString("Homepage");
        /// <summary>
        /// HOUR, next, is the only entry derived from Hour; Minute is its own key.
        /// </summary>
        internal static string Hour => LocalizationResourceManager.GetString("Hour");
        internal static string HOUR => Hour.ToUpper();
        internal static string IApprove => LocalizationResourceManager.GetString("IApprove");
        internal static string Iban => LocalizationResourceManager.GetString("Iban");
        internal static string Ideal => LocalizationResourceManager.GetString("Ideal");
        internal static string IDoNotNeedAnymore => LocalizationResourceManager.GetString("IDoNotNeedAnymore");
        internal static string IHaveNeighbor => LocalizationResourceManager.GetString("IHaveNeighbor");
        /// <summary>
        /// Separate from EnterEmailOrPhoneNumber, EmailOrPhoneNumber and
        /// IncorrectEmailOrPhoneNumber.
        /// </summary>
        internal static string ImpersonateEmailOrPhone => LocalizationResourceManager.GetString("ImpersonateEmailOrPhone");
        internal static string IncomeExpenseSituation => LocalizationResourceManager.GetString("IncomeExpenseSituation");
        /// <summary>
        /// Incoming and Outgoing are separate keys, as are IncomingShipmentDetail and
        /// OutgoingShipmentDetails; Detail is singular in the first literal and plural in the
        /// second.
        /// </summary>
        internal static string Incoming => LocalizationResourceManager.GetString("Incoming");
        internal static string IncomingShipmentDetail => LocalizationResourceManager.GetString("IncomingShipmentDetail");
        /// <summary>
        /// GetString receives "InCompletedRegistrationProcess" with the capital C exactly.
        /// ProvisioningProcessInCompleted uses the same parts in another order and is a separate
        /// key.
        /// </summary>
        internal static string InCompletedRegistrationProcess => LocalizationResourceManager.GetString("InCompletedRegistrationProcess");
        internal static string IncorrectEmailOrPhoneNumber => LocalizationResourceManager.GetString("IncorrectEmailOrPhoneNumber");
        internal static string IncorrectIbanNumber => LocalizationResourceManager.GetString("IncorrectIbanNumber");
        /// <summary>
        /// Indefinite and Limited are separate keys.
        /// </summary>
        internal static string Indefinite => LocalizationResourceManager.GetString("Indefinite");
        internal static string Information => LocalizationResourceManager.GetString("Information");
        internal static string InfrastructureUpdate => LocalizationResourceManager.GetString("InfrastructureUpdate");
        /// <summary>
        /// InProgress, InExecution, Ongoing and Continuing are four separate keys.
        /// </summary>
        internal static string InProgress => LocalizationResourceManager.GetString("InProgress");
        internal static string InstantMessageNews => LocalizationResourceManager.GetString("InstantMessageNews");
        internal static string Instruction => LocalizationResourceManager.GetString("Instruction");
        internal static string Insurance => LocalizationResourceManager.GetString("Insurance");
        /// <summary>
        /// InvalidEmail and InvalidEmailFormat are separate keys.
        /// </summary>
        internal static string InvalidEmail => LocalizationResourceManager.GetString("InvalidEmail");
        internal static string InvalidEmailFormat => LocalizationResourceManager.GetString("InvalidEmailFormat");
        internal static string InvalidPhoneNumber => LocalizationResourceManager.GetString("InvalidPhoneNumber");
        internal static string InvoiceDetail => LocalizationResourceManager.GetString("InvoiceDetail");
        internal static string InvoicesToBePaid => LocalizationResourceManager.GetString("InvoicesToBePaid");
        /// <summary>
        /// IRead, IReadAndAccept and IReadAndApprove are separate keys; the longer ones are not
        /// built by adding to IRead.
        /// </summary>
        internal static string IRead => LocalizationResourceManager.GetString("IRead");
        internal static string IReadAndAccept => LocalizationResourceManager.GetString("IReadAndAccept");
        internal static string IReadAndApprove => LocalizationResourceManager.GetString("IReadAndApprove");
        internal static string IsNotYourSiteVelledor => LocalizationResourceManager.GetString("IsNotYourSiteVelledor");
        /// <summary>
        /// Join, JoinAutomaticPaymentOrder, Joined, JoinForFree, JoinNewSite and JoinSite are each
        /// fetched on their own.
        /// </summary>
        internal static string Join => LocalizationResourceManager.GetString("Join");
        internal static string JoinAutomaticPaymentOrder => LocalizationResourceManager.GetString("JoinAutomaticPaymentOrder");
        internal static string Joined => LocalizationResourceManager.GetString("Joined");
        internal static string JoinForFree => LocalizationResourceManager.GetString("JoinForFree");
        internal static string JoinNewSite => LocalizationResourceManager.GetString("JoinNewSite");
        internal static string JoinSite => LocalizationResourceManager.GetString("JoinSite");
        /// <summary>
        /// Journey is separate from the JourneySharing keys, CreateJourneySharing and
        /// ResponsibilityNoticeForJourneySharing.
        /// </summary>
        internal static string Journey => LocalizationResourceManager.GetString("Journey");
        internal static string Language => LocalizationResourceManager.GetString("Language");
        /// <summary>
        /// LastMonth and the appended TheMonth are separate keys.
        /// </summary>
        internal static string LastMonth => LocalizationResourceManager.GetString("LastMonth");
        internal static string LastName => LocalizationResourceManager.GetString("LastName");
        /// <summary>
        /// LastPayment and LastPaymentLanguageChangeDetected are separate keys despite the shared
        /// prefix.
        /// </summary>
        internal static string LastPayment => LocalizationResourceManager.GetString("LastPayment");
        internal static string LastPaymentLanguageChangeDetected => LocalizationResourceManager.GetString("LastPaymentLanguageChangeDetected");
        internal static string LatePayment => LocalizationResourceManager.GetString("LatePayment");
        /// <summary>
        /// LeaseAgreement, AddLeaseAgreement, NewLeaseAgreement, CreatLeaseAgreement and
        /// LeaseStartDate are each their own key.
        /// </summary>
        internal static string LeaseAgreement => LocalizationResourceManager.GetString("LeaseAgreement");
        internal static string LeaseStartDate => LocalizationResourceManager.GetString("LeaseStartDate");
        /// <summary>
        /// LeaveSite and SuccessfullyLeftProperty are separate keys.
        /// </summary>
        internal static string LeaveSite => LocalizationResourceManager.GetString("LeaveSite");
        internal static string LegalTexts => LocalizationResourceManager.GetString("LegalTexts");
        internal static string Limited => LocalizationResourceManager.GetString("Limited");
        internal static string ListingDate => LocalizationResourceManager.GetString("ListingDate");
        internal static string ListingLimitedToCurrentSite => LocalizationResourceManager.GetString("ListingLimitedToCurrentSite");
        internal static string ListingRemovalReason => LocalizationResourceManager.GetString("ListingRemovalReason");
        internal static string ListingRemoved => LocalizationResourceManager.GetString("ListingRemoved");
        internal static string Loading => LocalizationResourceManager.GetString("Loading");
        internal static string Location => LocalizationResourceManager.GetString("Location");
        /// <summary>
        /// LoggedIn and LoggedOut are separate from Login and LogOut. LogOut has a capital O, and
        /// its key literal keeps it.
        /// </summary>
        internal static string LoggedIn => LocalizationResourceManager.GetString("LoggedIn");
        internal static string LoggedOut => LocalizationResourceManager.GetString("LoggedOut");
        /// <summary>
        /// Login and LoginSignUp come from GetString, while the LoginWithQr alias comes from
        /// GetLocaleString; the shared prefix does not mean a shared source.
        /// </summary>
        internal static string Login => LocalizationResourceManager.GetString("Login");
        internal static string LoginSignUp => LocalizationResourceManager.GetString("LoginSignUp");
        /// <summary>
        /// Locale-group alias for the QR login label.
        /// </summary>
        internal static string LoginWithQr => Locale.LoginWithQrLocale;
        internal static string LogOut => LocalizationResourceManager.GetString("LogOut");
        internal static string MaintenanceContinues => LocalizationResourceManager.GetString("MaintenanceContinues");
        internal static string MakePaymentAndConfirm => LocalizationResourceManager.GetString("MakePaymentAndConfirm");
        internal static string MakeReservation => LocalizationResourceManager.GetString("MakeReservation");
        internal static string Manage => LocalizationResourceManager.GetString("Manage");
        internal static string Management => LocalizationResourceManager.GetString("Management");
        /// <summary>
        /// MandatoryField and MandatoryRecipientName are separate keys.
        /// </summary>
        internal static string MandatoryField => LocalizationResourceManager.GetString("MandatoryField");
        internal static string MandatoryRecipientName => LocalizationResourceManager.GetString("MandatoryRecipientName");
        /// <summary>
        /// GetString receives "MassagePropertyManager" spelled as the property. It is a separate
        /// key from MessageManagement and ContactYourPropertyManager.
        /// </summary>
        internal static string MassagePropertyManager => LocalizationResourceManager.GetString("MassagePropertyManager");
        /// <summary>
        /// MaxAmountSize, MaxAmountThatCanBeUsed, MaxUsableAmount, MinAmountSize,
        /// MinAmountThatCanBeUsed and UsableMinAmount are six separate keys.
        /// </summary>
        internal static string MaxAmountSize => LocalizationResourceManager.GetString("MaxAmountSize");
        internal static string MaxAmountThatCanBeUsed => LocalizationResourceManager.GetString("MaxAmountThatCanBeUsed");
        internal static string MaxUsableAmount => LocalizationResourceManager.GetString("MaxUsableAmount");
        internal static string MeasurementTime => LocalizationResourceManager.GetString("MeasurementTime");
        internal static string MembershipActivationDate => LocalizationResourceManager.GetString("MembershipActivationDate");
        internal static string MenuIsClosed => LocalizationResourceManager.GetString("MenuIsClosed");
        internal static string MessageManagement => LocalizationResourceManager.GetString("MessageManagement");
        internal static string MessageWithNeighbors => LocalizationResourceManager.GetString("MessageWithNeighbors");
        internal static string MessageYourNeighbors => LocalizationResourceManager.GetString("MessageYourNeighbors");
        internal static string MessagingRestriction => LocalizationResourceManager.GetString("MessagingRestriction");
        internal static string Middle => LocalizationResourceManager.GetString("Middle");
        internal static string MinAmountSize => LocalizationResourceManager.GetString("MinAmountSize");
        internal static string MinAmountThatCanBeUsed => LocalizationResourceManager.GetString("MinAmountThatCanBeUsed");
        /// <summary>
        /// Minute is a separate key and, unlike Hour, has no upper-case companion in this class.
        /// </summary>
        internal static string Minute => LocalizationResourceManager.GetString("Minute");
        internal static string MobilePhone => LocalizationResourceManager.GetString("MobilePhone");
        internal static string Model => LocalizationResourceManager.GetString("Model");
        /// <summary>
        /// The seven weekday keys are spread through the sorted list (Friday, Monday, Saturday,
        /// Sunday, Thursday, Tuesday, Wednesday) rather than kept together as one table.
        /// </summary>
        internal static string Monday => LocalizationResourceManager.GetString("Monday");
        /// <summary>
        /// Month and the appended TheMonth are separate keys, and so are Year and TheYear.
        /// </summary>
        internal static string Month => LocalizationResourceManager.GetString("Month");
        internal static string MonthlyRentalAmount => LocalizationResourceManager.GetString("MonthlyRentalAmount");
        internal static string MustBeTenantForContract => LocalizationResourceManager.GetString("MustBeTenantForContract");
        internal static string MustChoosePaymentDay => LocalizationResourceManager.GetString("MustChoosePaymentDay");
        internal static string MustChooseTime => LocalizationResourceManager.GetString("MustChooseTime");
        internal static string MustEnterContractName => LocalizationResourceManager.GetString("MustEnterContractName");
        internal static string MustEnterLastName => LocalizationResourceManager.GetString("MustEnterLastName");
        internal static string MustEnterPassword => LocalizationResourceManager.GetString("MustEnterPassword");
        internal static string MustSelectReservationTime => LocalizationResourceManager.GetString("MustSelectReservationTime");
        /// <summary>
        /// MyCards, MyCardsAndInstructions and MyRegisteredCards are separate keys.
        /// </summary>
        internal static string MyCards => LocalizationResourceManager.GetString("MyCards");
        internal static string MyCardsAndInstructions => LocalizationResourceManager.GetString("MyCardsAndInstructions");
        internal static string MyDebts => LocalizationResourceManager.GetString("MyDebts");
        internal static string MyMessages => LocalizationResourceManager.GetString("MyMessages");
        internal static string MyPayments => LocalizationResourceManager.GetString("MyPayments");
        internal static string MyPinBoard => LocalizationResourceManager.GetString("MyPinBoard");
        internal static string MyPrivileges => LocalizationResourceManager.GetString("MyPrivileges");
        /// <summary>
        /// MYPROPERTIES, below, reads this property. MyUnits and MyTenants are separate keys, and
        /// MyTenants has its own upper-case companion.
        /// </summary>
        internal static string MyProperties => LocalizationResourceManager.GetString("MyProperties");
        /// <summary>
        /// Derived at each read from MyProperties. It has no translation of its own.
        /// </summary>
        internal static string MYPROPERTIES => MyProperties.ToUpper();
        internal static string MyReceivables => LocalizationResourceManager.GetString("MyReceivables");
        internal static string MyRegisteredCards => LocalizationResourceManager.GetString("MyRegisteredCards");
        internal static string MyRequest => LocalizationResourceManager.GetString("MyRequest");
        internal static string MyTenants => LocalizationResourceManager.GetString("MyTenants");
        internal static string MYTENANTS => MyTenants.ToUpper();
        internal static string MyUnits => LocalizationResourceManager.GetString("MyUnits");
        /// <summary>
        /// Name, NameLastname, NameSurname and NameSurnameInfo are four separate keys.
        /// </summary>
        internal static string Name => LocalizationResourceManager.GetString("Name");
        /// <summary>
        /// The key has a lower-case n in Lastname, unlike EnterNameLastName and LastName; GetString
        /// receives this exact casing.
        /// </summary>
        internal static string NameLastname => LocalizationResourceManager.GetString("NameLastname");
        internal static string NameSurname => LocalizationResourceManager.GetString("NameSurname");
        internal static string NameSurnameInfo => LocalizationResourceManager.GetString("NameSurnameInfo");
        internal static string NeighborlyHelpResponsibility => LocalizationResourceManager.GetString("NeighborlyHelpResponsibility");
        internal static string NeighborToRoadFriend => LocalizationResourceManager.GetString("NeighborToRoadFriend");
        /// <summary>
        /// Spelled Neighbour here, while NeighborlyHelpResponsibility and NeighborToRoadFriend use
        /// Neighbor. Each literal matches its own property, so take the spelling from the name.
        /// </summary>
        internal static string NeighbourHelp => LocalizationResourceManager.GetString("NeighbourHelp");
        internal static string New => LocalizationResourceManager.GetString("New");
        internal static string NEW => New.ToUpper();
        internal static string NewAdvertisement => LocalizationResourceManager.GetString("NewAdvertisement");
        internal static string NewLeaseAgreement => LocalizationResourceManager.GetString("NewLeaseAgreement");
        internal static string NewPassword => LocalizationResourceManager.GetString("NewPassword");
        internal static string NewPasswordAgain => LocalizationResourceManager.GetString("NewPasswordAgain");
        internal static string NewRequest => LocalizationResourceManager.GetString("NewRequest");
        internal static string NewReservation => LocalizationResourceManager.GetString("NewReservation");
        internal static string NewVersionReleased => LocalizationResourceManager.GetString("NewVersionReleased");
        internal static string NewVisitorRecord => LocalizationResourceManager.GetString("NewVisitorRecord");
        /// <summary>
        /// Next and the appended Previous are separate keys.
        /// </summary>
        internal static string Next => LocalizationResourceManager.GetString("Next");
        /// <summary>
        /// No and Yes are separate keys; YesIWouldLike is a third.
        /// </summary>
        internal static string No => LocalizationResourceManager.GetString("No");
        internal static string NoActiveCards => LocalizationResourceManager.GetString("NoActiveCards");
        internal static string NoAnnouncementInThisArea => LocalizationResourceManager.GetString("NoAnnouncementInThisArea");
        internal static string NoApartmentRecordInYourAccount => LocalizationResourceManager.GetString("NoApartmentRecordInYourAccount");
        internal static string NoBlockedUsersFound => LocalizationResourceManager.GetString("NoBlockedUsersFound");
        internal static string NoCost => LocalizationResourceManager.GetString("NoCost");
        /// <summary>
        /// NoDebt and NoDebts are two keys that differ only by the final s.
        /// </summary>
        internal static string NoDebt => LocalizationResourceManager.GetString("NoDebt");
        internal static string NoDebts => LocalizationResourceManager.GetString("NoDebts");
        internal static string NoEntriesMatchingYourDetails => LocalizationResourceManager.GetString("NoEntriesMatchingYourDetails");
        internal static string NoFinancialData => LocalizationResourceManager.GetString("NoFinancialData");
        internal static string NoInboundShipment => LocalizationResourceManager.GetString("NoInboundShipment");
        internal static string NoIncomingNotification => LocalizationResourceManager.GetString("NoIncomingNotification");
        internal static string NoIncomingPosts => LocalizationResourceManager.GetString("NoIncomingPosts");
        internal static string NoInternetConnection => LocalizationResourceManager.GetString("NoInternetConnection");
        internal static string NoInvoiceToBePaid => LocalizationResourceManager.GetString("NoInvoiceToBePaid");
        internal static string NoListingRideSharingHelp => LocalizationResourceManager.GetString("NoListingRideSharingHelp");
        internal static string NoListingsJourneysOrHelpRequestsPublished => LocalizationResourceManager.GetString("NoListingsJourneysOrHelpRequestsPublished");
        internal static string NoManagementStaffRecords => LocalizationResourceManager.GetString("NoManagementStaffRecords");
        internal static string NoMessage => LocalizationResourceManager.GetString("NoMessage");
        internal static string NoMovementYet => LocalizationResourceManager.GetString("NoMovementYet");
        internal static string NoNewNotifications => LocalizationResourceManager.GetString("NoNewNotifications");
        internal static string NoOngoingSurveys => LocalizationResourceManager.GetString("NoOngoingSurveys");
        internal static string NoOpportunityTaken => LocalizationResourceManager.GetString("NoOpportunityTaken");
        internal static string NoOpportunityToTakeAdvantageOf => LocalizationResourceManager.GetString("NoOpportunityToTakeAdvantageOf");
        internal static string NoOutgoingShipments => LocalizationResourceManager.GetString("NoOutgoingShipments");
        internal static string NoPaperworkForYourFlat => LocalizationResourceManager.GetString("NoPaperworkForYourFlat");
        internal static string NoPassiveCard => LocalizationResourceManager.GetString("NoPassiveCard");
        internal static string NoPaymentRecordsFound => LocalizationResourceManager.GetString("NoPaymentRecordsFound");
        internal static string NoPhoneBookEntry => LocalizationResourceManager.GetString("NoPhoneBookEntry");
        internal static string NoPreviousBookingFound => LocalizationResourceManager.GetString("NoPreviousBookingFound");
        internal static string NoReceiptFound => LocalizationResourceManager.GetString("NoReceiptFound");
        /// <summary>
        /// NoRecordsFound, NoResult and NoEntriesMatchingYourDetails are separate keys.
        /// </summary>
        internal static string NoRecordsFound => LocalizationResourceManager.GetString("NoRecordsFound");
        internal static string NoRegisteredCard => LocalizationResourceManager.GetString("NoRegisteredCard");
        internal static string NoRegisteredFacility => LocalizationResourceManager.GetString("NoRegisteredFacility");
        internal static string NoReservation => LocalizationResourceManager.GetString("NoReservation");
        internal static string NoResult => LocalizationResourceManager.GetString("NoResult");
        internal static string NoSuitableHoursFound => LocalizationResourceManager.GetString("NoSuitableHoursFound");
        internal static string NoSurveyCreated => LocalizationResourceManager.GetString("NoSurveyCreated");
        internal static string NoSurveysCompleted => LocalizationResourceManager.GetString("NoSurveysCompleted");
        internal static string NotAssociatedFlat => LocalizationResourceManager.GetString("NotAssociatedFlat");
        /// <summary>
        /// NotAvailable and Available are separate keys; the negative is not built from the
        /// positive.
        /// </summary>
        internal static string NotAvailable => LocalizationResourceManager.GetString("NotAvailable");
        internal static string NotCreatedRecord => LocalizationResourceManager.GetString("NotCreatedRecord");
        /// <summary>
        /// Note, NoteToManagement and YourNoteToManagement are separate keys.
        /// </summary>
        internal static string Note => LocalizationResourceManager.GetString("Note");
        internal static string NotEligible => LocalizationResourceManager.GetString("NotEligible");
        internal static string NoteToManagement => LocalizationResourceManager.GetString("NoteToManagement");
        internal static string NotFoundAnnouncement => LocalizationResourceManager.GetString("NotFoundAnnouncement");
        internal static string NotFoundCategory => LocalizationResourceManager.GetString("NotFoundCategory");
        internal static string NotFoundDetail => LocalizationResourceManager.GetString("NotFoundDetail");
        internal static string NotFoundDocumentDetail => LocalizationResourceManager.GetString("NotFoundDocumentDetail");
        internal static string NotFoundDocumentRegistration => LocalizationResourceManager.GetString("NotFoundDocumentRegistration");
        internal static string NotFoundPaymentLink => LocalizationResourceManager.GetString("NotFoundPaymentLink");
        /// <summary>
        /// NotificationPermission, PermissionToSendNotification and AllowVelledorToSendNotification
        /// are three separate keys.
        /// </summary>
        internal static string NotificationPermission => LocalizationResourceManager.GetString("NotificationPermission");
        internal static string NotificationPreferencesUpdated => LocalizationResourceManager.GetString("NotificationPreferencesUpdated");
        internal static string NotificationReceived => LocalizationResourceManager.GetString("NotificationReceived");
        internal static string Notifications => LocalizationResourceManager.GetString("Notifications");
        internal static string NotificationSelection => LocalizationResourceManager.GetString("NotificationSelection");
        /// <summary>
        /// NotNow and DecideLater are separate keys.
        /// </summary>
        internal static string NotNow => LocalizationResourceManager.GetString("NotNow");
        internal static string NotRegisteredEmailAddress => LocalizationResourceManager.GetString("NotRegisteredEmailAddress");
        internal static string NotSupportShake => LocalizationResourceManager.GetString("NotSupportShake");
        internal static string NotVerifiedEmailAddress => LocalizationResourceManager.GetString("NotVerifiedEmailAddress");
        internal static string NumberOfFreePlaces => LocalizationResourceManager.GetString("NumberOfFreePlaces");
        /// <summary>
        /// TransparentDatePicker and TransparentTimePicker return this from the defaultValueCreator
        /// of OkButtonText. A picker that needs that default runs this lookup, which, like Cancel,
        /// can be the first text read in the process.
        /// </summary>
        internal static string Ok => LocalizationResourceManager.GetString("Ok");
        internal static string OneTime => LocalizationResourceManager.GetString("OneTime");
        internal static string Ongoing => LocalizationResourceManager.GetString("Ongoing");
        internal static string Options => LocalizationResourceManager.GetString("Options");
        internal static string Or => LocalizationResourceManager.GetString("Or");
        internal static string Organised => LocalizationResourceManager.GetString("Organised");
        /// <summary>
        /// OTHER, next, derives from this. OtherAnswers and OtherSpecialOffers are unrelated keys.
        /// </summary>
        internal static string Other => LocalizationResourceManager.GetString("Other");
        internal static string OTHER => Other.ToUpper();
        internal static string OtherAnswers => LocalizationResourceManager.GetString("OtherAnswers");
        internal static string OtherSpecialOffers => LocalizationResourceManager.GetString("OtherSpecialOffers");
        internal static string Outgoing => LocalizationResourceManager.GetString("Outgoing");
        internal static string OutgoingShipmentDetails => LocalizationResourceManager.GetString("OutgoingShipmentDetails");
        internal static string OutOfScope => LocalizationResourceManager.GetString("OutOfScope");
        /// <summary>
        /// OverDue keeps a capital D in the key; LatePayment and DelayedPaymentD are separate keys.
        /// </summary>
        internal static string OverDue => LocalizationResourceManager.GetString("OverDue");
        /// <summary>
        /// Owner and Tenant are plain keys. The UserProfileType enum has members with the same
        /// names, but this class does not map between them.
        /// </summary>
        internal static string Owner => LocalizationResourceManager.GetString("Owner");
        internal static string Paid => LocalizationResourceManager.GetString("Paid");
        internal static string ParticipateInSurvey => LocalizationResourceManager.GetString("ParticipateInSurvey");
        internal static string PartyToUndertakeCommission => LocalizationResourceManager.GetString("PartyToUndertakeCommission");
        /// <summary>
        /// Passive, PassiveCards, NoPassiveCard, ViewPassiveCards and PaymentPassiveContracts are
        /// separate keys.
        /// </summary>
        internal static string Passive => LocalizationResourceManager.GetString("Passive");
        internal static string PassiveCards => LocalizationResourceManager.GetString("PassiveCards");
        /// <summary>
        /// Password, CurrentPassword, NewPassword, NewPasswordAgain, ReenterPassword,
        /// WriteYourPassword, EnterYourPassword and MustEnterPassword are each fetched on their
        /// own.
        /// </summary>
        internal static string Password => LocalizationResourceManager.GetString("Password");
        internal static string PasswordReset => LocalizationResourceManager.GetString("PasswordReset");
        /// <summary>
        /// Pay, Payment and the Payment… keys are separate; none is built from another.
        /// </summary>
        internal static string Pay => LocalizationResourceManager.GetString("Pay");
        internal static string Payment => LocalizationResourceManager.GetString("Payment");
        internal static string PaymentCode => LocalizationResourceManager.GetString("PaymentCode");
        internal static string PaymentDate => LocalizationResourceManager.GetString("PaymentDate");
        internal static string PaymentDay => LocalizationResourceManager.GetString("PaymentDay");
        /// <summary>
        /// PAYMENTDUEDATE, below, reads this property; PaymentDueDateReminder is a separate key.
        /// </summary>
        internal static string PaymentDueDate => LocalizationResourceManager.GetString("PaymentDueDate");
        /// <summary>
        /// Derived from PaymentDueDate with culture-sensitive ToUpper.
        /// </summary>
        internal static string PAYMENTDUEDATE => PaymentDueDate.ToUpper();
        internal static string PaymentDueDateReminder => LocalizationResourceManager.GetString("PaymentDueDateReminder");
        internal static string PaymentOfDuesByCard => LocalizationResourceManager.GetString("PaymentOfDuesByCard");
        internal static string PaymentPassiveContracts => LocalizationResourceManager.GetString("PaymentPassiveContracts");
        /// <summary>
        /// PdplInformationText and ReadPdplClarificationText are separate keys.
        /// </summary>
        internal static string PdplInformationText => LocalizationResourceManager.GetString("PdplInformationText");
        internal static string PendingAgreement => LocalizationResourceManager.GetString("PendingAgreement");
        /// <summary>
        /// PendingAgreement, PendingApproval, PendingContract, PendingLogin and PersonPending are
        /// separate keys, as is AwaitingApproval.
        /// </summary>
        internal static string PendingApproval => LocalizationResourceManager.GetString("PendingApproval");
        internal static string PendingContract => LocalizationResourceManager.GetString("PendingContract");
        internal static string PendingLogin => LocalizationResourceManager.GetString("PendingLogin");
        internal static string Periodic => LocalizationResourceManager.GetString("Periodic");
        internal static string PermissionToSendNotification => LocalizationResourceManager.GetString("PermissionToSendNotification");
        internal static string Person => LocalizationResourceManager.GetString("Person");
        internal static string PersonalInformation => LocalizationResourceManager.GetString("PersonalInformation");
        internal static string PersonPending => LocalizationResourceManager.GetString("PersonPending");
        /// <summary>
        /// Phone, Phonebook, PhonebookAbsence, PhoneNumberAbsence, PhoneNumberEntry and
        /// NoPhoneBookEntry are separate keys. NoPhoneBookEntry has a capital B, while Phonebook
        /// does not.
        /// </summary>
        internal static string Phone => LocalizationResourceManager.GetString("Phone");
        internal static string Phonebook => LocalizationResourceManager.GetString("Phonebook");
        internal static string PhonebookAbsence => LocalizationResourceManager.GetString("PhonebookAbsence");
        internal static string PhoneNumberAbsence => LocalizationResourceManager.GetString("PhoneNumberAbsence");
        internal static string PhoneNumberEntry => LocalizationResourceManager.GetString("PhoneNumberEntry");
        internal static string PhotoAccessPermissionInfo => LocalizationResourceManager.GetString("PhotoAccessPermissionInfo");
        /// <summary>
        /// PinBoard, MyPinBoard, UpdatedPinBoard and PinBoardTermsOfUseAccept are separate keys.
        /// </summary>
        internal static string PinBoard => LocalizationResourceManager.GetString("PinBoard");
        internal static string PinBoardTermsOfUseAccept => LocalizationResourceManager.GetString("PinBoardTermsOfUseAccept");
        internal static string Planned => LocalizationResourceManager.GetString("Planned");
        /// <summary>
        /// Separate from EnterValidIdNumber; the two are different keys.
        /// </summary>
        internal static string PleaseEnterValidIdNumber => LocalizationResourceManager.GetString("PleaseEnterValidIdNumber");
        internal static string PoolReadings => LocalizationResourceManager.GetString("PoolReadings");
        /// <summary>
        /// PostCreatedSuccessfully, PostDeletedSuccessfully and PostUpdatedSuccessfully are three
        /// separate keys, and UpdatedSuccessfully is a fourth.
        /// </summary>
        internal static string PostCreatedSuccessfully => LocalizationResourceManager.GetString("PostCreatedSuccessfully");
        internal static string PostdatedRegistration => LocalizationResourceManager.GetString("PostdatedRegistration");
        internal static string PostDeletedSuccessfully => LocalizationResourceManager.GetString("PostDeletedSuccessfully");
        internal static string Postponed => LocalizationResourceManager.GetString("Postponed");
        internal static string PostUpdatedSuccessfully => LocalizationResourceManager.GetString("PostUpdatedSuccessfully");
        internal static string Preview => LocalizationResourceManager.GetString("Preview");
        /// <summary>
        /// PreviousOwner, PreviousTenant and PreviousUnitResident are separate keys, and the
        /// appended Previous is another.
        /// </summary>
        internal static string PreviousOwner => LocalizationResourceManager.GetString("PreviousOwner");
        internal static string PreviousTenant => LocalizationResourceManager.GetString("PreviousTenant");
        internal static string PreviousUnitResident => LocalizationResourceManager.GetString("PreviousUnitResident");
        internal static string Price => LocalizationResourceManager.GetString("Price");
        /// <summary>
        /// PrivacyNotice and the appended PrivacyPolicy are separate keys.
        /// </summary>
        internal static string PrivacyNotice => LocalizationResourceManager.GetString("PrivacyNotice");
        internal static string PrivilegesIEnjoy => LocalizationResourceManager.GetString("PrivilegesIEnjoy");
        internal static string PrivilegesOfVelledorLifeMember => LocalizationResourceManager.GetString("PrivilegesOfVelledorLifeMember");
        internal static string ProblemLoadingPage => LocalizationResourceManager.GetString("ProblemLoadingPage");
        internal static string Proceed => LocalizationResourceManager.GetString("Proceed");
        internal static string ProceedPrivilegeDetail => LocalizationResourceManager.GetString("ProceedPrivilegeDetail");
        /// <summary>
        /// ProfileId and SiteId are separate keys.
        /// </summary>
        internal static string ProfileId => LocalizationResourceManager.GetString("ProfileId");
        internal static string ProfilePhotoRemoved => LocalizationResourceManager.GetString("ProfilePhotoRemoved");
        internal static string ProfilePhotoUpdated => LocalizationResourceManager.GetString("ProfilePhotoUpdated");
        internal static string ProfileSettings => LocalizationResourceManager.GetString("ProfileSettings");
        /// <summary>
        /// PromotionCode, UseCode and CampaignsWithPromotionalCode are separate keys.
        /// </summary>
        internal static string PromotionCode => LocalizationResourceManager.GetString("PromotionCode");
        internal static string ProvisionalFeeForCard => LocalizationResourceManager.GetString("ProvisionalFeeForCard");
        internal static string ProvisioningProcessInCompleted => LocalizationResourceManager.GetString("ProvisioningProcessInCompleted");
        internal static string Publish => LocalizationResourceManager.GetString("Publish");
        internal static string Published => LocalizationResourceManager.GetString("Published");
        internal static string PushNotificationToken => LocalizationResourceManager.GetString("PushNotificationToken");
        internal static string PushNotificationTokenCopied => LocalizationResourceManager.GetString("PushNotificationTokenCopied");
        internal static string Question => LocalizationResourceManager.GetString("Question");
        internal static string QuestionInformation => LocalizationResourceManager.GetString("QuestionInformation");
        /// <summary>
        /// Separate from ApplicationSatisfaction and Satisfaction.
        /// </summary>
        internal static string RateOurApplication => LocalizationResourceManager.GetString("RateOurApplication");
        internal static string ReadAcceptMembershipAgreement => LocalizationResourceManager.GetString("ReadAcceptMembershipAgreement");
        internal static string ReadAcceptUserAgreement => LocalizationResourceManager.GetString("ReadAcceptUserAgreement");
        internal static string ReadAndAcceptContract => LocalizationResourceManager.GetString("ReadAndAcceptContract");
        internal static string ReadMyPrivilegesClarificationText => LocalizationResourceManager.GetString("ReadMyPrivilegesClarificationText");
        internal static string ReadPdplClarificationText => LocalizationResourceManager.GetString("ReadPdplClarificationText");
        internal static string ReadPinBoardIlluminationText => LocalizationResourceManager.GetString("ReadPinBoardIlluminationText");
        internal static string ReadUnderstoodDisclosureStatement => LocalizationResourceManager.GetString("ReadUnderstoodDisclosureStatement");
        /// <summary>
        /// ReceiptPreview, GetReceiptPreview, ViewReceipt and NoReceiptFound are separate keys.
        /// </summary>
        internal static string ReceiptPreview => LocalizationResourceManager.GetString("ReceiptPreview");
        internal static string ReceiveEmailsAboutCampaigns => LocalizationResourceManager.GetString("ReceiveEmailsAboutCampaigns");
        internal static string ReceiveInstantSiteUpdates => LocalizationResourceManager.GetString("ReceiveInstantSiteUpdates");
        internal static string ReceiveSmsAboutCampaigns => LocalizationResourceManager.GetString("ReceiveSmsAboutCampaigns");
        internal static string Recipient => LocalizationResourceManager.GetString("Recipient");
        internal static string RecipientAddress => LocalizationResourceManager.GetString("RecipientAddress");
        /// <summary>
        /// Separate from Recipient, RecipientAddress, RecipientPhoneNumber and EnterRecipientName.
        /// </summary>
        internal static string RecipientNameForBankAccount => LocalizationResourceManager.GetString("RecipientNameForBankAccount");
        internal static string RecipientPhoneNumber => LocalizationResourceManager.GetString("RecipientPhoneNumber");
        internal static string RecommendationToSalesConversion => LocalizationResourceManager.GetString("RecommendationToSalesConversion");
        internal static string ReenterPassword => LocalizationResourceManager.GetString("ReenterPassword");
        internal static string ReferNewBuildingOrCommunity => LocalizationResourceManager.GetString("ReferNewBuildingOrCommunity");
        internal static string RefreshToken => LocalizationResourceManager.GetString("RefreshToken");
        internal static string RefreshTokenCopiedToPinBoard => LocalizationResourceManager.GetString("RefreshTokenCopiedToPinBoard");
        internal static string RegisteredPhoneNumberForSms => LocalizationResourceManager.GetString("RegisteredPhoneNumberForSms");
        internal static string RelatedDepartment => LocalizationResourceManager.GetString("RelatedDepartment");
        /// <summary>
        /// ReleaseDate is separate from the other …Date keys, such as UploadDate and CreationDate.
        /// </summary>
        internal static string ReleaseDate => LocalizationResourceManager.GetString("ReleaseDate");
        /// <summary>
        /// Remain and Remaining are two keys that differ only by their ending.
        /// </summary>
        internal static string Remain => LocalizationResourceManager.GetString("Remain");
        internal static string Remaining => LocalizationResourceManager.GetString("Remaining");
        /// <summary>
        /// Separate from RetryInMinute.
        /// </summary>
        internal static string RemainingTimeForCodeResending => LocalizationResourceManager.GetString("RemainingTimeForCodeResending");
        internal static string RemovedAd => LocalizationResourceManager.GetString("RemovedAd");
        internal static string RemoveFromPublication => LocalizationResourceManager.GetString("RemoveFromPublication");
        internal static string RemovePhoto => LocalizationResourceManager.GetString("RemovePhoto");
        internal static string RentalPaymentMadeAtTheVelledor => LocalizationResourceManager.GetString("RentalPaymentMadeAtTheVelledor");
        /// <summary>
        /// RENTPAYMENTS, below, reads this property; RentalPaymentMadeAtTheVelledor is an unrelated
        /// key.
        /// </summary>
        internal static string RentPayments => LocalizationResourceManager.GetString("RentPayments");
        /// <summary>
        /// Derived from RentPayments with culture-sensitive ToUpper.
        /// </summary>
        internal static string RENTPAYMENTS => RentPayments.ToUpper();
        /// <summary>
        /// RentSummarySubmission and SubmitLeaseSummary are separate keys.
        /// </summary>
        internal static string RentSummarySubmission => LocalizationResourceManager.GetString("RentSummarySubmission");
        /// <summary>
        /// Report, Reports, ReportInappropriateListing, ReportingReason and
        /// SelectReasonForReporting are separate keys.
        /// </summary>
        internal static string Report => LocalizationResourceManager.GetString("Report");
        internal static string ReportInappropriateListing => LocalizationResourceManager.GetString("ReportInappropriateListing");
        internal static string ReportingReason => LocalizationResourceManager.GetString("ReportingReason");
        internal static string Reports => LocalizationResourceManager.GetString("Reports");
        internal static string RepostRequestForHelp => LocalizationResourceManager.GetString("RepostRequestForHelp");
        /// <summary>
        /// Republish and RepublishAdFromArchive are separate keys.
        /// </summary>
        internal static string Republish => LocalizationResourceManager.GetString("Republish");
        internal static string RepublishAdFromArchive => LocalizationResourceManager.GetString("RepublishAdFromArchive");
        /// <summary>
        /// Request, Requests, MyRequest, NewRequest, RequestCreated, RequestDetail and RequestType
        /// are each fetched on their own.
        /// </summary>
        internal static string Request => LocalizationResourceManager.GetString("Request");
        internal static string RequestCreated => LocalizationResourceManager.GetString("RequestCreated");
        internal static string RequestDetail => LocalizationResourceManager.GetString("RequestDetail");
        /// <summary>
        /// RequestLogging and RequestLogs are separate keys.
        /// </summary>
        internal static string RequestLogging => LocalizationResourceManager.GetString("RequestLogging");
        internal static string RequestLogs => LocalizationResourceManager.GetString("RequestLogs");
        internal static string RequestRegistrationCancellation => LocalizationResourceManager.GetString("RequestRegistrationCancellation");
        internal static string Requests => LocalizationResourceManager.GetString("Requests");
        internal static string RequestToDeActiveTheCard => LocalizationResourceManager.GetString("RequestToDeActiveTheCard");
        internal static string RequestToDeleteCard => LocalizationResourceManager.GetString("RequestToDeleteCard");
        internal static string RequestToDeleteConversation => LocalizationResourceManager.GetString("RequestToDeleteConversation");
        internal static string RequestToJoinCancelled => LocalizationResourceManager.GetString("RequestToJoinCancelled");
        internal static string RequestToJoinSiteReceived => LocalizationResourceManager.GetString("RequestToJoinSiteReceived");
        internal static string RequestToReportProblem => LocalizationResourceManager.GetString("RequestToReportProblem");
        internal static string RequestType => LocalizationResourceManager.GetString("RequestType");
        internal static string RequestValet => LocalizationResourceManager.GetString("RequestValet");
        /// <summary>
        /// Resend and ResendPassword are separate keys.
        /// </summary>
        internal static string Resend => LocalizationResourceManager.GetString("Resend");
        internal static string ResendPassword => LocalizationResourceManager.GetString("ResendPassword");
        /// <summary>
        /// Reservation, ReservationCancellation, ReservationDetail, ReservationFacility,
        /// ReservationPeriod, NewReservation and NoReservation are separate keys.
        /// </summary>
        internal static string Reservation => LocalizationResourceManager.GetString("Reservation");
        internal static string ReservationCancellation => LocalizationResourceManager.GetString("ReservationCancellation");
        internal static string ReservationDetail => LocalizationResourceManager.GetString("ReservationDetail");
        internal static string ReservationFacility => LocalizationResourceManager.GetString("ReservationFacility");
        internal static string ReservationPeriod => LocalizationResourceManager.GetString("ReservationPeriod");
        internal static string Reset => LocalizationResourceManager.GetString("Reset");
        internal static string Residents => LocalizationResourceManager.GetString("Residents");
        /// <summary>
        /// Declared after Residents, although it sorts before ReceiptPreview, so it is out of
        /// alphabetical order.
        /// </summary>
        internal static string ReasonForPosting => LocalizationResourceManager.GetString("ReasonForPosting");
        internal static string ResponsibilityNoticeForJourneySharing => LocalizationResourceManager.GetString("ResponsibilityNoticeForJourneySharing");
        /// <summary>
        /// Separate from Reset.
        /// </summary>
        internal static string RestartAppAndClearCache => LocalizationResourceManager.GetString("RestartAppAndClearCache");
        /// <summary>
        /// Regular-source Retry. The Locale group keeps a separate RetryLocale, and
        /// OfflineQrPassRetry below uses the locale lookup instead.
        /// </summary>
        internal static string Retry => LocalizationResourceManager.GetString("Retry");
        /// <summary>
        /// Out of alphabetical order next to Retry. This reads the Locale group's
        /// OfflineQrPassRetryLocale.
        /// </summary>
        internal static string OfflineQrPassRetry => Locale.OfflineQrPassRetryLocale;
        /// <summary>
        /// RetryInMinute is a regular key, unrelated to Retry, RetryLocale and OfflineQrPassRetry.
        /// </summary>
        internal static string RetryInMinute => LocalizationResourceManager.GetString("RetryInMinute");
        internal static string ReviewAccountSummary => LocalizationResourceManager.GetString("ReviewAccountSummary");
        internal static string RideConditions => LocalizationResourceManager.GetString("RideConditions");
        internal static string RideSharing => LocalizationResourceManager.GetString("RideSharing");
        internal static string RideSharingDetail => LocalizationResourceManager.GetString("RideSharingDetail");
        internal static string RideTime => LocalizationResourceManager.GetString("RideTime");
        internal static string RideType => LocalizationResourceManager.GetString("RideType");
        internal static string RightsOfVelledor => LocalizationResourceManager.GetString("RightsOfVelledor");
        internal static string Safes => LocalizationResourceManager.GetString("Safes");
        internal static string SaleType => LocalizationResourceManager.GetString("SaleType");
        internal static string Satisfaction => LocalizationResourceManager.GetString("Satisfaction");
        internal static string SatisfactionSurvey => LocalizationResourceManager.GetString("SatisfactionSurvey");
        internal static string Saturday => LocalizationResourceManager.GetString("Saturday");
        internal static string Save => LocalizationResourceManager.GetString("Save");
        /// <summary>
        /// Search, SearchTravelCompanion and TypeToBeginSearch are separate keys.
        /// </summary>
        internal static string Search => LocalizationResourceManager.GetString("Search");
        internal static string SearchTravelCompanion => LocalizationResourceManager.GetString("SearchTravelCompanion");
        /// <summary>
        /// Locale-group alias. Shown with ThenQrCodeWillBeRenewed, so both texts come from the same
        /// lookup.
        /// </summary>
        internal static string Seconds => Locale.SecondsLocale;
        /// <summary>
        /// Sits next to the Seconds alias only because of its name. It is a regular GetString key
        /// with no link to SecondsLocale.
        /// </summary>
        internal static string SecondSubDemandType => LocalizationResourceManager.GetString("SecondSubDemandType");
        internal static string Section => LocalizationResourceManager.GetString("Section");
        internal static string SecurePasswordRequirements => LocalizationResourceManager.GetString("SecurePasswordRequirements");
        internal static string SeekingSaferJourney => LocalizationResourceManager.GetString("SeekingSaferJourney");
        internal static string SeeResults => LocalizationResourceManager.GetString("SeeResults");
        internal static string SeeSharedFacilitiesOnYourSite => LocalizationResourceManager.GetString("SeeSharedFacilitiesOnYourSite");
        /// <summary>
        /// Select and each Select… key are separate lookups; none is made by joining Select with
        /// another text.
        /// </summary>
        internal static string Select => LocalizationResourceManager.GetString("Select");
        internal static string SelectAlbum => LocalizationResourceManager.GetString("SelectAlbum");
        internal static string SelectAnotherTimeSlot => LocalizationResourceManager.GetString("SelectAnotherTimeSlot");
        internal static string SelectApartment => LocalizationResourceManager.GetString("SelectApartment");
        internal static string SelectBuilding => LocalizationResourceManager.GetString("SelectBuilding");
        internal static string SelectCategory => LocalizationResourceManager.GetString("SelectCategory");
        internal static string SelectChannel => LocalizationResourceManager.GetString("SelectChannel");
        internal static string SelectCity => LocalizationResourceManager.GetString("SelectCity");
        internal static string SelectContractDate => LocalizationResourceManager.GetString("SelectContractDate");
        /// <summary>
        /// SelectCountry and SelectCountryRegion are separate keys.
        /// </summary>
        internal static string SelectCountry => LocalizationResourceManager.GetString("SelectCountry");
        internal static string SelectCountryRegion => LocalizationResourceManager.GetString("SelectCountryRegion");
        internal static string SelectDate => LocalizationResourceManager.GetString("SelectDate");
        internal static string SelectDateRange => LocalizationResourceManager.GetString("SelectDateRange");
        internal static string SelectDescription => LocalizationResourceManager.GetString("SelectDescription");
        internal static string SelectDistrict => LocalizationResourceManager.GetString("SelectDistrict");
        internal static string SelectFlat => LocalizationResourceManager.GetString("SelectFlat");
        internal static string SelectFromGallery => LocalizationResourceManager.GetString("SelectFromGallery");
        internal static string SelectLeaseStartDate => LocalizationResourceManager.GetString("SelectLeaseStartDate");
        internal static string SelectOwner => LocalizationResourceManager.GetString("SelectOwner");
        internal static string SelectPartyToUndertakeCommission => LocalizationResourceManager.GetString("SelectPartyToUndertakeCommission");
        internal static string SelectPhoto => LocalizationResourceManager.GetString("SelectPhoto");
        internal static string SelectProvince => LocalizationResourceManager.GetString("SelectProvince");
        internal static string SelectReasonForReporting => LocalizationResourceManager.GetString("SelectReasonForReporting");
        internal static string SelectSaleType => LocalizationResourceManager.GetString("SelectSaleType");
        internal static string SelectSite => LocalizationResourceManager.GetString("SelectSite");
        internal static string SelectTenant => LocalizationResourceManager.GetString("SelectTenant");
        internal static string SelectUnit => LocalizationResourceManager.GetString("SelectUnit");
        internal static string SelectUserType => LocalizationResourceManager.GetString("SelectUserType");
        internal static string SelectYear => LocalizationResourceManager.GetString("SelectYear");
        internal static string SelectYourTravelTime => LocalizationResourceManager.GetString("SelectYourTravelTime");
        /// <summary>
        /// Send, SendAccountStatement, SendByEmail, SendMessages and Sent are separate keys.
        /// </summary>
        internal static string Send => LocalizationResourceManager.GetString("Send");
        internal static string SendAccountStatement => LocalizationResourceManager.GetString("SendAccountStatement");
        internal static string SendByEmail => LocalizationResourceManager.GetString("SendByEmail");
        internal static string Sender => LocalizationResourceManager.GetString("Sender");
        internal static string SenderPhoneNumber => LocalizationResourceManager.GetString("SenderPhoneNumber");
        internal static string SendMessages => LocalizationResourceManager.GetString("SendMessages");
        internal static string Sent => LocalizationResourceManager.GetString("Sent");
        internal static string ServiceFeeDetermined => LocalizationResourceManager.GetString("ServiceFeeDetermined");
        internal static string Services => LocalizationResourceManager.GetString("Services");
        internal static string ServicesIUsed => LocalizationResourceManager.GetString("ServicesIUsed");
        internal static string Session => LocalizationResourceManager.GetString("Session");
        /// <summary>
        /// Settings, SettingsUpdated and GeneralSettings are separate keys.
        /// </summary>
        internal static string Settings => LocalizationResourceManager.GetString("Settings");
        internal static string SettingsUpdated => LocalizationResourceManager.GetString("SettingsUpdated");
        /// <summary>
        /// Share and the Share… keys are separate lookups; ShareFeedback and ShareYourFeedback are
        /// two different keys.
        /// </summary>
        internal static string Share => LocalizationResourceManager.GetString("Share");
        internal static string ShareCarAndTrip => LocalizationResourceManager.GetString("ShareCarAndTrip");
        internal static string ShareCarWithNeighbour => LocalizationResourceManager.GetString("ShareCarWithNeighbour");
        internal static string ShareEcoFriendlyRidesSplitCosts => LocalizationResourceManager.GetString("ShareEcoFriendlyRidesSplitCosts");
        internal static string ShareFeedback => LocalizationResourceManager.GetString("ShareFeedback");
        internal static string ShareJourneyBeCompanion => LocalizationResourceManager.GetString("ShareJourneyBeCompanion");
        internal static string ShareTravelExpensesToSaveMoney => LocalizationResourceManager.GetString("ShareTravelExpensesToSaveMoney");
        internal static string ShareYourCar => LocalizationResourceManager.GetString("ShareYourCar");
        internal static string ShareYourCarForPleasant => LocalizationResourceManager.GetString("ShareYourCarForPleasant");
        internal static string ShareYourFeedback => LocalizationResourceManager.GetString("ShareYourFeedback");
        internal static string ShareYourJourney => LocalizationResourceManager.GetString("ShareYourJourney");
        internal static string ShareYourJourneyForCompanion => LocalizationResourceManager.GetString("ShareYourJourneyForCompanion");
        internal static string SharingInformationForAdvantages => LocalizationResourceManager.GetString("SharingInformationForAdvantages");
        /// <summary>
        /// ShipmentCompany, ShipmentMethod, ShipmentTracking and ChooseShippingCompany are separate
        /// keys.
        /// </summary>
        internal static string ShipmentCompany => LocalizationResourceManager.GetString("ShipmentCompany");
        internal static string ShipmentMethod => LocalizationResourceManager.GetString("ShipmentMethod");
        internal static string ShipmentTracking => LocalizationResourceManager.GetString("ShipmentTracking");
        internal static string ShortBalance => LocalizationResourceManager.GetString("ShortBalance");
        internal static string ShowAll => LocalizationResourceManager.GetString("ShowAll");
        internal static string ShowContactInformation => LocalizationResourceManager.GetString("ShowContactInformation");
        /// <summary>
        /// SignUp and LoginSignUp are separate keys.
        /// </summary>
        internal static string SignUp => LocalizationResourceManager.GetString("SignUp");
        internal static string Singular => LocalizationResourceManager.GetString("Singular");
        internal static string SiteBoardAgreement => LocalizationResourceManager.GetString("SiteBoardAgreement");
        internal static string SiteId => LocalizationResourceManager.GetString("SiteId");
        internal static string SiteManagementSatisfaction => LocalizationResourceManager.GetString("SiteManagementSatisfaction");
        /// <summary>
        /// SiteName and SiteOrCompanyName are separate keys.
        /// </summary>
        internal static string SiteName => LocalizationResourceManager.GetString("SiteName");
        internal static string SiteOrCompanyName => LocalizationResourceManager.GetString("SiteOrCompanyName");
        internal static string SitePayments => LocalizationResourceManager.GetString("SitePayments");
        internal static string SitesThatMatchYourInformation => LocalizationResourceManager.GetString("SitesThatMatchYourInformation");
        internal static string SmsNotification => LocalizationResourceManager.GetString("SmsNotification");
        /// <summary>
        /// Sold and GaveUpSelling are separate keys.
        /// </summary>
        internal static string Sold => LocalizationResourceManager.GetString("Sold");
        internal static string SolutionRequestSubmission => LocalizationResourceManager.GetString("SolutionRequestSubmission");
        /// <summary>
        /// SomethingIsWrong and SomethingWentWrong are two separate keys.
        /// </summary>
        internal static string SomethingIsWrong => LocalizationResourceManager.GetString("SomethingIsWrong");
        internal static string SomethingWentWrong => LocalizationResourceManager.GetString("SomethingWentWrong");
        /// <summary>
        /// The NoInternet alias that follows is out of alphabetical order, between Sorry and
        /// SpecialCampaignsForYou.
        /// </summary>
        internal static string Sorry => LocalizationResourceManager.GetString("Sorry");
        /// <summary>
        /// Locale-group alias. NoInternetConnection elsewhere is a separate regular-source key with
        /// its own text.
        /// </summary>
        internal static string NoInternet => Locale.NoInternetLocale;
        internal static string SpecialCampaignsForYou => LocalizationResourceManager.GetString("SpecialCampaignsForYou");
        internal static string SpecialForYou => LocalizationResourceManager.GetString("SpecialForYou");
        internal static string SpecialOfferExpired => LocalizationResourceManager.GetString("SpecialOfferExpired");
        internal static string SpecialOffersOfMonth => LocalizationResourceManager.GetString("SpecialOffersOfMonth");
        internal static string SpecifyBrandOfYourVehicle => LocalizationResourceManager.GetString("SpecifyBrandOfYourVehicle");
        internal static string SpecifyYourVehicleModel => LocalizationResourceManager.GetString("SpecifyYourVehicleModel");
        /// <summary>
        /// Start, StartDate, StartDateRule and EnterStart are separate keys.
        /// </summary>
        internal static string Start => LocalizationResourceManager.GetString("Start");
        internal static string StartDate => LocalizationResourceManager.GetString("StartDate");
        internal static string StartDateRule => LocalizationResourceManager.GetString("StartDateRule");
        /// <summary>
        /// Status, CardStatus and ValetStatus are separate keys.
        /// </summary>
        internal static string Status => LocalizationResourceManager.GetString("Status");
        internal static string StoppedGoing => LocalizationResourceManager.GetString("StoppedGoing");
        internal static string SubDemandType => LocalizationResourceManager.GetString("SubDemandType");
        internal static string Subject => LocalizationResourceManager.GetString("Subject");
        internal static string SubmitLeaseSummary => LocalizationResourceManager.GetString("SubmitLeaseSummary");
        internal static string SuccessfullyLeftProperty => LocalizationResourceManager.GetString("SuccessfullyLeftProperty");
        /// <summary>
        /// Suggestion, SuggestWin and Wins are separate keys.
        /// </summary>
        internal static string Suggestion => LocalizationResourceManager.GetString("Suggestion");
        internal static string SuggestWin => LocalizationResourceManager.GetString("SuggestWin");
        internal static string Sunday => LocalizationResourceManager.GetString("Sunday");
        internal static string Sure => LocalizationResourceManager.GetString("Sure");
        /// <summary>
        /// Survey, Surveys, SurveyDetails, SurveyResults, SurveyResultsAreNotShared,
        /// SurveyCanNotBeSaved and SatisfactionSurvey are separate keys.
        /// </summary>
        internal static string Survey => LocalizationResourceManager.GetString("Survey");
        internal static string SurveyCanNotBeSaved => LocalizationResourceManager.GetString("SurveyCanNotBeSaved");
        internal static string SurveyDetails => LocalizationResourceManager.GetString("SurveyDetails");
        internal static string SurveyResults => LocalizationResourceManager.GetString("SurveyResults");
        internal static string SurveyResultsAreNotShared => LocalizationResourceManager.GetString("SurveyResultsAreNotShared");
        internal static string Surveys => LocalizationResourceManager.GetString("Surveys");
        internal static string TakePhoto => LocalizationResourceManager.GetString("TakePhoto");
        internal static string TemporaryChargeForProcess => LocalizationResourceManager.GetString("TemporaryChargeForProcess");
        /// <summary>
        /// Tenant, MyTenants, PreviousTenant and SelectTenant are separate keys.
        /// </summary>
        internal static string Tenant => LocalizationResourceManager.GetString("Tenant");
        internal static string TermsAndConditions => LocalizationResourceManager.GetString("TermsAndConditions");
        internal static string TermsOfUse => LocalizationResourceManager.GetString("TermsOfUse");
        /// <summary>
        /// Thanks, ThankYou and ThankYouForSupport are three separate keys.
        /// </summary>
        internal static string Thanks => LocalizationResourceManager.GetString("Thanks");
        internal static string ThankYou => LocalizationResourceManager.GetString("ThankYou");
        internal static string ThankYouForSupport => LocalizationResourceManager.GetString("ThankYouForSupport");
        /// <summary>
        /// Locale-group alias, read together with Seconds.
        /// </summary>
        internal static string ThenQrCodeWillBeRenewed => Locale.ThenQrCodeWillBeRenewedLocale;
        internal static string Thursday => LocalizationResourceManager.GetString("Thursday");
        internal static string Title => LocalizationResourceManager.GetString("Title");
        /// <summary>
        /// A fixed text; this class compares no dates to choose it.
        /// </summary>
        internal static string Today => LocalizationResourceManager.GetString("Today");
        internal static string TooBad => LocalizationResourceManager.GetString("TooBad");
        /// <summary>
        /// TOTAL, next, derives from this. TotalAmount, TotalBalance, TotalCost and TotalDebt are
        /// separate keys.
        /// </summary>
        internal static string Total => LocalizationResourceManager.GetString("Total");
        internal static string TOTAL => Total.ToUpper();
        internal static string TotalAmount => LocalizationResourceManager.GetString("TotalAmount");
        internal static string TotalBalance => LocalizationResourceManager.GetString("TotalBalance");
        internal static string TotalCost => LocalizationResourceManager.GetString("TotalCost");
        internal static string TotalDebt => LocalizationResourceManager.GetString("TotalDebt");
        /// <summary>
        /// TrackingId and TrackingLink are separate keys.
        /// </summary>
        internal static string TrackingId => LocalizationResourceManager.GetString("TrackingId");
        internal static string TrackingLink => LocalizationResourceManager.GetString("TrackingLink");
        internal static string TrackStatusYourRequest => LocalizationResourceManager.GetString("TrackStatusYourRequest");
        internal static string Transactions => LocalizationResourceManager.GetString("Transactions");
        internal static string TransactionSelectDateRange => LocalizationResourceManager.GetString("TransactionSelectDateRange");
        internal static string TravelCompanionInquiry => LocalizationResourceManager.GetString("TravelCompanionInquiry");
        internal static string TravelNeedsAndCarSharing => LocalizationResourceManager.GetString("TravelNeedsAndCarSharing");
        /// <summary>
        /// TrIdNumber keeps a capital T and a lower-case r, and the literal passed matches that
        /// casing.
        /// </summary>
        internal static string TrIdNumber => LocalizationResourceManager.GetString("TrIdNumber");
        internal static string TryChangeDateRange => LocalizationResourceManager.GetString("TryChangeDateRange");
        internal static string Tuesday => LocalizationResourceManager.GetString("Tuesday");
        /// <summary>
        /// This property hides System.Type inside AppResources. An unqualified Type in this class
        /// binds to the string, so code added here must write System.Type; the typeof operator is
        /// unaffected.
        /// </summary>
        internal static string Type => LocalizationResourceManager.GetString("Type");
        internal static string TypeTheCodeBelowToContinue => LocalizationResourceManager.GetString("TypeTheCodeBelowToContinue");
        internal static string TypeToBeginSearch => LocalizationResourceManager.GetString("TypeToBeginSearch");
        /// <summary>
        /// Unban and Ban are separate keys; Unban is not built from Ban.
        /// </summary>
        internal static string Unban => LocalizationResourceManager.GetString("Unban");
        /// <summary>
        /// Locale-group alias. MaintenanceContinues is a regular-source key and is not tied to this
        /// one.
        /// </summary>
        internal static string UnderMaintenance => Locale.UnderMaintenanceLocale;
        internal static string UnderReview => LocalizationResourceManager.GetString("UnderReview");
        internal static string Understood => LocalizationResourceManager.GetString("Understood");
        /// <summary>
        /// UnexpectedErrorOccured is spelled as the property and is a separate key from
        /// ErrorOccured and AnErrorOccurred.
        /// </summary>
        internal static string UnexpectedErrorOccured => LocalizationResourceManager.GetString("UnexpectedErrorOccured");
        internal static string UnidentifiedAccount => LocalizationResourceManager.GetString("UnidentifiedAccount");
        /// <summary>
        /// UNIT, next, upper-cases this text. Units, MyUnits, SelectUnit and UnitSelection are
        /// separate keys.
        /// </summary>
        internal static string Unit => LocalizationResourceManager.GetString("Unit");
        /// <summary>
        /// ToUpper uses the current culture. With tr-TR and a text of "Unit", the result is "UNİT"
        /// with a dotted capital I, not "UNIT".
        /// </summary>
        internal static string UNIT => Unit.ToUpper();
        internal static string UnitEmployee => LocalizationResourceManager.GetString("UnitEmployee");
        internal static string UnitIAmAssociatedWith => LocalizationResourceManager.GetString("UnitIAmAssociatedWith");
        /// <summary>
        /// Units, UnitSelection, SelectUnit and UnitIAmAssociatedWith are separate keys.
        /// </summary>
        internal static string Units => LocalizationResourceManager.GetString("Units");
        internal static string UnitSelection => LocalizationResourceManager.GetString("UnitSelection");
        internal static string UnpaidDebt => LocalizationResourceManager.GetString("UnpaidDebt");
        /// <summary>
        /// Update, UpdateAd, UpdateAppForContinue, UpdatedPinBoard, UpdatedSuccessfully and
        /// UpdateNotificationPreference are each their own key.
        /// </summary>
        internal static string Update => LocalizationResourceManager.GetString("Update");
        internal static string UpdateAd => LocalizationResourceManager.GetString("UpdateAd");
        internal static string UpdateAppForContinue => LocalizationResourceManager.GetString("UpdateAppForContinue");
        internal static string UpdatedPinBoard => LocalizationResourceManager.GetString("UpdatedPinBoard");
        internal static string UpdatedSuccessfully => LocalizationResourceManager.GetString("UpdatedSuccessfully");
        internal static string UpdateNotificationPreference => LocalizationResourceManager.GetString("UpdateNotificationPreference");
        /// <summary>
        /// Upgrade, UpdateAppForContinue and NewVersionReleased are separate keys.
        /// </summary>
        internal static string Upgrade => LocalizationResourceManager.GetString("Upgrade");
        internal static string UploadDate => LocalizationResourceManager.GetString("UploadDate");
        internal static string UpToDate => LocalizationResourceManager.GetString("UpToDate");
        /// <summary>
        /// UsableMinAmount puts Usable first, unlike MaxUsableAmount; the two are separate keys
        /// with these exact literals.
        /// </summary>
        internal static string UsableMinAmount => LocalizationResourceManager.GetString("UsableMinAmount");
        internal static string UseCode => LocalizationResourceManager.GetString("UseCode");
        /// <summary>
        /// USER, next, derives from this; UserAgreement and UserType are separate keys.
        /// </summary>
        internal static string User => LocalizationResourceManager.GetString("User");
        internal static string USER => User.ToUpper();
        internal static string UserAgreement => LocalizationResourceManager.GetString("UserAgreement");
        internal static string UsernameUpdatedSuccessfully => LocalizationResourceManager.GetString("UsernameUpdatedSuccessfully");
        /// <summary>
        /// UserType and SelectUserType are separate keys.
        /// </summary>
        internal static string UserType => LocalizationResourceManager.GetString("UserType");
        internal static string ValetStatus => LocalizationResourceManager.GetString("ValetStatus");
        internal static string Value => LocalizationResourceManager.GetString("Value");
        /// <summary>
        /// Vehicle and each Vehicle… key are separate lookups.
        /// </summary>
        internal static string Vehicle => LocalizationResourceManager.GetString("Vehicle");
        internal static string VehicleBrand => LocalizationResourceManager.GetString("VehicleBrand");
        internal static string VehicleInformation => LocalizationResourceManager.GetString("VehicleInformation");
        internal static string VehicleJourneyFound => LocalizationResourceManager.GetString("VehicleJourneyFound");
        internal static string VehicleJourneyShare => LocalizationResourceManager.GetString("VehicleJourneyShare");
        /// <summary>
        /// Spelled Licence here, while EnterYourVehicleLicensePlate spells License; each literal
        /// matches its own property.
        /// </summary>
        internal static string VehicleLicencePlateNumber => LocalizationResourceManager.GetString("VehicleLicencePlateNumber");
        internal static string VehicleModel => LocalizationResourceManager.GetString("VehicleModel");
        internal static string VehicleSharing => LocalizationResourceManager.GetString("VehicleSharing");
        internal static string VehicleSharingDetail => LocalizationResourceManager.GetString("VehicleSharingDetail");
        internal static string VehicleYear => LocalizationResourceManager.GetString("VehicleYear");
        /// <summary>
        /// Verification, VerificationCode and the VerificationCode… keys are separate;
        /// VerifyWithEmail and VerifyYourEmailAddress are further keys.
        /// </summary>
        internal static string Verification => LocalizationResourceManager.GetString("Verification");
        internal static string VerificationCode => LocalizationResourceManager.GetString("VerificationCode");
        internal static string VerificationCodeCanNotBeEmpty => LocalizationResourceManager.GetString("VerificationCodeCanNotBeEmpty");
        internal static string VerificationCodeIncorrect => LocalizationResourceManager.GetString("VerificationCodeIncorrect");
        internal static string VerificationCodeLength => LocalizationResourceManager.GetString("VerificationCodeLength");
        internal static string VerificationCodeRule => LocalizationResourceManager.GetString("VerificationCodeRule");
        internal static string VerificationLinkSendToEmail => LocalizationResourceManager.GetString("VerificationLinkSendToEmail");
        internal static string VerifyWithEmail => LocalizationResourceManager.GetString("VerifyWithEmail");
        internal static string VerifyYourEmailAddress => LocalizationResourceManager.GetString("VerifyYourEmailAddress");
        internal static string VeryGood => LocalizationResourceManager.GetString("VeryGood");
        /// <summary>
        /// Each View… key is a separate lookup; ViewDetail is not combined from View and Detail.
        /// </summary>
        internal static string ViewAnnouncement => LocalizationResourceManager.GetString("ViewAnnouncement");
        internal static string ViewArticle => LocalizationResourceManager.GetString("ViewArticle");
        internal static string ViewCards => LocalizationResourceManager.GetString("ViewCards");
        internal static string ViewDetail => LocalizationResourceManager.GetString("ViewDetail");
        internal static string ViewGallery => LocalizationResourceManager.GetString("ViewGallery");
        internal static string ViewPassiveCards => LocalizationResourceManager.GetString("ViewPassiveCards");
        internal static string ViewReceipt => LocalizationResourceManager.GetString("ViewReceipt");
        internal static string ViewSurvey => LocalizationResourceManager.GetString("ViewSurvey");
        /// <summary>
        /// VisaAgreement, VisaApprovals and VisaExpressConsent are separate keys.
        /// </summary>
        internal static string VisaAgreement => LocalizationResourceManager.GetString("VisaAgreement");
        internal static string VisaApprovals => LocalizationResourceManager.GetString("VisaApprovals");
        internal static string VisaExpressConsent => LocalizationResourceManager.GetString("VisaExpressConsent");
        /// <summary>
        /// VisitorDetails, VisitorName, VisitorRecordAbsence, VisitorRegistration,
        /// VisitorRegistrationCancellation, NewVisitorRecord and EnterVisitorName are separate
        /// keys.
        /// </summary>
        internal static string VisitorDetails => LocalizationResourceManager.GetString("VisitorDetails");
        internal static string VisitorName => LocalizationResourceManager.GetString("VisitorName");
        internal static string VisitorRecordAbsence => LocalizationResourceManager.GetString("VisitorRecordAbsence");
        internal static string VisitorRegistration => LocalizationResourceManager.GetString("VisitorRegistration");
        internal static string VisitorRegistrationCancellation => LocalizationResourceManager.GetString("VisitorRegistrationCancellation");
        internal static string Vote => LocalizationResourceManager.GetString("Vote");
        internal static string WaitingForHelp => LocalizationResourceManager.GetString("WaitingForHelp");
        internal static string WeAreSad => LocalizationResourceManager.GetString("WeAreSad");
        internal static string Wednesday => LocalizationResourceManager.GetString("Wednesday");
        /// <summary>
        /// Begins with Wednesday but is its own key; its text is not built from the Wednesday text.
        /// </summary>
        internal static string WednesdayWantToLeave => LocalizationResourceManager.GetString("WednesdayWantToLeave");
        /// <summary>
        /// Locale-group alias. WelcomeBack and WelcomeToVelledor next to it still come from the
        /// regular source.
        /// </summary>
        internal static string Welcome => Locale.WelcomeLocale;
        internal static string WelcomeBack => LocalizationResourceManager.GetString("WelcomeBack");
        internal static string WelcomeToVelledor => LocalizationResourceManager.GetString("WelcomeToVelledor");
        internal static string WeWillContactWithYou => LocalizationResourceManager.GetString("WeWillContactWithYou");
        internal static string WeWillWorkToResolveYourIssue => LocalizationResourceManager.GetString("WeWillWorkToResolveYourIssue");
        internal static string WhatCanYouDoWithVelledor => LocalizationResourceManager.GetString("WhatCanYouDoWithVelledor");
        /// <summary>
        /// Wins is separate from SuggestWin.
        /// </summary>
        internal static string Wins => LocalizationResourceManager.GetString("Wins");
        internal static string WithholdingRate => LocalizationResourceManager.GetString("WithholdingRate");
        internal static string WithMenu => LocalizationResourceManager.GetString("WithMenu");
        internal static string Work => LocalizationResourceManager.GetString("Work");
        /// <summary>
        /// Each Write… key is separate from the matching Enter… key; WriteYourPassword and
        /// EnterYourPassword are two lookups.
        /// </summary>
        internal static string WriteApartmentNumber => LocalizationResourceManager.GetString("WriteApartmentNumber");
        internal static string WriteMessage => LocalizationResourceManager.GetString("WriteMessage");
        internal static string WritePhoneNumber => LocalizationResourceManager.GetString("WritePhoneNumber");
        internal static string WritePropertyName => LocalizationResourceManager.GetString("WritePropertyName");
        internal static string WriteTitle => LocalizationResourceManager.GetString("WriteTitle");
        internal static string WriteYourMessage => LocalizationResourceManager.GetString("WriteYourMessage");
        internal static string WriteYourPassword => LocalizationResourceManager.GetString("WriteYourPassword");
        internal static string WriteYourRequest => LocalizationResourceManager.GetString("WriteYourRequest");
        /// <summary>
        /// These three underscore keys sit in their sorted place under Y, unlike the group placed
        /// after AProblemDownloadingTheFile.
        /// </summary>
        internal static string Yardim_Ve_Ilan => LocalizationResourceManager.GetString("Yardim_Ve_Ilan");
        /// <summary>
        /// Starts with a lower-case letter, and the key literal keeps that case.
        /// </summary>
        internal static string yardimlasmasini_saglar => LocalizationResourceManager.GetString("yardimlasmasini_saglar");
        internal static string Yasadiginiz_Sitede_Daire => LocalizationResourceManager.GetString("Yasadiginiz_Sitede_Daire");
        /// <summary>
        /// Year, TheYear, SelectYear, VehicleYear and EnterYearOfYourVehicle are separate keys.
        /// </summary>
        internal static string Year => LocalizationResourceManager.GetString("Year");
        /// <summary>
        /// Yes and YesIWouldLike are separate keys.
        /// </summary>
        internal static string Yes => LocalizationResourceManager.GetString("Yes");
        internal static string YesIWouldLike => LocalizationResourceManager.GetString("YesIWouldLike");
        /// <summary>
        /// Each Your… key is independent; YourAccountDeleted and DeleteMyAccount are two lookups.
        /// </summary>
        internal static string YourAccountDeleted => LocalizationResourceManager.GetString("YourAccountDeleted");
        internal static string YourAccountStatementSent => LocalizationResourceManager.GetString("YourAccountStatementSent");
        internal static string YourApartmentIsNotFound => LocalizationResourceManager.GetString("YourApartmentIsNotFound");
        internal static string YourApplicationReceived => LocalizationResourceManager.GetString("YourApplicationReceived");
        internal static string YourCardDeleted => LocalizationResourceManager.GetString("YourCardDeleted");
        internal static string YourCardUpdated => LocalizationResourceManager.GetString("YourCardUpdated");
        internal static string YourMembershipFrozen => LocalizationResourceManager.GetString("YourMembershipFrozen");
        internal static string YourNoteToManagement => LocalizationResourceManager.GetString("YourNoteToManagement");
        internal static string YourPasswordChanged => LocalizationResourceManager.GetString("YourPasswordChanged");
        /// <summary>
        /// YourPasswordDoNotMatch is the literal passed, separate from the other password keys.
        /// </summary>
        internal static string YourPasswordDoNotMatch => LocalizationResourceManager.GetString("YourPasswordDoNotMatch");
        internal static string YourReviewSaved => LocalizationResourceManager.GetString("YourReviewSaved");
        /// <summary>
        /// Entries from here down are appended after the alphabetical run, so they are not sorted.
        /// </summary>
        internal static string After => LocalizationResourceManager.GetString("After");
        /// <summary>
        /// Previous and Next are separate keys, and Previous is also distinct from Back.
        /// </summary>
        internal static string Previous => LocalizationResourceManager.GetString("Previous");
        /// <summary>
        /// CreditCardClarificationText and ClarificationTextApprovals, next, are separate from the
        /// plain ClarificationText key.
        /// </summary>
        internal static string CreditCardClarificationText => LocalizationResourceManager.GetString("CreditCardClarificationText");
        internal static string ClarificationTextApprovals => LocalizationResourceManager.GetString("ClarificationTextApprovals");
        /// <summary>
        /// TheYear and TheMonth are separate from Year and Month; the "The" prefix is part of each
        /// key.
        /// </summary>
        internal static string TheYear => LocalizationResourceManager.GetString("TheYear");
        internal static string TheMonth => LocalizationResourceManager.GetString("TheMonth");
        internal static string Observation => LocalizationResourceManager.GetString("Observation");
        /// <summary>
        /// RemoveFilter and ApplyFilter are separate keys.
        /// </summary>
        internal static string RemoveFilter => LocalizationResourceManager.GetString("RemoveFilter");
        /// <summary>
        /// PrivacyPolicy and PrivacyNotice are separate keys.
        /// </summary>
        internal static string PrivacyPolicy => LocalizationResourceManager.GetString("PrivacyPolicy");
        /// <summary>
        /// Locale-group aliases for the pass code and QR creation texts.
        /// </summary>
        internal static string GeneratePassCode => Locale.GeneratePassCodeLocale;
        internal static string CreateQrCode => Locale.CreateQrCodeLocale;
        /// <summary>
        /// WelcomeToVelledorLife is a regular key, unlike the Locale-backed Welcome alias.
        /// </summary>
        internal static string WelcomeToVelledorLife => LocalizationResourceManager.GetString("WelcomeToVelledorLife");
        /// <summary>
        /// BenefitFromNowForFree is separate from Free and JoinForFree.
        /// </summary>
        internal static string BenefitFromNowForFree => LocalizationResourceManager.GetString("BenefitFromNowForFree");
        /// <summary>
        /// The key string matches the property name exactly. Keep it unchanged, because the
        /// resource files must hold this same key.
        /// </summary>
        internal static string Sigortayeri => LocalizationResourceManager.GetString("Sigortayeri");
    }
}

/*
 * Holds the string keys for cached and stored values: the current site and profile, the user,
 * tokens, the site and menu lists, culture, one-time flags, payment info, device id, app resources
 * and offline QR pass data. Being const, each string is compiled into every place that uses it.
 * Changing a value therefore changes the key that all of that code reads and writes.
 */
namespace Ixrolia.Helper
{
	/// <summary>
	/// Has no instance state; its constants are read through the type name.
	/// </summary>
	public struct CacheKeys
	{
		/// <summary>
		/// The stored key string differs from the constant's name here. It also differs for
		/// CurrentUser, AuthenticationToken and IsOnboardingShowed, and lookups use the string.
		/// </summary>
		public const string CurrentSite = "SelectedSite";
		public const string CurrentSiteId = "CurrentSiteId";
		public const string CurrentProfileId = "CurrentProfileId";
		public const string CurrentProfileExternalId = "CurrentProfileExternalId";
		public const string ApplicationType = "ApplicationType";
		public const string CurrentUser = "LoginedUser";
		public const string AuthenticationToken = "AuthanticetionToken";
		public const string AccessToken = "AccessToken";
		public const string RefreshToken = "RefreshToken";
		public const string SiteList = "SiteList";
		public const string MenuItems = "MenuItems";
		public const string CurrentCulture = "CurrentCulture";
		public const string IsOnboardingShowed = "isOnbardingShowed";
		public const string PushNotificationTokenKey = "PushNotificationTokenKey";
		/// <summary>
		/// This key and isLoggedIn use other casing styles than most keys, so copy the exact string
		/// when keying by text.
		/// </summary>
		public const string RememberCredential = "remember_credential";
		public const string IsLoggedIn = "isLoggedIn";
		public const string IsRatedBefore = "IsRatedBefore";
		public const string AccountSummaryCacheToken = "AccountSummaryCacheToken";
		public const string AccountSummaryCurrentYear = "AccountSummaryCurrentYear";
		public const string PaymentInfo = "PaymentInfo";
		public const string IsRequestLoggingEnabled = "IsRequestLoggingEnabled";
		public const string IsBalanceHidden = "IsBalanceHidden";
		public const string IsNotificationsBannerShowedBefore = "IsNotificationsBannerShowedBefore";
		public const string NavigateToDeviceSettings = "NavigateToDeviceSettings";
		public const string DeviceId = "DeviceId";
		public const string AppResourcesLastUpdateDate = "AppResourcesLastUpdateDate";
		public const string AppResources = "AppResources";
		public const string IsRegisterDisabled = "IsRegisterDisabled";
		public const string OfflineQrPassData = "OfflineQrPassData";
		/// <summary>
		/// The device's packages already listed once (see IPackageManagerService).
		/// </summary>
		public const string InstalledPackages = "InstalledPackages";
	}
}

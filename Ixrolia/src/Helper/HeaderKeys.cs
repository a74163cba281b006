/*
 * Holds HTTP header names as string constants. They cover app and device identity, site and
 * profile ids, authorization and language, plus hyphenated lowercase names for two-step
 * verification, reCAPTCHA, cookies and password-reset verification.
 */
namespace Ixrolia.Helper
{
	public struct HeaderKeys
	{
		public const string ApplicationName = "ApplicationName";
		public const string ApplicationVersion = "ApplicationVersion";
		public const string Platform = "Platform";
		public const string DeviceInfo = "DeviceInfo";
		public const string SiteId = "SiteId";
		public const string ProfileId = "ProfileId";
		public const string ApplicationType = "ApplicationType";
		public const string Authorization = "Authorization";
		public const string Language = "Language";
		/// <summary>
		/// The hyphenated names from here on are lowercase, and HTTP header names match
		/// case-insensitively.
		/// </summary>
		public const string TwoStep = "two-step-verification-code";
		public const string ReCaptchaResponse = "g-recaptcha-response";
		public const string TwoStepNeeded = "two-step-verification-needed";
		public const string TwoStepExpiration = "two-step-verification-expiration";
		public const string AlternativeTwoStepMethod = "alternative-two-step-verification-method";
		public const string Cookie = "Cookie";
		public const string PasswordResetVerificationNeeded = "password-reset-verification-needed";
		public const string PasswordResetVerificationExpiration = "password-reset-verification-expiration";
	}
}

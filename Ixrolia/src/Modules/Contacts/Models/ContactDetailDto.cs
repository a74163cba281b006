/*
 * Holds one contact's user name, phone, fax and email values for JSON, plus visibility flags that
 * are computed and never serialized.
 */
using Newtonsoft.Json;

namespace Ixrolia.Modules.Contacts.Models
{
	public class ContactDetailDto
	{
		public string UserName { get; set; }

		public string MobilePhoneNumber { get; set; }

		public string WorkPhoneNumber { get; set; }

		public string FaxNumber { get; set; }

		public string OtherPhoneNumber { get; set; }

		public string Email { get; set; }

		/// <summary>
		/// Each flag is true only for a non-null, non-empty value, so a whitespace-only number
		/// still shows.
		/// </summary>
		[JsonIgnore]
		public bool IsWorkPhoneNumberVisible => !string.IsNullOrEmpty(WorkPhoneNumber);

		[JsonIgnore]
		public bool IsMobilePhoneNumberVisible => !string.IsNullOrEmpty(MobilePhoneNumber);

		[JsonIgnore]
		public bool IsOtherPhoneNumberVisible => !string.IsNullOrEmpty(OtherPhoneNumber);

		[JsonIgnore]
		public bool IsEmailVisible => !string.IsNullOrEmpty(Email);
	}
}

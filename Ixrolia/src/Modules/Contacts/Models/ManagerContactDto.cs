/*
 * Describes a manager contact for display; the sort letter and visibility flags are derived on
 * read and excluded from JSON.
 */
using System;
using Newtonsoft.Json;

namespace Ixrolia.Modules.Contacts.Models
{
	public class ManagerContactDto
	{
		public string AvatarUrl { get; set; }

		public string FullName { get; set; }

		public string Profession { get; set; }

		public string PhoneNumber { get; set; }

		public string Email { get; set; }

		[JsonIgnore]
		public string NameSort => !string.IsNullOrWhiteSpace(FullName) ? FullName[0].ToString().ToUpper() : "?";

		[JsonIgnore]
		public bool IsPhoneNumberVisible => !string.IsNullOrEmpty(PhoneNumber);

		[JsonIgnore]
		public bool IsProfessionVisible => !string.IsNullOrEmpty(Profession);

		[JsonIgnore]
		public bool IsEmailVisible => !string.IsNullOrEmpty(Email);
	}
}

/*
 * Carries a contact's id, name, email and phone list, with two values derived on read and kept out
 * of JSON.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Ixrolia.Modules.Contacts.Models
{
	public class ContactDto
	{
		public int Id { get; set; }

		public string FullName { get; set; }

		public List<PhoneDto> PhoneNumberList { get; set; }

		public string Email { get; set; }

		/// <summary>
		/// For example, "anna" gives "A"; a null, empty or blank name gives "?".
		/// </summary>
		[JsonIgnore]
		public string NameSort => !string.IsNullOrWhiteSpace(FullName) ? FullName[0].ToString().ToUpper() : "?";

		/// <summary>
		/// False for a null list as well as an empty one.
		/// </summary>
		[JsonIgnore]
		public bool HasPhoneNumber => PhoneNumberList != null && PhoneNumberList.Any();
	}
}

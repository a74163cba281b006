/*
 * Pairs one phone number with its PhoneType.
 */
using System;

namespace Ixrolia.Modules.Contacts.Models
{
	public class PhoneDto
	{
		public string PhoneNumber { get; set; }

		public PhoneType Type { get; set; }
	}
}

/*
 * Input for adding a credential value; type and contact preference are integer codes.
 */
using System;
namespace Ixrolia.Modules.Settings.Models
{
    public class AddCredentialDto
    {
        public string Value { get; set; }
        public int Type { get; set; }
        public int ContactPreference { get; set; }
        public string VerificationCode { get; set; }
    }
}

/*
 * Phone number categories with explicit values 0 to 3, each carrying an EnumDisplay label.
 */
using Ixrolia.Common;

namespace Ixrolia.Modules.Contacts.Models
{
    public enum PhoneType
    {
        [EnumDisplay("Cep")]
        Mobile = 0,
        [EnumDisplay("İş")]
        Business = 1,
        [EnumDisplay("Fax")]
        Fax = 2,
        [EnumDisplay("Diğer")]
        Other = 3
    }
}

/*
 * Lists the profile kinds a user can hold on an account, each carrying an EnumDisplay text.
 */
using Ixrolia.Common;
using Xamarin.Forms;

namespace Ixrolia.Modules.AccountSummary.Models
{
    public enum ProfileType
    {
        /// <summary>
        /// None, Resident and Owner share one display text, and so do OldOwner and OldResident, so
        /// a label does not map back to a single member.
        /// </summary>
        [EnumDisplay("Ev Sahibi")]
        None = 0,
        [EnumDisplay("Ev Sahibi")]
        Resident,
        [EnumDisplay("Kiracı")]
        Tenant,
        [EnumDisplay("Ev Sahibi")]
        Owner,
        [EnumDisplay("Önceki Kiracı")]
        OldTenant,
        [EnumDisplay("Önceki Ev Sahibi")]
        OldOwner,
        [EnumDisplay("Önceki Ev Sahibi")]
        OldResident,
        [EnumDisplay("Kiracım")]
        MyTenant,
    }
}

/*
 * Notification categories with explicit values 0 and 1, each carrying an EnumDisplay label.
 */
using Ixrolia.Common;

namespace Ixrolia.Modules.Notification
{
    public enum NotificationType
    {
        [EnumDisplay("Kampanya")]
        Campaign = 0,

        [EnumDisplay("Diğer")]
        Other = 1
    }
}

/*
 * Feedback kinds with the explicit values 4 and 7, so default(FeedbackType), which is 0, matches
 * neither member.
 */
using Ixrolia.Common;
using Xamarin.Forms;

namespace Ixrolia.Modules.Feedback.Models
{
    public enum FeedbackType
    {
        [EnumDisplay("Öneri")]
        Suggestion = 4,
        [EnumDisplay("Şikayet")]
        Complaint = 7
    }
}

/*
 * Carries a removal reason as a bare integer code.
 */
namespace Ixrolia.Modules.Help.Models
{
    public class RemoveReasonDto
    {
        public int ReasonType { get; set; }
    }
}

/*
 * Holds one report reason: its id, text, and whether a description is required.
 */
namespace Ixrolia.Modules.Help.Models
{
    public class ReportReasonDto
    {
        public int Id { get; set; }
        public string Value { get; set; }
        public bool IsDescriptionRequired { get; set; }
    }
}

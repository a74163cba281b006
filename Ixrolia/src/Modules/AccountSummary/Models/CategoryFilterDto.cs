/*
 * Names one category by external id and label, together with a year.
 */
namespace Ixrolia.Modules.AccountSummary.Models
{
    public class CategoryFilterDto
    {
        public string ExternalId { get; set; }

        public string Name { get; set; }

        public int Year { get; set; }
    }
}

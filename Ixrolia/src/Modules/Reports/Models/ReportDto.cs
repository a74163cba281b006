/*
 * Holds one report's identifier, title, description and the URL its page opens.
 */
namespace Ixrolia.Modules.Reports.Models
{

    public class ReportDto
    {

        public string ExternalId { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string ReportUrl { get; set; }
    }
}

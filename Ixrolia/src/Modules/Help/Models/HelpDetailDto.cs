using System;
using Newtonsoft.Json;

namespace Ixrolia.Modules.Help.Models
{
    /// <summary>
    /// A help request as its detail shows it; IsMine when the user posted it.
    /// </summary>
    public class HelpDetailDto
    {
        public string ExternalId { get; set; }
        public string Title { get; set; }
        public string Message { get; set; }
        public string ProfileName { get; set; }
        public DateTime Date { get; set; }
        public HelpStatus Status { get; set; }
        public bool IsMine { get; set; }

        /// <summary>
        /// As the board's rows show dates, e.g. "09.03.2026".
        /// </summary>
        [JsonIgnore]
        public string DisplayDate => Date.ToString("dd.MM.yyyy");
    }
}

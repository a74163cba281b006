/*
 * Holds a survey's detail as read with Newtonsoft.Json; the JsonIgnore members are computed from
 * it on the client and are not serialized.
 */
using System;
using Newtonsoft.Json;

namespace Ixrolia.Modules.Survey.Models
{
    public class SurveyDetailDto
    {
        public string ExternalId { get; set; }
        public string Title { get; set; }
        public string Content { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime? EndDate { get; set; }
        public bool IsAnsweredBefore { get; set; }
        public bool IsCompleted { get; set; }

        [JsonIgnore]
        public bool HasEndDate => EndDate.HasValue;

        /// <summary>
        /// An empty string counts as no content, the same as null.
        /// </summary>
        [JsonIgnore]
        public bool HasContent => !string.IsNullOrEmpty(Content);

        /// <summary>
        /// Completed or already answered surveys show their results instead of being filled.
        /// </summary>
        [JsonIgnore]
        public bool CanParticipate => !IsCompleted && !IsAnsweredBefore;
    }
}

using System;
using Newtonsoft.Json;
using Xamarin.Forms;

namespace Ixrolia.Modules.Survey.Models
{
    /// <summary>
    /// A survey in the list. IsCompleted: ended, or answered by the user; IsAnsweredBefore: answered by the user.
    /// </summary>
    public class SurveyDto
    {
        public string ExternalId { get; set; }
        public string Title { get; set; }
        public bool IsHidden { get; set; }
        public int ParticipantCount { get; set; }
        public bool IsAnsweredBefore { get; set; }
        public bool IsCompleted { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime? EndDate { get; set; }

        [JsonIgnore]
        public Color StatusColor => IsCompleted ? IxroliaColors.BoardUnPublishStatusColor : IxroliaColors.SuccessColor;
    }
}

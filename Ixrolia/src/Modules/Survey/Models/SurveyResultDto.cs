/*
 * Carries a survey's results with its questions, images and attachments. It also exposes presence
 * flags that the view can bind to and that serialization skips.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Ixrolia.Entities;

namespace Ixrolia.Modules.Survey.Models
{
    public class SurveyResultDto
    {
        public string ExternalId { get; set; }
        public string Title { get; set; }
        public string Content { get; set; }
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }
        public bool IsHidden { get; set; }
        public int ParticipantCount { get; set; }
        public List<SurveyQuestionResultDto> Questions { get; set; }
        public List<ImageDto> Images { get; set; }
        public List<AttachmentDto> Attachments { get; set; }

        [JsonIgnore]
        public bool HasEndDate => this.EndDate.HasValue;

        /// <summary>
        /// A null list and an empty list both count as absent, so a missing gallery never throws
        /// here.
        /// </summary>
        [JsonIgnore]
        public bool HasGallery => this.Images != null && this.Images.Any();

        /// <summary>
        /// Empty content counts as absent, just like null.
        /// </summary>
        [JsonIgnore]
        public bool HasContent => !string.IsNullOrEmpty(this.Content);

        [JsonIgnore]
        public bool HasAttachment => Attachments != null && Attachments.Any();
    }
}

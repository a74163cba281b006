using System.Collections.Generic;
using System.Linq;
using Ixrolia.Core.Base;
using Ixrolia.Entities;
using Newtonsoft.Json;

namespace Ixrolia.Modules.InAppMessage
{
    /// <summary>
    /// A full-screen message of one or more pages; the user answers it with its buttons (right:
    /// interested, left or close: not), and a message with a confirmation text asks for it to be
    /// ticked first.
    /// </summary>
    public class InAppMessageDto : BindableBase
    {
        private bool _isConfirmed;

        public string ExternalId { get; set; }
        public List<InAppMessageItemDto> Items { get; set; }
        public string LeftButtonText { get; set; }
        public string RightButtonText { get; set; }
        public string ConfirmationTitle { get; set; }
        public string ConfirmationUrl { get; set; }

        [JsonIgnore]
        public bool IsConfirmed { get => _isConfirmed; set => SetProperty(ref _isConfirmed, value); }

        [JsonIgnore]
        public bool HasImage => Items?.Any(x => !string.IsNullOrEmpty(x.Image?.Url)) == true;

        [JsonIgnore]
        public bool HasLeftButton => !string.IsNullOrEmpty(LeftButtonText);

        [JsonIgnore]
        public bool HasRightButton => !string.IsNullOrEmpty(RightButtonText);
    }

    public class InAppMessageItemDto
    {
        public ImageDto Image { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string DetailInformationText { get; set; }
        public string DetailInformationUrl { get; set; }

        [JsonIgnore]
        public bool HasDetailInformation => !string.IsNullOrEmpty(DetailInformationUrl);
    }
}

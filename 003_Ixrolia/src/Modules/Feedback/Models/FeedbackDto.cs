using MvvmHelpers;
using Ixrolia.Core.Base;
using Ixrolia.Entities;
using Ixrolia.Helper;

using System;

namespace Ixrolia.Modules.Feedback.Models
{
    /// <summary>
    /// Carries one feedback submission: description, type, contact email, error text and attached
    /// images.
    /// </summary>
    public class FeedbackDto : BindableBase, IImagePost, IMultiPartFormDataContent
    {
        public string Description { get; set; }
        public FeedbackType Type { get; set; }
        public string EmailAddress { get; set; }
        public string Exception { get; set; }

        private ObservableRangeCollection<ImageDto> _images;
        public ObservableRangeCollection<ImageDto> Images
        {
            get => _images;
            set => SetProperty(ref _images, value);
        }

        public FeedbackDto()
        {
            // Starts with an empty list so callers can add images and serializers never meet a
            // null collection; replacing the list goes through SetProperty so bound views get a
            // change notice.
            Images = new ObservableRangeCollection<ImageDto>();
        }
    }
}

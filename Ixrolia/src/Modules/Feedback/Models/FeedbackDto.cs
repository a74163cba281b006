/*
 * Holds a user's feedback form, made up of text fields, a FeedbackType and a bindable list of
 * picked images, and turns it into multipart form content for upload.
 */
using MvvmHelpers;
using Ixrolia.Core.Base;
using Ixrolia.Entities;
using Ixrolia.Helper;

using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;

namespace Ixrolia.Modules.Feedback.Models
{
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
            // Starts with an empty collection so that the image query in
            // ToMultipartFormDataContent has a list to enumerate on a new instance.
            Images = new ObservableRangeCollection<ImageDto>();
        }

        /// <summary>
        /// Named text parts, the type as its number, and the picked photos as "images", as
        /// AdPostDto sends an ad.
        /// </summary>
        public MultipartFormDataContent ToMultipartFormDataContent()
        {
            var content = new MultipartFormDataContent();
            // Null fields are left out of the form instead of being sent as empty parts, and each
            // text part is labelled application/json.
            void Add(string name, string value)
            {
                if (value != null)
                    content.Add(new StringContent(value, Encoding.UTF8, "application/json"), name);
            }

            Add(nameof(Description), Description);
            // The enum is always sent as its underlying number, so a member whose value is 2 goes
            // out as "2".
            Add(nameof(Type), ((int)Type).ToString());
            Add(nameof(EmailAddress), EmailAddress);
            Add(nameof(Exception), Exception);
            // Images without a MediaFile are skipped. Each stream is wrapped in the returned
            // content, so disposing that content also disposes the streams. The file name is the
            // last segment of the path, so "/tmp/a.jpg" is sent as "a.jpg".
            foreach (var mediaFile in Images.Where(x => x.MediaFile != null).Select(x => x.MediaFile))
                content.Add(new StreamContent(mediaFile.GetStream()), "images", Path.GetFileName(mediaFile.Path));

            return content;
        }
    }
}

/*
 * Flattens a ride offer into a multipart form for upload. Scalar fields become named text parts,
 * and list entries get indexed names such as Dates[0].Time or Conditions[1].Id. Each picked image
 * is streamed as a file part named images. Optional parts (Date and the vehicle details) are added
 * only when set, so the receiving side must treat them as absent otherwise. Dates,
 * VehicleInformation, Conditions and Images are read in that order after the fixed fields, and
 * RideSharingUpdateDto builds on the returned form by appending the names of kept images.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using MvvmHelpers;
using Ixrolia.Entities;
using Ixrolia.Modules.SiteBoard.Models;

namespace Ixrolia.Modules.RideSharing.Models
{
    public class RideSharingPostDto: IImagePost
    {
        public string Title { get; set; }
        public BoardCategoryType Category { get; set; }
        public int StartPointId { get; set; }
        public int TargetPointId { get; set; }
        public RideSharingType Type { get; set; }
        public bool IsFree { get; set; }
        public decimal Price { get; set; }
        public List<RideTimeDto> Dates { get; set; }
        public DateTime? Date { get; set; }
        public string Description { get; set; }
        public ObservableRangeCollection<ImageDto> Images { get; set; }
        public VehicleInformationDto VehicleInformation { get; set; }
        public List<RideConditionDto> Conditions { get; set; }
        public bool ShowContactInfo { get; set; }
        public string OwnerUserName { get; set; }
        public string OwnerPhoneNumber { get; set; }

        /// <summary>
        /// Every text part carries an application/json content type even though the values are
        /// plain strings. Bool values go out as True or False, and Price uses the current culture's
        /// number format. Conditions and Images are read without a null check, so both must be set
        /// before calling.
        /// </summary>
        public MultipartFormDataContent ToMultipartFormDataContent()
        {
            var multiPartContent = new MultipartFormDataContent
            {
                { new StringContent(Title, Encoding.UTF8, "application/json"), "Title" },
                { new StringContent(((int)Category).ToString(), Encoding.UTF8, "application/json"), "Category" },
                { new StringContent(StartPointId.ToString(), Encoding.UTF8, "application/json"), "StartPointId" },
                { new StringContent(TargetPointId.ToString(), Encoding.UTF8, "application/json"), "TargetPointId" },
                { new StringContent(((int)Type).ToString(), Encoding.UTF8, "application/json"), "Type" },
                { new StringContent(IsFree.ToString(), Encoding.UTF8, "application/json"), "IsFree" },
                { new StringContent(Price.ToString(), Encoding.UTF8, "application/json"), "Price" },
                { new StringContent(ShowContactInfo.ToString(), Encoding.UTF8, "application/json"), "ShowContactInfo" },
                { new StringContent(OwnerUserName ?? string.Empty, Encoding.UTF8, "application/json"), "OwnerUserName" },
                { new StringContent(OwnerPhoneNumber ?? string.Empty, Encoding.UTF8, "application/json"), "OwnerPhoneNumber" },
                { new StringContent(Description ?? string.Empty, Encoding.UTF8, "application/json"), "Description" },
            };
            if (Date.HasValue)
            {
                // The date is formatted with the tr-TR culture with user overrides ignored, so the
                // text follows that culture's date and time patterns whatever the device culture
                // is.
                var cultureTurk = new CultureInfo("tr-TR", false);
                multiPartContent.Add(new StringContent(this.Date.Value.ToString(cultureTurk), Encoding.UTF8, "application/json"), "Date");
            }
            if (Dates != null)
            {
                // Each day becomes four parts sharing one index. Time is the TimeSpan's constant
                // form, so a default entry gives Dates[0].Time = 07:30:00.
                for (var index = 0; index < Dates.Count; index++)
                {
                    var item = Dates[index];
                    multiPartContent.Add(new StringContent(item.DayOfWeek.ToString(), Encoding.UTF8, "application/json"), $"Dates[{index}].DayOfWeek");
                    multiPartContent.Add(new StringContent(item.InternalTime.ToString(), Encoding.UTF8, "application/json"), $"Dates[{index}].Time");
                    multiPartContent.Add(new StringContent(item.IsSelected.ToString(), Encoding.UTF8, "application/json"), $"Dates[{index}].IsSelected");
                    multiPartContent.Add(new StringContent(item.Title, Encoding.UTF8, "application/json"), $"Dates[{index}].Title");
                }
            }

            if (VehicleInformation != null)
            {
                // Baggage, EmptySeatCount and Year are nullable, and a lifted comparison with null
                // is false, so null and non-positive values are left out of the form.
                if (VehicleInformation.Baggage > 0)
                    multiPartContent.Add(new StringContent(((int) VehicleInformation.Baggage).ToString(),
                            Encoding.UTF8, "application/json"),
                        "VehicleInformation.Baggage");
                if (VehicleInformation.EmptySeatCount > 0)
                    multiPartContent.Add(
                        new StringContent(VehicleInformation.EmptySeatCount.ToString(), Encoding.UTF8,
                            "application/json"),
                        "VehicleInformation.EmptySeatCount");
                if (VehicleInformation.Year > 0)
                    multiPartContent.Add(
                        new StringContent(VehicleInformation.Year.ToString(), Encoding.UTF8,
                            "application/json"),
                        "VehicleInformation.Year");
                // Brand and Model start as empty instances from the VehicleInformationDto
                // constructor, so these checks pass unless the field was set to null.
                if (VehicleInformation.Brand != null)
                {
                    multiPartContent.Add(
                        new StringContent(VehicleInformation.Brand.Id.ToString(), Encoding.UTF8,
                            "application/json"),
                        "VehicleInformation.Brand.Id");
                    multiPartContent.Add(new StringContent(VehicleInformation.Brand.Value, Encoding.UTF8, "application/json"),
                        "VehicleInformation.Brand.Value");
                }

                if (VehicleInformation.Model != null)
                {
                    multiPartContent.Add(
                        new StringContent(VehicleInformation.Model.Id.ToString(), Encoding.UTF8,
                            "application/json"),
                        "VehicleInformation.Model.Id");
                    multiPartContent.Add(new StringContent(VehicleInformation.Model.Value, Encoding.UTF8, "application/json"),
                        "VehicleInformation.Model.Value");
                }
            }

            // Conditions are sent with indexes matching their list positions, so the first one
            // yields Conditions[0].Id and Conditions[0].IsSelected.
            for (var i = 0; i < Conditions.Count; i++)
            {
                multiPartContent.Add(new StringContent(Conditions[i].Id.ToString(), Encoding.UTF8, "application/json"),
                    $"Conditions[{i}].Id");
                multiPartContent.Add(new StringContent(Conditions[i].IsSelected.ToString(), Encoding.UTF8, "application/json"),
                    $"Conditions[{i}].IsSelected");
            }

            // Images without a picked MediaFile are skipped. Each opened stream is handed to its
            // StreamContent, so disposing the returned form also disposes those streams.
            foreach (var mediaFile in Images.Where(x => x.MediaFile != null).Select(x => x.MediaFile))
            {
                var stream = mediaFile.GetStream();
                var content = new StreamContent(stream);
                // The file name sent is only the last segment of the media path.
                multiPartContent.Add(content, "images", Path.GetFileName(mediaFile.Path));
            }

            return multiPartContent;
        }
    }
}

using System;
using Ixrolia.Converters;
using Ixrolia.CustomControls;
using Newtonsoft.Json;
using Xamarin.Forms;

namespace Ixrolia.Modules.Visitor
{
    /// <summary>
    /// One row of the visitor list; the date shown is the one the status is about: expected entry
    /// while waiting, entry while inside, exit once gone.
    /// </summary>
    public class VisitorDto
    {
        public string ExternalId { get; set; }
        public string Name { get; set; }
        public string ApartmentName { get; set; }
        public string PlateNumber { get; set; }
        public DateTime? ExpectedDateOfEntry { get; set; }
        public DateTime? DateOfEntry { get; set; }
        public DateTime? DateOfExit { get; set; }
        public VisitorStatus Status { get; set; }

        [JsonIgnore] public string StatusText => Status.ToText();
        [JsonIgnore] public string StatusIcon => Status.ToIcon();
        [JsonIgnore] public Color StatusColor => Status.ToColor();

        [JsonIgnore]
        public string DateText => Status.ToDateText() + new DateConverter().Convert(
            Status == VisitorStatus.Waiting ? ExpectedDateOfEntry : Status == VisitorStatus.Active ? DateOfEntry : DateOfExit,
            typeof(string), DateFormatType.Time);
    }
}

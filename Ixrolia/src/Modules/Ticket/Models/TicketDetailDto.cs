/*
 * Holds one request's data for its detail page. The plain properties come from JSON, while the
 * JsonIgnore members are computed from Attachments and Status on each read and are never
 * serialized.
 */
using System.Collections.Generic;
using System.Linq;
using Ixrolia.Entities;
using Newtonsoft.Json;
using Xamarin.Forms;

namespace Ixrolia.Modules.Ticket.Models
{
    /// <summary>
    /// A request with everything its detail page shows; CreatedDate comes formatted for display.
    /// </summary>
    public class TicketDetailDto
    {
        public string Title { get; set; }

        public string CreatedDate { get; set; }

        public TicketStatus Status { get; set; }

        public string ApartmentName { get; set; }

        public string TypeName { get; set; }

        public string DemandType { get; set; }

        public string SubDemandType { get; set; }

        public string SecondSubDemandType { get; set; }

        public string RelatedDepartmentName { get; set; }

        public string AreaName { get; set; }

        public string Description { get; set; }

        public List<ImageDto> ImagesUrl { get; set; }

        public List<AttachmentDto> Attachments { get; set; }

        public bool CanCancel { get; set; }

        /// <summary>
        /// This is false both when Attachments is null and when it is empty, because the
        /// null-conditional call yields null, which is not true.
        /// </summary>
        [JsonIgnore]
        public bool HasAttachments => Attachments?.Any() == true;
        /// <summary>
        /// Each status member maps the current Status again on every read.
        /// </summary>
        [JsonIgnore]
        public string StatusIconName => Status.GetStatusIconName();
        [JsonIgnore]
        public string StatusName => Status.GetStatusNameByType();
        [JsonIgnore]
        public Color StatusColor => Status.GetStatusColorByType();
    }
}

/*
 * Holds one request row for the lists. CreatedAt is a DateTime here rather than a display string,
 * and the JsonIgnore status members are derived from Status on every read.
 */
using System;
using Newtonsoft.Json;
using Xamarin.Forms;

namespace Ixrolia.Modules.Ticket.Models
{
    /// <summary>
    /// A request as the lists show it; the status texts follow Status.
    /// </summary>
    public class TicketDto
    {
        public string ExternalId { get; set; }

        public string Title { get; set; }

        public string TypeName { get; set; }

        public string ApartmentName { get; set; }

        public DateTime CreatedAt { get; set; }

        public TicketStatus Status { get; set; }

        [JsonIgnore]
        public string StatusIconName => Status.GetStatusIconName();
        [JsonIgnore]
        public string StatusName => Status.GetStatusNameByType();
        [JsonIgnore]
        public Color StatusColor => Status.GetStatusColorByType();
    }
}

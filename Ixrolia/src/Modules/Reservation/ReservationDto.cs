/*
 * Defines the reservation DTOs read from JSON and the PaymentMethod and ReservationStatus enums.
 * ReservationDto turns its Status into an icon file name, a localized label and a colour through
 * three switches. Each switch has a default branch for values outside the enum's members. The
 * JsonIgnore properties are computed for display only and are left out of JSON handling.
 */
using Newtonsoft.Json;
using Ixrolia.Globalization;
using System;
using Xamarin.Forms;

namespace Ixrolia.Modules.Reservation
{
    public class FacilityInfoDto
    {
        public string Name { get; set; }
        public bool IsDaily { get; set; }
        public string InfoMessage { get; set; }
        public string WarningMessage { get; set; }
        public string ImportantMessage { get; set; }

        /// <summary>
        /// Each flag is true only when its message has text; null and empty both hide it.
        /// </summary>
        [JsonIgnore] public bool ShowImportantMessage => !string.IsNullOrEmpty(ImportantMessage);

        [JsonIgnore] public bool ShowWarningMessage => !string.IsNullOrEmpty(WarningMessage);

        [JsonIgnore] public bool ShowInfoMessage => !string.IsNullOrEmpty(InfoMessage);
    }

    public class ReservationGuestInfoDto
    {
        public string Name { get; set; }
        public string Surname { get; set; }
        /// <summary>
        /// String concatenation treats null as empty, so a missing Surname gives the Name followed
        /// by a space.
        /// </summary>
        [JsonIgnore] public string FullName => Name + " " + Surname;

    }

    public class ReservationDto
    {
        public string ExternalId { get; set; }
        public string FacilityName { get; set; }
        public ReservationStatus Status { get; set; }
        public DateTime ReservationStartDate { get; set; }
        public DateTime ReservationEndDate { get; set; }
        public bool IsDaily { get; set; }
        [JsonIgnore]
        public string StatusIconName
        {
            get
            {
                // Approved and Completed share the check icon; Pending and any other value, such
                // as an unset 0, get the clock icon.
                switch (Status)
                {
                    case ReservationStatus.Pending:
                        return "TicketClock.svg";
                    case ReservationStatus.Completed:
                        return "TicketCheck.svg";
                    case ReservationStatus.Approved:
                        return "TicketCheck.svg";

                    default:
                        return "TicketClock.svg";
                }
            }
        }
        [JsonIgnore]
        public string StatusName
        {
            get
            {
                // Values outside the three members give an empty label.
                switch (Status)
                {
                    case ReservationStatus.Pending:
                        return AppResources.PersonPending;
                    case ReservationStatus.Completed:
                        return AppResources.Completed;
                    case ReservationStatus.Approved:
                        return AppResources.Approved;
                    default:
                        return string.Empty;
                }
            }
        }
        [JsonIgnore]
        public Color StatusColor
        {
            get
            {
                // Pending shows the warning colour, Approved and Completed the success colour, and
                // anything else dark gray.
                switch (Status)
                {
                    case ReservationStatus.Pending:
                        return IxroliaColors.WarningColor;
                    case ReservationStatus.Completed:
                        return IxroliaColors.SuccessColor;
                    case ReservationStatus.Approved:
                        return IxroliaColors.SuccessColor;

                    default:
                        return IxroliaColors.DarkGray;
                }
            }
        }
    }

    public class ReservationGuestDto
    {
        public string Name { get; set; }
        public string Surname { get; set; }
        public string IdentityNumber { get; set; }

        [JsonIgnore]
        public string FullName => Name + " " + Surname;

    }

    public enum PaymentMethod
    {
        CreditCard = 1,
        Dues = 2
    }

    /// <summary>
    /// Numbering starts at 1, so a default 0 status falls into each switch's default branch above:
    /// clock icon, empty name, dark gray.
    /// </summary>
    public enum ReservationStatus
    {
        Approved = 1,
        Pending = 2,
        Completed = 3
    }
}

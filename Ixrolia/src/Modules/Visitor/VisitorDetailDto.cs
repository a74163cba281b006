/*
 * Carries one visitor as read for display, plus status values used only by the view, and can turn
 * itself into an update form. ToUpdateDto copies the fields into a new VisitorUpdateDto. It splits
 * the expected entry into the separate date and time inputs, which
 * VisitorUpdateDto.FillVisitorForPost later adds back together.
 */
using System;
using Ixrolia.Core.Base;
using Newtonsoft.Json;
using Xamarin.Forms;

namespace Ixrolia.Modules.Visitor
{
    public class VisitorDetailDto : BindableBase
    {
        #region Fields

        private bool _isValetAvailable;

        private string _valetState;

        private bool _canCallValet;

        private bool _showValeStatus;

        #endregion

        public string ExternalId { get; set; }

        public string Name { get; set; }

        public string ApartmentName { get; set; }

        public string ApartmentExternalId { get; set; }

        public string PlateNumber { get; set; }

        public DateTime? ExpectedDateOfEntry { get; set; }

        public DateTime? DateOfEntry { get; set; }

        public DateTime? DateOfExit { get; set; }

        public string Description { get; set; }

        public VisitorStatus Status { get; set; }

        /// <summary>
        /// The valet properties go through SetProperty with their backing fields; unlike
        /// ShowValeStatus, they are not marked JsonIgnore and so are serialized.
        /// </summary>
        public bool IsValetAvailable
        {
            get => _isValetAvailable;
            set => SetProperty(ref _isValetAvailable, value);
        }

        public string ValetState
        {
            get => _valetState;
            set => SetProperty(ref _valetState, value);
        }

        public bool CanCallValet
        {
            get => _canCallValet;
            set => SetProperty(ref _canCallValet, value);
        }

        [JsonIgnore]
        public bool ShowValeStatus
        {
            get => _showValeStatus;
            set => SetProperty(ref _showValeStatus, value);
        }

        /// <summary>
        /// True for Waiting and for any other status that is neither Active nor Exited.
        /// </summary>
        [JsonIgnore]
        public bool CanCancel => Status != VisitorStatus.Active && Status != VisitorStatus.Exited;

        [JsonIgnore]
        public string StatusText => Status.ToText();

        [JsonIgnore]
        public string StatusIcon => Status.ToIcon();

        [JsonIgnore]
        public Color StatusColor => Status.ToColor();

        public VisitorUpdateDto ToUpdateDto()
        {
            // Nested initializers such as InternalVisitorName = { Value = Name } set Value on the
            // properties the VisitorUpdateDto constructor already built, so their attached rules
            // stay in place.
            var updateDto = new VisitorUpdateDto
            {
                ExternalId = ExternalId,
                Name = Name,
                ApartmentExternalId = ApartmentExternalId,
                PlateNumber = PlateNumber,
                ExpectedDateOfEntry = ExpectedDateOfEntry,
                Description = Description,
                InternalVisitorName = { Value = Name },
                InternalApartmentId = { Value = ApartmentExternalId },
                InternalPlateNumber = { Value = PlateNumber },
                InternalDescription = { Value = Description }
            };

            // With no expected entry, the date and time inputs keep what the update DTO's
            // constructor gave them. Example: an entry at 09:15 splits into that day at midnight
            // and a TimeSpan of 09:15.
            if (ExpectedDateOfEntry.HasValue)
            {
                updateDto.InternalExpectedDateOfEntry.Value = ExpectedDateOfEntry.Value.Date;
                updateDto.InternalExpectedTimeOfEntry.Value = ExpectedDateOfEntry.Value.TimeOfDay;
            }

            return updateDto;
        }
    }
}

/*
 * Holds one outgoing shipment in two forms: plain properties that Newtonsoft.Json serializes, and
 * parallel ValidatableProperty wrappers, excluded from JSON, that carry the editable and validated
 * values. The expected sequence is FillInternalValues to copy the payload into the wrappers, edits
 * to the wrappers, IsValid to check them, then FillPostValues to copy the edits back. Setting
 * CreateDate also writes straight into the date and time wrappers, so the two forms share that
 * value.
 */
using Ixrolia.Core.Base;
using Ixrolia.Core.Validation;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using Ixrolia.Globalization;

namespace Ixrolia.Modules.Shipment
{
    public class OutgoingShipmentUpdateDto : BindableBase
    {
        /// <summary>
        /// Backing field for CreateDate, kept so the setter can also update the date and time
        /// wrappers.
        /// </summary>
        private DateTime? _createDate;
        public string ExternalId { get; set; }
        public ShipmentStatus Status { get; set; }
        public string TypeName { get; set; }
        public string CompanyName { get; set; }
        public string ReceiverName { get; set; }
        public string ReceiverPhoneNumber { get; set; }
        public string ReceiverAddress { get; set; }
        public string TrackingNumber { get; set; }
        public string TrackingLink { get; set; }
        public string ManagerDescription { get; set; }
        public string Description { get; set; }


        public DateTime? CreateDate
        {
            get => _createDate;
            set
            {
                SetProperty(ref _createDate, value);
                // A null date leaves both wrappers with their previous values.
                if (_createDate.HasValue)
                {
                    // The wrapper receives the full value, time included, but FillPostValues reads
                    // only its date part.
                    InternalCreateDate.Value = _createDate.Value;
                    InternalCreateTime.Value = _createDate.Value.TimeOfDay;
                }
            }
        }

        [JsonIgnore]
        public string StatusText
        {
            get
            {
                // Values not listed here, like DeliveryWaiting, show the awaiting-delivery text.
                switch (Status)
                {
                    case ShipmentStatus.Delivered:
                        return AppResources.Delivered;
                    case ShipmentStatus.DeliveryWaiting:
                        return AppResources.AwaitingDelivery;
                    case ShipmentStatus.Sent:
                        return AppResources.Sent;
                    case ShipmentStatus.Pending:
                        return AppResources.PersonPending;
                    default:
                        return AppResources.AwaitingDelivery;
                }
            }
        }

        [JsonIgnore]
        public ValidatableProperty<DateTime> InternalCreateDate { get; set; }

        [JsonIgnore]
        public ValidatableProperty<TimeSpan> InternalCreateTime { get; set; }

        [JsonIgnore]
        public ValidatableProperty<string> InternalReceiverName { get; set; }

        [JsonIgnore]
        public ValidatableProperty<string> InternalReceiverPhoneNumber { get; set; }

        [JsonIgnore]
        public ValidatableProperty<string> InternalReceiverAddress { get; set; }

        [JsonIgnore]
        public ValidatableProperty<string> InternalTypeName { get; set; }

        [JsonIgnore]
        public ValidatableProperty<string> InternalCompanyName { get; set; }

        [JsonIgnore]
        public ValidatableProperty<string> InternalTrackingNumber { get; set; }

        [JsonIgnore]
        public ValidatableProperty<string> InternalTrackingLink { get; set; }

        [JsonIgnore]
        public ValidatableProperty<string> InternalDescription { get; set; }

        [JsonIgnore]
        public ValidatableProperty<string> InternalStatusText { get; set; }

        /// <summary>
        /// The wrappers must exist before AddValidations, which adds rules to them; CreateDate's
        /// setter also writes to two of them.
        /// </summary>
        public OutgoingShipmentUpdateDto()
        {
            InternalCreateDate = new ValidatableProperty<DateTime>(true);
            InternalCreateTime = new ValidatableProperty<TimeSpan>(true);
            InternalReceiverName = new ValidatableProperty<string>(true);
            InternalReceiverPhoneNumber = new ValidatableProperty<string>(true);
            InternalReceiverAddress = new ValidatableProperty<string>(true);
            InternalTypeName = new ValidatableProperty<string>(true);
            InternalCompanyName = new ValidatableProperty<string>(true);
            InternalTrackingNumber = new ValidatableProperty<string>(true);
            InternalTrackingLink = new ValidatableProperty<string>(true);
            InternalDescription = new ValidatableProperty<string>(true);
            InternalStatusText = new ValidatableProperty<string>(true);

            AddValidations();
        }

        /// <summary>
        /// Only date, time and the three receiver fields get a rule; the other wrappers accept any
        /// value.
        /// </summary>
        private void AddValidations()
        {
            InternalCreateDate.Validations.Add(new IsNotNullOrEmptyRule<DateTime>
            {
                ValidationMessage = AppResources.SelectDate
            });

            InternalCreateTime.Validations.Add(new IsNotNullOrEmptyRule<TimeSpan>
            {
                ValidationMessage = AppResources.MustChooseTime
            });

            InternalReceiverName.Validations.Add(new IsNotNullOrEmptyRule<string>
            {
                ValidationMessage = AppResources.EnterRecipientName
            });

            InternalReceiverPhoneNumber.Validations.Add(new IsNotNullOrEmptyRule<string>
            {
                ValidationMessage = AppResources.EnterRecipientPhoneNumber
            });

            InternalReceiverAddress.Validations.Add(new IsNotNullOrEmptyRule<string>
            {
                ValidationMessage = AppResources.EnterRecipientAddress
            });
        }

        /// <summary>
        /// All five Validate calls run before any IsValid is read, so every field updates its own
        /// state even when an earlier one fails.
        /// </summary>
        public bool IsValid()
        {
            InternalCreateDate.Validate();
            InternalCreateTime.Validate();
            InternalReceiverName.Validate();
            InternalReceiverPhoneNumber.Validate();
            InternalReceiverAddress.Validate();

            return
                InternalCreateDate.IsValid &&
                InternalCreateTime.IsValid &&
                InternalReceiverName.IsValid &&
                InternalReceiverPhoneNumber.IsValid &&
                InternalReceiverAddress.IsValid;
        }

        /// <summary>
        /// When CreateDate is null, nothing is copied, the receiver and tracking fields included.
        /// </summary>
        public void FillInternalValues()
        {
            if (CreateDate.HasValue)
            {
                InternalCreateDate.Value = CreateDate.Value.Date;
                InternalCreateTime.Value = CreateDate.Value.TimeOfDay;
                InternalReceiverName.Value = ReceiverName;
                InternalReceiverPhoneNumber.Value = ReceiverPhoneNumber;
                InternalReceiverAddress.Value = ReceiverAddress;
                InternalTypeName.Value = TypeName;
                InternalCompanyName.Value = CompanyName;
                InternalTrackingNumber.Value = TrackingNumber;
                InternalTrackingLink.Value = TrackingLink;
                InternalDescription.Value = Description;
                // Stores the localized display text, not the Status value.
                InternalStatusText.Value = StatusText;
            }
        }

        /// <summary>
        /// TypeName, CompanyName and Status are not copied back, so edits to those wrappers are
        /// dropped.
        /// </summary>
        public void FillPostValues()
        {
            // The date part and the time are recombined: a date wrapper holding midnight plus a
            // time of 14:30 gives 14:30 on that day. Going through the setter also writes the
            // result back into both wrappers.
            CreateDate = InternalCreateDate.Value.Date + InternalCreateTime.Value;
            ReceiverName = InternalReceiverName.Value;
            ReceiverPhoneNumber = InternalReceiverPhoneNumber.Value;
            ReceiverAddress = InternalReceiverAddress.Value;
            TrackingNumber = InternalTrackingNumber.Value;
            TrackingLink = InternalTrackingLink.Value;
            Description = InternalDescription.Value;
        }
    }
}

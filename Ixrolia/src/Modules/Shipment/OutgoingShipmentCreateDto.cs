/*
 * Gathers the form input for a new outgoing shipment and flattens it into the plain properties
 * that get serialized. Each input is bound to a JsonIgnore'd ValidatableProperty. The constructor
 * creates all ten and then attaches rules to seven of them. IsValid should run before
 * FillPostValues: IsValid checks the seven ruled inputs, then FillPostValues copies every input
 * into the posted properties. Setting CreateDate from outside also writes its date and time back
 * into the two date inputs, which lets an existing value prefill the form.
 */
using System;
using Ixrolia.Core.Base;
using Ixrolia.Core.Validation;
using Ixrolia.Globalization;

namespace Ixrolia.Modules.Shipment
{
    public class OutgoingShipmentCreateDto : BindableBase
    {
        /// <summary>
        /// Backing field, so the setter can both notify through SetProperty and sync the date and
        /// time inputs.
        /// </summary>
        private DateTime? _createDate;

        public string ExternalId { get; set; }
        public int TypeId { get; set; }
        public string CompanyExternalId { get; set; }
        public string ReceiverName { get; set; }
        public string ReceiverPhoneNumber { get; set; }
        public string ReceiverAddress { get; set; }
        public string TrackingNumber { get; set; }
        public string TrackingLink { get; set; }
        public string Description { get; set; }

        public DateTime? CreateDate
        {
            get => _createDate;
            set
            {
                SetProperty(ref _createDate, value);

                // A null CreateDate leaves InternalCreateDate and InternalCreateTime unchanged, so
                // clearing the date does not clear the inputs.
                if (_createDate.HasValue)
                {
                    // The full DateTime is stored here, time part included. FillPostValues later
                    // drops that part with .Date, so the time comes only from InternalCreateTime.
                    InternalCreateDate.Value = _createDate.Value;
                    InternalCreateTime.Value = _createDate.Value.TimeOfDay;
                }
            }
        }

        /// <summary>
        /// None of the Internal properties are serialized; only the plain properties above carry
        /// the values that are sent.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore] public ValidatableProperty<DateTime> InternalCreateDate { get; set; }
        [Newtonsoft.Json.JsonIgnore] public ValidatableProperty<TimeSpan> InternalCreateTime { get; set; }
        [Newtonsoft.Json.JsonIgnore] public ValidatableProperty<int> InternalTypeId { get; set; }
        [Newtonsoft.Json.JsonIgnore] public ValidatableProperty<string> InternalCompanyId { get; set; }
        [Newtonsoft.Json.JsonIgnore] public ValidatableProperty<string> InternalReceiverName { get; set; }
        [Newtonsoft.Json.JsonIgnore] public ValidatableProperty<string> InternalReceiverPhoneNumber { get; set; }
        [Newtonsoft.Json.JsonIgnore] public ValidatableProperty<string> InternalReceiverAddress { get; set; }
        [Newtonsoft.Json.JsonIgnore] public ValidatableProperty<string> InternalTrackingNumber { get; set; }
        [Newtonsoft.Json.JsonIgnore] public ValidatableProperty<string> InternalTrackingLink { get; set; }
        [Newtonsoft.Json.JsonIgnore] public ValidatableProperty<string> InternalDescription { get; set; }


        /// <summary>
        /// Every ValidatableProperty must exist before AddValidations runs, because it dereferences
        /// seven of them.
        /// </summary>
        public OutgoingShipmentCreateDto()
        {
            InternalCreateDate = new ValidatableProperty<DateTime>(true);
            InternalCreateTime = new ValidatableProperty<TimeSpan>(true);
            InternalTypeId = new ValidatableProperty<int>(true);
            InternalCompanyId = new ValidatableProperty<string>(true);
            InternalReceiverName = new ValidatableProperty<string>(true);
            InternalReceiverPhoneNumber = new ValidatableProperty<string>(true);
            InternalReceiverAddress = new ValidatableProperty<string>(true);
            // Tracking number, tracking link and description get no rules in AddValidations, and
            // IsValid never checks them.
            InternalTrackingNumber = new ValidatableProperty<string>(false);
            InternalTrackingLink = new ValidatableProperty<string>(false);
            InternalDescription = new ValidatableProperty<string>(false);
            AddValidations();
        }

        /// <summary>
        /// Each required input gets exactly one IsNotNullOrEmptyRule, carrying the localized
        /// message for that field.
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
            InternalTypeId.Validations.Add(new IsNotNullOrEmptyRule<int>
            {
                ValidationMessage = AppResources.ChooseShipmentType
            });
            InternalCompanyId.Validations.Add(new IsNotNullOrEmptyRule<string>
            {
                ValidationMessage = AppResources.ChooseShippingCompany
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

        public bool IsValid()
        {
            // All seven Validate calls finish before any IsValid is read, so the short-circuiting
            // && below cannot skip validating later fields.
            InternalCreateDate.Validate();
            InternalCreateTime.Validate();
            InternalTypeId.Validate();
            InternalCompanyId.Validate();
            InternalReceiverName.Validate();
            InternalReceiverPhoneNumber.Validate();
            InternalReceiverAddress.Validate();
            return InternalCreateDate.IsValid
                   && InternalCreateTime.IsValid
                   && InternalTypeId.IsValid
                   && InternalCompanyId.IsValid
                   && InternalReceiverName.IsValid
                   && InternalReceiverPhoneNumber.IsValid
                   && InternalReceiverAddress.IsValid;
        }

        /// <summary>
        /// Meant to run after IsValid returns true. It copies each input's Value into the posted
        /// property, and the optional fields are copied as they are, even when empty.
        /// </summary>
        public void FillPostValues()
        {
            // The date part of InternalCreateDate plus InternalCreateTime gives the timestamp: a
            // date value holding 09:00 combined with a time of 14:30 yields that day at 14:30. The
            // assignment goes through the CreateDate setter, so both inputs are then rewritten
            // from the combined value.
            CreateDate = InternalCreateDate.Value.Date + InternalCreateTime.Value;
            TypeId = InternalTypeId.Value;
            CompanyExternalId = InternalCompanyId.Value;
            ReceiverName = InternalReceiverName.Value;
            ReceiverPhoneNumber = InternalReceiverPhoneNumber.Value;
            ReceiverAddress = InternalReceiverAddress.Value;
            TrackingNumber = InternalTrackingNumber.Value;
            TrackingLink = InternalTrackingLink.Value;
            Description = InternalDescription.Value;
        }
    }
}

/*
 * Uses the same validated-form pattern as VisitorCreateDto, but for changing an existing visitor,
 * identified by ExternalId; the entry date is nullable. VisitorDetailDto.ToUpdateDto builds one
 * with its Internal values already set. The form edits those values, ValidateFields checks name,
 * unit, date and time, and FillVisitorForPost copies the results into the serialized fields. A
 * callback links the date and time rules so the time is compared against the chosen day.
 */
using System;
using Newtonsoft.Json;
using Ixrolia.Core.Validation;
using Ixrolia.Core.Validation.Rules;
using Ixrolia.Globalization;
using Ixrolia.Core.Base;

namespace Ixrolia.Modules.Visitor
{
    public class VisitorUpdateDto : BindableBase
    {
        #region Post Fields

        public string ExternalId { get; set; }

        public string ApartmentExternalId { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Nullable here, but FillVisitorForPost always assigns it a value, since a DateTime plus a
        /// TimeSpan is a non-nullable DateTime.
        /// </summary>
        public DateTime? ExpectedDateOfEntry { get; set; }

        public string PlateNumber { get; set; }

        public string Description { get; set; }

        #endregion

        #region Validation Fields

        /// <summary>
        /// JsonIgnore keeps these out of serialization, so only the post fields are written.
        /// </summary>
        [JsonIgnore]
        public ValidatableProperty<string> InternalVisitorName { get; set; }

        [JsonIgnore]
        public ValidatableProperty<string> InternalApartmentId { get; set; }

        [JsonIgnore]
        public ValidatableProperty<DateTime> InternalExpectedDateOfEntry { get; set; }

        [JsonIgnore]
        public ValidatableProperty<TimeSpan> InternalExpectedTimeOfEntry { get; set; }

        [JsonIgnore]
        public ValidatableProperty<string> InternalPlateNumber { get; set; }

        [JsonIgnore]
        public ValidatableProperty<string> InternalDescription { get; set; }

        #endregion

        #region Initialization

        public VisitorUpdateDto()
        {
            InternalVisitorName = new ValidatableProperty<string>(isMandatory: false);
            InternalApartmentId = new ValidatableProperty<string>(isMandatory: false);
            InternalExpectedDateOfEntry = new ValidatableProperty<DateTime>(isMandatory: false);
            InternalExpectedTimeOfEntry = new ValidatableProperty<TimeSpan>(isMandatory: false);
            InternalPlateNumber = new ValidatableProperty<string>(isMandatory: false);
            InternalDescription = new ValidatableProperty<string>(isMandatory: false);

            AddValidations();
        }

        private void AddValidations()
        {
            InternalVisitorName.Validations.Add(new IsNotNullOrEmptyRule<string> { ValidationMessage = AppResources.EnterVisitorName });
            InternalApartmentId.Validations.Add(new IsNotNullOrEmptyRule<string> { ValidationMessage = AppResources.UnitSelection });

            // Today's date is read once, at construction; after the date callback has run, the
            // time rule compares against the picked date instead.
            var timeRule = new TimeCompareRule
            {
                ValidationMessage = AppResources.PostdatedRegistration,
                CompareValue = DateTime.Now.Date
            };
            var dateTimeRule = new DateTimeCompareRule
            {
                ValidationMessage = AppResources.PostdatedRegistration,
                CompareValue = DateTime.Now.Date
            };
            InternalExpectedDateOfEntry.Validations.Add(dateTimeRule);

            // The callback passes the new date e into the time rule and re-raises the time
            // property's change, so the time is checked against that day.
            InternalExpectedDateOfEntry.ValueChangedCallBack = (e) =>
            {
                timeRule.CompareValue = e;
                InternalExpectedTimeOfEntry.RaiseValuePropertyChanged();
            };

            InternalExpectedTimeOfEntry.Validations.Add(timeRule);
        }

        #endregion

        /// <summary>
        /// Every Validate runs before the &amp;&amp; chain, which on its own would skip the
        /// remaining checks after the first failure; plate number and description are not checked.
        /// </summary>
        public bool ValidateFields()
        {
            InternalVisitorName.Validate();
            InternalApartmentId.Validate();
            InternalExpectedDateOfEntry.Validate();
            InternalExpectedTimeOfEntry.Validate();

            return InternalVisitorName.IsValid &&
                   InternalApartmentId.IsValid &&
                   InternalExpectedDateOfEntry.IsValid &&
                   InternalExpectedTimeOfEntry.IsValid;
        }

        public VisitorUpdateDto FillVisitorForPost()
        {
            Name = InternalVisitorName.Value;
            ApartmentExternalId = InternalApartmentId.Value;
            // Example: a date value at midnight plus a TimeSpan of 18:45 gives that day at 18:45,
            // rejoining the split made in VisitorDetailDto.ToUpdateDto.
            ExpectedDateOfEntry = InternalExpectedDateOfEntry.Value + InternalExpectedTimeOfEntry.Value;
            PlateNumber = InternalPlateNumber.Value;
            Description = InternalDescription.Value;

            return this;
        }
    }
}

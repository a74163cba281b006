/*
 * Holds a new visitor entry in two forms: the Internal* validatable properties that the form
 * edits, and the plain post fields that get serialized. The constructor builds the validatable
 * properties and attaches their rules. A caller runs ValidateFields, and if it returns true,
 * FillVisitorForPost copies the edited values into the post fields and returns the same instance.
 * The date and time rules are linked so that a changed date becomes the comparison value for the
 * time.
 */
using Newtonsoft.Json;
using System;
using Ixrolia.Core.Base;
using Ixrolia.Core.Validation;
using Ixrolia.Globalization;
using Ixrolia.Core.Validation.Rules;

namespace Ixrolia.Modules.Visitor
{
    public class VisitorCreateDto : BindableBase
    {
        #region Post Fields

        public string ApartmentExternalId { get; set; }

        public string Name { get; set; }

        public DateTime ExpectedDateOfEntry { get; set; }

        public string PlateNumber { get; set; }

        public string Description { get; set; }

        #endregion

        #region Validation Fields

        /// <summary>
        /// JsonIgnore keeps these validation properties out of Newtonsoft serialization, so only
        /// the post fields are written.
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

        public VisitorCreateDto()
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

            // Both rules start with today's date, read once when the constructor runs, so an
            // instance kept past midnight still compares against the day it was created.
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

            // The callback makes the new date e the time rule's comparison value, then raises a
            // change on the time property so the time is checked against the chosen day rather
            // than today.
            InternalExpectedDateOfEntry.ValueChangedCallBack = (e) =>
            {
                timeRule.CompareValue = e;
                InternalExpectedTimeOfEntry.RaiseValuePropertyChanged();
            };

            InternalExpectedTimeOfEntry.Validations.Add(timeRule);
        }

        #endregion

        /// <summary>
        /// Each Validate call runs as its own statement before the results are combined, so every
        /// field is checked and can show its message; inside the &amp;&amp; chain, checking would
        /// stop at the first failure. Plate number and description are not checked.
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

        public VisitorCreateDto FillVisitorForPost()
        {
            Name = InternalVisitorName.Value;
            ApartmentExternalId = InternalApartmentId.Value;
            // Example: a date value at midnight plus a TimeSpan of 14:30 gives that day at 14:30.
            ExpectedDateOfEntry = InternalExpectedDateOfEntry.Value + InternalExpectedTimeOfEntry.Value;
            PlateNumber = InternalPlateNumber.Value;
            Description = InternalDescription.Value;

            return this;
        }
    }
}

/*
 * Carries a campaign's application form in both directions: it is deserialized from
 * GetCampaignForm and posted back by JoinCampaign. The server's FormControls list drives the form.
 * Has and IsLocked give each field's visibility and disabled state. FieldOf maps an input type to
 * its ValidatableProperty. AddValidations puts a not-empty rule on each required field, and
 * ValidateFields checks every listed field. AddValidations has to run after loading and before
 * ValidateFields for the required rules to apply.
 */
using System.Collections.Generic;
using System.Linq;
using Ixrolia.Core.Validation;
using Ixrolia.Entities;
using Ixrolia.Globalization;
using Newtonsoft.Json;

namespace Ixrolia.Modules.SpecialOffers.Models
{
    /// <summary>
    /// A campaign's application form. FormControls says which fields it asks for, which of them
    /// are required and which are filled in by the server and locked. Each field's value lives in
    /// its Internal* property, which the page binds; the plain property reads and writes that
    /// value, so the server's prefill lands in the form and the form's values are posted.
    /// </summary>
    public class CampaignFormDto
    {
        public string ExternalId { get; set; }
        public string Title { get; set; }
        public ImageDto Image { get; set; }
        public CampaignType Type { get; set; }
        /// <summary>
        /// Starts empty, so a form with no controls shows no fields and ValidateFields returns
        /// true, since All over nothing is true.
        /// </summary>
        public List<FormControlDto> FormControls { get; set; } = new List<FormControlDto>();
        /// <summary>
        /// Posted as is; the register view model sets it from its checkbox just before posting.
        /// </summary>
        public bool HasMailPermission { get; set; }

        /// <summary>
        /// The Internal* instances are created by their initializers in the constructor, before the
        /// deserializer calls these setters. The server's prefill therefore lands in the bound
        /// field, and serialization reads back what the user typed.
        /// </summary>
        public string FullName { get => InternalFullName.Value; set => InternalFullName.Value = value; }
        public string SiteName { get => InternalSiteName.Value; set => InternalSiteName.Value = value; }
        public string ApartmentNo { get => InternalApartmentNo.Value; set => InternalApartmentNo.Value = value; }
        public string EmailAddress { get => InternalEmailAddress.Value; set => InternalEmailAddress.Value = value; }
        public string PhoneNumber { get => InternalPhoneNumber.Value; set => InternalPhoneNumber.Value = value; }
        public string IdentityNumber { get => InternalIdentityNumber.Value; set => InternalIdentityNumber.Value = value; }
        public string City { get => InternalCity.Value; set => InternalCity.Value = value; }
        public string District { get => InternalDistrict.Value; set => InternalDistrict.Value = value; }
        public string Address { get => InternalAddress.Value; set => InternalAddress.Value = value; }
        public string VehiclePlate { get => InternalVehiclePlate.Value; set => InternalVehiclePlate.Value = value; }
        public string VehicleBrand { get => InternalVehicleBrand.Value; set => InternalVehicleBrand.Value = value; }
        public string VehicleModel { get => InternalVehicleModel.Value; set => InternalVehicleModel.Value = value; }
        public string VehicleYear { get => InternalVehicleYear.Value; set => InternalVehicleYear.Value = value; }
        /// <summary>
        /// MoreInfo has no visibility or lock flag and no input type maps to it in FieldOf. It gets
        /// no rule and is simply posted.
        /// </summary>
        public string MoreInfo { get => InternalMoreInfo.Value; set => InternalMoreInfo.Value = value; }

        /// <summary>
        /// Every field is built with isMandatory false. Which fields are required comes only from
        /// FormControls, through the rule AddValidations adds.
        /// </summary>
        [JsonIgnore] public ValidatableProperty<string> InternalFullName { get; } = new ValidatableProperty<string>(isMandatory: false);
        [JsonIgnore] public ValidatableProperty<string> InternalSiteName { get; } = new ValidatableProperty<string>(isMandatory: false);
        [JsonIgnore] public ValidatableProperty<string> InternalApartmentNo { get; } = new ValidatableProperty<string>(isMandatory: false);
        [JsonIgnore] public ValidatableProperty<string> InternalEmailAddress { get; } = new ValidatableProperty<string>(isMandatory: false);
        [JsonIgnore] public ValidatableProperty<string> InternalPhoneNumber { get; } = new ValidatableProperty<string>(isMandatory: false);
        [JsonIgnore] public ValidatableProperty<string> InternalIdentityNumber { get; } = new ValidatableProperty<string>(isMandatory: false);
        [JsonIgnore] public ValidatableProperty<string> InternalCity { get; } = new ValidatableProperty<string>(isMandatory: false);
        [JsonIgnore] public ValidatableProperty<string> InternalDistrict { get; } = new ValidatableProperty<string>(isMandatory: false);
        [JsonIgnore] public ValidatableProperty<string> InternalAddress { get; } = new ValidatableProperty<string>(isMandatory: false);
        [JsonIgnore] public ValidatableProperty<string> InternalVehiclePlate { get; } = new ValidatableProperty<string>(isMandatory: false);
        [JsonIgnore] public ValidatableProperty<string> InternalVehicleBrand { get; } = new ValidatableProperty<string>(isMandatory: false);
        [JsonIgnore] public ValidatableProperty<string> InternalVehicleModel { get; } = new ValidatableProperty<string>(isMandatory: false);
        [JsonIgnore] public ValidatableProperty<string> InternalVehicleYear { get; } = new ValidatableProperty<string>(isMandatory: false);
        [JsonIgnore] public ValidatableProperty<string> InternalMoreInfo { get; } = new ValidatableProperty<string>(isMandatory: false);

        /// <summary>
        /// A field shows when any control of its input type is listed; an unlisted field is hidden.
        /// </summary>
        [JsonIgnore] public bool IsFullNameVisible => Has(CampaignFormInputType.NameSurname);
        [JsonIgnore] public bool IsSiteNameVisible => Has(CampaignFormInputType.SiteName);
        [JsonIgnore] public bool IsApartmentNoVisible => Has(CampaignFormInputType.ApartmentNo);
        [JsonIgnore] public bool IsEmailAddressVisible => Has(CampaignFormInputType.Email);
        [JsonIgnore] public bool IsPhoneNumberVisible => Has(CampaignFormInputType.Phone);
        [JsonIgnore] public bool IsIdentityNumberVisible => Has(CampaignFormInputType.TcNo);
        [JsonIgnore] public bool IsCityVisible => Has(CampaignFormInputType.City);
        [JsonIgnore] public bool IsDistrictVisible => Has(CampaignFormInputType.District);
        [JsonIgnore] public bool IsAddressVisible => Has(CampaignFormInputType.Address);
        [JsonIgnore] public bool IsVehiclePlateVisible => Has(CampaignFormInputType.VehiclePlate);
        [JsonIgnore] public bool IsVehicleBrandVisible => Has(CampaignFormInputType.VehicleBrand);
        [JsonIgnore] public bool IsVehicleModelVisible => Has(CampaignFormInputType.VehicleModel);
        [JsonIgnore] public bool IsVehicleYearVisible => Has(CampaignFormInputType.VehicleYear);

        /// <summary>
        /// Disabled when a listed control of that type has IsEnabled false. An unlisted field is
        /// never disabled, only hidden.
        /// </summary>
        [JsonIgnore] public bool IsFullNameDisabled => IsLocked(CampaignFormInputType.NameSurname);
        [JsonIgnore] public bool IsSiteNameDisabled => IsLocked(CampaignFormInputType.SiteName);
        [JsonIgnore] public bool IsApartmentNoDisabled => IsLocked(CampaignFormInputType.ApartmentNo);
        [JsonIgnore] public bool IsEmailAddressDisabled => IsLocked(CampaignFormInputType.Email);
        [JsonIgnore] public bool IsPhoneNumberDisabled => IsLocked(CampaignFormInputType.Phone);
        [JsonIgnore] public bool IsIdentityNumberDisabled => IsLocked(CampaignFormInputType.TcNo);
        [JsonIgnore] public bool IsCityDisabled => IsLocked(CampaignFormInputType.City);
        [JsonIgnore] public bool IsDistrictDisabled => IsLocked(CampaignFormInputType.District);
        [JsonIgnore] public bool IsAddressDisabled => IsLocked(CampaignFormInputType.Address);
        [JsonIgnore] public bool IsVehiclePlateDisabled => IsLocked(CampaignFormInputType.VehiclePlate);
        [JsonIgnore] public bool IsVehicleBrandDisabled => IsLocked(CampaignFormInputType.VehicleBrand);
        [JsonIgnore] public bool IsVehicleModelDisabled => IsLocked(CampaignFormInputType.VehicleModel);
        [JsonIgnore] public bool IsVehicleYearDisabled => IsLocked(CampaignFormInputType.VehicleYear);

        /// <summary>
        /// Both helpers scan FormControls on every read. If one type is listed twice, IsLocked is
        /// true when either copy is disabled.
        /// </summary>
        private bool Has(CampaignFormInputType type) => FormControls.Any(x => x.InputType == type);

        private bool IsLocked(CampaignFormInputType type) => FormControls.Any(x => x.InputType == type && !x.IsEnabled);

        /// <summary>
        /// The discard arm covers VehicleYear and any input type not matched above.
        /// </summary>
        private ValidatableProperty<string> FieldOf(CampaignFormInputType type) => type switch
        {
            CampaignFormInputType.NameSurname => InternalFullName,
            CampaignFormInputType.SiteName => InternalSiteName,
            CampaignFormInputType.ApartmentNo => InternalApartmentNo,
            CampaignFormInputType.Email => InternalEmailAddress,
            CampaignFormInputType.Phone => InternalPhoneNumber,
            CampaignFormInputType.TcNo => InternalIdentityNumber,
            CampaignFormInputType.City => InternalCity,
            CampaignFormInputType.District => InternalDistrict,
            CampaignFormInputType.Address => InternalAddress,
            CampaignFormInputType.VehiclePlate => InternalVehiclePlate,
            CampaignFormInputType.VehicleBrand => InternalVehicleBrand,
            CampaignFormInputType.VehicleModel => InternalVehicleModel,
            _ => InternalVehicleYear
        };

        /// <summary>
        /// Call once the form is loaded: the required fields get their rule.
        /// </summary>
        public void AddValidations()
        {
            // Only controls with IsRequired get the rule. A type listed twice adds two rules to
            // the same field.
            foreach (var control in FormControls.Where(x => x.IsRequired))
                FieldOf(control.InputType).Validations.Add(new IsNotNullOrEmptyRule<string> { ValidationMessage = AppResources.MandatoryField });
        }

        /// <summary>
        /// Checks every field the form asks for, so each shows its message at once.
        /// </summary>
        public bool ValidateFields() => FormControls.Select(x => FieldOf(x.InputType).Validate()).ToList().All(x => x);
    }
}

using Ixrolia.Core.Validation;
using Ixrolia.Globalization;
using Newtonsoft.Json;

namespace Ixrolia.Modules.Ticket.Models
{
    /// <summary>
    /// Form model of a new request: the Internal properties back the fields and carry validation,
    /// FillPostValues copies them into the plain properties that are sent. The unit, the type, the
    /// title and the description are required; the demand types, the department and the section
    /// may stay empty.
    /// </summary>
    public class TicketCreateDto
    {
        public int ApartmentId { get; set; }
        public int TypeId { get; set; }
        public string DemandTypeId { get; set; }
        public string SubDemandTypeId { get; set; }
        public string SecondSubDemandTypeId { get; set; }
        public int DepartmentId { get; set; }
        public int AreaId { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }

        [JsonIgnore] public ValidatableProperty<int> InternalApartmentId { get; } = new ValidatableProperty<int>(true);
        [JsonIgnore] public ValidatableProperty<int> InternalTypeId { get; } = new ValidatableProperty<int>(true);
        [JsonIgnore] public ValidatableProperty<string> InternalDemandTypeId { get; } = new ValidatableProperty<string>(false);
        [JsonIgnore] public ValidatableProperty<string> InternalSubDemandTypeId { get; } = new ValidatableProperty<string>(false);
        [JsonIgnore] public ValidatableProperty<string> InternalSecondSubDemandTypeId { get; } = new ValidatableProperty<string>(false);
        [JsonIgnore] public ValidatableProperty<int> InternalDepartmentId { get; } = new ValidatableProperty<int>(false);
        [JsonIgnore] public ValidatableProperty<int> InternalAreaId { get; } = new ValidatableProperty<int>(false);
        [JsonIgnore] public ValidatableProperty<string> InternalTitle { get; } = new ValidatableProperty<string>(true);
        [JsonIgnore] public ValidatableProperty<string> InternalDescription { get; } = new ValidatableProperty<string>(true);

        public TicketCreateDto()
        {
            InternalApartmentId.Validations.Add(new IsNotNullOrEmptyRule<int> { ValidationMessage = AppResources.SelectUnit });
            InternalTypeId.Validations.Add(new IsNotNullOrEmptyRule<int> { ValidationMessage = AppResources.ChooseRequestType });
            InternalTitle.Validations.Add(new IsNotNullOrEmptyRule<string> { ValidationMessage = AppResources.EnterTitle });
            InternalDescription.Validations.Add(new IsNotNullOrEmptyRule<string> { ValidationMessage = AppResources.EnterDescription });
        }

        /// <summary>
        /// Every field is checked before the answer is combined, so each shows its own message.
        /// </summary>
        public bool IsValid()
        {
            InternalApartmentId.Validate();
            InternalTypeId.Validate();
            InternalTitle.Validate();
            InternalDescription.Validate();
            return InternalApartmentId.IsValid && InternalTypeId.IsValid && InternalTitle.IsValid && InternalDescription.IsValid;
        }

        public void FillPostValues()
        {
            ApartmentId = InternalApartmentId.Value;
            TypeId = InternalTypeId.Value;
            DemandTypeId = InternalDemandTypeId.Value;
            SubDemandTypeId = InternalSubDemandTypeId.Value;
            SecondSubDemandTypeId = InternalSecondSubDemandTypeId.Value;
            DepartmentId = InternalDepartmentId.Value;
            AreaId = InternalAreaId.Value;
            Title = InternalTitle.Value;
            Description = InternalDescription.Value;
        }
    }
}

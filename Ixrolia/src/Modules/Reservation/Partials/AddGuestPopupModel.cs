using System.Windows.Input;
using Ixrolia.Core.Base;
using Ixrolia.Core.Validation;

namespace Ixrolia.Modules.Reservation.Partials
{
    /// <summary>
    /// The guest form of AddGuestPopup: name and surname always, the identity number only when the
    /// facility requires it. The fields are checked on leaving them and by ValidateGuest; the
    /// booking page sets AddGuestCommand.
    /// </summary>
    public class AddGuestPopupModel : BindableBase
    {
        public ValidatableProperty<string> InternalGuestName { get; } = new ValidatableProperty<string>(true, false);
        public ValidatableProperty<string> InternalGuestSurname { get; } = new ValidatableProperty<string>(true, false);
        public ValidatableProperty<string> InternalGuestIdNumber { get; }

        public bool IsIdentityNumberRequired { get; }

        public ICommand AddGuestCommand { get; set; }

        public AddGuestPopupModel(bool isIdentityNumberRequired)
        {
            IsIdentityNumberRequired = isIdentityNumberRequired;
            InternalGuestIdNumber = new ValidatableProperty<string>(isIdentityNumberRequired, false);
        }

        /// <summary>
        /// Checks every field, so each one shows its own message, and tells whether all passed.
        /// </summary>
        public bool ValidateGuest()
        {
            var isNameValid = InternalGuestName.Validate();
            var isSurnameValid = InternalGuestSurname.Validate();
            var isIdNumberValid = InternalGuestIdNumber.Validate();
            return isNameValid && isSurnameValid && isIdNumberValid;
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using Ixrolia.Core.Base;
using Ixrolia.Globalization;

namespace Ixrolia.Core.Validation
{
    /// <summary>
    /// A form value with its rules: Validate checks the rules (and, when mandatory, that there is a
    /// value) and sets IsValid and the first failing rule's ErrorMessage. A reactive value checks
    /// itself on every change.
    /// </summary>
    public class ValidatableProperty<T> : BindableBase
    {
        private readonly bool _isMandatory;
        private readonly bool _isReactive;
        private T _value;
        private bool _isValid = true;
        private string _errorMessage;

        public ValidatableProperty(bool isMandatory = true, bool isReactive = true)
        {
            _isMandatory = isMandatory;
            _isReactive = isReactive;
        }

        public List<IValidationRule<T>> Validations { get; } = new List<IValidationRule<T>>();

        public Action<T> ValueChangedCallBack { get; set; }

        public T Value
        {
            get => _value;
            set
            {
                if (!SetProperty(ref _value, value))
                    return;

                ValueChangedCallBack?.Invoke(value);
                if (_isReactive)
                    Validate();
            }
        }

        public bool IsValid { get => _isValid; private set => SetProperty(ref _isValid, value); }

        public string ErrorMessage { get => _errorMessage; private set => SetProperty(ref _errorMessage, value); }

        public bool Validate()
        {
            var failedRule = Validations.FirstOrDefault(x => !x.Check(Value));
            var isMissing = _isMandatory && !IsNotNullOrEmptyRule<T>.HasValue(Value);

            ErrorMessage = failedRule?.ValidationMessage ?? (isMissing ? AppResources.MandatoryField : null);
            IsValid = failedRule == null && !isMissing;
            return IsValid;
        }

        /// <summary>
        /// Raises the value's change again (and checks it when reactive), e.g. after a rule it
        /// depends on has changed.
        /// </summary>
        public void RaiseValuePropertyChanged()
        {
            OnPropertyChanged(nameof(Value));
            if (_isReactive)
                Validate();
        }
    }

    public static class ValidatablePropertyExtensions
    {
        /// <summary>
        /// True when a control's bound ValidatableObject is a ValidatableProperty&lt;T&gt;, whatever its T;
        /// any other object, generic or not, is not.
        /// </summary>
        public static bool IsValidatableProperty(this object value)
            => value != null && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(ValidatableProperty<>);
    }
}

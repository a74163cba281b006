using System.Collections.Generic;

namespace Ixrolia.Core.Validation
{
    /// <summary>
    /// A value is there: text that isn't blank, anything else that isn't its default (0, no
    /// date, 00:00).
    /// </summary>
    public class IsNotNullOrEmptyRule<T> : IValidationRule<T>
    {
        public string ValidationMessage { get; set; }

        public bool Check(T value) => HasValue(value);

        public static bool HasValue(T value)
            => value is string text ? !string.IsNullOrWhiteSpace(text) : !EqualityComparer<T>.Default.Equals(value, default);
    }
}

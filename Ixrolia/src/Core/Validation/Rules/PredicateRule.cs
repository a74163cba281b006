using System;

namespace Ixrolia.Core.Validation.Rules
{
    /// <summary>
    /// A rule given by its check, e.g. that a repeated password matches the first.
    /// </summary>
    public class PredicateRule<T> : IValidationRule<T>
    {
        public string ValidationMessage { get; set; }

        public Func<T, bool> Predicate { get; set; }

        public bool Check(T value) => Predicate(value);
    }
}

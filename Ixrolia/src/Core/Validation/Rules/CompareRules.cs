using System;

namespace Ixrolia.Core.Validation.Rules
{
    /// <summary>
    /// A day not before CompareValue's day.
    /// </summary>
    public class DateTimeCompareRule : IValidationRule<DateTime>
    {
        public string ValidationMessage { get; set; }

        public DateTime CompareValue { get; set; }

        public bool Check(DateTime value) => value.Date >= CompareValue.Date;
    }

    /// <summary>
    /// A time that, on CompareValue's day, is not already past.
    /// </summary>
    public class TimeCompareRule : IValidationRule<TimeSpan>
    {
        public string ValidationMessage { get; set; }

        public DateTime CompareValue { get; set; }

        public bool Check(TimeSpan value) => CompareValue.Date.Add(value) >= DateTime.Now.AddMinutes(-1);
    }
}

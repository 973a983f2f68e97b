/*
 * Turns a condition delegate into a business rule, calling it afresh on each Validate so the
 * result follows current values.
 */
using System;

namespace Merlin.Core.Validations
{
    /// <summary>
    /// A rule that holds while its condition returns true.
    /// </summary>
    public class SimpleRule : IBusinessRule
    {
        private readonly Func<bool> _condition;

        /// <summary>
        /// Example: new SimpleRule("Name", "Name is required", () =&gt; !Name.IsNullOrEmpty())
        /// fails while Name is empty.
        /// </summary>
        public SimpleRule(string propertyName, string message, Func<bool> condition)
        {
            PropertyName = propertyName;
            Message = message;
            _condition = condition;
        }

        public string PropertyName { get; }

        public string Message { get; }

        public bool Validate()
        {
            return _condition();
        }
    }
}

using Ixrolia.Core.Validation;
using Newtonsoft.Json;

namespace Ixrolia.Modules.Help.Models
{
    /// <summary>
    /// A help request as the form edits it; sent as Title and Message.
    /// </summary>
    public class HelpDto
    {
        [JsonIgnore]
        public ValidatableProperty<string> InternalTitle { get; } = new ValidatableProperty<string>();

        [JsonIgnore]
        public ValidatableProperty<string> InternalMessage { get; } = new ValidatableProperty<string>();

        public string Title => InternalTitle.Value;

        public string Message => InternalMessage.Value;
    }
}

namespace Ixrolia.Core.Service
{
    /// <summary>
    /// One query string parameter of a request.
    /// </summary>
    public class ApiParameter
    {
        public static ApiParameter ApiVersionTwo => new ApiParameter("api-version", "2");

        public string Name { get; }

        public string Value { get; }

        public ApiParameter(string name, string value)
        {
            Name = name;
            Value = value;
        }
    }
}

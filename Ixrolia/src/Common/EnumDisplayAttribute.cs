using System;

namespace Ixrolia.Common
{
    /// <summary>
    /// The text an enum member shows as.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class EnumDisplayAttribute : Attribute
    {
        public EnumDisplayAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}

using System;
using System.Resources;

namespace Beldemex.Library.WPF.Utilities
{
    /// <summary>
    /// Display texts for the values of an enumeration, from a program's resources.
    /// </summary>
    public class EnumerationExtension
    {
        private readonly Type _enumType;
        private readonly ResourceManager _resources;

        public EnumerationExtension(Type enumType, ResourceManager resources)
        {
            _enumType = enumType;
            _resources = resources;
        }

        /// <summary>
        /// The resource string named {EnumType}_{Value}, or else the value's name.
        /// </summary>
        public string GetResourceString(object value)
        {
            string name = Enum.GetName(_enumType, value);
            return _resources.GetString(_enumType.Name + "_" + name) ?? name;
        }
    }
}

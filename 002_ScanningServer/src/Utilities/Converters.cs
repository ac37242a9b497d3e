using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Security.Policy;
using System.Windows.Data;

namespace ScanningServer.Utilities
{
    /// <summary>
    /// Generates the inverse of a bool.
    /// </summary>
    public class InverseBoolConverter : IValueConverter
    {        
        /// <summary>
        /// Object to bool.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Throws if value is not a bool; a null value also throws.
            return !(bool)value;
        }

        /// <summary>
        /// Bool to Object.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(bool)value;
        }
    }

    /// <summary>
    /// Converts an enumeration to a bool.
    /// </summary>
    public class EnumBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is int)
            {
                // Both branches compare the same way; a boxed int equals the parameter only when
                // the parameter is also a boxed int of the same value.
                return value.Equals(parameter);
            }
            else
            {
                return value.Equals(parameter);
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Unchecking returns DoNothing so the source is left alone; only the checked choice
            // writes back its parameter.
            return value.Equals(true) ? parameter : Binding.DoNothing;
        }
    }

    /// <summary>
    /// Sets value based on parameter.
    /// </summary>
    public class EqualValueParameterConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Compares text forms, so an enum value matches a string parameter with the same name.
            return parameter.ToString() == value.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only the checked choice writes back its parameter; unchecking leaves the source alone.
            return value.Equals(true) ? parameter.ToString() : Binding.DoNothing;
        }
    }

    /// <summary>
    /// Interprets an enumeration value and returns a string.
    /// </summary>
    public class EnumToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Resource strings are looked up for the runtime type of value, so a null value throws
            // here.
            Beldemex.Library.WPF.Utilities.EnumerationExtension en = new Beldemex.Library.WPF.Utilities.EnumerationExtension(value.GetType(), ScanningServer.Properties.Resources.ResourceManager);

            return en.GetResourceString(value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}

/*
 * Turns a FocusEventArgs into its IsFocused flag so focus events can feed boolean bindings. Any
 * other input gives null, and ConvertBack returns its input unchanged.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Selvaro.Mobile.Forms.Converters
{
    public class FocusChangedEventArgsConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (value as FocusEventArgs)?.IsFocused;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}

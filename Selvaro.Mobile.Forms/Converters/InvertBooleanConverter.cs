/*
 * Negates a boolean for bindings, and ConvertBack passes the value through without inverting it.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Selvaro.Mobile.Forms.Converters
{
    public class InvertBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The nullable cast lifts the negation, so null stays null, while a non-boolean object
            // throws InvalidCastException.
            return !((bool?)value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}

/*
 * Pulls the selected item out of a SelectedItemChangedEventArgs, so a selection event is passed on
 * as the item itself. Other inputs give null, and converting back throws NotSupportedException.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Selvaro.Mobile.Forms.Converters
{
    public class SelectedItemEventArgsToSelectedItemConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return ((value as SelectedItemChangedEventArgs)?.SelectedItem);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}

/*
 * Keeps an Entry's numeric text to at most one decimal place by rounding each parsable edit and
 * writing the rounded value back.
 */
using System;
using Selvaro.Mobile.Forms.Helpers;
using Xamarin.Forms;

namespace Selvaro.Mobile.Forms.Behaviors
{
    public class DecimalEntryBehavior : Behavior<Entry>
    {
        protected override void OnAttachedTo(Entry entry)
        {
            entry.TextChanged += EntryTextChanged;
        }

        protected override void OnDetachingFrom(Entry entry)
        {
            entry.TextChanged -= EntryTextChanged;
        }

        private void EntryTextChanged(object sender, TextChangedEventArgs e)
        {
            var entry = (Entry)sender;

            if (entry == null)
            {
                return;
            }

            // Text that does not parse as a double, such as an empty field, is left unchanged.
            if (!double.TryParse(e.NewTextValue, out var entryValue))
            {
                return;
            }

            var result = Math.Round(entryValue, 1).ToString();

            // Lets a trailing dot stay while typing, so "3." is kept rather than being overwritten
            // with "3".
            if (e.NewTextValue == result + ".")
            {
                return;
            }

            // For example, "3.47" becomes "3.5" and "3.0" becomes "3".
            entry.Text = result;
        }
    }
}

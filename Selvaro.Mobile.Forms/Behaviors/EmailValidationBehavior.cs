/*
 * Recolours an Entry on each text change to show whether its current text matches the email
 * pattern from RegexHelper.
 */
using Selvaro.Mobile.Forms.Helpers;
using Xamarin.Forms;

namespace Selvaro.Mobile.Forms.Behaviors
{
    public class EmailValidationBehavior : Behavior<Entry>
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

            // Empty or null text counts as valid and keeps the Primary colour, so a blank field is
            // not flagged; only non-matching text turns Danger.
            entry.TextColor = RegexHelper.IsMatch(RegexHelper.Email, entry.Text) || string.IsNullOrEmpty(entry.Text) ? Colors.Primary : Colors.Danger;
        }
    }
}

/*
 * Colours an attached Entry's text by whether it matches RegexHelper.Password, checking again on
 * every text change.
 */
using Selvaro.Mobile.Forms.Helpers;
using Xamarin.Forms;

namespace Selvaro.Mobile.Forms.Behaviors
{
    public class PasswordValidationBehavior : Behavior<Entry>
    {
        protected override void OnAttachedTo(Entry entry)
        {
            entry.TextChanged += EntryTextChanged;
        }

        /// <summary>
        /// Removing the handler here pairs with the subscription in OnAttachedTo, so a detached
        /// entry is no longer recoloured.
        /// </summary>
        protected override void OnDetachingFrom(Entry entry)
        {
            entry.TextChanged -= EntryTextChanged;
        }

        private void EntryTextChanged(object? sender, TextChangedEventArgs e)
        {
            var s = (Entry)sender;
            if (s == null)
            {
                return;
            }

            s.TextColor = RegexHelper.IsMatch(RegexHelper.Password, s.Text)
                ? Colors.Primary
                : Colors.Danger;
        }
    }
}

/*
 * Restores an attached Entry's previous text whenever an edit no longer parses as an int.
 */
using Xamarin.Forms;

namespace Selvaro.Mobile.Forms.Behaviors
{
    public class WholeNumberEntryBehavior : Behavior<Entry>
    {
        protected override void OnAttachedTo(Entry entry)
        {
            entry.TextChanged += EntryTextChanged;
        }

        protected override void OnDetachingFrom(Entry entry)
        {
            entry.TextChanged -= EntryTextChanged;
        }

        void EntryTextChanged(object? sender, TextChangedEventArgs e)
        {
            var s = (Entry)sender;
            if (s == null)
            {
                return;
            }

            // Empty text is allowed. Typing "12a" after "12" fails and reverts to "12". "-5"
            // parses and stays, while "2147483648" overflows int and reverts.
            if (!int.TryParse(e.NewTextValue, out _) && !string.IsNullOrEmpty(e.NewTextValue))
            {
                s.Text = e.OldTextValue;
            }
        }
    }
}

namespace Selvaro.Mobile.Forms.Behaviors
{
    using global::Xamarin.Forms;

    public class EmailValidationBehavior : Behavior<Entry>
    {
        /// <summary>
        /// Attaching leaves the entry and its events untouched, so typed text is never checked.
        /// </summary>
        protected override void OnAttachedTo(Entry entry)
        {
        }

        protected override void OnDetachingFrom(Entry entry)
        {
        }

        private void EntryTextChanged(object sender, TextChangedEventArgs e)
        {
        }
    }
}

namespace Selvaro.Mobile.Forms.Controls.Modals
{
    using global::Selvaro.Mobile.Forms.Navigation;

    using global::Xamarin.Forms;

    public class BaseModalPage : ContentPage, IPageBlocker
    {
        public BaseModalPage()
        {
        }

        /// <summary>
        /// Explicit implementation: a value set through IPageBlocker is ignored and never reaches
        /// the page's own BindingContext.
        /// </summary>
        object IPageBlocker.BindingContext
        {
            set
            {
            }
        }
    }
}

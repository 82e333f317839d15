/*
 * Xamarin.Forms settings page built from compiled XAML, handing its view model to the base page.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Selvaro.Mobile.Forms.Features.Dashboard
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SettingsPage : BaseContentPage
    {
        public SettingsPage(SettingsPageViewModel viewModel) : base(viewModel)
        {
            // Loads the XAML layout only after the base constructor has received the view model.
            InitializeComponent();
        }
    }
}

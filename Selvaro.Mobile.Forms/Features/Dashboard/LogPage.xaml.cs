/*
 * Hands the injected view model to the base page, then builds the layout defined in the page's
 * XAML.
 */
using Selvaro.Mobile.Forms.Configuration;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace Selvaro.Mobile.Forms.Features.Dashboard
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LogPage : BaseContentPage
    {
        public LogPage(LogPageViewModel viewModel) : base(viewModel)
        {
            InitializeComponent();
        }
    }
}

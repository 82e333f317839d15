/*
 * Constructs the status page from its view model, which goes to BaseContentPage before the XAML
 * controls are built.
 */
using Selvaro.Mobile.Forms.Features.Dashboard;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Selvaro.Mobile.Forms.Features.Dashboard
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StatusPage : BaseContentPage
    {
        public StatusPage(StatusPageViewModel viewModel) : base(viewModel)
        {
            // The XAML-defined controls are compiled at build time and exist only after this call.
            InitializeComponent();
        }
    }
}

/*
 * Passes its view model to the base page and, before building its layout, fills a missing board
 * log in shared app state with a placeholder message.
 */
using Selvaro.Mobile.Forms.Configuration;
using Xamarin.Forms;

namespace Selvaro.Mobile.Forms.Features.Dashboard
{
    public partial class DashboardPage : BaseContentPage
    {
        public DashboardPage(IAppManager appManager, DashboardViewModel viewModel) : base(viewModel)
        {
            // Null and empty logs both get the placeholder, so the shared log is neither when
            // InitializeComponent runs.
            if (string.IsNullOrEmpty(appManager.AppState.BoardState.Log))
            {
                appManager.AppState.BoardState.Log = "Nothing logged yet.";
            }

            InitializeComponent();
        }
    }
}

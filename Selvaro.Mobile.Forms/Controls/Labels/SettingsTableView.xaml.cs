/*
 * Declares a XAML-compiled TableView subclass whose empty constructor adds nothing to TableView's
 * own setup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Selvaro.Mobile.Forms.Controls.Labels
{

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SettingsTableView : TableView
    {
        public SettingsTableView()
        {
        }
    }
}

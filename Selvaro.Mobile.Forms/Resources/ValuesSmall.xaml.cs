/*
 * Code-behind for a XAML resource dictionary compiled at build time; its constructor loads the
 * resources defined in the XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Selvaro.Mobile.Forms.Resources
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ValuesSmall : ResourceDictionary
    {
        public ValuesSmall()
        {
            InitializeComponent();
        }
    }
}

/*
 * Backs a resource dictionary defined in XAML, with the markup compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Selvaro.Mobile.Forms.Resources
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Values : ResourceDictionary
    {
        public Values()
        {
            // Loads the resources declared in the paired XAML; without this call the dictionary
            // stays empty.
            InitializeComponent();
        }
    }
}

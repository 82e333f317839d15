/*
 * Builds the app's shared style dictionary by merging font, colour and size-value dictionaries
 * before the XAML styles load, choosing the small value set on small devices.
 */
using Selvaro.Mobile.Forms.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Selvaro.Mobile.Forms.Resources
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Styles : ResourceDictionary
    {
        #region "Constructors"

        public Styles()
        {
            // Runs before InitializeComponent, so the merged dictionaries are already present when
            // the XAML content loads.
            SetMergedDictionaries();
            InitializeComponent();
        }
        #endregion

        #region "Functions"
        private void SetMergedDictionaries()
        {
            this.Add(new Fonts());
            this.Add(new Colors());
            
            // Add Values
            if (DeviceHelper.IsSmallDevice())
            {
                this.Add(new ValuesSmall());
            }
            else
            {
                this.Add(new Values());
            }
        }
        #endregion
    }
}

using Selvaro.Mobile.Forms.Helpers;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Selvaro.Mobile.Forms.Resources

{
    public partial class Styles : ResourceDictionary
    {
    }
}

/*
 * View model for popups whose two close paths both call DismissPopup on the app manager's
 * navigation, passing false for a plain close and true when closing with data.
 */
using System.Threading.Tasks;
using Selvaro.Mobile.Forms.Configuration;
using Selvaro.Mobile.Forms.Navigation;

namespace Selvaro.Mobile.Forms.Controls.Popups
{
    public class BasePopupViewModel : BasePageBlockerViewModel
    {
        public BasePopupViewModel(IAppManager appManager)
            : base(appManager)
        {
        }

        protected override Task ExecuteClose()
        {
            return AppManager.Navigation.DismissPopup(false);
        }

        protected override Task ExecuteCloseWithData()
        {
            return AppManager.Navigation.DismissPopup(true);
        }
    }
}

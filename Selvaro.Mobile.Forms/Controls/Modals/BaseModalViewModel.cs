/*
 * View model for modal pages whose two close paths both call DismissModal on the app manager's
 * navigation, passing false for a plain close and true when closing with data.
 */
using System.Threading.Tasks;
using Selvaro.Mobile.Forms.Configuration;
using Selvaro.Mobile.Forms.Navigation;

namespace Selvaro.Mobile.Forms.Controls.Modals
{
    public class BaseModalViewModel : BasePageBlockerViewModel
    {
        public BaseModalViewModel(IAppManager appManager)
            : base(appManager)
        {
        }

        protected override Task ExecuteClose()
        {
            return AppManager.Navigation.DismissModal(false);
        }

        protected override Task ExecuteCloseWithData()
        {
            return AppManager.Navigation.DismissModal(true);
        }
    }
}

/*
 * Runs the page-blocker flow on the popup stack of the global Rg.Plugins.Popup
 * PopupNavigation.Instance, apart from any Xamarin.Forms NavigationPage. Pushes and pops are
 * animated, and Dismiss reads PopupStack to find the top popup.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Contracts;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Selvaro.Mobile.Forms.Configuration;
using Selvaro.Mobile.Forms.Controls.Popups;

namespace Selvaro.Mobile.Forms.Navigation
{
	public class PopupNavigationService : BasePageBlockerNavigationService<BasePopupPage, PopupPage>, IPopupNavigationService
	{
		private Func<IPopupNavigation> GetNavigation { get; } = () => PopupNavigation.Instance;

		public PopupNavigationService(IResolver resolver) : base(resolver)
		{
		}

		protected override Task PushAsync(BasePopupPage page) => GetNavigation().PushAsync(page, true);

		protected override Task PopAsync() => GetNavigation().PopAsync(true);

		protected override IReadOnlyList<PopupPage> Stack => GetNavigation().PopupStack;
	}
}

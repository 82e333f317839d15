/*
 * Runs the page-blocker flow on the Xamarin.Forms modal stack. GetNavigation is called on every
 * push, pop and stack read, so it follows whatever navigation the delegate returns at that moment;
 * NavigationService passes a lambda that reads its current NavigationPage, which
 * NavigateToAndClearStack can replace.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Selvaro.Mobile.Forms.Configuration;
using Selvaro.Mobile.Forms.Controls.Modals;
using Xamarin.Forms;

namespace Selvaro.Mobile.Forms.Navigation
{
	public class ModalNavigationService : BasePageBlockerNavigationService<BaseModalPage, Page>, IModalNavigationService
	{
		public ModalNavigationService(Func<INavigation> getNavigation, IResolver resolver) : base(resolver)
		{
			GetNavigation = getNavigation;
		}

		private Func<INavigation> GetNavigation { get; }

		protected override Task PushAsync(BaseModalPage page) => GetNavigation().PushModalAsync(page);

		protected override Task PopAsync() => GetNavigation().PopModalAsync();

		protected override IReadOnlyList<Page> Stack => GetNavigation().ModalStack;
	}
}

/*
 * Drives app navigation around one NavigationPage that becomes Application.Current.MainPage:
 * content pages are resolved, logged as a Navigation event, have their view model initialized with
 * the given data, then pushed onto it. Modals and popups go to two page-blocker services built in
 * the constructor, and named messages go out through MessagingCenter. A shared isNavigating flag
 * makes overlapping navigations return without effect, and NavigateToAndClearStack swaps in a new
 * NavigationPage that later pushes, pops and modals use.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Selvaro.Mobile.Forms.Configuration;
using Selvaro.Mobile.Forms.Controls.Modals;
using Selvaro.Mobile.Forms.Controls.Popups;
using Selvaro.Mobile.Forms.Features;
using Selvaro.Mobile.Forms.Logging;
using Xamarin.Forms;

namespace Selvaro.Mobile.Forms.Navigation
{
	public class NavigationService : INavigationService
	{
		/// <summary>
		/// Set for the whole of a NavigateToPage or NavigateToAndClearStack call and cleared in
		/// finally, even when the call throws.
		/// </summary>
		private bool isNavigating;
		private readonly ILogger logger;
		private readonly IResolver resolver;
		private readonly IModalNavigationService modalNavigation;
		private readonly IPopupNavigationService popupNavigation;
		/// <summary>
		/// Starts as an empty page that is not shown; the first NavigateToPage makes it MainPage.
		/// </summary>
		private NavigationPage navigationPage = new NavigationPage();

		public NavigationService(ILogger logger, IResolver resolver)
		{
			this.logger = logger;
			this.resolver = resolver;
			// The lambda reads the field at each call, so modals follow a NavigationPage replaced
			// later.
			modalNavigation = new ModalNavigationService(() => navigationPage.Navigation, resolver);
			popupNavigation = new PopupNavigationService(resolver);
		}

		/// <summary>
		/// Needs more than the root page, e.g. a stack of Home and Details gives 2 and allows a
		/// pop.
		/// </summary>
		public bool CanNavigateBack => navigationPage.Navigation.NavigationStack.Count() > 1;

		public Task ShowPopup<T>() where T : BasePopupPage => popupNavigation.Show<T>();
		public Task ShowModal<T>() where T : BaseModalPage => modalNavigation.Show<T>();

		public Task ShowPopup<TPage, TViewModel, TParameter>(TParameter data)
			where TPage : BasePopupPage
			where TViewModel : BasePopupViewModel, IInitializable<TViewModel, TParameter>
			=> popupNavigation.Show<TPage, TViewModel, TParameter>(data);

		public Task ShowModal<TPage, TViewModel, TParameter>(TParameter data)
			where TPage : BaseModalPage
			where TViewModel : BaseModalViewModel, IInitializable<TViewModel, TParameter>
			=> modalNavigation.Show<TPage, TViewModel, TParameter>(data);

		public Task<TReturnType> ShowPopupWithResult<TPage, TReturnType>()
			where TPage : BasePopupPage, IReturnWithData<TReturnType>
			=> popupNavigation.ShowWithResult<TPage, TReturnType>();

		public Task<TReturnType> ShowModalWithResult<TPage, TReturnType>()
			where TPage : BaseModalPage, IReturnWithData<TReturnType>
			=> modalNavigation.ShowWithResult<TPage, TReturnType>();

		public Task<TReturnType> ShowPopupWithResult<TPage, TReturnType, TViewModel, TParameter>(TParameter parameter)
			where TPage : BasePopupPage, IReturnWithData<TReturnType>
			where TViewModel : BasePopupViewModel, IInitializable<TViewModel, TParameter>
			=> popupNavigation.ShowWithResult<TPage, TReturnType, TViewModel, TParameter>(parameter);

		public Task<TReturnType> ShowModalWithResult<TPage, TReturnType, TViewModel, TParameter>(TParameter parameter)
			where TPage : BaseModalPage, IReturnWithData<TReturnType>
			where TViewModel : BaseModalViewModel, IInitializable<TViewModel, TParameter>
			=> modalNavigation.ShowWithResult<TPage, TReturnType, TViewModel, TParameter>(parameter);

		public Task DismissPopup(bool hasData = false) => popupNavigation.Dismiss(hasData);

		public Task DismissModal(bool hasData = false) => modalNavigation.Dismiss(hasData);

		public Task NavigateBack()
		{
			if (CanNavigateBack && navigationPage?.Navigation?.NavigationStack?.Any() == true)
			{
				return navigationPage.PopAsync();
			}

			// With nothing to pop, returns a completed task so callers can still await.
			return Task.FromResult(0);
		}

		public Task NavigateToRoot() => navigationPage.PopToRootAsync();

		public Task NavigateToPage<T>(bool showLoadingIndicator = true) where T : BaseContentPage
			=> NavigateToPage(showLoadingIndicator, () => GetPage<T>());

		public Task NavigateToPage<TPage, TViewModel, TParameter>(TParameter data, bool showLoadingIndicator = true)
			 where TPage : BaseContentPage
			 where TViewModel : BaseViewModel, IViewModel, IInitializable<TViewModel, TParameter>
			=> NavigateToPage(showLoadingIndicator, () => GetPage<TPage, TViewModel, TParameter>(data));

		/// <summary>
		/// Calls that arrive while a navigation is in progress are dropped, not queued. If getPage
		/// or the push throws, the exception reaches the caller and later navigations still run.
		/// </summary>
		private async Task NavigateToPage(bool showLoadingIndicator, Func<Page> getPage)
		{
			if (isNavigating) return;
			isNavigating = true;

			try
			{
				if (showLoadingIndicator) await ShowLoadingIndicator();

				var page = getPage();
				if (page != null)
				{
					// Assigned only when different, so the first push installs the page and later
					// pushes leave MainPage alone.
					if (Application.Current.MainPage != navigationPage)
					{
						Application.Current.MainPage = navigationPage;
					}

					await navigationPage.PushAsync(page);
				}

				// Skipped when getPage or the push throws; a null page pushes nothing but still
				// waits here.
				if (showLoadingIndicator) await HideLoadingIndicator();
			}
			finally
			{
				isNavigating = false;
			}
		}

		/// <summary>
		/// Navigate to the specified page and clear navigation stack
		/// </summary>
		/// <typeparam name="T">The page type to navigate to</typeparam>
		public void NavigateToAndClearStack<T>() where T : Page
		{
			// While a NavigateToPage is still awaiting its push it holds the flag, so this call
			// then does nothing.
			if (isNavigating) return;
			isNavigating = true;

			try
			{
				var page = resolver.Resolve<T>();
				// The resolved page becomes the root of a fresh NavigationPage, dropping the old
				// stack; this path logs no Navigation event.
				Application.Current.MainPage = navigationPage = new NavigationPage(page);
			}
			finally
			{
				isNavigating = false;
			}
		}

		/// <summary>
		/// Each only waits 250 ms before the caller continues.
		/// </summary>
		public Task ShowLoadingIndicator() => Task.Delay(250);
		public Task HideLoadingIndicator() => Task.Delay(250);

		/// <summary>
		/// Sends the message name RefreshPage with no parameter.
		/// </summary>
		public void RefreshPage() => SendMessage(nameof(RefreshPage), null);

		public void SendMessage(string message, object parameter)
		{
			// Subscribers must match the overload: with a parameter they need Subscribe<object,
			// object>, without one Subscribe<object>, since MessagingCenter matches on argument
			// types.
			if (parameter != null)
			{
				MessagingCenter.Send<object, object>(this, message, parameter);
			}
			else
			{
				MessagingCenter.Send<object>(this, message);
			}
		}

		private Page GetPage<T>() where T : Page
		{
			var page = resolver.Resolve<T>();
			if (page == null) return null;

			Track(page);

			return page;
		}

		private Page GetPage<TPage, TViewModel, TParameter>(TParameter data) 
			where TPage : Page
			where TViewModel : BaseViewModel, IViewModel, IInitializable<TViewModel, TParameter>
		{
			var page = GetPage<TPage>();
			// If the page's BindingContext is not TViewModel, data is ignored; initialization runs
			// after logging and before the push.
			if (page?.BindingContext is TViewModel vm)
			{
				vm.Initialize(data);
			}

			return page;
		}

		private void Track(Page page)
		{
			if (page != null)
			{
				// Logs the page's type name under Pagename, e.g. a LoginPage gives Pagename
				// LoginPage.
				logger.Log("Navigation", new System.Collections.Generic.Dictionary<string, string>()
				{
					{ "Pagename", page.GetType().Name }
				});
			}
		}
	}
}

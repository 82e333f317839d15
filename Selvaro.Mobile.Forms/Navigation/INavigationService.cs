/*
 * Declares app-wide navigation: resetting the stack, going back or to root, showing and dismissing
 * popups and modals, and pushing content pages. The generic overloads pair a page type with a view
 * model type that implements IInitializable, so a parameter of type TParameter can be handed to
 * the view model. The WithResult overloads require the page to implement IReturnWithData, so the
 * caller can await a value of TReturnType from it.
 */
using System.Threading.Tasks;

using Selvaro.Mobile.Forms.Controls.Modals;
using Selvaro.Mobile.Forms.Controls.Popups;
using Selvaro.Mobile.Forms.Features;

using Xamarin.Forms;

namespace Selvaro.Mobile.Forms.Navigation
{
    public interface INavigationService
    {
        /// <summary>
        /// Returns void, unlike the other navigation calls, so callers cannot await the stack
        /// reset.
        /// </summary>
        void NavigateToAndClearStack<T>() where T : Page;

        Task NavigateBack();

        Task NavigateToRoot();

        void RefreshPage();

        void SendMessage(string message, object parameter);

        Task ShowLoadingIndicator();

        Task HideLoadingIndicator();

        Task ShowPopup<T>() where T : BasePopupPage;

        Task ShowModal<T>() where T : BaseModalPage;

        Task ShowPopup<TPage, TViewModel, TParameter>(TParameter parameter)
            where TPage : BasePopupPage
            where TViewModel : BasePopupViewModel, IInitializable<TViewModel, TParameter>;

        Task ShowModal<TPage, TViewModel, TParameter>(TParameter parameter)
            where TPage : BaseModalPage
            where TViewModel : BaseModalViewModel, IInitializable<TViewModel, TParameter>;

        Task<TReturnType> ShowPopupWithResult<TPage, TReturnType>()
            where TPage : BasePopupPage, IReturnWithData<TReturnType>;

        Task<TReturnType> ShowModalWithResult<TPage, TReturnType>()
            where TPage : BaseModalPage, IReturnWithData<TReturnType>;

        Task<TReturnType> ShowPopupWithResult<TPage, TReturnType, TViewModel, TParameter>(TParameter parameter)
            where TPage : BasePopupPage, IReturnWithData<TReturnType>
            where TViewModel : BasePopupViewModel, IInitializable<TViewModel, TParameter>;

        Task<TReturnType> ShowModalWithResult<TPage, TReturnType, TViewModel, TParameter>(TParameter parameter)
            where TPage : BaseModalPage, IReturnWithData<TReturnType>
            where TViewModel : BaseModalViewModel, IInitializable<TViewModel, TParameter>;

        Task DismissPopup(bool hasData = false);

        Task DismissModal(bool hasData = false);

        /// <summary>
        /// showLoadingIndicator defaults to true, so callers that want no loading indicator must
        /// pass false.
        /// </summary>
        Task NavigateToPage<T>(bool showLoadingIndicator = true)
            where T : BaseContentPage;

        /// <summary>
        /// Unlike the popup and modal overloads, this view model must also implement IViewModel,
        /// which gives it the navigating and navigating-away hooks.
        /// </summary>
        Task NavigateToPage<TPage, TViewModel, TParameter>(TParameter parameter, bool showLoadingIndicator = true)
            where TPage : BaseContentPage
            where TViewModel : BaseViewModel, IViewModel, IInitializable<TViewModel, TParameter>;
    }
}

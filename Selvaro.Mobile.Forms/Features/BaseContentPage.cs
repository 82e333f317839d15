/*
 * Runs the view model's navigation hooks as the page appears and disappears, when the binding
 * context is an IViewModel. Setting InitializeOnlyOnFirstLoad limits the appearing hook to the
 * page's first appearance. The tab hooks do nothing unless overridden.
 */
using System.Threading.Tasks;
using Xamarin.Forms;
using Selvaro.Mobile.Forms.Navigation;

namespace Selvaro.Mobile.Forms.Features
{
    public abstract class BaseContentPage : ContentPage
    {
        private bool _initializeOnlyOnFirstLoad;
        private bool _firstLoad = true;

        public BaseContentPage()
        {

        }

        public BaseContentPage(BaseViewModel viewModel)
        {
            BindingContext = viewModel;
        }

        protected virtual BaseViewModel ViewModel => BindingContext as BaseViewModel;

        protected bool InitializeOnlyOnFirstLoad 
        {
            get => _initializeOnlyOnFirstLoad;
            set 
            {
                // Equal values return early, so no change notification is raised.
                if (_initializeOnlyOnFirstLoad == value) return;
                _initializeOnlyOnFirstLoad = value; 
                OnPropertyChanged(nameof(InitializeOnlyOnFirstLoad));
            }
        }

        public virtual Task OnTabAppearing()
        {
            return Task.FromResult(0);
        }

        public virtual Task OnTabDisappearing()
        {
            return Task.FromResult(0);
        }

        /// <summary>
        /// Because this is async void, the page lifecycle does not wait for OnNavigating to finish.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();

            // By default this runs on every appearance; with InitializeOnlyOnFirstLoad set, it
            // runs only until _firstLoad is cleared below.
            if (!InitializeOnlyOnFirstLoad || _firstLoad)
            {
                var viewModel = BindingContext as IViewModel;
                if (viewModel != null)
                {
                    await viewModel.OnNavigating();
                }
            }

            // Cleared on every appearance, whether or not a view model was called.
            _firstLoad = false;
        }

        protected override async void OnDisappearing()
        {
            base.OnDisappearing();

            var viewModel = BindingContext as IViewModel;
            if (viewModel != null)
            {
                await viewModel.OnNavigatingAway();
            }
        }
    }
}

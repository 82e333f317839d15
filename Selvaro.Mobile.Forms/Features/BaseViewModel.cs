using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Selvaro.Mobile.Forms.Configuration;
using Selvaro.Mobile.Forms.Navigation;

namespace Selvaro.Mobile.Forms.Features
{
    public class BaseViewModel : IViewModel, INotifyPropertyChanged
    {
        protected readonly IAppManager AppManager;

        public BaseViewModel(IAppManager appManager)
        {
            AppManager = appManager;
        }

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Tells bindings that a property changed; the caller's name is used when none is given.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Shows the indicator around the subclass hook; it is hidden again even if the hook throws.
        /// </summary>
        public virtual async Task OnNavigating()
        {
            await AppManager.Navigation.ShowLoadingIndicator();
            try
            {
                await OnNavigatingWithLoadingIndicator();
            }
            finally
            {
                await AppManager.Navigation.HideLoadingIndicator();
            }
        }

        /// <summary>
        /// Override this for load work that should run under the loading indicator. Override
        /// OnNavigating only to change that wrapping.
        /// </summary>
        protected virtual Task OnNavigatingWithLoadingIndicator()
        {
            return Task.FromResult(0);
        }

        public virtual Task OnNavigatingAway()
        {
            return Task.FromResult(0);
        }

        /// <summary>
        /// Reads the installed app version through Xamarin.Essentials version tracking.
        /// </summary>
        public string VersionNumber => $"Version: {VersionTracking.CurrentVersion}";
    }
}

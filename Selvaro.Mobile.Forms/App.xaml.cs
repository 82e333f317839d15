/*
 * Boots the Xamarin.Forms app: the constructor configures the passed SimpleInjector container,
 * resolves the app manager, content loader and settings from it, and shows the dashboard as the
 * sole page on the stack. On start, content is reloaded on the first launch of a build or while
 * settings are unconfigured, then App Center analytics and crash reporting start with the
 * configured key.
 */
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using SimpleInjector;
using Selvaro.Mobile.Forms.Features.Dashboard;
using Selvaro.Mobile.Forms.Configuration;
using Selvaro.Mobile.Forms.PlatformServices;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Selvaro.Mobile.Forms
{
    public partial class App : Application
    {
        static Container Container;
        readonly IContentLoader contentLoader;
        readonly IAppManager appManager;
        readonly IAppSettings appSettings;

        public App(Container container, string androidIntentDataLastPathSegment = null)
        {
            InitializeComponent();
            // Registration has to happen first, because the GetInstance calls below resolve from
            // this container.
            FormsSimpleInjectorConfiguration.Configure(container);
            appManager = container.GetInstance<IAppManager>();
            contentLoader = container.GetInstance<IContentLoader>();
            appSettings = container.GetInstance<IAppSettings>();
            appManager.Navigation.NavigateToAndClearStack<DashboardPage>();
        }

        protected override async void OnStart()
        {
            if (Xamarin.Essentials.VersionTracking.IsFirstLaunchForCurrentBuild
                || !appSettings.IsConfigured)
            {
                contentLoader.LoadAllContent();
            }

            AppCenter.Start(appSettings.AppCenterApiKey,
                typeof(Analytics),
                typeof(Crashes));
        }

        protected override async void OnSleep()
        {

        }
    }
}

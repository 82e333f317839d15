/*
 * Registers the app's services in a SimpleInjector container; singletons share one instance for
 * the container's life, so ReaderService, AppState and AppManager all see the same IBoardState,
 * while transient registrations build a new object on each resolve.
 */
using SimpleInjector;
using Selvaro.Mobile.Forms.Cache;
using Selvaro.Mobile.Forms.Helpers;
using Selvaro.Mobile.Forms.Logging;
using Selvaro.Mobile.Forms.Navigation;
using Selvaro.Mobile.Forms.Network;
using Selvaro.Mobile.Forms.PlatformServices;

namespace Selvaro.Mobile.Forms.Configuration
{
	public static class FormsSimpleInjectorConfiguration
	{
		public static void Configure(Container container)
		{
			// Singleton
			container.RegisterSingleton<ILogger, Logger>();
			container.RegisterSingleton<IResolver, Resolver>();
			container.RegisterSingleton<IAppState, AppState>();
			container.RegisterSingleton<IBoardState, BoardState>();
			container.RegisterSingleton<IAppManager, AppManager>();
			container.RegisterSingleton<INavigationService, NavigationService>();
			container.RegisterSingleton<IPermissionService, PermissionService>();
			container.RegisterSingleton<IReaderService, ReaderService>();
			container.RegisterSingleton<ICache, SimpleCache>();

			// Transient
			container.Register<IConnectivity, Connectivity>();
			container.Register<IAppSettings, AppSettings>();
			container.Register<IContentLoader, ContentLoader>();

			// Lets GetInstance build concrete classes that have no registration, filling their
			// constructor dependencies from the registrations above.
			container.Options.ResolveUnregisteredConcreteTypes = true;
		}
	}
}

/*
 * Groups the logger, cache, resolver, app state, navigation and permission services into one
 * object, so a class like ReaderService needs only IAppManager to reach the shared board state;
 * the constructor stores each injected service, and the private setters stop outside code from
 * replacing them.
 */
using Selvaro.Mobile.Forms.Cache;
using Selvaro.Mobile.Forms.Logging;
using Selvaro.Mobile.Forms.Navigation;
using Selvaro.Mobile.Forms.PlatformServices;

namespace Selvaro.Mobile.Forms.Configuration
{
	public class AppManager : IAppManager
	{
		public ILogger Logger { get; private set; }

		public ICache Cache { get; private set; }

		public IResolver Resolver { get; private set; }

		public IAppState AppState { get; private set; }

		public INavigationService Navigation { get; private set; }

		public IPermissionService DevicePermission { get; private set; }

		public AppManager(
			ILogger logger,
			IResolver resolver,
			IAppState appState,
			INavigationService navigationService,
			ICache cache,
			IPermissionService devicePermission)
		{
			Logger = logger;
			Cache = cache;
			Resolver = resolver;
			AppState = appState;
			Navigation = navigationService;
			DevicePermission = devicePermission;
		}
	}
}

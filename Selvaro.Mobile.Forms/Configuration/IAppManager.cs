/*
 * Bundles six read-only services (logger, cache, resolver, app state, navigation and device
 * permission) so one reference gives access to all of them.
 */
using Selvaro.Mobile.Forms.Cache;
using Selvaro.Mobile.Forms.Logging;
using Selvaro.Mobile.Forms.Navigation;
using Selvaro.Mobile.Forms.PlatformServices;

namespace Selvaro.Mobile.Forms.Configuration
{
    public interface IAppManager
    {
        ILogger Logger { get; }
        ICache Cache { get; }
        IResolver Resolver { get; }
        IAppState AppState { get; }
        INavigationService Navigation { get; }
        IPermissionService DevicePermission { get; }
    }
}

/*
 * Asynchronously returns the PermissionStatus for any Xamarin.Essentials BasePermission passed in.
 */
using System.Threading.Tasks;

using Xamarin.Essentials;
using static Xamarin.Essentials.Permissions;

namespace Selvaro.Mobile.Forms.PlatformServices
{
    public interface IPermissionService
    {
        Task<PermissionStatus> CheckAndRequestPermission<T>(T permission) where T : BasePermission;
    }
}

/*
 * Checks a Xamarin.Essentials permission and prompts for it only when it is not already granted.
 * It returns the status after any request, which may still not be granted.
 */
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace Selvaro.Mobile.Forms.PlatformServices
{
    public class PermissionService : IPermissionService
    {
        public async Task<PermissionStatus> CheckAndRequestPermission<T>(T permission)
            where T : Permissions.BasePermission
        {
            var status = await permission.CheckStatusAsync();
            if (status != PermissionStatus.Granted)
                status = await permission.RequestAsync();

            return status;
        }
    }
}

/*
 * A string key-value store with get, store and delete operations by key.
 */
using System.Security;

using Xamarin.Essentials;

namespace Selvaro.Mobile.Forms.PlatformServices
{
    public interface IKeyValueStorageService
    {
        string GetByKey(string key);

        void Store(string key, string value);
        
        void Delete(string key);
    }
}

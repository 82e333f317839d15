/*
 * Asynchronous key-based cache; Insert accepts any object, and an omitted expiration defaults to
 * TimeSpan.Zero.
 */
using System;
using System.Threading.Tasks;

namespace Selvaro.Mobile.Forms.Cache
{
    public interface ICache
    {        
        Task<T> Get<T>(string key);
        Task Insert(string key, object @object, TimeSpan expiration = default);
        Task<bool> CheckKeyExist(string key);
        Task Delete(string key);
    }
}

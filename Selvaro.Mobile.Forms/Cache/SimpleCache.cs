using System;
using System.Threading.Tasks;
using MonkeyCache.FileStore;
using Newtonsoft.Json;

namespace Selvaro.Mobile.Forms.Cache
{
	public class SimpleCache : ICache
	{
		/// <summary>initializes a new instance of the <see cref="SimpleCache"/> class.</summary>
		public SimpleCache()
		{
			// Must be set before Barrel.Current is first used. It names the app's cache store.
			Barrel.ApplicationId = "Selvaro.Mobile.Cache";
		}

		/// <summary>Saves the object to the cache.</summary>
		/// <param name="key">The key.</param>
		/// <param name="object">The object.</param>
		/// <param name="expiration">The expiration; 30 days when not given.</param>
		public Task Insert(string key, object @object, TimeSpan expiration = default(TimeSpan))
		{
			// default(TimeSpan) is zero, so a zero expiration cannot be requested and becomes 30
			// days.
			expiration = expiration != default(TimeSpan) 
				? expiration : TimeSpan.FromDays(30);

			Barrel.Current.Add(key, @object, expiration);
			// The store works synchronously, so a completed task is returned.
			return Task.FromResult(true);
		}

		/// <summary>Gets the cache object for the specified key.</summary>
		/// <typeparam name="T">Any type of object.</typeparam>
		/// <param name="key">The key.</param>
		public Task<T> Get<T>(string key)
		{
			return Task.FromResult(Barrel.Current.Get<T>(key));
		}

		/// <summary>Deletes a specified key contained in the cache.</summary>
		/// <param name="key">The key.</param>
		public Task Delete(string key)
		{
			// Removes only this key; other entries stay.
			Barrel.Current.Empty(key);
			return Task.FromResult(true);
		}

		/// <summary>Checks if a specified key exists in the cache.</summary>
		/// <param name="key">The key.</param>
		public Task<bool> CheckKeyExist(string key)
		{
			return Task.FromResult(Barrel.Current.Exists(key));
		}
	}
}

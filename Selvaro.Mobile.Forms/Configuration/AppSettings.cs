using Xamarin.Essentials;
using Xamarin.Forms;

// ReSharper disable once CheckNamespace
namespace Selvaro.Mobile.Forms.Configuration
{
	public class AppSettings : IAppSettings
	{
		public string ApiUrl
		{
			// Values persist in device preferences and survive restarts. A key that was never set
			// reads back as null.
			get { return Preferences.Get(apiUrl, null); }
			set { Preferences.Set(apiUrl, value); }
		}

		public string AppCenterApiKey
		{
			get { return Preferences.Get(appCenterApiKey, null); }
			set { Preferences.Set(appCenterApiKey, value); }
		}

		public string DefaultPublicKey
		{
			get { return Preferences.Get(defaultPublicKey, null); }
			set { Preferences.Set(defaultPublicKey, value); }
		}

		public string BiometricAuthName
		{
			get { return Device.RuntimePlatform == Device.Android ? "Fingerprint ID" : "Touch/Face ID"; }
		}

		public bool IsConfigured
		{
			get
			{
				// True only when all three values are set. An empty string counts as set.
				return ApiUrl != null &&
					   AppCenterApiKey != null &&
					   DefaultPublicKey != null;
			}
		}

		// A common namespace for properties which are often used.
		const string @namespace = "Selvaro_Mobile_";

		// To store strings which are used often.
		const string apiUrl = @namespace + "apiurl" + "_key";
		/// <summary>
		/// Keys take the form "Selvaro_Mobile_" + name + "_key", e.g.
		/// "Selvaro_Mobile_appcenterapikey_key". Renaming one orphans values already stored.
		/// </summary>
		const string appCenterApiKey = @namespace + "appcenterapikey" + "_key";
		const string defaultPublicKey = @namespace + "defaultpublickey" + "_key";
	}
}

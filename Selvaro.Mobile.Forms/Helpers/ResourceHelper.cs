/*
 * Casts the application resource stored under a key; a missing key leaves null to cast.
 */
using Xamarin.Forms;

namespace Selvaro.Mobile.Forms.Helpers
{
	public static class ResourceHelper
	{
		public static T Get<T>(string resource)
		{
			Application.Current.Resources.TryGetValue(resource, out var value);
			return (T)value;
		}
	}
}

/*
 * Answers platform and form-factor questions from Xamarin.Forms Device and Xamarin.Essentials
 * display info.
 */
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Selvaro.Mobile.Forms.Helpers
{
	public static class DeviceHelper
	{
		public static int Width { get; set; }
		public static int Height { get; set; }

		public static bool IsIos()
		{
			return Xamarin.Forms.Device.RuntimePlatform == Xamarin.Forms.Device.iOS;
		}

		public static bool IsPhone()
		{
			return Xamarin.Forms.Device.Idiom == TargetIdiom.Phone;
		}

		public static bool IsTablet()
		{
			return Xamarin.Forms.Device.Idiom == TargetIdiom.Tablet;
		}

		public static bool IsSmallDevice()
		{
			if (IsIos())
			{
				// On iOS the check uses the Height property, which stays 0 until set, so it
				// reports small until then.
				return Height < 736;
			}

			return DeviceDisplay.MainDisplayInfo.Height < 2000.0;
		}
	}
}

/*
 * Exposes app colors as static fields read once, no later than first use of the class, from
 * Application.Current.Resources, so those resources must be loaded by then; a missing key makes
 * the type initializer throw.
 */
using Xamarin.Forms;

namespace Selvaro.Mobile.Forms.Helpers
{
	public static class Colors
	{
		public static Color Primary = ResourceHelper.Get<Color>("Colors.Primary");
		public static Color Danger = ResourceHelper.Get<Color>("Colors.Danger");
		public static Color Blue = ResourceHelper.Get<Color>("Colors.Blue");
		public static Color Red = ResourceHelper.Get<Color>("Colors.Red");
		public static Color Black = ResourceHelper.Get<Color>("Colors.Black");
		public static Color White = ResourceHelper.Get<Color>("Colors.White");
		public static Color Gray = ResourceHelper.Get<Color>("Colors.Gray");
	}
}

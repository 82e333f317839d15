namespace Xamarin.Forms.Platform
{
	public partial class Resource
	{
		public class Xml
		{
			public static int standalone_badge;
			public static int standalone_badge_gravity_bottom_end;
			public static int standalone_badge_gravity_bottom_start;
			public static int standalone_badge_gravity_top_start;
			/// <summary>
			/// The static constructor sets each field's built-in integer ID before any field is
			/// first read.
			/// </summary>
			static Xml()
			{
				standalone_badge = 2131755008;
				standalone_badge_gravity_bottom_end = 2131755009;
				standalone_badge_gravity_bottom_start = 2131755010;
				standalone_badge_gravity_top_start = 2131755011;
				// Runs after all four assignments, so values the resource ID manager writes are
				// not overwritten by these defaults.
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
		}
	}
}

#pragma warning disable 1591

namespace Xamarin.Forms.Material.Android {
	public partial class Resource {
		
		public partial class Styleable {
			
			private Styleable() {
			}
		}
		
		public class Xml {
			
			public static int standalone_badge = 2131755008;
			
			public static int standalone_badge_gravity_bottom_end = 2131755009;
			
			public static int standalone_badge_gravity_bottom_start = 2131755010;
			
			public static int standalone_badge_gravity_top_start = 2131755011;
			
			static Xml() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Xml() {
			}
		}
	}
}
#pragma warning restore 1591

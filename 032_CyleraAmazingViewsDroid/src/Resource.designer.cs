#pragma warning disable 1591

namespace Cylera.AmazingViews.Droid {
	
	
	/// <summary>All application resource identifiers.</summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public class Resource {
		
		static Resource() {
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		public class Attribute {
			
			static Attribute() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute() {
			}
		}
		
		public class String {
			
			// aapt resource value: 0x7F020000
			public static int app_name = 2130837504;
			
			// aapt resource value: 0x7F020001
			public static int library_name = 2130837505;
			
			static String() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
		}
	}
}
#pragma warning restore 1591

#pragma warning disable 1591

namespace CyleRa.Mobile.NetworkImage.Droid {
	
	/// <summary>
	/// The ids of this library's resources that its code names; the app's build gives the final
	/// values, which UpdateIdValues takes in.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource {
		
		static Resource() {
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		public partial class Id {
			
			public static int network_image_view_current_url = 2131230720;
			
			public static int network_image_view_loading_url = 2131230721;
			
			private Id() {
			}
		}
	}
}
#pragma warning restore 1591

#pragma warning disable 1591

namespace CyleRa.Mobile.AppStyle.Droid {
	
	/// <summary>
	/// The ids of this library's resources that its code names; the app's build gives the final
	/// values, which UpdateIdValues takes in.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource {
		
		static Resource() {
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		public partial class Color {
			
			public static int swipe_refresh_indicator_1 = 2131099648;
			
			public static int swipe_refresh_indicator_2 = 2131099649;
			
			private Color() {
			}
		}
		
		public partial class Id {
			
			public static int bottom_space = 2131230720;
			
			public static int image = 2131230721;
			
			public static int main_action = 2131230722;
			
			public static int message = 2131230723;
			
			public static int title = 2131230724;
			
			private Id() {
			}
		}
		
		public partial class Layout {
			
			public static int fragment_html_dialog = 2131296256;
			
			private Layout() {
			}
		}
		
		public partial class Style {
			
			public static int SolreZoDialogTheme = 2131361792;
			
			private Style() {
			}
		}
	}
}
#pragma warning restore 1591

// Stands in for Xamarin.Essentials' AppActions (home-screen shortcuts; the served 1.8.1 package throws NotImplementedInReferenceAssemblyException on net10.0).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
	public static class AppActions
	{
		// The shortcuts the app has set, as the launcher would list them.
		static List<AppAction> actions = new List<AppAction>();

		public static event EventHandler<AppActionEventArgs> OnAppAction;

		public static Task SetAsync(params AppAction[] actions)
		{
			AppActions.actions = actions?.ToList() ?? new List<AppAction>();
			return Task.CompletedTask;
		}
	}

	public class AppAction
	{
		public AppAction(string id, string title, string subtitle = null, string icon = null)
		{
			Id = id ?? throw new ArgumentNullException(nameof(id));
			Title = title ?? throw new ArgumentNullException(nameof(title));
			Subtitle = subtitle;
			Icon = icon;
		}

		public string Id { get; set; }

		public string Title { get; set; }

		public string Subtitle { get; set; }

		public string Icon { get; set; }
	}

	public class AppActionEventArgs : EventArgs
	{
		public AppActionEventArgs(AppAction appAction)
		{
			AppAction = appAction;
		}

		public AppAction AppAction { get; }
	}
}

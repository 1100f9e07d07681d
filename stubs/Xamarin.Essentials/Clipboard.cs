// Stands in for Xamarin.Essentials' Clipboard (the served 1.8.1 package throws NotImplementedInReferenceAssemblyException on net10.0).
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
	public static class Clipboard
	{
		// The host has no system clipboard: the copied text is kept for the run.
		public static string Text { get; private set; }

		public static Task SetTextAsync(string text)
		{
			Text = text;
			return Task.CompletedTask;
		}
	}
}

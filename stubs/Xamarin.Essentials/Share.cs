// Stands in for Xamarin.Essentials' Share (the served 1.8.1 package throws NotImplementedInReferenceAssemblyException on net10.0).
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
	public class ShareTextRequest
	{
		public string Text { get; set; }

		public string Title { get; set; }

		public string Uri { get; set; }
	}

	public static class Share
	{
		// No share sheet on this host: each request is kept for the run.
		public static readonly List<ShareTextRequest> Requests = new List<ShareTextRequest>();

		public static Task RequestAsync(ShareTextRequest request)
		{
			Requests.Add(request);
			return Task.CompletedTask;
		}
	}
}

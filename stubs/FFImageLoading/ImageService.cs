// Stands in for FFImageLoading (Xamarin.FFImageLoading): ImageService.Instance.LoadUrl(url)
// fetches the URL's bytes over HttpClient, decodes them and hands the bitmap to the ImageView.
using System;
using System.Net.Http;
using Android.Widget;
using FFImageLoading.Work;

namespace FFImageLoading
{
    public partial class ImageService
    {
        static readonly Lazy<ImageService> instance = new Lazy<ImageService>(() => new ImageService());

        public static ImageService Instance => instance.Value;

        /// <summary>The client that fetches the images; a host or test may hand in its own.</summary>
        public HttpClient HttpClient { get; set; } = new HttpClient();

        public TaskParameter LoadUrl(string url)
        {
            return new TaskParameter(this, url);
        }
    }
}

using System;
using System.Threading;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Widget;
using AndroidX.Core.Graphics.Drawable;
using CyleRa.Mobile.ImageService;
using CyleRa.Mobile.NetworkImage.Droid;
using Xunit;

namespace CyleRa.Tests.NetworkImage
{
    [Collection("CompeteLocator")]
    public class NetworkImageViewTests
    {
        private const int Placeholder = 0x7f020001;

        private sealed class AppContext : Context
        {
            public override Resources Resources { get; } = new Resources();
        }

        /// <summary>Answers each load with the photo it holds for the address.</summary>
        private sealed class PhotoService : IBitmapImageService
        {
            public int Loads;
            public IBitmapImageListener Waiting;
            public string WaitingUrl;

            public void LoadImage(string url, IBitmapImageListener listener, float? width = null, float? height = null,
                CancellationToken? cancellationToken = null, int imageCacheExpirationDays = 2)
            {
                Loads++;
                Waiting = listener;
                WaitingUrl = url;
            }
        }

        private static Bitmap Photo()
        {
            var png = new byte[24];
            new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10, 0, 0, 0, 13, (byte)'I', (byte)'H', (byte)'D', (byte)'R', 0, 0, 0, 64, 0, 0, 0, 48 }.CopyTo(png, 0);
            return BitmapFactory.DecodeByteArray(png, 0, png.Length);
        }

        [Fact]
        public void LoadedPhotoReplacesThePlaceholderAndALateAnswerIsDropped()
        {
            var context = new AppContext();
            context.Resources.Put(Placeholder, "placeholder.png");
            var imageView = new ImageView(context);
            var service = new PhotoService();
            var view = new NetworkImageView(imageView, service, Placeholder);

            view.LoadImage("https://img.example/golfer/1.png");
            Assert.Equal(Placeholder, ((ResourceDrawable)imageView.Drawable).ResourceId);
            var firstAnswer = service.Waiting;

            // The same address while it loads is not asked for again; another one is.
            view.LoadImage("https://img.example/golfer/1.png");
            Assert.Equal(1, service.Loads);
            view.LoadImage("https://img.example/golfer/2.png");
            Assert.Equal(2, service.Loads);

            // The first photo comes late: the view now waits for the second and keeps its placeholder.
            Looper.MainLooper.RunPending();
            var placeholder = imageView.Drawable;
            firstAnswer.OnImageAvailable("https://img.example/golfer/1.png", new BitmapDrawable(Photo()));
            Looper.MainLooper.RunPending();
            Assert.Same(placeholder, imageView.Drawable);

            service.Waiting.OnImageAvailable("https://img.example/golfer/2.png", new BitmapDrawable(Photo()));
            Looper.MainLooper.RunPending();
            var shown = (RoundedBitmapDrawable)((TransitionDrawable)imageView.Drawable).Current;
            Assert.True(shown.Circular);
            Assert.Equal(64, shown.Bitmap.Width);
            Assert.False(view.IsImageRelevant("https://img.example/golfer/2.png"));
        }
    }
}

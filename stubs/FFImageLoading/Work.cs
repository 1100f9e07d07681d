// Stands in for FFImageLoading.Work (Xamarin.FFImageLoading): the load request, its result
// information and the scheduled work that Into returns.
using System;
using System.Threading.Tasks;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Widget;

namespace FFImageLoading.Work
{
    public enum LoadingResult
    {
        Disk,
        Internet,
        MemoryCache
    }

    public class ImageInformation
    {
        public string Path { get; internal set; }
        public int OriginalWidth { get; internal set; }
        public int OriginalHeight { get; internal set; }
    }

    public interface IScheduledWork
    {
        bool IsCompleted { get; }
        Task Task { get; }
    }

    public partial class TaskParameter
    {
        readonly ImageService service;
        Action<Exception> onError;
        Action<ImageInformation, LoadingResult> onSuccess;

        internal TaskParameter(ImageService service, string path)
        {
            this.service = service;
            Path = path;
        }

        public string Path { get; }

        public TaskParameter Error(Action<Exception> action)
        {
            onError = action;
            return this;
        }

        public TaskParameter Success(Action<ImageInformation, LoadingResult> action)
        {
            onSuccess = action;
            return this;
        }

        public IScheduledWork Into(ImageView imageView)
        {
            service.Begin(imageView, this);
            return new ScheduledWork(LoadIntoAsync(imageView));
        }

        async Task LoadIntoAsync(ImageView imageView)
        {
            var looper = Looper.MainLooper;
            Bitmap bitmap;
            try
            {
                if (string.IsNullOrEmpty(Path))
                    throw new ArgumentException("No image path");
                var bytes = await service.HttpClient.GetByteArrayAsync(Path).ConfigureAwait(false);
                bitmap = BitmapFactory.DecodeByteArray(bytes, 0, bytes.Length);
                if (bitmap == null)
                    throw new InvalidOperationException("Image could not be decoded: " + Path);
            }
            catch (Exception ex)
            {
                Post(looper, () => onError?.Invoke(ex));
                return;
            }

            Post(looper, () =>
            {
                if (!service.IsCurrent(imageView, this))
                    return;
                imageView.SetImageDrawable(new BitmapDrawable(bitmap));
                onSuccess?.Invoke(new ImageInformation { Path = Path, OriginalWidth = bitmap.Width, OriginalHeight = bitmap.Height }, LoadingResult.Internet);
            });
        }

        static void Post(Looper looper, Action action)
        {
            if (looper != null)
                new Handler(looper).Post(action);
            else
                action();
        }

        sealed class ScheduledWork : IScheduledWork
        {
            public ScheduledWork(Task task) { Task = task; }
            public Task Task { get; }
            public bool IsCompleted => Task.IsCompleted;
        }
    }
}

/*
 * Activity base that runs a pick-then-crop flow for a profile image and hands the outcome to
 * visible fragments. A picker result takes the first chosen image's path, turns it into a file URI
 * and starts a square crop that writes to a fixed cache file. The crop result is read back as a
 * bitmap and passed, with its URI, to each visible fragment implementing IAndroidImageLoader.
 * Failures in either step, including errors reported by the crop library, reach the same fragments
 * through OnImageError. Helpers also downscale large files on decode and save a rotation-corrected
 * JPEG copy.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Android.Content;
using Android.Graphics;
using Android.Media;
using Android.Net;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Com.Nguyenhoanglam.Imagepicker.UI.Imagepicker;
using AndroidX.Fragment.App;
using Android;
using System.Linq;
using AndroidX.AppCompat.App;
using Java.Lang;
using Com.Pellavex.Ucrop;
using Size = System.Drawing.Size;

namespace CyleRa.Social.Droid.ProfileScreen
{
    [Android.App.Activity(Label = "BaseImageLoaderActivity")]
    public class BaseImageLoaderActivity :
        AppCompatActivity
    {
        /// <summary>
        /// The crop output and the rotation-corrected copy share this name, so each new image
        /// replaces the previous one in the cache directory.
        /// </summary>
        public const string destinationFileName = "GnTempCroppedImage.jpg";

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Android.App.Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            // A result needs both an Ok code and data; the request code then selects picking or
            // cropping. An Ok result with any other request code is ignored.
            if ((int) resultCode == (int) Android.App.Result.Ok && data != null) //Picture Selected
            {
                if (requestCode == ImagePicker.RequestCode)
                {
                    OnImagesSelected(data);
                    return;
                }

                if (requestCode == UCrop.RequestCrop)
                {
                    OnImageCropped(data);
                    return;
                }
            }
            else if (resultCode.ToString().Equals(UCrop.ResultError.ToString()))
            {
                HandleCropError(data);
            }
        }

        protected virtual void OnImageCropped(Intent data)
        {
            try
            {
                // Any exception while reading or decoding the crop output goes to HandleError
                // instead of escaping the result callback.
                var fragments = GetVisibleFragments();
                var path = UCrop.GetOutput(data);
                var bitmap = MediaStore.Images.Media.GetBitmap(ContentResolver, path);
                foreach (var fragment in fragments)
                {
                    fragment.OnImageSelected(path, bitmap);
                }
            }
            catch (System.Exception e)
            {
                HandleError(e);
            }
        }

        protected virtual void OnImagesSelected(Intent data)
        {
            try
            {
                // Only the first picked image is used. A missing or empty list gives a null path,
                // which GetUri turns into null, producing the "Cannot retrieve image" error.
                var images = data.GetParcelableArrayListExtra("ImagePickerImages");
                var filePath = images != null && images.Count > 0 ? (images[0] as Com.Nguyenhoanglam.Imagepicker.Model.Image)?.Path : null;
                var url = GetUri(filePath);
                if (url != null)
                {
                    StartCropActivity(url);
                }
                else
                {
                    HandleError("Cannot retrieve image");
                }
            }
            catch (System.Exception e)
            {
                HandleError(e);
            }
        }

        /// <summary>
        /// Decodes in two passes. The first pass, with InJustDecodeBounds, reads only the
        /// dimensions. ScaleImage caps them at 1000 pixels on the longer side, and the second pass
        /// decodes with the power-of-two sample size computed for that target.
        /// </summary>
        public virtual Bitmap DecodeFile(string path)
        {
            BitmapFactory.Options options = new BitmapFactory.Options();
            options.InJustDecodeBounds = true;

            BitmapFactory.DecodeFile(path, options);

            var size = ScaleImage(options.OutWidth, options.OutHeight);

            options.InSampleSize = CalculateInSampleSize(options, size.Width, size.Height);
            options.InJustDecodeBounds = false;
            return BitmapFactory.DecodeFile(path, options);
        }

        /// <summary>
        /// Doubles the sample size while both halved dimensions, divided by it, stay at or above
        /// the target. Example: 4000x3000 with a 1000x750 target has halves 2000x1500. With size 1,
        /// 2000 and 1500 pass, giving 2; with 2, 1000 and 750 pass, giving 4; with 4, 500 fails.
        /// The result is 4, which decodes to 1000x750. An image already within the target gets 1.
        /// </summary>
        public virtual int CalculateInSampleSize(BitmapFactory.Options options, int reqWidth, int reqHeight)
        {
            int height = options.OutHeight;
            int width = options.OutWidth;
            int inSampleSize = 1;

            if (height > reqHeight || width > reqWidth)
            {
                int halfHeight = height / 2;
                int halfWidth = width / 2;

                while ((halfHeight / inSampleSize) >= reqHeight && (halfWidth / inSampleSize) >= reqWidth)
                {
                    inSampleSize *= 2;
                }
            }

            return inSampleSize;
        }

        /// <summary>
        /// Fits the size within 1000 pixels on the longer side while keeping the aspect ratio; a
        /// size within 1000 on both sides is returned unchanged. Example: 4000x3000 gives ratios
        /// 0.25 and 1; the minimum, 0.25, yields 1000x750. A square 2000x2000 takes the else branch
        /// and becomes 1000x1000.
        /// </summary>
        public Size ScaleImage(int w, int h)
        {
            const int prefferedSize = 1000;

            var width = w;
            var height = h;
            if (w > prefferedSize || h > prefferedSize)
            {
                if (w > h)
                {
                    width = prefferedSize;
                    height = h;
                }
                else
                {
                    height = prefferedSize;
                    width = w;
                }

                var newWidthRatio = (float) width / ((float) w);
                var newHeightRatio = (float) height / ((float) h);

                var resizeScale = System.Math.Min(newWidthRatio, newHeightRatio);

                width = (int) (((float) w) * resizeScale);
                height = (int) (((float) h) * resizeScale);
            }

            return new Size
            {
                Width = width,
                Height = height
            };
        }

        /// <summary>
        /// Reads the EXIF orientation of the file behind the URI and rotates the downscaled bitmap
        /// by 90, 180 or 270 degrees to match, or by 0 for any other value. It saves the result as
        /// the cached JPEG copy and returns a URI to that copy. A null URI is returned unchanged.
        /// </summary>
        protected virtual Uri CorrectImageRotationAngle(Uri uri)
        {
            if (uri != null)
            {
                var path = uri.Path;
                var exif = new ExifInterface(path);
                var rotation = exif.GetAttribute(ExifInterface.TagOrientation);

                // The EXIF tag is read as text, which Enum.Parse maps onto the orientation values.
                var rotationEnum = (Android.Media.Orientation)System.Enum.Parse(typeof(Android.Media.Orientation), rotation);
                var rotationInDegrees = 0;
                switch (rotationEnum)
                {
                    case Android.Media.Orientation.Rotate90:
                    {
                        rotationInDegrees = 90;
                        break;
                    }

                    case Android.Media.Orientation.Rotate180:
                    {
                        rotationInDegrees = 180;
                        break;
                    }

                    case Android.Media.Orientation.Rotate270:
                    {
                        rotationInDegrees = 270;
                        break;
                    }
                }

                var matrix = new Matrix();
                matrix.PostRotate(rotationInDegrees);

                var bitmap = DecodeFile(path);
                bitmap = Bitmap.CreateBitmap(bitmap, 0, 0, bitmap.Width, bitmap.Height, matrix, true);
                var destPath = SaveCorrectedCopyImage(bitmap);
                uri = GetUri(destPath);
            }

            return uri;
        }

        protected string SaveCorrectedCopyImage(Bitmap bitmap)
        {
            // The old file is deleted first because FileMode.CreateNew throws if the file already
            // exists.
            var dest = new Java.IO.File(this.CacheDir, destinationFileName);
            dest.Delete();
            var path = dest.AbsolutePath;
            using (var destFile = new System.IO.FileStream(path, System.IO.FileMode.CreateNew))
            {
                bitmap.Compress(Bitmap.CompressFormat.Jpeg, 100, destFile);
            }

            return path;
        }

        protected virtual void HandleCropError(Intent result)
        {
            // Falls back to a generic message when the crop library reports no error, or an error
            // without text.
            var cropError = UCrop.GetError(result);
            if (cropError?.Message != null)
            {
                HandleError(cropError.Message);
            }
            else
            {
                HandleError("Unexpected Error");
            }
        }

        /// <summary>
        /// Returns a file URI only for a non-blank path naming an existing file. The text is parsed
        /// as a URI first, so a plain path and a file URI both resolve to the same file.
        /// </summary>
        protected virtual Uri GetUri(string path)
        {
            if (!string.IsNullOrWhiteSpace(path))
            {
                path = path.Trim();
                var uri = Uri.Parse(path);
                var file = new Java.IO.File(uri.Path);
                if (file != null && file.Exists())
                {
                    return Uri.FromFile(file);
                }
            }

            return null;
        }

        /// <summary>
        /// Message-only errors are wrapped in an exception, so fragments always receive one error
        /// type.
        /// </summary>
        protected virtual void HandleError(string message) => HandleError(new System.Exception(message));

        protected virtual void HandleError(System.Exception ex)
        {
            var fragments = GetVisibleFragments();
            foreach (var fragment in fragments)
            {
                fragment.OnImageError(ex);
            }
        }

        protected virtual void StartCropActivity(Uri uri)
        {
            // The crop writes to the same cache file name that the rotation helper uses.
            var dest = Uri.FromFile(new Java.IO.File(this.CacheDir, destinationFileName));

            var uCrop = UCrop.Of(uri, dest);
            uCrop = AddConfig(uCrop);
            uCrop.Start(this);
        }

        protected virtual UCrop AddConfig(UCrop uCrop)
        {
            // Forces a 1:1 crop with a circular dimmed overlay and JPEG output.
            uCrop = uCrop.WithAspectRatio(1, 1);
            var options = new UCrop.Options();
            options.SetCompressionFormat(Bitmap.CompressFormat.Jpeg);
            options.SetCircleDimmedLayer(true);
            uCrop.WithOptions(options);
            return uCrop;
        }

        /// <summary>
        /// Returns only fragments that are visible and implement IAndroidImageLoader. It returns an
        /// empty list instead of null when there is no fragment manager or nothing matches, so
        /// callers can loop without checks.
        /// </summary>
        public virtual IList<IAndroidImageLoader> GetVisibleFragments()
        {
            var fragments = this.SupportFragmentManager?
                .Fragments?
                .Where(f => f.IsVisible && f is IAndroidImageLoader)
                .ToList()
                .Select(f => f as IAndroidImageLoader)
                .ToList();
            return fragments?.Count > 0 ? fragments : new List<IAndroidImageLoader>();
        }
    }
}

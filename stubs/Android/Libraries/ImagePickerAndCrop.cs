// Stand-in for the Android libraries that the social screens (079) bind: the image picker
// (Com.Nguyenhoanglam.Imagepicker: a builder for the picker screen and its picked images), the
// crop screen (Com.Pellavex.Ucrop: the crop request, its output and error), and Google's
// FlexboxLayout (a wrapping row of views). The picker and crop screens are device screens: the
// host answers them through the activity's OnActivityResult with an Intent carrying what was
// picked. Parcelable extras of Intent and Bundle come with them. Only the members that the
// project's files call.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Com.Nguyenhoanglam.Imagepicker.Model
{
    /// <summary>A picked image: its file path.</summary>
    [Register ("com/nguyenhoanglam/imagepicker/model/Image", DoNotGenerateAcw = true)]
    public partial class Image : Java.Lang.Object, IParcelable
    {
        public Image (long id, string name, string path)
        {
            Id = id;
            Name = name;
            Path = path;
        }

        public long Id { get; private set; }
        public string Name { get; private set; }
        public string Path { get; private set; }

        public int DescribeContents () { return 0; }
        public void WriteToParcel (Parcel dest, ParcelableWriteFlags flags) { }
    }
}

namespace Com.Nguyenhoanglam.Imagepicker.UI.Imagepicker
{
    /// <summary>The picker's settings; Start opens the picker screen (request code 100).</summary>
    [Register ("com/nguyenhoanglam/imagepicker/ui/imagepicker/ImagePicker", DoNotGenerateAcw = true)]
    public partial class ImagePicker : Java.Lang.Object
    {
        public const int RequestCode = 100;
        public const string ExtraSelectedImages = "ImagePickerImages";

        ImagePicker (Activity activity)
        {
            Activity = activity;
        }

        public static ImagePicker With (Activity activity)
        {
            return new ImagePicker (activity);
        }

        public Activity Activity { get; private set; }
        public string ToolbarColor { get; private set; }
        public string StatusBarColor { get; private set; }
        public string ToolbarTextColor { get; private set; }
        public string ToolbarIconColor { get; private set; }
        public string ProgressBarColor { get; private set; }
        public string BackgroundColor { get; private set; }
        public bool MultipleMode { get; private set; }
        public bool FolderMode { get; private set; }
        public bool ShowCamera { get; private set; }
        public string FolderTitle { get; private set; }
        public string ImageTitle { get; private set; }
        public string DoneTitle { get; private set; }
        public int MaxSize { get; private set; }
        public string SavePath { get; private set; }

        /// <summary>True once the picker screen was asked for.</summary>
        public bool Started { get; private set; }

        public ImagePicker SetToolbarColor (string color) { ToolbarColor = color; return this; }
        public ImagePicker SetStatusBarColor (string color) { StatusBarColor = color; return this; }
        public ImagePicker SetToolbarTextColor (string color) { ToolbarTextColor = color; return this; }
        public ImagePicker SetToolbarIconColor (string color) { ToolbarIconColor = color; return this; }
        public ImagePicker SetProgressBarColor (string color) { ProgressBarColor = color; return this; }
        public ImagePicker SetBackgroundColor (string color) { BackgroundColor = color; return this; }
        public ImagePicker SetMultipleMode (bool multipleMode) { MultipleMode = multipleMode; return this; }
        public ImagePicker SetFolderMode (bool folderMode) { FolderMode = folderMode; return this; }
        public ImagePicker SetShowCamera (bool showCamera) { ShowCamera = showCamera; return this; }
        public ImagePicker SetFolderTitle (string title) { FolderTitle = title; return this; }
        public ImagePicker SetImageTitle (string title) { ImageTitle = title; return this; }
        public ImagePicker SetDoneTitle (string title) { DoneTitle = title; return this; }
        public ImagePicker SetMaxSize (int maxSize) { MaxSize = maxSize; return this; }
        public ImagePicker SetSavePath (string path) { SavePath = path; return this; }

        public void Start ()
        {
            Started = true;
        }
    }
}

namespace Com.Pellavex.Ucrop
{
    /// <summary>A crop request from a source image to a destination file (request code 69).</summary>
    [Register ("com/pellavex/ucrop/UCrop", DoNotGenerateAcw = true)]
    public sealed partial class UCrop : Java.Lang.Object
    {
        public const int RequestCrop = 69;
        public const int ResultError = 96;
        public const string ExtraOutputUri = "OutputUri";
        public const string ExtraError = "Error";

        UCrop (Android.Net.Uri source, Android.Net.Uri destination)
        {
            Source = source;
            Destination = destination;
        }

        public static UCrop Of (Android.Net.Uri source, Android.Net.Uri destination)
        {
            return new UCrop (source, destination);
        }

        public Android.Net.Uri Source { get; private set; }
        public Android.Net.Uri Destination { get; private set; }
        public float AspectRatioX { get; private set; }
        public float AspectRatioY { get; private set; }
        public Options CropOptions { get; private set; }

        /// <summary>The activity the crop screen was asked for, null before Start.</summary>
        public Activity StartedFrom { get; private set; }

        public UCrop WithAspectRatio (float x, float y)
        {
            AspectRatioX = x;
            AspectRatioY = y;
            return this;
        }

        public UCrop WithOptions (Options options)
        {
            CropOptions = options;
            return this;
        }

        public void Start (Activity activity)
        {
            StartedFrom = activity;
        }

        /// <summary>The cropped image's URI in the result, null when there is none.</summary>
        public static Android.Net.Uri GetOutput (Intent intent)
        {
            return intent?.GetParcelableExtra (ExtraOutputUri) as Android.Net.Uri;
        }

        /// <summary>The error the crop screen reported, null when there is none.</summary>
        public static Java.Lang.Throwable GetError (Intent result)
        {
            return result?.Extras?.GetThrowable (ExtraError);
        }

        [Register ("com/pellavex/ucrop/UCrop$Options", DoNotGenerateAcw = true)]
        public sealed partial class Options : Java.Lang.Object
        {
            public Android.Graphics.Bitmap.CompressFormat CompressionFormat { get; private set; }
            public bool CircleDimmedLayer { get; private set; }

            public void SetCompressionFormat (Android.Graphics.Bitmap.CompressFormat format)
            {
                CompressionFormat = format;
            }

            public void SetCircleDimmedLayer (bool isCircle)
            {
                CircleDimmedLayer = isCircle;
            }
        }
    }
}

namespace Com.Google.Android.Flexbox
{
    public static partial class FlexWrap
    {
        public const int Nowrap = 0;
        public const int Wrap = 1;
        public const int WrapReverse = 2;
    }

    public static partial class AlignItems
    {
        public const int FlexStart = 0;
        public const int FlexEnd = 1;
        public const int Center = 2;
        public const int Baseline = 3;
        public const int Stretch = 4;
    }

    public static partial class AlignContent
    {
        public const int FlexStart = 0;
        public const int FlexEnd = 1;
        public const int Center = 2;
        public const int SpaceBetween = 3;
        public const int SpaceAround = 4;
        public const int Stretch = 5;
    }

    /// <summary>Lays its children out in lines that wrap; here it keeps the settings and children.</summary>
    [Register ("com/google/android/flexbox/FlexboxLayout", DoNotGenerateAcw = true)]
    public partial class FlexboxLayout : ViewGroup
    {
        public FlexboxLayout (Context context) : base (context)
        {
        }

        public FlexboxLayout (Context context, IAttributeSet attrs) : base (context, attrs)
        {
        }

        public FlexboxLayout (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr)
        {
        }

        protected FlexboxLayout (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        public virtual int FlexWrap { get; set; }
        public virtual int AlignItems { get; set; }
        public virtual int AlignContent { get; set; }
    }
}

namespace Android.OS
{
    public sealed partial class Bundle
    {
        public void PutParcelable (string key, IParcelable value) { values [key] = value; }
        public Java.Lang.Object GetParcelable (string key) { return Get<IParcelable> (key, null) as Java.Lang.Object; }
        public void PutParcelableArrayList (string key, IList<IParcelable> value) { values [key] = value; }
        public IList<IParcelable> GetParcelableArrayList (string key) { return Get<IList<IParcelable>> (key, null); }
        public void PutThrowable (string key, Java.Lang.Throwable value) { values [key] = value; }
        public Java.Lang.Throwable GetThrowable (string key) { return Get<Java.Lang.Throwable> (key, null); }
    }
}

namespace Android.Content
{
    public partial class Intent
    {
        Bundle EnsureExtras ()
        {
            return Extras ?? (Extras = new Bundle ());
        }

        public virtual Intent PutExtra (string name, IParcelable value)
        {
            EnsureExtras ().PutParcelable (name, value);
            return this;
        }

        public virtual Intent PutParcelableArrayListExtra (string name, IList<IParcelable> value)
        {
            EnsureExtras ().PutParcelableArrayList (name, value);
            return this;
        }

        public virtual Java.Lang.Object GetParcelableExtra (string name)
        {
            return Extras?.GetParcelable (name);
        }

        public virtual IList<IParcelable> GetParcelableArrayListExtra (string name)
        {
            return Extras?.GetParcelableArrayList (name);
        }
    }
}

// Stand-in for Mono.Android's Android.Content.Res.Resources and the framework's own resource ids
// (Android.Resource). Resources hold values by id: the framework's values are set here, an app's
// are put in when its resources are loaded. Asking for an id that holds no value throws, as on a
// device.
using System;
using System.Collections.Generic;
using Android.Runtime;
using Android.Util;

namespace Android.Content.Res
{
    [Register ("android/content/res/Resources", DoNotGenerateAcw = true)]
    public partial class Resources : Java.Lang.Object
    {
        readonly Dictionary<int, object> values = new Dictionary<int, object> ();

        public Resources ()
        {
            DisplayMetrics = new DisplayMetrics ();
        }

        protected Resources (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        /// <summary>The framework's resources (those of Android.Resource).</summary>
        public static Resources System { get; } = CreateSystem ();

        static Resources CreateSystem ()
        {
            var res = new Resources ();
            res.Put (Android.Resource.Integer.ConfigShortAnimTime, 200);
            res.Put (Android.Resource.Integer.ConfigMediumAnimTime, 400);
            res.Put (Android.Resource.Integer.ConfigLongAnimTime, 500);
            res.Put (Android.Resource.String.Ok, "OK");
            res.Put (Android.Resource.String.Cancel, "Cancel");
            res.Put (Android.Resource.Color.White, unchecked ((int) 0xFFFFFFFF));
            res.Put (Android.Resource.Color.Black, unchecked ((int) 0xFF000000));
            res.Put (Android.Resource.Color.Transparent, 0);
            return res;
        }

        public virtual DisplayMetrics DisplayMetrics { get; private set; }

        /// <summary>Sets the value that an id holds.</summary>
        public void Put (int id, object value)
        {
            values [id] = value;
        }

        T Get<T> (int id)
        {
            object value;
            if (values.TryGetValue (id, out value) || (this != System && System.values.TryGetValue (id, out value)))
                return typeof (T) == typeof (object) ? (T) value : (T) Convert.ChangeType (value, typeof (T), global::System.Globalization.CultureInfo.InvariantCulture);
            throw new NotFoundException ("Resource ID #0x" + id.ToString ("x"));
        }

        public virtual int GetInteger (int id) { return Get<int> (id); }

        /// <summary>The drawable resource under id (its value names the drawable's file).</summary>
        public virtual Android.Graphics.Drawables.Drawable GetDrawable (int id)
        {
            Get<object> (id);
            return new Android.Graphics.Drawables.ResourceDrawable (id);
        }

        public virtual string GetString (int id) { return Get<string> (id); }

        /// <summary>A colour as ARGB.</summary>
        public virtual int GetColor (int id) { return Get<int> (id); }

        /// <summary>A dimension in pixels.</summary>
        public virtual float GetDimension (int id) { return Get<float> (id); }

        public virtual int GetDimensionPixelSize (int id)
        {
            var px = GetDimension (id);
            var size = (int) (px + 0.5f);
            return size != 0 ? size : (px == 0 ? 0 : (px > 0 ? 1 : -1));
        }

        [Register ("android/content/res/Resources$NotFoundException", DoNotGenerateAcw = true)]
        public partial class NotFoundException : Java.Lang.RuntimeException
        {
            public NotFoundException (string name) : base (name)
            {
            }
        }
    }
}

namespace Android
{
    /// <summary>The framework's resource ids (android.R) that the project names.</summary>
    public sealed partial class Resource
    {
        public static partial class Integer
        {
            public const int ConfigShortAnimTime = 0x010e0000;
            public const int ConfigMediumAnimTime = 0x010e0001;
            public const int ConfigLongAnimTime = 0x010e0002;
        }

        public static partial class Layout
        {
            public const int SimpleSpinnerItem = 0x01090008;
            public const int SimpleSpinnerDropDownItem = 0x01090009;
        }
    }
}

namespace Android.Util
{
    [Register ("android/util/DisplayMetrics", DoNotGenerateAcw = true)]
    public partial class DisplayMetrics : Java.Lang.Object
    {
        public float Density { get; set; } = 1f;
        public float ScaledDensity { get; set; } = 1f;
        public float Xdpi { get; set; } = 160f;
        public int WidthPixels { get; set; } = 1080;
        public int HeightPixels { get; set; } = 1920;
    }

    public enum ComplexUnitType
    {
        Px = 0,
        Dip = 1,
        Sp = 2,
        Pt = 3,
        In = 4,
        Mm = 5,
    }

    [Register ("android/util/TypedValue", DoNotGenerateAcw = true)]
    public partial class TypedValue : Java.Lang.Object
    {
        public static float ApplyDimension (ComplexUnitType unit, float value, DisplayMetrics metrics)
        {
            switch (unit) {
            case ComplexUnitType.Px: return value;
            case ComplexUnitType.Dip: return value * metrics.Density;
            case ComplexUnitType.Sp: return value * metrics.ScaledDensity;
            case ComplexUnitType.Pt: return value * metrics.Xdpi * (1.0f / 72);
            case ComplexUnitType.In: return value * metrics.Xdpi;
            case ComplexUnitType.Mm: return value * metrics.Xdpi * (1.0f / 25.4f);
            }
            return 0;
        }
    }

    [Flags]
    public enum Base64Flags
    {
        Default = 0,
        NoPadding = 1,
        NoWrap = 2,
        Crlf = 4,
        UrlSafe = 8,
    }

    [Register ("android/util/Base64", DoNotGenerateAcw = true)]
    public partial class Base64 : Java.Lang.Object
    {
        public static string EncodeToString (byte[] input, Base64Flags flags)
        {
            var text = Convert.ToBase64String (input);
            if ((flags & Base64Flags.NoPadding) != 0)
                text = text.TrimEnd ('=');
            if ((flags & Base64Flags.UrlSafe) != 0)
                text = text.Replace ('+', '-').Replace ('/', '_');
            if ((flags & Base64Flags.NoWrap) == 0) {
                var lines = new global::System.Text.StringBuilder ();
                for (int i = 0; i < text.Length; i += 76)
                    lines.Append (text, i, Math.Min (76, text.Length - i)).Append ((flags & Base64Flags.Crlf) != 0 ? "\r\n" : "\n");
                text = lines.ToString ();
            }
            return text;
        }
    }
}

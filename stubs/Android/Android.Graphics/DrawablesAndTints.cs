// Stands in for the Android graphics members that the course-play screens use: the named colours,
// drawable tints, layer drawables (layers found by id) and vector drawables, colour alpha sums,
// the text view's buffer types and compound drawable tint, the progress bar's tint, an image
// view's colour filter, matrix translate and scale, bitmap drawing on a canvas, the window's navigation bar colour, the animator's start delay,
// Java reflection's accessible flag, Integer.toHexString and the fragment's layout inflater.
// Drawables keep what they are given; nothing is drawn. Only the members the project's files call.
using System;
using System.Collections.Generic;
using Android.Content.Res;
using Android.Runtime;

namespace Android.Graphics
{
    public partial struct Color
    {
        public static Color LightGray { get { return new Color (unchecked ((int) 0xFFD3D3D3)); } }
        public static Color Silver { get { return new Color (unchecked ((int) 0xFFC0C0C0)); } }
        public static Color DarkRed { get { return new Color (unchecked ((int) 0xFF8B0000)); } }
    }
}

namespace Android.Graphics.Drawables
{
    public abstract partial class Drawable
    {
        public ColorStateList TintList { get; private set; }

        public virtual void SetTintList (ColorStateList tint)
        {
            TintList = tint;
        }

        public void SetBounds (int left, int top, int right, int bottom)
        {
            Bounds = new Rect (left, top, right, bottom);
        }

        public virtual void Draw (Canvas canvas)
        {
        }
    }

    /// <summary>Drawables stacked in layers; a layer is found by the id it was given.</summary>
    [Register ("android/graphics/drawable/LayerDrawable", DoNotGenerateAcw = true)]
    public partial class LayerDrawable : Drawable
    {
        readonly Drawable[] layers;
        readonly int[] ids;

        public LayerDrawable (Drawable[] layers)
        {
            this.layers = layers;
            ids = new int[layers.Length];
        }

        public int NumberOfLayers => layers.Length;

        public virtual void SetId (int index, int id)
        {
            ids [index] = id;
        }

        public virtual Drawable FindDrawableByLayerId (int id)
        {
            for (int i = 0; i < layers.Length; i++)
                if (ids [i] == id)
                    return layers [i];
            return null;
        }

        public override void Draw (Canvas canvas)
        {
            foreach (var layer in layers)
                layer?.Draw (canvas);
        }
    }

    [Register ("android/graphics/drawable/VectorDrawable", DoNotGenerateAcw = true)]
    public partial class VectorDrawable : Drawable
    {
        public VectorDrawable ()
        {
        }
    }
}

namespace Android.Graphics
{
    public partial class Matrix
    {
        public float TranslateX { get; private set; }
        public float TranslateY { get; private set; }
        public float ScaleX { get; private set; } = 1f;
        public float ScaleY { get; private set; } = 1f;

        public bool PostTranslate (float dx, float dy)
        {
            TranslateX += dx;
            TranslateY += dy;
            return true;
        }

        /// <summary>Scales before what the matrix already holds: the translation stays as it is.</summary>
        public bool PreScale (float sx, float sy)
        {
            ScaleX *= sx;
            ScaleY *= sy;
            return true;
        }
    }

    public partial class Paint
    {
        public bool FilterBitmap { get; set; }
    }

    public partial class Canvas
    {
        public virtual void DrawBitmap (Bitmap bitmap, Matrix matrix, Paint paint)
        {
        }
    }
}

namespace AndroidX.Core.Graphics
{
    public static partial class ColorUtils
    {
        /// <summary>The colour with its alpha byte replaced (0 to 255).</summary>
        public static int SetAlphaComponent (int color, int alpha)
        {
            return (color & 0x00ffffff) | (alpha << 24);
        }
    }
}

namespace Android.Widget
{
    public partial class TextView
    {
        public enum BufferType
        {
            Normal = 0,
            Spannable = 1,
            Editable = 2,
        }

        public ColorStateList CompoundDrawableTintList { get; set; }

        public void SetText (Java.Lang.ICharSequence text, BufferType type)
        {
            SetText (text);
        }
    }

    public partial class ProgressBar
    {
        public virtual ColorStateList IndeterminateTintList { get; set; }
    }

    public partial class ImageView
    {
        public Android.Graphics.Color? ColorFilterColor { get; private set; }

        public void SetColorFilter (Android.Graphics.Color color)
        {
            ColorFilterColor = color;
        }
    }
}

namespace Android.Views
{
    public partial class Window
    {
        public Android.Graphics.Color NavigationBarColor { get; private set; }

        public virtual void SetNavigationBarColor (Android.Graphics.Color color) => NavigationBarColor = color;
    }
}

namespace Android.Animation
{
    public partial class ValueAnimator
    {
        public virtual long StartDelay { get; set; }
    }
}

namespace Java.Lang.Reflect
{
    public sealed partial class Method
    {
        public bool Accessible { get; set; }
    }
}

namespace Java.Lang
{
    public sealed partial class Integer
    {
        /// <summary>The int as unsigned hexadecimal, lower case, no leading zeros: -1 gives "ffffffff".</summary>
        public static string ToHexString (int i) => i.ToString ("x");
    }
}

namespace AndroidX.Fragment.App
{
    public partial class Fragment
    {
        public Android.Views.LayoutInflater LayoutInflater => Android.Views.LayoutInflater.From (Context);
    }
}

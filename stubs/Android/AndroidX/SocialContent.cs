// Stand-in for the Mono.Android, AndroidX and Material members that the social screens (079) use
// for content, resources and lists: Context's colours, colour state lists and drawables; Bundle
// floats; the chooser intent; an options menu rebuild; a fragment's child fragments, started
// activities, state-loss commit and dismissal; the dialog window; colour drawables; weighted
// LinearLayout parameters; input filters; spannable text builders and colour spans; the AppCompat
// alert dialog; RecyclerView item animators, adapter swaps and item notifications;
// ThumbnailUtils; bitmap crops and scaling; the framework's Android.Resource ids. Only the members
// that the project's files call; nothing is drawn.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.Content
{
    public abstract partial class Context
    {
        public Color GetColor (int id)
        {
            return new Color (Resources.GetColor (id));
        }

        public ColorStateList GetColorStateList (int id)
        {
            return ColorStateList.ValueOf (GetColor (id));
        }

        public Drawable GetDrawable (int id)
        {
            return Resources.GetDrawable (id);
        }
    }

    public partial class Intent
    {
        public const string ActionChooser = "android.intent.action.CHOOSER";
        public const string ExtraIntent = "android.intent.extra.INTENT";
        public const string ExtraTitle = "android.intent.extra.TITLE";

        /// <summary>An intent that asks the user to pick the app for the target.</summary>
        public static Intent CreateChooser (Intent target, string title)
        {
            var chooser = new Intent (ActionChooser);
            chooser.PutExtra (ExtraIntent, target);
            chooser.PutExtra (ExtraTitle, title);
            return chooser;
        }
    }
}

namespace Android.OS
{
    public sealed partial class Bundle
    {
        public void PutFloat (string key, float value) { values [key] = value; }
        public float GetFloat (string key) { return Get (key, 0f); }
        public float GetFloat (string key, float defaultValue) { return Get (key, defaultValue); }
    }
}

namespace Android.App
{
    public partial class Activity
    {
        /// <summary>How many times the options menu was asked to be built again.</summary>
        public int OptionsMenuInvalidatedCount { get; private set; }

        public virtual void InvalidateOptionsMenu ()
        {
            OptionsMenuInvalidatedCount++;
        }
    }

    public partial class Dialog
    {
        public virtual Android.Views.Window Window { get; } = new Android.Views.Window ();

        public bool CanceledOnTouchOutside { get; private set; }

        public virtual void SetCanceledOnTouchOutside (bool cancel)
        {
            CanceledOnTouchOutside = cancel;
        }
    }
}

namespace Android.Views
{
    [Register ("android/view/Window", DoNotGenerateAcw = true)]
    public partial class Window : Java.Lang.Object
    {
        public Drawable BackgroundDrawable { get; private set; }

        public virtual void SetBackgroundDrawable (Drawable drawable)
        {
            BackgroundDrawable = drawable;
        }
    }

    public partial class View
    {
        public virtual bool Selected { get; set; }
    }
}

namespace Android.Graphics.Drawables
{
    [Register ("android/graphics/drawable/ColorDrawable", DoNotGenerateAcw = true)]
    public partial class ColorDrawable : Drawable
    {
        public ColorDrawable (Color color)
        {
            Color = color;
        }

        public Color Color { get; private set; }
    }
}

namespace Android.Graphics
{
    public sealed partial class Bitmap
    {
        /// <summary>The area of the source as a new bitmap (the whole source keeps its bytes).</summary>
        public static Bitmap CreateBitmap (Bitmap source, int x, int y, int width, int height)
        {
            return CreateBitmap (source, x, y, width, height, null, false);
        }

        /// <summary>The source at another size; its bytes are not scaled here, so none carry over.</summary>
        public static Bitmap CreateScaledBitmap (Bitmap src, int dstWidth, int dstHeight, bool filter)
        {
            return new Bitmap (dstWidth, dstHeight, dstWidth == src.Width && dstHeight == src.Height ? src.data : null);
        }
    }
}

namespace Android.Media
{
    [Flags]
    public enum ThumnailExtractOptions
    {
        None = 0,
        RecycleInput = 2,
    }

    [Register ("android/media/ThumbnailUtils", DoNotGenerateAcw = true)]
    public partial class ThumbnailUtils : Java.Lang.Object
    {
        /// <summary>
        /// The source scaled so it covers width x height, then its centre cut to that size; with
        /// RecycleInput the source is recycled.
        /// </summary>
        public static Bitmap ExtractThumbnail (Bitmap source, int width, int height, ThumnailExtractOptions options)
        {
            if (source == null)
                return null;
            var scale = Math.Max ((float) width / source.Width, (float) height / source.Height);
            var scaled = Bitmap.CreateScaledBitmap (source, (int) Math.Round (source.Width * scale), (int) Math.Round (source.Height * scale), true);
            var thumbnail = Bitmap.CreateBitmap (scaled, (scaled.Width - width) / 2, (scaled.Height - height) / 2, width, height);
            if ((options & ThumnailExtractOptions.RecycleInput) != 0 && thumbnail != source)
                source.Recycle ();
            return thumbnail;
        }
    }
}

namespace Android.Text
{
    [Register ("android/text/InputFilter", "", "Android.Text.IInputFilterInvoker")]
    public partial interface IInputFilter : IJavaObject, Java.Interop.IJavaPeerable
    {
        Java.Lang.ICharSequence FilterFormatted (Java.Lang.ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend);
    }

    /// <summary>Keeps the text at most Max characters long.</summary>
    [Register ("android/text/InputFilter$LengthFilter", DoNotGenerateAcw = true)]
    public partial class InputFilterLengthFilter : Java.Lang.Object, IInputFilter
    {
        public InputFilterLengthFilter (int max)
        {
            Max = max;
        }

        public int Max { get; private set; }

        /// <summary>The part of the replacement that fits; null keeps it whole.</summary>
        public virtual Java.Lang.ICharSequence FilterFormatted (Java.Lang.ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend)
        {
            var destLength = dest == null ? 0 : dest.ToString ().Length;
            var keep = Max - (destLength - (dend - dstart));
            if (keep <= 0)
                return new Java.Lang.String ("");
            if (keep >= end - start)
                return null;
            return new Java.Lang.String (source.ToString ().Substring (start, keep));
        }
    }

    /// <summary>Text that spans can be set on, built up by appending.</summary>
    [Register ("android/text/SpannableStringBuilder", DoNotGenerateAcw = true)]
    public partial class SpannableStringBuilder : Java.Lang.Object, ISpanned
    {
        readonly System.Text.StringBuilder text;
        readonly List<SpanRange> spans = new List<SpanRange> ();

        public SpannableStringBuilder (string text)
        {
            this.text = new System.Text.StringBuilder (text ?? "");
        }

        public IList<SpanRange> Spans { get { return spans.AsReadOnly (); } }

        /// <summary>Marks text [start, end) with the span; a range outside the text throws.</summary>
        public virtual void SetSpan (Java.Lang.Object what, int start, int end, SpanTypes flags)
        {
            if (start < 0 || end > text.Length || start > end)
                throw new Java.Lang.IllegalArgumentException ("setSpan (" + start + " ... " + end + ") ends beyond length " + text.Length);
            spans.Add (new SpanRange (what, start, end, flags));
        }

        public char CharAt (int index) { return text [index]; }
        public int Length () { return text.Length; }
        public Java.Lang.ICharSequence SubSequenceFormatted (int start, int end) { return new SpannableStringBuilder (text.ToString (start, end - start)); }
        public override string ToString () { return text.ToString (); }

        public IEnumerator<char> GetEnumerator () { return text.ToString ().GetEnumerator (); }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator () { return GetEnumerator (); }
    }
}

namespace Android.Text.Style
{
    [Register ("android/text/style/ForegroundColorSpan", DoNotGenerateAcw = true)]
    public partial class ForegroundColorSpan : CharacterStyle
    {
        public ForegroundColorSpan (Color color)
        {
            ForegroundColor = color.ToArgb ();
        }

        public int ForegroundColor { get; private set; }

        public override void UpdateDrawState (Android.Text.TextPaint tp)
        {
            tp.Color = new Color (ForegroundColor);
        }
    }
}

namespace Android.Widget
{
    public partial class LinearLayout
    {
        public new partial class LayoutParams
        {
            public LayoutParams (int width, int height, float weight) : base (width, height)
            {
                Weight = weight;
            }

            public float Weight { get; set; }
        }
    }

    public partial class TextView
    {
        public virtual void SetTextColor (ColorStateList colors)
        {
            SetTextColor (new Color (colors.DefaultColor));
        }

        readonly List<Android.Text.IInputFilter> filters = new List<Android.Text.IInputFilter> ();

        public virtual void SetFilters (Android.Text.IInputFilter[] filters)
        {
            this.filters.Clear ();
            this.filters.AddRange (filters);
        }

        public virtual Android.Text.IInputFilter[] GetFilters ()
        {
            return filters.ToArray ();
        }

        /// <summary>The drawable resources left, top, right and bottom (0 for none).</summary>
        public virtual void SetCompoundDrawablesWithIntrinsicBounds (int left, int top, int right, int bottom)
        {
            SetCompoundDrawablesWithIntrinsicBounds (Drawable (left), Drawable (top), Drawable (right), Drawable (bottom));
        }

        Drawable Drawable (int resId)
        {
            return resId == 0 ? null : new ResourceDrawable (resId);
        }
    }
}

namespace AndroidX.AppCompat.App
{
    /// <summary>AppCompat's alert dialog: the platform dialog under the AppCompat name.</summary>
    [Register ("androidx/appcompat/app/AlertDialog", DoNotGenerateAcw = true)]
    public partial class AlertDialog : Android.App.AlertDialog
    {
        protected AlertDialog (Context context) : base (context)
        {
        }

        [Register ("androidx/appcompat/app/AlertDialog$Builder", DoNotGenerateAcw = true)]
        public new partial class Builder : Android.App.AlertDialog.Builder
        {
            public Builder (Context context) : base (context)
            {
            }

            public virtual Android.App.AlertDialog.Builder SetPositiveButton (int textId, EventHandler<DialogClickEventArgs> handler)
            {
                return SetPositiveButton (Android.Content.Res.Resources.System.GetString (textId), handler);
            }
        }
    }
}

namespace Android
{
    public sealed partial class Resource
    {
        public static partial class Id
        {
        }

        public static partial class String
        {
            public const int Ok = 0x0104000a;
            public const int Cancel = 0x01040000;
        }

        public static partial class Color
        {
            public const int White = 0x0106000b;
            public const int Black = 0x0106000c;
        }
    }
}

namespace AndroidX.Core.Content
{
    public partial class ContextCompat
    {
        public static ColorStateList GetColorStateList (Context context, int id)
        {
            return context.GetColorStateList (id);
        }
    }
}

namespace Android.Views
{
    public partial class LayoutInflater
    {
        public static LayoutInflater FromContext (Context context)
        {
            return From (context);
        }
    }
}

namespace AndroidX.Fragment.App
{
    public partial class Fragment
    {
        internal FragmentManager childFragmentManager;

        /// <summary>The fragments placed inside this fragment's views.</summary>
        public FragmentManager ChildFragmentManager {
            get { return childFragmentManager ?? (childFragmentManager = new FragmentManager (this)); }
        }

        /// <summary>Hands the intent to the host activity.</summary>
        public virtual void StartActivity (Intent intent)
        {
            Activity?.StartActivity (intent);
        }
    }

    public partial class DialogFragment
    {
        /// <summary>Closes the dialog and removes the fragment.</summary>
        public virtual void DismissAllowingStateLoss ()
        {
            Dialog?.Dismiss ();
            var manager = FragmentManager;
            if (manager != null && manager.Fragments.Contains (this))
                manager.BeginTransaction ().Remove (this).CommitAllowingStateLoss ();
        }
    }

    public partial class FragmentTransaction
    {
        public virtual int CommitAllowingStateLoss ()
        {
            return Commit ();
        }
    }
}

namespace AndroidX.RecyclerView.Widget
{
    public partial class RecyclerView
    {
        public ItemAnimator Animator { get; private set; }

        public virtual void SetItemAnimator (ItemAnimator animator)
        {
            Animator = animator;
        }

        /// <summary>Sets the adapter in place of the current one; its rows are all bound again, as for a changed data set.</summary>
        public virtual void SwapAdapter (Adapter adapter, bool removeAndRecycleExistingViews)
        {
            SetAdapter (adapter);
            adapter?.NotifyDataSetChanged ();
        }

        [Register ("androidx/recyclerview/widget/RecyclerView$ItemAnimator", DoNotGenerateAcw = true)]
        public abstract partial class ItemAnimator : Java.Lang.Object
        {
        }

        public abstract partial class Adapter
        {
            /// <summary>The item changes the adapter has announced, in order ("removed 3", "changed 3+5").</summary>
            public IList<string> ItemNotifications { get; } = new List<string> ();

            public void NotifyItemRemoved (int position)
            {
                ItemNotifications.Add ("removed " + position);
            }

            public void NotifyItemRangeChanged (int positionStart, int itemCount)
            {
                ItemNotifications.Add ("changed " + positionStart + "+" + itemCount);
            }
        }
    }

    [Register ("androidx/recyclerview/widget/SimpleItemAnimator", DoNotGenerateAcw = true)]
    public abstract partial class SimpleItemAnimator : RecyclerView.ItemAnimator
    {
    }

    [Register ("androidx/recyclerview/widget/DefaultItemAnimator", DoNotGenerateAcw = true)]
    public partial class DefaultItemAnimator : SimpleItemAnimator
    {
    }
}

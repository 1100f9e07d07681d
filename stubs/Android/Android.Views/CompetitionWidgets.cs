// Stand-in for the Android framework and AndroidX pieces that the Compete app's competition screens
// use and that the other parts' stand-ins do not hold: a view's outline clipping, a text field's IME
// options, the context wrapper with a theme, the date picker dialog made with a listener and no
// theme, and the adapter's range-inserted notice. Views keep their state; nothing is drawn. Only
// the members that the project's files call.
using Android.Content;
using Android.Runtime;

namespace Android.Views
{
    public partial class View
    {
        public virtual bool ClipToOutline { get; set; }
    }

    [Register ("android/view/ContextThemeWrapper", DoNotGenerateAcw = true)]
    public partial class ContextThemeWrapper : ContextWrapper
    {
        public ContextThemeWrapper (Context @base, int themeResId) : base (@base)
        {
            ThemeResId = themeResId;
        }

        public int ThemeResId { get; private set; }
    }
}

namespace Android.Widget
{
    public partial class TextView
    {
        public virtual Android.Views.InputMethods.ImeAction ImeOptions { get; set; }
    }
}

namespace Android.App
{
    public partial class DatePickerDialog
    {
        public DatePickerDialog (Context context, IOnDateSetListener listener, int year, int month, int dayOfMonth)
            : this (context, 0, listener, year, month, dayOfMonth)
        {
        }
    }
}

namespace AndroidX.RecyclerView.Widget
{
    public partial class RecyclerView
    {
        public partial class Adapter
        {
            public void NotifyItemRangeInserted (int positionStart, int itemCount)
            {
                ItemNotifications.Add ("inserted " + positionStart + "+" + itemCount);
            }
        }
    }
}

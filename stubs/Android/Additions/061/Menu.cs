// Stands in for Mono.Android's options menu types (Android.Views.IMenu, IMenuItem, MenuInflater):
// a menu keeps its items, an inflater fills nothing (menus come from resources the host lacks).
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;

namespace Android.Views
{
    public partial interface IMenuItem : IJavaObject, Java.Interop.IJavaPeerable
    {
        int ItemId { get; }
        bool IsVisible { get; }
        IMenuItem SetVisible (bool visible);
    }

    public partial interface IMenu : IJavaObject, Java.Interop.IJavaPeerable
    {
        IMenuItem FindItem (int id);
        void Clear ();
    }

    [Register ("android/view/MenuInflater", DoNotGenerateAcw = true)]
    public partial class MenuInflater : Java.Lang.Object
    {
        public MenuInflater (Context context) { }

        public virtual void Inflate (int menuRes, IMenu menu) { }
    }
}

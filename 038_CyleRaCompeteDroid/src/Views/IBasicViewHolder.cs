/*
 * Sets the contract for view holders: enabled and clickable flags, a click action, an accessory,
 * and reuse and relayout hooks.
 */
using System;
using Android.Views;

namespace CyleRa.Compete.Droid.Views
{
    public interface IBasicViewHolder
    {
        bool Enabled { get; set; }
        Action Click { set; get; }
        bool Clickable { set; get; }
        View AccessoryView { get; set; }
        void PrepareForReuse();
        void RefreshLayout();
        ViewHolderAccessory AccessoryType { set; get; }
    }
    /// <summary>
    /// None is listed first, so it is the enum's default value.
    /// </summary>
    public enum ViewHolderAccessory
    {
        None, DisclosureIndicator, Informative, Unchecked, Checked, 
        Add, Remove
    }
}

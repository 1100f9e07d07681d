/*
 * Base RecyclerView holder that routes item clicks to a replaceable Click action and swaps in the
 * theme's selectable item background when clickability changes. It also manages one accessory slot
 * that holds either a custom view or a built-in icon. Subclasses reset state in PrepareForReuse
 * and call RefreshLayout after binding, so the accessory container hides when empty.
 */
using System;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using CyleRa.Compete.Droid.Util;

namespace CyleRa.Compete.Droid.Views;

public abstract class BasicXViewHolder : AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder, IBasicViewHolder
{
    /// <summary>
    /// Captured in the constructor so SetClickable(false) can restore them; the foreground is only
    /// captured on API 23 and later.
    /// </summary>
    private Drawable originalBackground;
    private Drawable originalForeground;

    private View accessoryView;
    private ViewHolderAccessory accessoryType;

    public virtual bool Enabled
    {
        get => ItemView.Enabled;
        set => ItemView.Enabled = value;
    }

    public Action Click { get; set; }

    public virtual bool Clickable
    {
        get => ItemView.Clickable;
        set => SetClickable(value);
    }

    /// <summary>
    /// Setting a different view replaces the container's content and clears the accessory type
    /// field directly, so the two accessory forms never coexist.
    /// </summary>
    public virtual View AccessoryView
    {
        get => accessoryView;
        set
        {
            if (value != accessoryView)
            {
                accessoryView = value;
                DidSetAccessoryView();
            }
        }
    }

    /// <summary>
    /// A non-None type replaces the container content with an icon and clears accessoryView;
    /// setting None leaves the container untouched.
    /// </summary>
    public virtual ViewHolderAccessory AccessoryType
    {
        get => accessoryType;
        set
        {
            if (value != accessoryType)
            {
                accessoryType = value;
                DidSetAccessoryType();
            }
        }
    }

    public virtual void PrepareForReuse()
    {
        // With a built-in icon showing, accessoryView is already null, so clearing it does
        // nothing, and resetting the type to None leaves the old icon in the container, where
        // RefreshLayout then hides it.
        Click = null;
        AccessoryView = null;
        AccessoryType = ViewHolderAccessory.None;
    }

    public virtual void RefreshLayout()
    {
        if (AccessoryContainer != null)
        {
            var show = AccessoryType != ViewHolderAccessory.None || AccessoryView != null;
            AccessoryContainer.Visibility = show ? ViewStates.Visible : ViewStates.Gone;
        }
    }

    public BasicXViewHolder(View itemView) : base(itemView)
    {
        // Keep Backgrpund/Forground
        this.originalBackground = itemView.Background;
        this.originalForeground = Android.OS.Build.VERSION.SdkInt >= Android.OS.BuildVersionCodes.M ? itemView.Foreground : null;

        // The single click subscription forwards to Click, so rebinding swaps the action instead
        // of adding handlers.
        itemView.Click += OnClick;

        // Applies the selectable background immediately when the inflated view is already
        // clickable.
        SetClickable(itemView.Clickable);
    }

    protected override void Dispose(bool disposing)
    {
        try
        {
            // Unsubscribe errors are swallowed so base disposal still runs.
            ItemView.Click -= OnClick;
        }
        catch
        {
        }
        base.Dispose(disposing);
    }

    protected void SetClickable(bool clickable)
    {
        if (clickable)
        {
            var outValue = new TypedValue();

            // The drawable comes from the theme's selectableItemBackground; on API 23 and later it
            // goes in the foreground and the original background stays, while older versions
            // replace the background.
            if (ItemView.Context.Theme.ResolveAttribute(Resource.Attribute.selectableItemBackground, outValue, true))
            {
                if (Android.OS.Build.VERSION.SdkInt >= Android.OS.BuildVersionCodes.M)
                {
                    ItemView.Foreground = ItemView.Context.GetDrawable(outValue.ResourceId);
                }
                else
                {
#pragma warning disable 618
                    ItemView.SetBackgroundResource(outValue.ResourceId);
#pragma warning restore 618
                }
            }
        }
        else
        {
            // Turning clickability off restores only the originals that were non-null.
            if (originalBackground != null)
                ItemView.Background = originalBackground;
            if (originalForeground != null)
                ItemView.Foreground = originalForeground;
        }
        ItemView.Clickable = clickable;
    }

    protected void OnClick(object sender, EventArgs e)
    {
        Click?.Invoke();
    }

    /// <summary>
    /// Looked up on every access; null when the layout has no AccessoryContainer, in which case the
    /// accessory setters only update their fields.
    /// </summary>
    protected ViewGroup AccessoryContainer => ItemView.FindViewById<ViewGroup>(Resource.Id.AccessoryContainer);

    protected virtual void DidSetAccessoryView()
    {
        if (AccessoryContainer == null)
            return;

        AccessoryContainer.RemoveAllViews();
        accessoryType = ViewHolderAccessory.None;
        if (AccessoryView != null)
        {
            AccessoryContainer.AddView(AccessoryView);
        }
    }

    protected virtual void DidSetAccessoryType()
    {
        if (AccessoryContainer == null)
            return;

        if (AccessoryType != ViewHolderAccessory.None)
        {
            AccessoryContainer.RemoveAllViews();
            accessoryView = null;
            // The icon is square, sized by GraphicsUtil.DipToPx(16) in both dimensions.
            var length = GraphicsUtil.DipToPx(16);
            var layoutParams = new ViewGroup.LayoutParams(length, length);
            var imageView = new ImageView(ItemView.Context);
            imageView.LayoutParameters = layoutParams;

            switch (AccessoryType)
            {
                case ViewHolderAccessory.DisclosureIndicator:
                    imageView.SetImageResource(Resource.Drawable.arrow_right);
                    break;
                case ViewHolderAccessory.Informative:
                    imageView.SetImageResource(Resource.Drawable.info_i);
                    break;
                case ViewHolderAccessory.Unchecked:
                    imageView.SetImageResource(Resource.Drawable.uncheck);
                    break;
                case ViewHolderAccessory.Checked:
                    imageView.SetImageResource(Resource.Drawable.check);
                    break;
                // Add shares the unchecked drawable and Remove the checked one.
                case ViewHolderAccessory.Add:
                    imageView.SetImageResource(Resource.Drawable.uncheck);
                    break;
                case ViewHolderAccessory.Remove:
                    imageView.SetImageResource(Resource.Drawable.check);
                    break;
            }
            AccessoryContainer.AddView(imageView);
        }
    }
}

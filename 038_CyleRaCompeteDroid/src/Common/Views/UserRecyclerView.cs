/*
 * A RecyclerView lays its rows out horizontally with spacing decoration and a UserDataAdapter. All
 * four constructors run the same InitComponent.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using AndroidX.RecyclerView.Widget;
using CyleRa.Compete.Droid.Util;

namespace CyleRa.Compete.Droid.Common.Views
{
    public class UserRecyclerView : RecyclerView
    {
        /// <summary>
        /// The getter returns null when the adapter set is not a UserDataAdapter.
        /// </summary>
        public UserDataAdapter DataAdapter
        {
            get { return GetAdapter() as UserDataAdapter; }
            set { SetAdapter(value); }
        }

        public UserRecyclerView(Context context) :
        base(context)
        {
            InitComponent();
        }

        public UserRecyclerView(Context context, IAttributeSet attrs) :
        base(context, attrs)
        {
            InitComponent();
        }

        public UserRecyclerView(Context context, IAttributeSet attrs, int defStyle) :
        base(context, attrs, defStyle)
        {
            InitComponent();
        }

        protected UserRecyclerView(IntPtr javaReference, JniHandleOwnership transfer) :
        base(javaReference, transfer)
        {
            InitComponent();
        }

        protected void InitComponent()
        {
			// A horizontal list that is not reversed.
			var layoutManager = new LinearLayoutManager(Context, LinearLayoutManager.Horizontal, false);

			SetLayoutManager(layoutManager);
			SetItemAnimator(new DefaultItemAnimator());

			var spacingItemDecoration = new SpacingItemDecoration(GraphicsUtil.DipToPx(10),
				GraphicsUtil.DipToPx(20), GraphicsUtil.DipToPx(20));
			AddItemDecoration(spacingItemDecoration);

            // Lets children and decorations draw outside their own bounds and into the list's
            // padding.
            this.SetClipChildren(false);
            this.SetClipToPadding(false);

			// Set adapter
			if (DataAdapter == null)
			{
				// Installs a default adapter only when none is set, so callers can fill it through
				// LoadItems without creating one.
				DataAdapter = new UserDataAdapter();
			}
		}
    }
}

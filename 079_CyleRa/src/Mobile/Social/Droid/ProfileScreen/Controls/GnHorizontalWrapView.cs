/*
 * Wraps a list of child views of type T across as many lines as needed, using a FlexboxLayout.
 * After XML inflation it turns on wrapping and sets stretch for both item and line alignment.
 * SetArrangedViews keeps the list and appends each view as a child. ClearArrangedViews empties
 * both the kept list and the children. Subclasses use ArrangedViews to reach the views later.
 */
using System.Collections.Generic;

using Android.Content;
using Android.Util;
using Android.Views;

using Com.Google.Android.Flexbox;

namespace CyleRa.Mobile.Social.Droid.ProfileScreen.Controls
{
    public class GnHorizontalWrapView<T> : FlexboxLayout where T : View
    {
        #region Properties ====================================================
        /// <summary>
        /// The caller's list is kept by reference, so ClearArrangedViews also empties the list
        /// object the caller passed in.
        /// </summary>
        protected IList<T> ArrangedViews { get; set; }
        #endregion ============================================================

        #region Constructors ==================================================
        
        public GnHorizontalWrapView(Context context) : base(context) { }

        public GnHorizontalWrapView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public GnHorizontalWrapView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }

        #endregion ============================================================

        #region Lifecycle handling ============================================

        protected override void OnFinishInflate()
        {
            base.OnFinishInflate();
            InitializeHorizontalWrapView();
        }

        protected void InitializeHorizontalWrapView()
        {
            // Children wrap onto new lines. Items stretch across each line's cross size, and lines
            // stretch to fill the container.
            FlexWrap = Com.Google.Android.Flexbox.FlexWrap.Wrap;
            AlignItems = Com.Google.Android.Flexbox.AlignItems.Stretch;
            AlignContent = Com.Google.Android.Flexbox.AlignContent.Stretch;
        }

        #endregion ============================================================

        #region Public methods ================================================

        /// <summary>
        /// Earlier children are not removed, so calling this twice without ClearArrangedViews
        /// appends the second set after the first.
        /// </summary>
        public void SetArrangedViews(IList<T> arrangedViews)
        {
            ArrangedViews = arrangedViews;
            ArrangeViews();
        }
        #endregion ============================================================

        #region Protected methods =============================================
        protected void ArrangeViews()
        {
            // A null list adds nothing.
            if(ArrangedViews == null)
            {
                return;
            }
            foreach (var view in ArrangedViews)
            {
                // Each view must not already have a parent, because Android's AddView throws for a
                // view that is attached elsewhere.
                AddView(view);
            }
        }

        protected void ClearArrangedViews()
        {
            ArrangedViews?.Clear();
            RemoveAllViews();
        }

        #endregion ============================================================
    }
}

/*
 * Maps a list of sections, each drawn as a header followed by its rows, onto the flat positions a
 * RecyclerView works with. Subclasses supply the section count, row counts, view types, holders
 * and binding. The overrides here turn each flat position into a (section, row) pair, with row -1
 * meaning the header, and pass it to those hooks. Sections with no rows get no header and take no
 * positions. Holders created here have their click callback wired to OnItemClicked, and recycled
 * holders are reset through PrepareForReuse.
 */
using System;
using Android.Support.V7.Widget;
using Android.Views;

namespace CyleRa.Mobile.QuickLinks.Droid
{
    public abstract partial class BaseQuickLinksRecyclerViewAdapter : RecyclerView.Adapter
    {
        public abstract int GetSectionCount();

        public abstract int GetRowsInSection(int section);

        public abstract int GetHeaderViewType(int section);

        public abstract int GetItemViewType(int section, int row);

        public abstract RecyclerView.ViewHolder GetViewHolder(ViewGroup parent, int viewType);

        public abstract void OnBindHeaderViewHolder(RecyclerView.ViewHolder holder, int section);

        public abstract void OnBindItemViewHolder(RecyclerView.ViewHolder holder, int section, int row);

        /// <summary>
        /// Receives the adapter position of a tapped holder; the base does nothing, so subclasses
        /// resolve the position with GetItemIndexPath.
        /// </summary>
        public virtual void OnItemClicked(int itemPosition)
        {
            // no-op
        }

        protected View InflateView(int layoutResourceId, ViewGroup parent)
        {
            return this.InflateView<View>(layoutResourceId, parent);
        }

        #region

        /// <summary>
        /// Adds each non-empty section's rows plus one header; for row counts 2, 0 and 3 this gives
        /// 3 + 0 + 4 = 7.
        /// </summary>
        public override int ItemCount
        {
            get
            {
                int count = 0;

                int sectionCount = this.GetSectionCount();
                for (int i = 0; i < sectionCount; i++)
                {
                    int rows = this.GetRowsInSection(i);

                    if (rows > 0)
                    {
                        //Always add one for the header
                        count += rows + 1;
                    }
                }

                return count;
            }
        }

        public override int GetItemViewType(int position)
        {
            (int section, int row) = this.GetItemIndexPath(position);

            // GetItemIndexPath returns (-1, -1) when the position runs past every non-empty
            // section, and that is thrown as an error rather than given a default type.
            if (section == -1)
            {
                throw new InvalidOperationException($"Invalid value for {nameof(GetItemIndexPath)}({position}) in GetItemViewType()");
            }
            else if (row == -1)
            {
                return this.GetHeaderViewType(section);
            }
            else
            {
                return this.GetItemViewType(section, row);
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var holder = this.GetViewHolder(parent, viewType);
            // A null holder, such as a subclass returns for an unknown view type, stops here with
            // the view type in the message.
            if (holder == null)
            {
                throw new InvalidOperationException($"Invalid value (null) for {nameof(GetViewHolder)}() in OnCreateViewHolder() with {nameof(viewType)}: {viewType}");
            }

            if (holder is BaseViewHolder vh)
            {
                // Every holder derived from BaseViewHolder built by this adapter reports its taps
                // through this delegate to OnItemClicked.
                vh.OnClick = this.OnItemClicked;
            }
            
            return holder;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            (int section, int row) = this.GetItemIndexPath(position);

            if (section == -1)
            {
                throw new InvalidOperationException($"Invalid value for {nameof(GetItemIndexPath)}({position}) in OnBindViewHolder()");
            }
            else if (row == -1)
            {
                this.OnBindHeaderViewHolder(holder, section);
            }
            else
            {
                this.OnBindItemViewHolder(holder, section, row);
            }
        }

        public override void OnViewRecycled(Java.Lang.Object holder)
        {
            base.OnViewRecycled(holder);
            
            // Clears leftover content from the holder before it is bound to another position.
            if (holder is BaseViewHolder vh)
            {
                vh.PrepareForReuse();
            }
        }

        /// <summary>
        /// Gets the virtual position of the specified index, taking into account both headers and indvidual row positions.
        /// </summary>
        /// <returns>The item position.</returns>
        /// <param name="section">If set to -1, returns -1.</param>
        /// <param name="row">Can be set to -1 to get header positions.</param>
        public virtual int GetItemPosition(int section, int row = -1)
        {
            // Adds each earlier non-empty section's rows plus its header. With row counts 2, 0 and
            // 3, section 2 row 1 becomes 3 (section 0) + 1 (its own header) + 1 = 5. An empty or
            // unknown section, or a row at or past the section's row count, falls out of the loop
            // and yields -1.
            int currentPosition = 0;

            int sectionCount = this.GetSectionCount();
            for (int i = 0; i < sectionCount; i++)
            {
                //Always add one for the header or start at 0
                int rows = this.GetRowsInSection(i);

                if (rows > 0)
                {
                    if (i < section)
                    {
                        currentPosition += rows + 1;
                    }

                    if (i == section)
                    {
                        //requesting the position for the header
                        if (row == -1)
                        {
                            return currentPosition;
                        }

                        currentPosition += 1;

                        //Data row
                        if (row < rows)
                        {
                            return currentPosition + row;
                        }
                    }
                }
            }

            return -1;
        }

        public virtual (int section, int row) GetItemIndexPath(int position)
        {
            // Reverses GetItemPosition: each non-empty section first takes one position for its
            // header, then its rows. Position 5 with row counts 2, 0 and 3 drops to 4 after
            // section 0's header and 2 after its rows. It then skips section 1 and drops to 1
            // after section 2's header, giving (2, 1).
            int sectionCount = this.GetSectionCount();
            for (int i = 0; i < sectionCount; i++)
            {
                //Always add one for the header
                int rows = this.GetRowsInSection(i);

                if (rows > 0)
                {
                    if (position == 0)
                    {
                        return (i, -1);
                    }
                    else
                    {
                        position -= 1;
                    }

                    if (position < rows)
                    {
                        return (i, position);
                    }
                    else
                    {
                        position -= rows;
                    }
                }
            }

            return (-1, -1);
        }

        #endregion
    }

    public class BaseQuickLinksAdapter
    {
    }
}

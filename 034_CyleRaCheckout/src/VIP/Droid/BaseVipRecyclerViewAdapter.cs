/*
 * Flattens a section/row model into the single list of positions a RecyclerView expects. Each
 * section with at least one row takes one header position followed by its rows, and sections with
 * zero rows disappear, header included. Subclasses supply section counts, row counts, view types,
 * holder creation and binding. This base class maps positions to (section, row) pairs, where row
 * -1 means the header. It also routes clicks from BaseVipViewHolder to OnItemClicked and resets
 * holders when they are recycled.
 */
using System;
using Android.Views;
using AndroidX.RecyclerView.Widget;

namespace CyleRa.Checkout.VIP.Droid
{
    public abstract class BaseVipRecyclerViewAdapter : RecyclerView.Adapter
    {
        // Header View Count = Sections with Rows, therefore we don't need to add an absolute count
        public override int ItemCount
        {
            get
            {
                int itemCount = 0;

                int sectionCount = GetSectionCount();
                for (int i = 0; i < sectionCount; i++)
                {
                    // Header is only visible for section with rows
                    int rowsInSection = GetRowsInSection(i);
                    if (rowsInSection > 0)
                    {
                        // Plus one is for the header
                        itemCount += rowsInSection + 1;
                    }
                }

                return itemCount;
            }
        }

        public override int GetItemViewType(int position)
        {
            var (section, row) = GetItemIndexPath(position);

            // A section of -1 means the position lies past the last item; that is treated as an
            // error instead of falling back to a default type.
            if (section == -1)
            {
                throw new InvalidOperationException($"Invalid value for {nameof(GetItemIndexPath)}({position}) in {nameof(GetItemViewType)}()");
            }

            if (row == -1)
            {
                return GetHeaderViewType(section);
            }

            return GetItemViewType(section, row);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var viewHolder = GetViewHolder(parent, viewType);
            // A null holder means the subclass has no layout for this view type, so creation fails
            // loudly.
            if (viewHolder == null)
            {
                throw new InvalidOperationException($"Invalid value (null) for {nameof(GetViewHolder)}() in {nameof(OnCreateViewHolder)}() with viewType: {viewType}");
            }

            // The click callback is wired once per created holder. The holder reports its adapter
            // position at click time, so a reused holder still reports the right row.
            if (viewHolder is BaseVipViewHolder vipViewHolder)
            {
                vipViewHolder.OnClick = OnItemClicked;
            }

            return viewHolder;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var (section, row) = GetItemIndexPath(position);

            if (section == -1)
            {
                throw new InvalidOperationException($"Invalid value for {nameof(GetItemIndexPath)}({position}) in {nameof(OnBindViewHolder)}()");
            }

            if (row == -1)
            {
                OnBindHeaderViewHolder(holder, section);
            }
            else
            {
                OnBindItemViewHolder(holder, section, row);
            }
        }

        public override void OnViewRecycled(Java.Lang.Object holder)
        {
            base.OnViewRecycled(holder);

            // Recycled VIP holders clear their content so text or styling from the previous row
            // does not show on the next bind.
            if (holder is BaseVipViewHolder vipViewHolder)
            {
                vipViewHolder.PrepareForReuse();
            }
        }

        /// <summary>
        /// Inverse of GetItemIndexPath. Example with row counts [2, 0, 3], section 2, row 1:
        /// section 0 adds 3 (its header plus two rows), section 1 is skipped, section 2's header is
        /// at 3, its first row at 4, and the result is 5. It returns -1 for an empty section, a row
        /// out of range, or a section beyond the count.
        /// </summary>
        public virtual int GetItemPosition(int section, int row = -1)
        {
            int position = 0;

            var sectionCount = GetSectionCount();
            for (int i = 0; i < sectionCount; i++)
            {
                int rowsInSection = GetRowsInSection(i);
                if (rowsInSection > 0)
                {
                    if (i < section)
                    {
                        position += rowsInSection + 1; // Plus one for header
                    }
                    if (i == section)
                    {
                        // Return section position (for header)
                        if (row == -1)
                        {
                            return position;
                        }

                        // Iterate to first row inside section
                        position++;

                        // Return row position
                        if (row < rowsInSection)
                        {
                            return position + row;
                        }
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// Walks the sections, subtracting each visible header and its rows from position. Example
        /// with row counts [2, 0, 3] and position 4: section 0 turns it into 3, which is not below
        /// 2, so it becomes 1. Section 1 is skipped. Section 2 turns it into 0, which is below 3,
        /// giving (2, 0). Position 0 of a visible section yields (i, -1) for its header, and
        /// positions past the last item yield (-1, -1).
        /// </summary>
        public virtual (int section, int row) GetItemIndexPath(int position)
        {
            // Do not request item indexes with views that do not have recyclerview positions yet e.g. new RecyclerView.ViewHolder(ItemView)
            // It will result in a memory leak (you can see reference chain in LeakCanary)

            var sectionCount = GetSectionCount();
            for (int i = 0; i < sectionCount; i++)
            {
                int rowsInSection = GetRowsInSection(i);
                if (rowsInSection > 0)
                {
                    // Section header row
                    if (position == 0)
                    {
                        return (i, -1);
                    }

                    position--;

                    // Row within section
                    if (position < rowsInSection)
                    {
                        return (i, position);
                    }

                    position -= rowsInSection;
                }
            }

            return (-1, -1);
        }

        /// <summary>
        /// Empty by default. Subclasses override it to react to taps, which arrive as adapter
        /// positions from BaseVipViewHolder.
        /// </summary>
        public virtual void OnItemClicked(int itemPosition)
        {

        }

        protected View InflateView(int layoutResourceId, ViewGroup parent) => InflateView<View>(layoutResourceId, parent);
        /// <summary>
        /// Inflates with attachToRoot false so the RecyclerView attaches the view itself while the
        /// parent's layout params still apply. The as cast yields null when the inflated root is
        /// not a T.
        /// </summary>
        protected T InflateView<T>(int layoutResourceId, ViewGroup parent) where T : View
        {
            var context = parent.Context;
            var inflater = LayoutInflater.From(context);
            var view = inflater.Inflate(layoutResourceId, parent, false);
            return view as T;
        }

        public abstract int GetSectionCount();
        public abstract int GetRowsInSection(int section);

        public abstract int GetHeaderViewType(int section);
        public abstract int GetItemViewType(int section, int row);

        public abstract RecyclerView.ViewHolder GetViewHolder(ViewGroup parent, int viewType);

        public abstract void OnBindHeaderViewHolder(RecyclerView.ViewHolder holder, int section);
        public abstract void OnBindItemViewHolder(RecyclerView.ViewHolder holder, int section, int row);
    }
}

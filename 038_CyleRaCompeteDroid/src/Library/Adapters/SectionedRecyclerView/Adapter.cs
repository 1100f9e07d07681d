using AndroidX.RecyclerView.Widget;
using ViewGroup = Android.Views.ViewGroup;

namespace CyleRa.Compete.Droid.Library.Adapters.SectionedRecyclerView
{
    /// <summary>
    /// A recycler adapter over sections: each section shows an optional header, its items and an
    /// optional footer, laid out one after another. Subclasses give the counts and the holders;
    /// this maps the list's absolute positions onto sections and items.
    /// </summary>
    public abstract class Adapter : RecyclerView.Adapter
    {
        protected const int ViewTypeHeader = -1;
        protected const int ViewTypeFooter = -2;

        public virtual int GetSectionCount()
        {
            return 1;
        }

        public abstract int GetItemCount(int section);

        /// <summary>
        /// An empty section shows no header or footer unless this is true.
        /// </summary>
        public virtual bool ShowsEmptySections()
        {
            return false;
        }

        public virtual bool ShowsHeader(int section)
        {
            return true;
        }

        public virtual bool ShowsFooter(int section)
        {
            return false;
        }

        public virtual int GetItemViewType(IndexPath indexPath)
        {
            return 0;
        }

        public abstract RecyclerView.ViewHolder OnCreateHeaderViewHolder(ViewGroup parent, int viewType);

        public abstract RecyclerView.ViewHolder OnCreateFooterViewHolder(ViewGroup parent, int viewType);

        public abstract RecyclerView.ViewHolder OnCreateItemViewHolder(ViewGroup parent, int viewType);

        public abstract void OnBindHeaderViewHolder(RecyclerView.ViewHolder holder, int section);

        public abstract void OnBindFooterViewHolder(RecyclerView.ViewHolder holder, int section);

        public abstract void OnBindItemViewHolder(RecyclerView.ViewHolder holder, IndexPath indexPath);

        public override int ItemCount
        {
            get
            {
                var count = 0;
                for (int section = 0; section < GetSectionCount(); section++)
                    count += RowsIn(section);
                return count;
            }
        }

        public override int GetItemViewType(int position)
        {
            var row = Locate(position);
            if (row.IsHeader)
                return ViewTypeHeader;
            if (row.IsFooter)
                return ViewTypeFooter;
            return GetItemViewType(row.Path);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            if (viewType == ViewTypeHeader)
                return OnCreateHeaderViewHolder(parent, viewType);
            if (viewType == ViewTypeFooter)
                return OnCreateFooterViewHolder(parent, viewType);
            return OnCreateItemViewHolder(parent, viewType);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var row = Locate(position);
            if (row.IsHeader)
                OnBindHeaderViewHolder(holder, row.Path.Section);
            else if (row.IsFooter)
                OnBindFooterViewHolder(holder, row.Path.Section);
            else
                OnBindItemViewHolder(holder, row.Path);
        }

        public bool IsHeader(int absolutePosition)
        {
            return Locate(absolutePosition).IsHeader;
        }

        public bool IsFooter(int absolutePosition)
        {
            return Locate(absolutePosition).IsFooter;
        }

        public IndexPath GetIndexPath(int absolutePosition)
        {
            return Locate(absolutePosition).Path;
        }

        int RowsIn(int section)
        {
            var items = GetItemCount(section);
            if (items == 0 && !ShowsEmptySections())
                return 0;
            return items + (ShowsHeader(section) ? 1 : 0) + (ShowsFooter(section) ? 1 : 0);
        }

        (bool IsHeader, bool IsFooter, IndexPath Path) Locate(int position)
        {
            for (int section = 0; section < GetSectionCount(); section++)
            {
                var rows = RowsIn(section);
                if (position >= rows)
                {
                    position -= rows;
                    continue;
                }

                var header = ShowsHeader(section) ? 1 : 0;
                if (position < header)
                    return (true, false, new IndexPath(section, -1));

                var item = position - header;
                if (item < GetItemCount(section))
                    return (false, false, new IndexPath(section, item));

                return (false, true, new IndexPath(section, -1));
            }

            throw new System.ArgumentOutOfRangeException(nameof(position));
        }
    }
}

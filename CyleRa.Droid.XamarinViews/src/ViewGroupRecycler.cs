using System;
using System.Collections.Generic;
using Android.Views;

namespace CyleRa.Droid.XamarinViews
{
    /// <summary>
    /// Keeps one child view of a container per data item: children are inflated from one layout
    /// when more are needed and reused on later updates; children beyond the data are hidden.
    /// </summary>
    public class ViewGroupRecycler
    {
        readonly int layoutResId;

        public ViewGroupRecycler(ViewGroup container, int layoutResId)
        {
            Container = container;
            this.layoutResId = layoutResId;
        }

        public ViewGroup Container { get; }

        public void UpdateData<TData, TView>(IList<TData> data, Action<TData, TView> updateUi) where TView : View
        {
            var count = data?.Count ?? 0;
            var inflater = LayoutInflater.From(Container.Context);
            while (Container.ChildCount < count)
            {
                Container.AddView(inflater.Inflate(layoutResId, Container, false));
            }

            for (int i = 0; i < Container.ChildCount; i++)
            {
                var child = Container.GetChildAt(i);
                child.Visibility = i < count ? ViewStates.Visible : ViewStates.Gone;
                if (i < count)
                {
                    updateUi(data[i], child as TView);
                }
            }
        }
    }
}

/*
 * Gives a RecyclerView a LinearLayoutManager when it has none, then adds a divider that matches
 * the manager's orientation.
 */
using System;
using AndroidX.RecyclerView.Widget;
using Android.Content;

namespace CyleRa.Mobile.AppStyle.Droid
{
    public static class RecyclerViewUtil
    {
        public static Action<RecyclerView> SetupBasicListStyle = (recyclerView) =>
        {
            var layoutManager = recyclerView.GetLayoutManager();
            if (layoutManager == null)
            {
                layoutManager = new LinearLayoutManager(recyclerView.Context);
                recyclerView.SetLayoutManager(layoutManager);
            }
            // GridLayoutManager derives from LinearLayoutManager, so grid layouts get a divider
            // too; other managers get none.
            if (layoutManager is LinearLayoutManager)
            {
                var layout = layoutManager as LinearLayoutManager;
                var decorator = new DividerItemDecoration(recyclerView.Context, layout.Orientation);
                // Each call adds another decoration on top of any already present.
                recyclerView.AddItemDecoration(decorator);
            }
        };
    }
}

/*
 * Provides a generic fragment that lists ViewItem entries through an adapter of type T. Instance
 * stores the items and the selection callback. SetupView hands both to a newly constructed adapter
 * during OnCreateView, so they must be set before the view is created. Reassigning the properties
 * afterwards does not reach that adapter.
 */
using Android.OS;
using Android.Views;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using CyleRa.Compete.Base.Models;
using ViewGroup = Android.Views.ViewGroup;
using System;
using System.Collections.Generic;

namespace CyleRa.Compete.Droid.Fragments
{
    /// <summary>
    /// The new() constraint lets SetupView construct the adapter without arguments.
    /// </summary>
    public class BaseListViewItemXFragment<T> : Fragment where T : BaseListViewItemAdapter, new()
    {
        RecyclerView recyclerView;

        public List<ViewItem> Items { get; set; }

        public Action<ViewItem> SelectedAction { get; set; }

        public static BaseListViewItemXFragment<T> Instance(List<ViewItem> items, Action<ViewItem> selected)
        {
            return new BaseListViewItemXFragment<T>() { Items = items, SelectedAction = selected };
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.ListFragment, container, false);

            SetupView(view);

            return view;
        }

        void SetupView(View view)
        {
            this.recyclerView = view.FindViewById<RecyclerView>(Resource.Id.recyclerView);
            var layoutManager = new LinearLayoutManager(this.Context);
            recyclerView.SetLayoutManager(layoutManager);
            recyclerView.SetItemAnimator(new DefaultItemAnimator());
            // The adapter receives the same list object and callback, not copies.
            var adapter = new T();
            adapter.Items = this.Items;
            adapter.SelectedAction = this.SelectedAction;
            recyclerView.SetAdapter(adapter);
        }
    }
}

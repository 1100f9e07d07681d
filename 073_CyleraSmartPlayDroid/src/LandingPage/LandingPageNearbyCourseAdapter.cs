using System;
using System.Collections.Generic;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using FFImageLoading;
using Cylera.Smart.Play.ViewModels.LandingPage;

namespace Cylera.Smart.Play.Droid.LandingPage
{
    /// <summary>
    /// Lists the other nearby courses; tapping one runs its action (activate it and go back to
    /// the landing page). An empty item shows its title and description.
    /// </summary>
    public class LandingPageNearbyCourseAdapter : RecyclerView.Adapter
    {
        public IList<BaseNearbyCourse> Items { get; }

        public LandingPageNearbyCourseAdapter(IList<BaseNearbyCourse> nearbyCourseList)
        {
            Items = nearbyCourseList;
        }

        public override int ItemCount => Items?.Count ?? 0;

        public override int GetItemViewType(int position)
        {
            return Items[position] is NearbyCourseEmptyItem
                ? Resource.Layout.layout_landing_page_not_found_facility
                : Resource.Layout.layout_landing_page_course_item;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var view = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);
            return new NearbyCourseViewHolder(view);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            ((NearbyCourseViewHolder)holder).SetUi(Items[position]);
        }

        class NearbyCourseViewHolder : RecyclerView.ViewHolder
        {
            BaseNearbyCourse item;

            public NearbyCourseViewHolder(View itemView) : base(itemView)
            {
                ItemView.Click += (object e, EventArgs l) =>
                {
                    item?.OnClick();
                };
            }

            public void SetUi(BaseNearbyCourse nearbyCourse)
            {
                item = nearbyCourse;
                if (item is NearbyCourseItem course)
                {
                    ItemView.FindViewById<TextView>(Resource.Id.course_name).Text = course.Name;
                    ItemView.FindViewById<TextView>(Resource.Id.course_address).Text = course.Address;
                    ImageService.Instance.LoadUrl(course.Image).Into(ItemView.FindViewById<ImageView>(Resource.Id.course_image));
                }
                else if (item is NearbyCourseEmptyItem empty)
                {
                    ItemView.FindViewById<TextView>(Resource.Id.title).Text = empty.Title;
                    ItemView.FindViewById<TextView>(Resource.Id.description).Text = empty.Description;
                }
            }
        }
    }
}

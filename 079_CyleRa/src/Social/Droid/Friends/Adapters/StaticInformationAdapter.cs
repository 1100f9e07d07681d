/*
 * Shows a single fixed information cell (image, title, subtitle and button text) and reports taps
 * on it through the BtnClicked event. SetData only stores the four values. They are read when the
 * cell is bound, so values set after binding appear only on the next bind. Each bind hands the
 * holder the adapter's OnBtnClicked. The holder's click handler, wired once in Initiliaze, calls
 * whichever action it was last handed.
 */
using Android.Views;
using Android.Widget;
using FFImageLoading;
using FFImageLoading.Transformations;
using System;
using AndroidX.RecyclerView.Widget;
using Android.Runtime;

namespace CyleRa.Social.Droid.Friends.Adapters
{
    public class StaticInformationAdapter : RecyclerView.Adapter
    {
        protected string title;

        protected string subTitle;

        protected string textBtn;

        /// <summary>
        /// Drawable resource id, passed straight to ImageView.SetImageResource when the cell is
        /// bound.
        /// </summary>
        protected int idImgSource;

        public event EventHandler BtnClicked;

        public StaticInformationAdapter()
        {
        }

        public void SetData(string title, string subTitle, string textBtn, int idImgSource)
        {
            this.title = title;
            this.subTitle = subTitle;
            this.textBtn = textBtn;
            this.idImgSource = idImgSource;
        }

        /// <summary>
        /// Always exactly one row, whatever SetData received.
        /// </summary>
        public override int ItemCount => 1;

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var vh = holder as StaticInformationViewHolder;
            vh.SetUi(title, subTitle, textBtn, idImgSource, OnBtnClicked);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);
            var vh = new StaticInformationViewHolder(itemView);
            vh.Initiliaze();
            return vh;
        }

        public override int GetItemViewType(int position)
        {
            return Resource.Layout.layout_notification_no_result;
        }

        /// <summary>
        /// Raises BtnClicked with this adapter as sender; with no subscribers nothing happens.
        /// </summary>
        protected virtual void OnBtnClicked()
        {
            BtnClicked?.Invoke(this, EventArgs.Empty);
        }
    }

    public class StaticInformationViewHolder : RecyclerView.ViewHolder
    {
        private ImageView image => ItemView.FindViewById<ImageView>(Resource.Id.imageView);

        private TextView title => ItemView.FindViewById<TextView>(Resource.Id.title);

        private TextView subTitle => ItemView.FindViewById<TextView>(Resource.Id.subtitle);

        private View selectable => ItemView.FindViewById<View>(Resource.Id.selectable);

        public Button ActionBtn => ItemView.FindViewById<Button>(Resource.Id.actionBtn);

        /// <summary>
        /// Only the holder and its subclasses can read it; the adapter assigns it on each bind.
        /// </summary>
        public Action OnBtnClicked { protected get; set; }

        public StaticInformationViewHolder(View itemView) : base(itemView)
        {
        }

        public virtual void Initiliaze()
        {
            // The tap is taken on the selectable view, not on ActionBtn, which only gets its text
            // here. The action is read at tap time, so it follows the latest SetUi.
            selectable.Click += (sender, e) =>
            {
                OnBtnClicked?.Invoke();
            };
        }

        public virtual void SetUi(string title, string subTitle, string textBtn, int idImgSource, Action btnClicked)
        {
            image.SetImageResource(idImgSource);
            this.title.Text = title;
            this.subTitle.Text = subTitle;
            ActionBtn.Text = textBtn;
            this.OnBtnClicked = btnClicked;
        }
    }
}

/*
 * Shows one placeholder row with an image, a title, a subtitle and an action button, and raises
 * BtnClicked when the row's selectable area is tapped. SetData stores the content.
 * OnBindViewHolder then passes that content to StaticInformationViewHolder together with the
 * adapter's OnBtnClicked, which the holder's click handler invokes.
 */
using System;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using CyleRa.Compete.Droid.Util;
using CyleRa.Compete.Util;

namespace CyleRa.Compete.Droid.Features.Profile
{
    public class StaticInformationAdapter : RecyclerView.Adapter
    {

        protected string title;
        protected string subTitle;
        protected string textBtn;
        protected int idImgSource;

        public event EventHandler BtnClicked;

        public StaticInformationAdapter()
        {
        }

        /// <summary>
        /// Stores the values only; they appear when a row is next bound.
        /// </summary>
        public void SetData(string title, string subTitle, string textBtn, int idImgSource)
        {
            this.title = title;
            this.subTitle = subTitle;
            this.textBtn = textBtn;
            this.idImgSource = idImgSource;
        }

        public override int ItemCount
        {
            get
            {
                return 1;
            }
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // Assumes the holder comes from OnCreateViewHolder below, which always makes a
            // StaticInformationViewHolder.
            var infoHolder = holder as StaticInformationViewHolder;
            infoHolder.SetUi(this.title, this.subTitle, this.textBtn, this.idImgSource, OnBtnClicked);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View w = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);
            var holder = new StaticInformationViewHolder(w);
            // The click handler and the button style are set once per holder here, not on every
            // bind.
            holder.Initiliaze();
            return holder;
        }

        public override int GetItemViewType(int position)
        {
            // The layout id doubles as the view type, and OnCreateViewHolder inflates it.
            return Resource.Layout.element_static_information;
        }

        protected virtual void OnBtnClicked()
        {
            BtnClicked?.Invoke(this, EventArgs.Empty);

        }
    }

    public class StaticInformationViewHolder : RecyclerView.ViewHolder
    {
        private ImageView image => ItemView.FindViewById<ImageView>(Resource.Id.i_imageview);
        private TextView title => ItemView.FindViewById<TextView>(Resource.Id.title);
        private TextView subTitle => ItemView.FindViewById<TextView>(Resource.Id.subtitle);
        private Button actionBtn => ItemView.FindViewById<Button>(Resource.Id.actionBtn);
        private View selectable => ItemView.FindViewById<View>(Resource.Id.selectable);
        
        /// <summary>
        /// Replaced on each bind; the click handler reads it at tap time, so the latest callback is
        /// the one used.
        /// </summary>
        public Action OnBtnClicked { protected get; set; }


        public StaticInformationViewHolder(View itemView) : base(itemView)
        {

        }

        public virtual void Initiliaze()
        {
            // The tap is taken from the selectable view; in this class actionBtn only gets its
            // text and style.
            selectable.Click += ((sender, e) =>
            {
                this.OnBtnClicked?.Invoke();
            });

            this.actionBtn.ApplyStyle(ControlStyle.SecondaryFill, TextStyle.SubheadBold);
        }

        public virtual void SetUi(string title, string subTitle, string textBtn, int idImgSource, Action btnClicked)
        {
            image.SetImageResource(idImgSource);
            this.title.Text = title;
            this.subTitle.Text = subTitle;
            actionBtn.Text = textBtn;
            this.OnBtnClicked = btnClicked;

        }
    }
}

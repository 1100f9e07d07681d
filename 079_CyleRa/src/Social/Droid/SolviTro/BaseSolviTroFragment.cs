using System.Collections.Generic;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.RecyclerView.Widget;
using CyleRa.Mobile.Social.Droid;
using CyleRa.Social.ViewModels.SolviTro;
using Cylera.Social.Model.Models;
using Cylera.Social.Model.Services;

namespace CyleRa.Social.Droid.SolviTro
{
    /// <summary>
    /// Consent screen: one row per consent group, switchable unless it is always active, and a
    /// button that confirms the choices.
    /// </summary>
    public abstract class BaseSolviTroFragment : BaseSocialModuleFragment
    {
        protected SolviTroViewModel viewModel;
        protected RecyclerView recyclerView;
        protected TextView confirmButton;

        public abstract ISolviTroService Service { get; }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            viewModel = new SolviTroViewModel(Service);
            viewModel.Load();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_solvitro, container, false);
            recyclerView = view.FindViewById<RecyclerView>(Resource.Id.solvitro_list);
            recyclerView.SetLayoutManager(new LinearLayoutManager(recyclerView.Context));
            recyclerView.SetAdapter(new SolviTroAdapter(viewModel));

            confirmButton = view.FindViewById<TextView>(Resource.Id.solvitro_confirm);
            confirmButton.Text = viewModel.GetConfirmText();
            confirmButton.Click += (s, e) => viewModel.ConfirmedTapped();
            return view;
        }

        protected class SolviTroAdapter : RecyclerView.Adapter
        {
            readonly SolviTroViewModel viewModel;
            readonly List<Cylera.Social.Model.Models.SolviTro> rows;

            public SolviTroAdapter(SolviTroViewModel viewModel)
            {
                this.viewModel = viewModel;
                rows = viewModel.GetData() ?? new List<Cylera.Social.Model.Models.SolviTro>();
            }

            public override int ItemCount => rows.Count;

            public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
            {
                var view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.layout_solvitro_item, parent, false);
                return new SolviTroViewHolder(view);
            }

            public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
            {
                var row = rows[position];
                var viewHolder = (SolviTroViewHolder)holder;
                viewHolder.Title.Text = row.Title;
                viewHolder.Description.Text = row.DescriptionText;

                viewHolder.Switch.CheckedChange -= viewHolder.OnCheckedChange;
                viewHolder.OnCheckedChange = null;
                if (row is SolviTroStatus status)
                {
                    viewHolder.Status.Visibility = ViewStates.Gone;
                    viewHolder.Switch.Visibility = ViewStates.Visible;
                    viewHolder.Switch.Checked = viewModel.ConsentValueForKey(status.GroupId);
                    viewHolder.OnCheckedChange = (s, e) => viewModel.UpdateValueForKey(status.GroupId, e.IsChecked);
                    viewHolder.Switch.CheckedChange += viewHolder.OnCheckedChange;
                }
                else
                {
                    viewHolder.Switch.Visibility = ViewStates.Gone;
                    viewHolder.Status.Visibility = row is SolviTroAlwaysStatus ? ViewStates.Visible : ViewStates.Gone;
                    viewHolder.Status.Text = (row as SolviTroAlwaysStatus)?.Status ?? viewModel.GetAlwaysActiveText();
                }
            }
        }

        protected class SolviTroViewHolder : RecyclerView.ViewHolder
        {
            public TextView Title { get; }
            public TextView Description { get; }
            public TextView Status { get; }
            public SwitchCompat Switch { get; }
            public System.EventHandler<CompoundButton.CheckedChangeEventArgs> OnCheckedChange { get; set; }

            public SolviTroViewHolder(View view) : base(view)
            {
                Title = view.FindViewById<TextView>(Resource.Id.solvitro_item_title);
                Description = view.FindViewById<TextView>(Resource.Id.solvitro_item_description);
                Status = view.FindViewById<TextView>(Resource.Id.solvitro_item_status);
                Switch = view.FindViewById<SwitchCompat>(Resource.Id.solvitro_item_switch);
            }
        }
    }
}

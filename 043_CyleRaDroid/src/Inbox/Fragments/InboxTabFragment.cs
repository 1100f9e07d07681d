using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using CyleRa.Business;
using CyleRa.Business.Geofence;
using CyleRa.Business.Inbox;
using CyleRa.Business.Inbox.ViewManagers;
using CyleRa.Business.Inbox.ViewModels;
using CyleRa.Droid.Base;
using CyleRa.Droid.Fragments.Inbox.Adapters;
using CyleRa.Droid.Inbox.Adapters;
using CyleRa.Droid.Inbox.Fragments.Details;

namespace CyleRa.Droid.Inbox.Fragments
{
    /// <summary>
    /// One inbox tab: the list of its zone's messages, reloaded from the cache when shown and
    /// redrawn whenever the view model's collection changes; a message opens its details screen.
    /// </summary>
    public abstract class InboxTabFragment : BaseFragment, IInboxTabViewManager<InAppNotificationViewModel>
    {
        protected BaseNotificationsViewModel ViewModel { get; private set; }
        protected RecyclerView RecyclerView { get; private set; }
        protected TextView NoNotificationsTextView { get; private set; }

        protected abstract BaseNotificationsViewModel CreateViewModel(IInAppNotificationsService notificationsService, IOnPropertyLocationChecker locationChecker);

        protected abstract RecyclerView.Adapter CreateAdapter();

        protected abstract void SetNotifications();

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            ViewModel = CreateViewModel(Locator.Get<IInAppNotificationsService>(), Locator.Get<IOnPropertyLocationChecker>());
            ViewModel.Init();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_inbox_tab, container, false);
            RecyclerView = view.FindViewById<RecyclerView>(Resource.Id.inbox_recycler);
            NoNotificationsTextView = view.FindViewById<TextView>(Resource.Id.inbox_no_notifications);
            RecyclerView.SetLayoutManager(new LinearLayoutManager(Context));
            RecyclerView.SetAdapter(CreateAdapter());
            ViewModel.Notifications.CollectionChanged += NotificationsChanged;
            ViewModel.InitNotificationsReload();
            // The list reads the cache, which the start's download left empty for a golfer who
            // signed in later: a signed-in golfer's messages are fetched as the inbox opens.
            System.Threading.Tasks.Task.Run(Locator.Get<IInAppNotificationsService>().TryDownloadAllNotificationsAsync);
            return view;
        }

        public override void OnDestroyView()
        {
            ViewModel.Notifications.CollectionChanged -= NotificationsChanged;
            base.OnDestroyView();
        }

        void NotificationsChanged(object sender, EventArgs e) => SetNotifications();

        public void OpenDetails(InAppNotificationViewModel item)
        {
            var details = new InAppNotificationDetailsFragment { Arguments = new Bundle() };
            details.Arguments.PutInt(InAppNotificationDetailsFragment.ArgsNotificationIdKey, item.Id);
            details.Arguments.PutInt(InAppNotificationDetailsFragment.ArgsNotificationZoneKey, (int)ViewModel.GetZoneType());
            var activity = (BaseActivity)Activity;
            activity.SupportFragmentManager.BeginTransaction()
                .Replace(activity.FragmentContainerId, details)
                .AddToBackStack(null)
                .Commit();
        }

        public void ToggleNoNotificationsMessage(bool showMessage)
        {
            NoNotificationsTextView.Visibility = showMessage ? ViewStates.Visible : ViewStates.Gone;
        }

        public void InvokeActionOnUiThread(Action action) => ExecuteActionOnUiThread(action);
    }

    public class NotificationsFragment : InboxTabFragment
    {
        NotificationsAdapter adapter;

        protected override BaseNotificationsViewModel CreateViewModel(IInAppNotificationsService notificationsService, IOnPropertyLocationChecker locationChecker)
            => new NotificationsViewModel(this, notificationsService, locationChecker);

        protected override RecyclerView.Adapter CreateAdapter() => adapter = new NotificationsAdapter((NotificationsViewModel)ViewModel);

        protected override void SetNotifications() => adapter.SetNotifications(ViewModel.Notifications);
    }

    public class PromotionsFragment : InboxTabFragment
    {
        PromotionsAdapter adapter;

        protected override BaseNotificationsViewModel CreateViewModel(IInAppNotificationsService notificationsService, IOnPropertyLocationChecker locationChecker)
            => new PromotionsViewModel(this, notificationsService, locationChecker);

        protected override RecyclerView.Adapter CreateAdapter() => adapter = new PromotionsAdapter((PromotionsViewModel)ViewModel);

        protected override void SetNotifications() => adapter.SetNotifications(ViewModel.Notifications);
    }
}

using Android.OS;
using Android.Views;
using CyleRa.Droid.Base;
using Google.Android.Material.Tabs;
using Fragment = AndroidX.Fragment.App.Fragment;

namespace CyleRa.Droid.Inbox.Fragments
{
    /// <summary>
    /// The inbox: a promotions tab and a notifications tab (in the order the inbox links number
    /// them), each a list shown below the tab row. The tab named by the "ActiveTabByDefaultKey"
    /// argument is selected first.
    /// </summary>
    public class InboxFragment : BaseFragment
    {
        public const string ActiveTabByDefaultKey = "ActiveTabByDefaultKey";
        public const int PromotionsTabIndex = 0;
        public const int NotificationsTabIndex = 1;

        protected TabLayout Tabs { get; private set; }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_inbox, container, false);
            Tabs = view.FindViewById<TabLayout>(Resource.Id.inbox_tabs);
            Tabs.AddTab(Tabs.NewTab().SetText("Promotions"));
            Tabs.AddTab(Tabs.NewTab().SetText("Notifications"));
            Tabs.TabSelected += (sender, e) => ShowTab(e.Tab.Position);

            var activeTab = Arguments?.GetInt(ActiveTabByDefaultKey, NotificationsTabIndex) ?? NotificationsTabIndex;
            Tabs.GetTabAt(activeTab)?.Select();
            ShowTab(Tabs.SelectedTabPosition);
            return view;
        }

        protected virtual void ShowTab(int position)
        {
            Fragment tab = position == PromotionsTabIndex ? new PromotionsFragment() : new NotificationsFragment();
            ChildFragmentManager.BeginTransaction().Replace(Resource.Id.inbox_tab_container, tab).Commit();
        }
    }
}

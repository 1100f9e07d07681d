namespace CyleRa.Business.Features
{
    /// <summary>
    /// Where in the app a feature is shown.
    /// </summary>
    public enum GnFeatureZone
    {
        None,
        TabZone,
        MenuZone,
        BottomNavigationZone,
        ActivityFeed,
        AppTabs,
        BottomMenuAndOverflow,
        Main,
        Root,
        WithNavigation
    }
}

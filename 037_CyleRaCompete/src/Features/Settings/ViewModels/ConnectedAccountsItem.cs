using System;

namespace CyleRa.Compete.Features.Settings.ViewModels
{
    /// <summary>
    /// A linked account: its name, the account it is linked to, and what tapping it does.
    /// </summary>
    public class ConnectedAccountsItem
    {
        public string Title { get; set; }

        public string Detail { get; set; }

        public Action Click { get; set; }
    }

    /// <summary>
    /// The row shown when no account is linked.
    /// </summary>
    public class NoAccountsItem : ConnectedAccountsItem
    {
        public string EmptyMessage { get; set; }
    }
}

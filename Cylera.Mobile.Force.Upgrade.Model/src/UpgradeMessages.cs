using System;

namespace Cylera.Mobile.Force.Upgrade.Model
{
    /// <summary>
    /// Text and store links for an update prompt; the concrete type tells whether the user may
    /// dismiss it.
    /// </summary>
    public abstract class BaseUpgradeMessage
    {
        public string Title { get; protected set; }
        public string Description { get; protected set; }
        public string UpdateBtnTxt { get; protected set; }
        public string AppStoreUrl { get; protected set; }
        public string DirectAppStoreUrl { get; protected set; }

        protected BaseUpgradeMessage(string title, string description, string updateBtnTxt, string appStoreUrl, string directAppStoreUrl)
        {
            Title = title;
            Description = description;
            UpdateBtnTxt = updateBtnTxt;
            AppStoreUrl = appStoreUrl;
            DirectAppStoreUrl = directAppStoreUrl;
        }
    }

    /// <summary>
    /// Prompt with no cancel option; the user must update.
    /// </summary>
    public class ForceUpgradeMessage : BaseUpgradeMessage
    {
        public ForceUpgradeMessage(string title, string description, string updateBtnTxt, string appStoreUrl, string directAppStoreUrl)
            : base(title, description, updateBtnTxt, appStoreUrl, directAppStoreUrl)
        {
        }
    }

    /// <summary>
    /// Optional prompt; its cancel action records the version as skipped.
    /// </summary>
    public class UpgradeMessage : BaseUpgradeMessage
    {
        public string CancelBtnTxt { get; protected set; }
        public Action CancelBtnAction { get; protected set; }

        public UpgradeMessage(string title, string description, string updateBtnTxt, string appStoreUrl, string directAppStoreUrl, string cancelBtnTxt, Action cancelBtnAction)
            : base(title, description, updateBtnTxt, appStoreUrl, directAppStoreUrl)
        {
            CancelBtnTxt = cancelBtnTxt;
            CancelBtnAction = cancelBtnAction;
        }
    }

    public class AppVersionEventArgs : EventArgs
    {
        public AppVersion AppVersion { get; protected set; }

        public AppVersionEventArgs(AppVersion appVersion)
        {
            AppVersion = appVersion;
        }
    }
}

/*
 * Carries the texts and store links shown in an upgrade prompt; the service builds one of its two
 * subclasses from the cached AppVersion and passes each value through this constructor.
 */
namespace Cylera.Mobile.Force.Upgrade.Business.Models
{
public abstract class BaseUpgradeMessage
{
    /// <summary>
    /// Setters are protected, so callers can only read these values.
    /// </summary>
    public string Title { get; protected set; }
    public string Subtitle { get; protected set; }
    public string Description { get; protected set; }
    public string UpdateBtnTxt { get; protected set; }
    public string AppStoreUrl { get; protected set; }
    public string DirectAppStoreUrl { get; protected set; }

    public BaseUpgradeMessage(string title, string subtitle, string description,
                              string updateBtnTxt,
                              string appStoreUrl, string directAppStoreUrl)
    {
        Title = title;
        Subtitle = subtitle;
        Description = description;
        UpdateBtnTxt = updateBtnTxt;
        AppStoreUrl = appStoreUrl;
        DirectAppStoreUrl = directAppStoreUrl;
    }
}
}

/*
 * Marks a mandatory upgrade prompt; it adds nothing to the base, so unlike UpgradeMessage it has
 * no cancel text or action.
 */
namespace Cylera.Mobile.Force.Upgrade.Business.Models
{
public class ForceUpgradeMessage : BaseUpgradeMessage
{
    public ForceUpgradeMessage(string title, string subtitle, string description,
                         string updateBtnTxt,
                         string appStoreUrl, string directAppStoreUrl) : base(title, subtitle, description, updateBtnTxt, appStoreUrl, directAppStoreUrl)
    {
    }
}
}

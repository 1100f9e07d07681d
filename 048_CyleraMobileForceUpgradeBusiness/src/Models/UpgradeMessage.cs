/*
 * An optional upgrade prompt: the base message plus a cancel button whose text and callback the
 * caller supplies.
 */
using System;

namespace Cylera.Mobile.Force.Upgrade.Business.Models
{
public class UpgradeMessage : BaseUpgradeMessage
{
    public string CancelBtnTxt { get; protected set; }
    /// <summary>
    /// The service's callback starts persisting the current config version as ignored.
    /// </summary>
    public Action CancelBtnAction { get; protected set; }

    public UpgradeMessage(string title, string subtitle, string description,
                           string updateBtnTxt,
                           string appStoreUrl, string directAppStoreUrl,
                           string cancelBtnTxt, Action cancelBtnAction) : base(title, subtitle, description, updateBtnTxt, appStoreUrl, directAppStoreUrl)
    {
        this.CancelBtnTxt = cancelBtnTxt;
        CancelBtnAction = cancelBtnAction;
    }
}
}

/*
 * One entry in the developer-mode list: its label is the description of its type, and a click
 * passes that type to the supplied callback, doing nothing when the callback is null.
 */
using System;
using CyleRa.Model;
using Cylera.Social.Model;

namespace CyleRa.Business.AppDebug.DeveloperMode
{
    public class DeveloperModeItem
    {
        public string Label => Type.GetDescription();
        public DeveloperModeItemType Type { get; protected set; }
        public Action<DeveloperModeItemType> ClickAction { get; protected set; }
      
        public DeveloperModeItem(DeveloperModeItemType type, Action<DeveloperModeItemType> clickAction)
        {
            Type = type;
            ClickAction = clickAction;
        }

        public virtual void OnClick()
        {
            ClickAction?.Invoke(Type);
        }
    }
}

/*
 * A titled line of detail text for the device-log list. A click runs the optional action, and
 * HasAction tells whether an action is set.
 */
using System;
namespace CyleRa.Business.AppDebug.DeveloperMode
{
    public class DeviceLogItemBase
    {
        public virtual string Title { get; set; }
        public virtual string Details { get; set; }
        internal Action ClickAction { get; set; }

        public virtual void OnClick()
        {
            ClickAction?.Invoke();
        }

        public bool HasAction => ClickAction != null;
    }
}

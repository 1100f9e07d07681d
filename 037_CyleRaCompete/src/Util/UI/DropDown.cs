using System;

namespace CyleRa.Compete.Util.UI
{
    public enum DropDownType
    {
        Countries,
        States,
        Gender,
    }

    /// <summary>
    /// One choice of a drop-down list: its text and what choosing it does.
    /// </summary>
    public class DropDownItem
    {
        public DropDownItem(string label, Action onClickAction)
        {
            Label = label;
            OnClickAction = onClickAction;
        }

        public string Label { get; }

        public Action OnClickAction { get; }
    }

    /// <summary>
    /// Shows and hides the drop-down lists of a form.
    /// </summary>
    public interface IDropDownMannager
    {
        void Show(DropDownType type, Action viewClosed = null);

        void HideDropdown(DropDownType type);
    }
}

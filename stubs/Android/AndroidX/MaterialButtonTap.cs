// Stand-in for Material's checkable button in a toggle group (MaterialButton in a
// MaterialButtonToggleGroup): a tap checks the button, as a finger does on a device (the group
// unchecks the others in single selection and tells its listeners); a checked button of a group
// that requires a selection stays checked.
namespace Google.Android.Material.Button
{
    public partial class MaterialButton
    {
        public override bool PerformClick ()
        {
            if (Enabled && Parent is MaterialButtonToggleGroup group && !(Checked && group.SelectionRequired))
                Checked = !Checked;
            return base.PerformClick ();
        }
    }
}

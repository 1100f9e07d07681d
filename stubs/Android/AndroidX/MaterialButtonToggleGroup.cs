// Stand-in for Material's MaterialButtonToggleGroup.clearOnButtonCheckedListeners, which the
// Compete app's modify-round screen calls when it is disposed: the group forgets its listeners.
namespace Google.Android.Material.Button
{
    public partial class MaterialButtonToggleGroup
    {
        public virtual void ClearOnButtonCheckedListeners ()
        {
            listeners.Clear ();
        }
    }
}

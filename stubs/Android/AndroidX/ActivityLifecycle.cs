// Stands in for AndroidX.Activity's ComponentActivity.Lifecycle (ILifecycleOwner): the lifecycle an
// activity hands to a FragmentStateAdapter that pages its fragments.
namespace AndroidX.Activity
{
    public partial class ComponentActivity
    {
        AndroidX.Lifecycle.Lifecycle lifecycle;

        public virtual AndroidX.Lifecycle.Lifecycle Lifecycle => lifecycle ??= new AndroidX.Lifecycle.LifecycleRegistry ();
    }
}

// https://developer.xamarin.com/recipes/ios/advanced_concepts/mono_linker/
namespace CyleRa.Mobile.ImageServiceAkavache.iOS
{
    /// <summary>
    /// Tagged so the linker keeps this class even though nothing calls it.
    /// </summary>
    [PreserveAttribute]
    public static class LinkerPreserve
    {
        static LinkerPreserve ()
        {
        }
    }

    /// <summary>
    /// The linker recognizes this attribute by its name alone.
    /// </summary>
    public class PreserveAttribute : System.Attribute
    {
        public PreserveAttribute()
        {
        }
    }

}

namespace CyleRa.Business
{
    /// <summary>
    /// The linker recognises a Preserve attribute by its name, so this empty class is enough to
    /// mark types to keep.
    /// </summary>
    public class PreserveAttribute : System.Attribute
    {
    }
}

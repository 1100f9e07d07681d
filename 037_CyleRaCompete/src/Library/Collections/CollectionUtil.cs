/*
 * Declares an empty class with only a parameterless constructor.
 */
namespace CyleRa.Compete.Library.Collections
{
    public class CollectionUtil
    {
        public CollectionUtil()
        {
        }
    }
}

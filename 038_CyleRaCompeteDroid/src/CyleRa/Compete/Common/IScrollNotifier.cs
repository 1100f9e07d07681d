/*
 * Lets an object hold a readable and settable scroll listener.
 */
namespace CyleRa.Compete.Common
{
    public interface IScrollNotifier
    {
        IScrollListener ScrollListener { get; set; }
    }
}

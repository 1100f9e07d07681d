/*
 * Declares turning a relative path into an absolute deep link string.
 */
namespace CyleRa.Business.DeepLinks.Interfaces
{
    public interface IDeepLinkBuilder
    {
        string BuildAbsoluteLink(string relativePath);
    }
}

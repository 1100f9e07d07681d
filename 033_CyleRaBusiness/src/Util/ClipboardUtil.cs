/*
 * Puts text on the system clipboard through Xamarin.Essentials without awaiting the write.
 */
using Xamarin.Essentials;

namespace CyleRa.Business.Util
{
    public static class ClipboardUtil
    {
        public static void CopyToClipboard(string text)
        {
            Clipboard.SetTextAsync(text);
        }
    }
}

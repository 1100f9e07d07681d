/*
 * Declares a callback that receives a string key from a JavaScript call.
 */
namespace Cylera.Mobile.TeetimeResult.Droid
{
    public interface ICustomJavaScriptHandler
    {
        void OnJavascriptCall(string key);
    }
}

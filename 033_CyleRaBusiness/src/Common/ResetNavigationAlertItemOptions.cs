/*
 * Provides a distinct alert options type whose constructor forwards all six arguments unchanged to
 * AlertItemOptions, adding nothing else.
 */
namespace CyleRa.Business.Common
{
    public class ResetNavigationAlertItemOptions : AlertItemOptions
    {
        public ResetNavigationAlertItemOptions(string title, string message, string okText, string cancelText, System.Action okAction, System.Action cancelAction) : base(title, message, okText, cancelText, okAction, cancelAction)
        {
        }
    }
}

using System;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;

namespace CyleRa.Checkout.Droid
{
    /// <summary>
    /// Hands the keyboard's action key of a text field to ActionIdAction; its answer tells whether
    /// the press was consumed.
    /// </summary>
    public class EditorActionListener : Java.Lang.Object, TextView.IOnEditorActionListener
    {
        public Func<ImeAction, bool> ActionIdAction { get; set; }

        public bool OnEditorAction(TextView v, ImeAction actionId, KeyEvent e)
        {
            return ActionIdAction?.Invoke(actionId) ?? false;
        }
    }
}

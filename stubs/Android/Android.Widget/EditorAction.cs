// Stand-in for the Mono.Android widget members that Compete's start screens (038) use: a text
// field's editor action (the keyboard's action key), raised through OnEditorAction. Only the
// members the project's files call.
using System;

namespace Android.Views.InputMethods
{
    public enum ImeAction
    {
        Unspecified = 0,
        None = 1,
        Go = 2,
        Search = 3,
        Send = 4,
        Next = 5,
        Done = 6,
        Previous = 7,
    }
}

namespace Android.Widget
{
    public partial class TextView
    {
        public event EventHandler<EditorActionEventArgs> EditorAction;

        /// <summary>The keyboard's action key pressed in this field; true when a handler took it.</summary>
        public virtual bool OnEditorAction (Android.Views.InputMethods.ImeAction actionCode)
        {
            var args = new EditorActionEventArgs (true, actionCode);
            EditorAction?.Invoke (this, args);
            return EditorAction != null && args.Handled;
        }

        public class EditorActionEventArgs : EventArgs
        {
            public EditorActionEventArgs (bool handled, Android.Views.InputMethods.ImeAction actionId)
            {
                Handled = handled;
                ActionId = actionId;
            }

            public bool Handled { get; set; }
            public Android.Views.InputMethods.ImeAction ActionId { get; }
        }
    }
}

/*
 * Adapts Android's item-selected listener to a single callback that receives the selected
 * position, or -1 when nothing is selected. It derives from Java.Lang.Object so that it can be
 * handed to the Java spinner as a listener.
 */
using System;
using Android.Views;
using Android.Widget;
using Java.Lang;
using Object = Java.Lang.Object;

namespace Cylera.Mobile.Services.Authentication.Droid.Utils {
    public class OnItemSelectedListenerBase : Object, AdapterView.IOnItemSelectedListener {

        public Action<int> ItemSelected { get; set; }

        public OnItemSelectedListenerBase(Action<int> ItemSelected) {
            this.ItemSelected = ItemSelected;
        }

        public virtual void OnItemSelected(AdapterView parent, View view, int position, long id) {
            // The position is passed through unchanged, counting any placeholder row that the
            // adapter holds.
            ItemSelected?.Invoke(position);
        }

        public virtual void OnNothingSelected(AdapterView parent) {
            // -1 tells the callback that the selection was cleared, as opposed to a real position.
            ItemSelected?.Invoke(-1);
        }
    }
}

/*
 * An ArrayAdapter base for spinners whose first row is a placeholder showing hint text. The Items
 * setter rebuilds the contents with default(T) at the front. GetView and GetDropDownView both go
 * through GetCustomView, which inflates the closed or drop-down layout when no view is being
 * recycled. It then calls one of two abstract overloads, depending on whether the item is null.
 * Subclasses only fill a view of type V.
 */
using System.Collections.ObjectModel;
using Android.App;
using Android.Views;
using Android.Widget;

namespace Cylera.Mobile.Services.Authentication.Droid.Utils {
    public abstract class SpinnerDefaultAdapter<T, V> : ArrayAdapter<T> 
        where V : View {

        #region members
        /// <summary>
        /// Stored for subclasses. Inflation in this class uses Inflater instead.
        /// </summary>
        protected Activity mContext;

        protected int resourceId;
        protected int dropDownResourceId;

        protected string hint;
        #endregion

        #region Properties
        public ObservableCollection<T> Items {
            get {
                return null;
            }
            // Replaces the whole adapter contents. For example, [A, B] becomes [default, A, B], so
            // real items sit one position after their source index. A null value yields just the
            // placeholder.
            set {
                ObservableCollection<T> collection = new ObservableCollection<T>();
                if (value != null) {
                    collection = new ObservableCollection<T>(value);
                }
                collection.Insert(0, default(T));
                // The adapter is cleared before the new contents are added, so items from an
                // earlier assignment do not remain.
                this.Clear();
                this.AddAll(collection);
            }
        }

        protected LayoutInflater Inflater { get; set; }

        #endregion

        public SpinnerDefaultAdapter(Activity context, 
                                     int resourceId, 
                                     int dropDownResourceId,
                                     string hint) : base(context, resourceId) {
            this.Inflater = context.LayoutInflater;
            // Registered with the base adapter and also kept in a field, because GetCustomView
            // inflates the drop-down layout itself.
            this.SetDropDownViewResource(dropDownResourceId);
            this.resourceId = resourceId;
            this.dropDownResourceId = dropDownResourceId;
            this.hint = hint;
        }

        public override View GetView(int position, View convertView, ViewGroup parent) {
            return GetCustomView(position, convertView, parent, false);
        }

        #region Overrides

        public override View GetDropDownView(int position, View convertView, ViewGroup parent) {
            return GetCustomView(position, convertView, parent, true);
        }


        /// <summary>
        /// The inflated or recycled root view must be of type V, otherwise the cast below throws
        /// InvalidCastException.
        /// </summary>
        private View GetCustomView(int position, View convertView, ViewGroup parent, bool dropDown) {
            T item = GetItem(position);
            if (convertView == null) {
                // Inflating with attachToRoot false lets the spinner add the row itself, while the
                // parent still supplies layout parameters.
                convertView = this.Inflater.Inflate(dropDown ? dropDownResourceId : resourceId, parent, false);
            }

            // A null item is treated as the placeholder and gets the hint overload. Any non-null
            // item gets the item overload with its position.
            convertView = item != null ? GetView(position, item, (V)convertView) : GetView(hint, (V)convertView);
            return convertView;
        }

        #endregion

        public abstract View GetView(int position, T item, V convertView);
        public abstract View GetView(string hint, V convertView);
    }
}

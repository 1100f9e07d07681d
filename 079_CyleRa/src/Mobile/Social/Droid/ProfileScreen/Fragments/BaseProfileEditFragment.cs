/*
 * A shared base for profile edit screens that inflates a common layout, wires the toolbar and
 * Cancel/Save buttons, and leaves the form contents and the save action to subclasses.
 * OnCreateView runs the setup steps in a fixed order, and OnViewCreated then disables Save until a
 * subclass reports a change through SetHasUnsavedChanges. A subclass's save handler is expected to
 * call OnSaveOperationSuccess, which clears the dirty flag, pops the fragment when
 * CloseOnSuccessfulSave is true and then raises OnSaveSuccess. A back press while changes are
 * pending shows a confirmation dialog instead of leaving.
 */
using System;
using AndroidX.AppCompat.App;
using CyleRa.Mobile.Social.Droid.ProfileScreen.Activities;
using AndroidX.SwipeRefreshLayout.Widget;
using AndroidX.Core.Widget;
using AndroidX.AppCompat.Widget;
using Android.OS;
using Android.Views;
using Android.Widget;
using Resource = CyleRa.Social.Droid.Resource;
using Strings = CyleRa.Social.ViewModels.ProfileScreen.Util.Resource;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;

namespace CyleRa.Mobile.Social.Droid.ProfileScreen.Fragments
{
    public abstract class BaseProfileEditFragment : AndroidX.Fragment.App.Fragment, IOnBackPressedHandler
    {
        /// <summary>
        /// Raised at the end of OnSaveOperationSuccess, after the fragment has already been popped
        /// when CloseOnSuccessfulSave is true.
        /// </summary>
        public Action OnSaveSuccess;

        protected SwipeRefreshLayout SwipeRefresh { get; set; }
        protected NestedScrollView ScrollView { get; set; }
        protected LinearLayout ContentView { get; set; }
        protected Button CancelButton { get; set; }
        protected Button SaveButton { get; set; }
        protected Toolbar Toolbar { get; set; }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The layout is inflated with attachToRoot false; the fragment manager attaches the
            // returned view itself.
            var view = inflater.Inflate(Resource.Layout.fragment_profile_edit_view, container, false);
            SetupView(view, container);
            SetupNavigationBar(view, container);
            // SaveButton is looked up here, before OnViewCreated calls SetHasUnsavedChanges, which
            // would otherwise dereference a null button.
            SetupActionButtons(view, container);
            SetupContentView(view, container);
            return view;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            // Runs after every setup step, so the Save button starts disabled whatever a subclass
            // set while building its content.
            SetHasUnsavedChanges(false);
        }

        protected virtual void SetupView(View view, ViewGroup container)
        {
            SwipeRefresh = view.FindViewById<SwipeRefreshLayout>(Resource.Id.swipeRefresh);
            ScrollView = view.FindViewById<NestedScrollView>(Resource.Id.scrollView);
            ContentView = view.FindViewById<LinearLayout>(Resource.Id.contentView);
            // Pull-to-refresh is switched off; the layout is only used as a container here.
            SwipeRefresh.Enabled = false;
        }

        protected virtual void SetupNavigationBar(View view, ViewGroup container)
        {
            Toolbar = view.FindViewById<Toolbar>(Resource.Id.toolbar);

            // The hosting activity must be an AppCompatActivity; any other host makes activity
            // null and the next line throws.
            var activity = Activity as AppCompatActivity;
            activity.SetSupportActionBar(Toolbar);
            activity.SupportActionBar.Title = null;
            activity.SupportActionBar.SetHomeAsUpIndicator(Resource.Drawable.ic_close_white_24dp);
            activity.SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            activity.SupportActionBar.SetHomeButtonEnabled(true);

            // The close icon takes the normal back path, so HandleOnBackPress still gets a chance
            // to warn about unsaved changes.
            Toolbar.NavigationClick += (sender, e) => DismissView(false);
        }

        protected virtual void SetupActionButtons(View view, ViewGroup container)
        {
            CancelButton = view.FindViewById<Button>(Resource.Id.cancelButton);
            CancelButton.Click += OnCancelEvent;

            SaveButton = view.FindViewById<Button>(Resource.Id.saveButton);
            SaveButton.Click += OnSaveEvent;
        }

        /// <summary>
        /// With forceClose the fragment is popped straight off the back stack, skipping the
        /// activity's back handling and therefore the unsaved-changes dialog; otherwise the press
        /// goes through OnBackPressed like a hardware back.
        /// </summary>
        protected virtual void DismissView(bool forceClose = false)
        {
            var activity = Activity as AppCompatActivity;
            if (forceClose)
            {
                activity.SupportFragmentManager.PopBackStack();
            }
            else
            {
                activity.OnBackPressed();
            }
        }

        protected virtual bool CloseOnSuccessfulSave => true;

        public virtual bool HasUnsavedChanges { get; protected set; }

        /// <summary>
        /// Keeps the flag and the Save button's enabled state in step; SaveButton must already be
        /// set when this runs.
        /// </summary>
        protected virtual void SetHasUnsavedChanges(bool hasUnsavedChanges)
        {
            HasUnsavedChanges = hasUnsavedChanges;
            SaveButton.Enabled = hasUnsavedChanges;
        }

        protected virtual void OnSaveOperationSuccess()
        {
            // The flag is cleared before dismissing, so nothing that checks HasUnsavedChanges
            // during the close sees stale pending changes.
            SetHasUnsavedChanges(false);
            if (CloseOnSuccessfulSave)
            {
                DismissView(true);
            }
            OnSaveSuccess?.Invoke();
        }

        protected abstract void OnSaveEvent(object sender, EventArgs e);

        protected virtual void OnDiscardUnsavedChanges()
        {
            // Forced close, because a normal back press would find HasUnsavedChanges still true
            // and open the dialog again.
            DismissView(true);
        }

        protected virtual void OnCancelEvent(object sender, EventArgs e)
        {
            DismissView();
        }

        protected abstract void SetupContentView(View view, ViewGroup container);

        public virtual bool HandleOnBackPress()
        {
            // The positive button, labelled Cancel, does nothing and leaves the user on the form;
            // only the negative Continue button discards the changes.
            if (HasUnsavedChanges)
            {
                var alertDialogBuilder = new AlertDialog.Builder(Context)
                    .SetTitle(Strings.YourChangesHaveNotBeenSaved)
                    .SetMessage(Strings.ToSaveYourChangesTapCancelBelow)
                    .SetPositiveButton(Strings.Cancel, (sender, e) => { })
                    .SetNegativeButton(Strings.Continue, (sender, e) => OnDiscardUnsavedChanges());

                alertDialogBuilder.Create().Show();
            }

            // True only when the dialog was shown; when nothing is pending this returns false and
            // the back press is left to the caller.
            return HasUnsavedChanges;
        }
    }
}

/*
 * Provides an abstract LinearLayout base for editable profile sections. Inflation calls SetupView
 * and then Initialize in that fixed order, and subclasses cannot override OnFinishInflate to
 * change it. It styles EditText and Spinner controls when they are enabled or disabled. It offers
 * flags that let change listeners skip programmatic updates, and it finds the Activity hosting the
 * view.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.Res;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

using CyleRa.Mobile.Social.Droid.ProfileScreen.Util;

namespace CyleRa.Mobile.Social.Droid.ProfileScreen.Views
{
    public abstract class BaseUserProfileView : LinearLayout
	{
		#region Private Fields ================================================
		/// <summary>
		/// This is true only while an action passed to IgnoreTextChanges runs, so text listeners
		/// can check ShouldIgnoreTextChanges and skip the programmatic edits.
		/// </summary>
		private bool _ignoreTextChanges = false;
		/// <summary>
		/// This maps a spinner Id to a one-shot ignore flag. Spinners sharing an Id share the flag.
		/// </summary>
		private IDictionary<int, bool> _ignoreSpinnerChanges = new Dictionary<int, bool>();
		#endregion ============================================================

		public BaseUserProfileView(Context context) : base(context) { }
        public BaseUserProfileView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public BaseUserProfileView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }


		protected sealed override void OnFinishInflate()
		{
			base.OnFinishInflate();
			SetupView();
			Initialize();
		}

		protected abstract void Initialize();

		protected virtual void SetupView()
		{
		}

		public void SetEnabled(View view, bool isEnabled)
		{
			if(view is Android.Widget.EditText)
			{
				EditTextStyle.SetBlueStyle((Android.Widget.EditText)view, isEnabled);
			}
			else if(view is Android.Widget.Spinner)
			{
				SpinnerStyle.SetBlueStyle((Android.Widget.Spinner)view, isEnabled);
			}
			// The chained assignment sets Enabled, FocusableInTouchMode and Focusable to the same
			// value.
			view.Focusable = view.FocusableInTouchMode = view.Enabled = isEnabled;
		}

		protected abstract void SetReadOnly(bool isReadOnly);

		public bool ShouldIgnoreTextChanges => _ignoreTextChanges;

		public void IgnoreTextChanges(Action action)
		{
			_ignoreTextChanges = true;
			action?.Invoke();
			_ignoreTextChanges = false;
		}

		public bool ShouldIgnoreSpinnerChanges(Spinner spinner)
		{
			// Remove yields false for an absent key. So the first check after IgnoreSpinnerChanges
			// returns true and consumes the flag, and later checks return false.
			_ignoreSpinnerChanges.Remove(spinner.Id, out var ignore);
			return ignore;
		}

		public void IgnoreSpinnerChanges(Spinner spinner, Action action)
		{
			// The flag is not cleared after the action. It stays set until
			// ShouldIgnoreSpinnerChanges consumes it, which covers a selection callback that
			// arrives after the action returns.
			_ignoreSpinnerChanges[spinner.Id] = true;
			action?.Invoke();
		}

		protected virtual Android.App.Activity GetActivity()
		{
			var context = Context;
			// Activity is itself a ContextWrapper, so it is tested inside the loop. Each step
			// unwraps BaseContext, and null is returned once the chain reaches a context that is
			// not a wrapper.
			while (context is ContextWrapper)
			{
				if (context is Android.App.Activity)
				{
					return (Android.App.Activity)context;
				}
				context = ((ContextWrapper)context).BaseContext;
			}
			return null;
		}
	}
}

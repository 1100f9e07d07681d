/*
 * Edits a scoring friend's name, email, gender and handicap, and hands the result to a
 * ScoringFriendService supplied by subclasses. The golfer and handicap being edited live in the
 * service's caches, seeded from InitialGolferInEdit only on a fresh create, so edits survive
 * fragment recreation. OnStart registers the fragment as the service's presenter and wires up the
 * clicks, and OnStop undoes both. Saving raises AddUpdateFriendEvent, and the service answers
 * through OnInvalidInput, OnAddUpdateScoringFriendResult or the exception callback, each run on
 * the UI thread. The handicap is picked in a SetHandicapFragment, which reads HandicapValues and
 * calls OnSetHandicap.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using AndroidX.SwipeRefreshLayout.Widget;
using CyleRa.CoursePlay.Droid.Util;
using Cylera.Mobile.Services.Common.Droid.Util;
using CyleRa.CoursePlay.Service;
using CyleRa.CoursePlay.Service.EventArguments;
using CyleRa.CoursePlay.Service.ScoringFriend;
using CyleRa.CoursePlay.Service.Views;
using CyleRa.Droid.Views;
using CyleRa.Mobile.AppStyle.Droid;
using CyleRa.Mobile.AppTheme.Droid;

namespace CyleRa.CoursePlay.Droid
{
    public abstract class EditGolferFragment : BaseCoursePlayModuleFragment, 
		IEditGolferView, IEditScoringFriendPresenter, 
		ISetHandicapListener, IOnBackListener
	{
		public Friend InitialGolferInEdit { get; set;} //required, set on pushing this fragment
		/// <summary>
		/// Reads the service cache, so after recreation it reflects what was seeded in OnCreate and
		/// later edits, not InitialGolferInEdit.
		/// </summary>
		protected Friend GolferInEdit => ScoringFriendService.GolferInEditCache;
		protected double? _golferHandicap 
		{ 
			get => ScoringFriendService.GolferHandicapCache;
			set => ScoringFriendService.GolferHandicapCache = value;
		}
		protected virtual bool IsUserActionAllowed
            => !ScoringFriendService.IsLoading();
		/// <summary>
		/// The limit follows the selected gender, so switching gender can lower it; OnGenderChange
		/// clamps the stored handicap to match.
		/// </summary>
		protected virtual float MaxHandicap
			=> IsMaleGenderSelected
			? CoursePlayModuleConfig.MaxHandicapMale
			: CoursePlayModuleConfig.MaxHandicapFemale;
		/// <summary>
		/// Child 0 of the segment control is the male option and child 1 the female option,
		/// matching MaleOptionText and FemaleOptionText.
		/// </summary>
		protected virtual bool IsMaleGenderSelected
			=> (GenderSegmentControl.GetChildAt(0) as ICheckable).Checked;


		protected AndroidX.SwipeRefreshLayout.Widget.SwipeRefreshLayout LoadingIndicator;
		protected TextView InformationHeaderView, GenderHeaderView, HandicapHeaderView;
        protected EditText NameInput, EmailInput;
		protected SegmentedGroup GenderSegmentControl;
		protected View HandicapInfo;
		protected TextView HandicapView;
		protected TextView SaveAction;
        protected Button SaveButton;
        protected ImageView HandicapImage;
	    protected abstract ScoringFriendService ScoringFriendService { get; }


        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            
            // Seeding only when there is no saved state keeps edits already cached in the service
            // when the fragment is restored.
            if (savedInstanceState == null)
            {
                //this page should be the realm of updating the golfer in ScoringFriendService
                ScoringFriendService.GolferHandicapCache = InitialGolferInEdit?.Handicap;
                ScoringFriendService.GolferInEditCache = InitialGolferInEdit;
            }
        }
		

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container,
            Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_edit_golfer_course_play, container, false);

            LoadingIndicator = view.FindViewById<SwipeRefreshLayout>(Resource.Id.loading_indicator);

            InformationHeaderView = view.FindViewById<TextView>(Resource.Id.information_header);
            GenderHeaderView = view.FindViewById<TextView>(Resource.Id.gender_header);
            HandicapHeaderView = view.FindViewById<TextView>(Resource.Id.handicap_header);
            NameInput = view.FindViewById<EditText>(Resource.Id.name_input);
            EmailInput = view.FindViewById<EditText>(Resource.Id.email_input);
            GenderSegmentControl = view.FindViewById<SegmentedGroup>(Resource.Id.gender_control);
			HandicapView = view.FindViewById<TextView>(Resource.Id.handicap_view);
			HandicapInfo = view.FindViewById(Resource.Id.handicap_info);
            HandicapImage = view.FindViewById<ImageView>(Resource.Id.handicap_info_image);
            // Both fields are looked up by the same id: the label and click handling go through
            // SaveAction and the styling through SaveButton.
            SaveAction = view.FindViewById<TextView>(Resource.Id.save);
            SaveButton = view.FindViewById<Button>(Resource.Id.save);

            SaveAction.Text = EditGolferResource.SaveAction;

            // Subscribed once per created view, unlike the click handlers, which are attached in
            // OnStart and detached in OnStop.
            GenderSegmentControl.CheckedChange += OnGenderChange;

            SetStyles();
            EditGolferViewUtil.SetStaticUi(this);
            SetGolferInEdit();

			return view;
        }


        private void SetStyles()
        {
            NameInput.SetPrimaryStyle();
            EmailInput.SetPrimaryStyle();
            HandicapView.SetDarkStyle();
            HandicapImage.SetAccentStyle();
            SaveButton.SetPrimaryStyle();
            SwipeRefreshUtil.SetSwipeRefreshColors(LoadingIndicator);
            // Turning the layout off stops the pull gesture, so the spinner is driven only by the
            // Refreshing flag set in OnUiThreadUpdateUi.
            LoadingIndicator.Enabled = false;
        }


        public override void OnStart()
		{
			base.OnStart();

			ScoringFriendService.SetPresenter(this);

			HandicapView.Click += OpenSetHandicap;
			HandicapInfo.Click += ShowHandicapInfo;
			SaveAction.Click += SaveGolfer;

			// Brings the loading spinner, the enabled state of the inputs and the handicap label
			// up to date each time the fragment starts.
			OnUiThreadUpdateUi();
		}
        

        public override void OnResume()
        {
            base.OnResume();
	        
            BaseCoursePlayModuleActivity.SetScreenTitle(this, EditGolferResource.EditGolferScreenTitle);
        }


        public override void OnStop()
        {
            // Mirrors OnStart, so the click handlers and the presenter registration exist only
            // while the fragment is started.
            HandicapView.Click -= OpenSetHandicap;
            HandicapInfo.Click -= ShowHandicapInfo;
            SaveAction.Click -= SaveGolfer;

            ScoringFriendService.UnsetPresenter(this);
            base.OnStop();
		}


		protected virtual void SetGolferInEdit()
		{
			// Defaults to male when no golfer is being edited or the golfer's gender is not
			// Female.
			var isMale = true;

			if (GolferInEdit != null)
			{
                NameInput.Text = GolferInEdit.Name;
				EmailInput.Text = GolferInEdit.EmailAddress;
				
				if (GolferInEdit.Gender == ScoringGender.Female)
					isMale = false;
				
				// The cached handicap is seeded in OnCreate and may be null for a golfer without a
				// handicap; the label then shows the unset text.
				OnUiThreadUpdateHandicapLabel();
			}

			SetGender(isMale);
		}


		protected void SetGender(bool isMale)
		{
			// Example: isMale false gives index 1, so the female child is checked and given the
			// tertiary background, while the male child turns light gray.
			var checkedIndex = isMale ? 0 : 1;
			var checkUnchecked = GenderSegmentControl.GetChildAt(checkedIndex) as ICheckable;
			checkUnchecked.Checked = true;

			var checkedView = GenderSegmentControl.GetChildAt(checkedIndex) as TextView;
			var uncheckedView = GenderSegmentControl.GetChildAt(checkedIndex == 1 ? 0 : 1) as TextView;

			checkedView.SetBackgroundColor(DroidColors.ControlNormalTertiary);
			checkedView.SetDarkStyle();

			uncheckedView.SetBackgroundColor(global::Android.Graphics.Color.LightGray);
			uncheckedView.SetDarkStyle();
		}


		protected virtual void OnGenderChange(object sender, EventArgs args)
		{
			// Example: with a handicap above the female maximum, selecting female lowers it to
			// that maximum and refreshes the label before the options are restyled.
			if (_golferHandicap.HasValue)
				if (_golferHandicap.Value > MaxHandicap)
				{
					_golferHandicap = MaxHandicap;
					OnUiThreadUpdateUi();
				}

			// Reads the control again rather than the event, since a checked child 0 means male.
			SetGender((GenderSegmentControl.GetChildAt(0) as ICheckable).Checked);
		}
			

		protected virtual void OnUiThreadUpdateUi()
		{
            // The Refreshing flag is set through a post to the indicator; the other updates run
            // directly and expect the UI thread, which UpdateLoadingUi provides.
            LoadingIndicator.Post(() => LoadingIndicator.Refreshing = ScoringFriendService.IsLoading());
			
            var allowed = IsUserActionAllowed;

            SaveAction.Enabled = allowed;
            NameInput.Enabled = allowed;
            EmailInput.Enabled = allowed;
            GenderSegmentControl.Enabled = allowed;
            
			OnUiThreadUpdateHandicapLabel();
		}


		protected virtual void OnUiThreadUpdateHandicapLabel()
		{
            HandicapView.Text = EditGolferResource.SetHandicapLabel(_golferHandicap);
		}


		protected virtual void OpenSetHandicap(object sender, EventArgs args)
		{
			// Ignored while the service reports loading, matching the disabled inputs.
			if (!IsUserActionAllowed)
				return;

			var frag = new SetHandicapFragment();
			// Targeting this fragment lets SetHandicapFragment find it as its ISetHandicapListener
			// in OnAttach.
			frag.SetTargetFragment(this, 0);
			frag.Show(FragmentManager, "setHandicap");
		}


		protected virtual void ShowHandicapInfo(object sender, EventArgs args)
		{
			ShowActionDialog(
				EditGolferResource.HandicapIndex,
				EditGolferResource.HandicapValueExplanation,
				EditGolferResource.AcknowledgeAction, 0
			);
		}


		protected virtual void SaveGolfer(object sender, EventArgs args)
		{
		    // Clears earlier inline errors so that only errors reported for this save attempt
		    // remain.
		    foreach (var editText in new []{NameInput, EmailInput})
		        SetError(editText, null);

			// Raised with a null sender; validation errors and the result come back through the
			// presenter callbacks below.
			AddUpdateFriendEvent?.Invoke(null, new FriendEventArgs(MakeFriend()));
        }


        protected virtual Friend MakeFriend()
        {
            return new Friend()
            {
                Id = GolferInEdit?.Id ?? 0,
                Name = NameInput.Text,
                EmailAddress = EmailInput.Text,
                Gender = IsMaleGenderSelected ? ScoringGender.Male : ScoringGender.Female,
                Handicap = _golferHandicap
            };
        }


        /// <summary>
        /// Called by SetHandicapFragment, where null clears the handicap; it refreshes the whole
        /// UI, not only the label.
        /// </summary>
        public void OnSetHandicap(double? handicap)
        {
	        _golferHandicap = handicap;
	        OnUiThreadUpdateUi();
        }


        /// <summary>
        /// Builds a new snapshot on each read, scaled to tenths for the slider as
        /// HandicapProperties does.
        /// </summary>
        public HandicapProperties HandicapValues
        {
	        get { return new HandicapProperties(MaxHandicap, _golferHandicap); }
		}


        public event EventHandler<FriendEventArgs> AddUpdateFriendEvent;
        
		/// <summary>
		/// These callbacks may be called from any thread, so each one is routed through
		/// RunActionOnUiThread.
		/// </summary>
		public void UpdateLoadingUi()
		{
			RunActionOnUiThread(OnUiThreadUpdateUi);
		}


		public void OnInvalidInput(EditGolferInputField errorField, string errorMessage)
		{
			RunActionOnUiThread(() => OnUiThreadOnInvalidInput(errorField, errorMessage));
		}


		public virtual void OnAddUpdateScoringFriendResult(Friend friend)
		{
			RunActionOnUiThread(() => OnUiThreadOnAddUpdateScoringFriendResult(friend));
		}


		public virtual void OnAddUpdateScoringFriendException(Exception e)
		{
			RunActionOnUiThread(() => ShowErrorDialog(e));
		}

		
		public event EventHandler<Cylera.Mobile.Services.Common.EventArguments.IntEventArgs> DeleteScoringFriendEvent;

		public virtual void OnDeleteScoringFriendsComplete()
		{ }


		public virtual void OnDeleteScoringFriendException(Exception e)
		{ }


		protected virtual void OnUiThreadOnInvalidInput(EditGolferInputField errorField, string errorMessage)
		{
			// Only Name and Email map to an input; any other field leaves errorFocus null.
			EditText errorFocus = null;

			switch (errorField)
			{
				case EditGolferInputField.Name: 
					errorFocus = NameInput;
					break;

				case EditGolferInputField.Email:
					errorFocus = EmailInput;
					break;
			}

			if (errorFocus != null)
			{
				errorFocus.RequestFocus();
				ScreenKeyboardUtil.ShowKeyboard(errorFocus);
			}

            // A blank message only moves focus, and a message for an unmapped field is shown in a
            // dialog instead of inline.
            if (!string.IsNullOrWhiteSpace(errorMessage))
            {
                if (errorFocus != null)
                    SetError(errorFocus, errorMessage);
                else
                    ShowErrorAcknowledgeDialog(errorMessage);
            }
		}


		protected virtual void OnUiThreadOnAddUpdateScoringFriendResult(Friend friend)
		{
			// A successful save leaves this screen by popping the back stack.
			FragmentManager.PopBackStack();
		}


		//strings
		
		public string InformationHeaderText { set => InformationHeaderView.Text = value; }
		public string GenderHeaderText { set => GenderHeaderView.Text = value; }
		public string HandicapHeaderText { set => HandicapHeaderView.Text = value; }
		public string NameHint { set => SetHint(NameInput, value); }
		public string EmailHint { set => SetHint(EmailInput, value); }
		public string MaleOptionText { set => SetGenderText(0, value); }
		public string FemaleOptionText { set => SetGenderText(1, value); }
		
		
		/// <summary>
		/// Index 0 is the male option and index 1 the female option.
		/// </summary>
		protected virtual void SetGenderText(int index, string text)
		{
			var view = GenderSegmentControl.GetChildAt(index);
			(view as TextView).Text = text;
		}


		protected void SetHint(EditText editText, string hint)
		{
			TextInputUtil.SetHint(editText, hint);
		}


		protected void SetError(EditText editText, string message)
		{
			TextInputUtil.SetError(editText, message);
		}

		public bool OnBack()
		{
			return false;
		}
    }
}

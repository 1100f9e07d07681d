/*
 * Extends BaseUserProfileView with editable profile fields: about-me, average score, skill level
 * and golf frequency, plus their TextInputLayout wrappers and a play-style options view. SetupView
 * looks these up after the base lookups. Initialize assigns tags and hints and then puts every
 * field into read-only mode. SetReadOnly toggles all of them together through the base SetEnabled.
 * The skill-level and golf-frequency fields may be absent from the layout, so every access to them
 * is null-checked. The about-me and average-score fields are used without checks.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Widget;
using Android.Util;
using Android.Views;
using Google.Android.Material.TextField;
using Resource = CyleRa.Social.Droid.Resource;
using UtilResource = CyleRa.Social.ViewModels.ProfileScreen.Util.Resource;
using CyleRa.Mobile.Social.Droid.ProfileScreen.Controls;

namespace CyleRa.Mobile.Social.Droid.ProfileScreen.Views
{
    public class SocialProfileView : BaseUserProfileView
    {
        public EditText AboutMeField { get; set; }
        public EditText AverageScoreField { get; set; }
        public EditText SkillLevelField { get; set; }
        public EditText GolfFrequencyField { get; set; }
        public PlayStyleOptionsView PlayStyleOptionsView { get; set; }
        public TextInputLayout AboutMeFieldLayout { get; set; }
        public TextInputLayout AverageScoreFieldLayout { get; set; }
        public TextInputLayout SkillLevelFieldLayout { get; set; }
        public TextInputLayout GolfFrequencyFieldLayout { get; set; }

        public SocialProfileView(Context context) : base(context)
        {
        }
        
        public SocialProfileView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
        
        public SocialProfileView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
        }

        protected override void SetupView()
        {
            // The base lookups run first, so anything the base class resolves is already in place
            // before these fields are found.
            base.SetupView();
             
            AboutMeField = FindViewById<EditText>(Resource.Id.aboutMeField);
            AverageScoreField = FindViewById<EditText>(Resource.Id.averageScoreField);
            SkillLevelField = FindViewById<EditText>(Resource.Id.skillLevelField);
            GolfFrequencyField = FindViewById<EditText>(Resource.Id.golfFrequencyField);
            PlayStyleOptionsView = FindViewById<PlayStyleOptionsView>(Resource.Id.playStyleOptionsView);
            AboutMeFieldLayout = FindViewById<TextInputLayout>(Resource.Id.aboutMeFieldLayout);
            AverageScoreFieldLayout = FindViewById<TextInputLayout>(Resource.Id.averageScoreFieldLayout);
            SkillLevelFieldLayout = FindViewById<TextInputLayout>(Resource.Id.skillLevelFieldLayout);
            GolfFrequencyFieldLayout = FindViewById<TextInputLayout>(Resource.Id.golfFrequencyFieldLayout);
        }

        protected override void Initialize()
        {
            SetupTextFields();
            // The fields begin read-only. A later SetReadOnly(false) makes them editable.
            SetReadOnly(isReadOnly: true);
        }

        protected virtual void SetupTextFields()
        {
            // Each field gets its own fixed integer Tag next to its hint. These two fields and
            // their layouts are assumed to exist.
            AboutMeField.Tag = 17;
            AboutMeFieldLayout.Hint = UtilResource.AboutMe;
            
            AverageScoreField.Tag = 20;
            AverageScoreFieldLayout.Hint = UtilResource.AverageScore;
            
            // The skill-level field may be missing from the layout. When it is present, its layout
            // wrapper is assumed present too.
            if (SkillLevelField != null)
            {
                SkillLevelField.Tag = 21;
                SkillLevelFieldLayout.Hint = UtilResource.SkillLevel;
            }
            
            if (GolfFrequencyField != null)
            {
                GolfFrequencyField.Tag = 22;
                GolfFrequencyFieldLayout.Hint = UtilResource.GolfFrequency;
            }
        }

        protected override void SetReadOnly(bool isReadOnly)
        {
            var editable = !isReadOnly;
            // The local delegate captures editable once, so every field below receives the same
            // state.
            Action<View> SetEnabledForView = (View view) => SetEnabled(view, editable);
            SetEnabledForView(AboutMeField);
            SetEnabledForView(AverageScoreField);
            // The play-style options view is toggled with the text fields and is not null-checked.
            SetEnabledForView(PlayStyleOptionsView);
            // The optional fields are toggled only when the layout contains them, matching
            // SetupTextFields.
            if (SkillLevelField != null)
            {
                SetEnabledForView(SkillLevelField);
            }
            if (GolfFrequencyField != null)
            {
                SetEnabledForView(GolfFrequencyField);
            }
        }
    }
}

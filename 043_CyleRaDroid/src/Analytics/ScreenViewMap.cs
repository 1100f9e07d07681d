/*
 * Turns a screen object into the name reported for analytics screen views by looking up its
 * runtime type in a fixed table of activity and fragment types. The lookup is by exact type, and
 * any type not in the table yields an empty string instead of an error.
 */
using System;
using System.Collections.Generic;
using CyleRa.Droid.AboutPage;
using CyleRa.Droid.AccountCreation;
using CyleRa.Droid.Fragments;
using CyleRa.Droid.Fragments.Subnavigation;
using CyleRa.Droid.Login;
using CyleRa.Droid.Social.ProfileScreen;
using CyleRa.Droid.Views.FederatedSearch;

namespace CyleRa.Droid.Analytics
{
    public static class ScreenViewMap
    {
        #region map
        /// <summary>
        /// Each key may appear only once: a duplicate type in this initializer makes Dictionary.Add
        /// throw while the static class initializes, and every use of ScreenViewMap then fails with
        /// a TypeInitializationException.
        /// </summary>
        static readonly IDictionary<Type, string> map = new Dictionary<Type, string>
        {
            { typeof(SplashActivity), "Splash" },
            { typeof(HomeFragment), "Home" },
            { typeof(QuickLinksFragment), "Quick Links" },

            { typeof(CourseFavoritesFragment), "Favorites" },
            { typeof(ActivityFragment), "Activity" },

            { typeof(RewardsDashboardFragment), "Rewards Dashboard" },
            { typeof(RewardsAvailableFragment), "Available Rewards" },		
          
            { typeof(FederatedSearchActivity), "Type Ahead Search"},
            { typeof(SearchFragment), "Search" },

            //Checkout Flow
            { typeof(CheckoutFlow.TeeTimeCheckoutFragment), "Checkout" },
            { typeof(CheckoutFlow.AccountCreditApplyFragment), "Credits Checkout" },
            { typeof(CheckoutFlow.TeeTimeConfirmationFragment), "Confirmation" },

            //Vip flow
            { typeof(CyleRaVIP.VipLandingFragment), "VIP Landing" },
            { typeof(CyleRaVIP.VipCheckoutFragment), "VIP Checkout" },
            { typeof(CyleRaVIP.VipConfirmationFragment), "VIP Confirmation" },
            { typeof(CyleRaVIP.VipSettingsFragment), "VIP Settings" },

            //GPS and Scoring
            { typeof(GpsLandingFragment), "GPS & Scoring Home" },
            { typeof(CoursePlayM.CourseSelectFragment), "GPS Course Search" },
            { typeof(CoursePlayM.RoundDetailFragment), "GPS Round Setup" },
            { typeof(CoursePlayM.AnalyticsFriendSelectFragment), "Manage Golfers" },
            { typeof(CoursePlayM.AnalyticsEditGolferFragment), "Edit Golfer" },
            { typeof(CoursePlayM.CoursePlaySettingsFragment), "GPS Settings" },
            { typeof(CoursePlayM.DataAnalysisFragment), "Statistics" },
            { typeof(CoursePlayM.ScorecardHistoryFragment), "Scorecard History" },

            //Reservations History
            { typeof(ReservationsFragment), "Reservations History" },
            { typeof(CheckoutFlow.ReservationDetailFragment), "Reservation" },

            //Menu
            { typeof(MenuFragment), "Menu" },
            { typeof(AboutPageFragment), "About" },
            { typeof(SettingsFragment), "Settings" },
            { typeof(CheckoutFlow.AccountCreditDetailFragment), "Manage Credits" },

            //Account
            { typeof(LoginViewFragment), "Log In" },
            { typeof(AccountCreationViewFragment), "Create Account Step 1" },
            { typeof(PasswordRecoveryFragment), "Forgot Password" },
            { typeof(PublicProfileFragment), "Public Profile" },
            { typeof(PersonalProfileFragment), "Edit Profile" },
            { typeof(SearchFriendViewFragment), "Friend Search" },
            { typeof(FriendListViewFragment), "Friend List" }
        };
        #endregion

        public static string GetAnalyticsScreenName(object o)
        {
            // GetType gives the exact runtime type and the dictionary compares types by equality,
            // so a subclass of a mapped fragment is not found unless it has its own entry; a null
            // argument throws NullReferenceException here.
            var t = o.GetType();

            // For example, a HomeFragment yields "Home", while a fragment that is not listed falls
            // through to the empty-string default below.
            if (!map.TryGetValue(t, out string value))
            {
                value = string.Empty;
            }

            return value;
        }
    }
}

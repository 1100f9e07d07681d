/*
 * Sends business analytics events to Firebase Analytics on Android. LogEvent copies an event's
 * top-level parameters into a Bundle, packs any per-item parameter sets into a list of nested
 * Bundles under the event's items key, and logs the result under the event key. AddValues is the
 * single conversion point from .NET values to Bundle entries, shared by both levels. SetScreen
 * reports screen changes against whichever activity is current. Context, activity and the Firebase
 * instance are looked up on each access, not cached.
 */
using Android.App;
using Android.OS;
using CyleRa.Business;
using CyleRa.Business.Events;
using System;
using System.Collections.Generic;

namespace CyleRa.Droid.Analytics
{
    public class NativeAnalyticsService : BaseAnalyticsService
    {

        protected Android.Content.Context Context => Android.App.Application.Context;

        /// <summary>
        /// Resolved at call time, so SetScreen reports against whatever activity is in the
        /// foreground when the screen event arrives.
        /// </summary>
        protected Activity CurrentActivity => Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity;

        protected Firebase.Analytics.FirebaseAnalytics Service => Firebase.Analytics.FirebaseAnalytics.GetInstance(Context);



        protected override void LogEvent(LogAnalyticsEvent logEvent)
        {
            // An event with a null or empty parameter dictionary is not sent at all, even if it
            // has item parameters.
            if (logEvent?.Parameters?.Count > 0)
            {
                Bundle bundle = new Bundle();
                foreach (var parameter in logEvent.Parameters)
                {
                    bundle = AddValues(parameter.Key, parameter.Value, bundle);
                }

                // Item parameters are only considered inside the top-level branch; each item
                // becomes its own Bundle built with the same type rules.
                if (logEvent?.ItemParameters?.Count > 0)
                {
                    var items = new List<IParcelable>();
                    foreach (var itemParameter in logEvent.ItemParameters)
                    {
                        Bundle itemBundle = new Bundle();
                        foreach (var scopedParameter in itemParameter.Values)
                        {
                            // Each scoped entry is unwrapped one level before conversion, so the
                            // inner value's runtime type decides how it is stored.
                            itemBundle = AddValues(scopedParameter.Key, scopedParameter.Value.Value, itemBundle);
                        }

                        items.Add(itemBundle);
                    }

                    // Bundle implements IParcelable, which is what lets the item Bundles be stored
                    // in a parcelable array list.
                    bundle.PutParcelableArrayList(logEvent.ItemsParameterKey, items);
                }

                Service.LogEvent(logEvent.EventKey, bundle);
            }
        }

        protected override void SetScreen(ScreenAnalyticsEvent screenEvent)
        {
            Service.SetCurrentScreen(CurrentActivity, screenEvent.ScreenName, screenEvent.ScreenClass);
        }


        /// <summary>
        /// Writes into and returns the same bundle it was given. Values of any type not listed,
        /// including null, leave the bundle unchanged.
        /// </summary>
        protected Bundle AddValues(string key, object obj, Bundle bundle)
        {
            switch (obj)
            {
                // DateTime values are matched here so that they are dropped rather than falling
                // through; nothing is written for them.
                case DateTime dateTime:
                    break;
                case long innerObj:
                    bundle.PutLong(key, innerObj);
                    break;
                case double innerObj:
                    bundle.PutDouble(key, innerObj);
                    break;
                case decimal innerObj:
                    // Bundle has no decimal entry, so the value is stored as a double, e.g. 12.5m
                    // becomes 12.5, and digits beyond double precision are lost.
                    bundle.PutDouble(key, decimal.ToDouble(innerObj));
                    break;
                case int innerObj:
                    bundle.PutInt(key, innerObj);
                    break;
                case float innerObj:
                    bundle.PutFloat(key, innerObj);
                    break;
                case bool innerObj:
                    bundle.PutBoolean(key, innerObj);
                    break;
                case string innerObj:
                    bundle.PutString(key, innerObj);
                    break;
            }
            return bundle;
        }
    }
}

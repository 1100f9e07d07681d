/*
 * Registers the compete color theme type and image provider type with the AppTheme registries,
 * then runs an optional platform callback.
 */
using CyleRa.Mobile.AppTheme.Core;
using CyleRa.Mobile.AppTheme.Themes;
using System;
using Xamarin.Essentials;

namespace CyleRa.Compete.Theme
{
    /// <summary>
    /// Statically initialize your AppTheme
    /// </summary>
    public static class AppSetupTheme
    {
        public static void Initialize(Action platformInitializationAction = null)
        {
            //Register Colors
            Colors.RegisterColorTheme(typeof(CompeteThemeOverride));

            //Register Image
            Images.RegisterImageProvider(typeof(CyleRaCompeteImageProvider));

            // The callback runs last, so platform setup happens after both registrations; a null
            // action is skipped.
            platformInitializationAction?.Invoke();
        }
    }
}

/*
 * Declares a write-only property that takes a callback returning bool.
 */
using System;

namespace Cylera.Mobile.Services.Authentication.Droid.Views.Account
{
    public interface IBackPressActivityOverride
    {
        Func<bool> ShouldOverrideBackPress { set; }
    }
}

/*
 * Accepts a back-press handler through a write-only property returning bool.
 */
using System;

namespace CyleRa.Compete.Droid.Features.IntroScreen
{
    public interface IBackPressControl
    { 
        Func<bool> OnBackPressInvokedFunc { set; }
    }
}

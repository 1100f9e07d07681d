using System;

namespace CyleRa.Checkout.Service
{
    /*
     * When the iOS binaries are being linked (release builds), any unused code 
     * is completely culled by the linker. This means that if we're using 
     * reflection to get at code that takes parameters (ie: serialization) then 
     * the linker won't see that and it'll throw out code essential to the 
     * program. This attribute tricks the linker into thinking it's used. 
     */
    public class PreserveAttribute : Attribute
    {
    }
}

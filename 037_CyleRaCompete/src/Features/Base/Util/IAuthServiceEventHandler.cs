/*
 * Two handlers in standard EventHandler shape, for authentication changes and account creation.
 */
using System;

namespace CyleRa.Compete.Features.Base.Util
{
    public interface IAuthServiceEventHandler
    {
        void OnAuthChangeEventPosted(object sender, EventArgs e);

        void OnAccountCreateEventPosted(object sender, EventArgs e);
    }
}

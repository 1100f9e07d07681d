/*
 * Social-profile validator that keeps every base check and hands IsApiError straight to
 * SocialProfileValidationService. Callers therefore get exactly the message, field list and result
 * the base produces.
 */
using System;
using System.Collections.Generic;

using CyleRa.Social.Services;
using CyleRa.Social.ViewModels.ProfileScreen;

namespace CyleRa.Business.Services.ProfileScreen
{
    public class SocialProfileValidationApiErrorService : SocialProfileValidationService
    {
        public SocialProfileValidationApiErrorService(IObscenityFilterService obscenityFilter) : base(obscenityFilter)
        {
        }

        public override bool IsApiError(Exception error, out string message, out IList<UserProfileField> errors)
        {
            return base.IsApiError(error, out message, out errors);
        }
    }
}

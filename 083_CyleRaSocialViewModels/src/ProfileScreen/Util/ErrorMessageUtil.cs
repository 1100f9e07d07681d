/*
 * Maps profile-field validation failures to user-facing text and joins them into one prefixed,
 * separator-delimited string. GetErrorDetails(errors) asks GetErrorMessage for each field, drops
 * empty results and passes the remaining messages to GetErrorDetails(messages). That overload adds
 * ErrorPrefix to each message and joins them with ErrorSeparator. The two-list overload builds
 * both blocks and joins them. ErrorSeparator and ErrorPrefix are public static fields shared by
 * every call, so reassigning them changes all later output.
 */
using System;
using System.Collections.Generic;
using CyleRa.Social.ViewModels.Utils;

namespace CyleRa.Social.ViewModels.ProfileScreen.Util
{
    public static class ErrorMessageUtil
    {
        /// <summary>
        /// Both fields are assignable, so a change here applies to every later call. Setting
        /// ErrorPrefix to null or whitespace turns prefixing off entirely.
        /// </summary>
        public static string ErrorSeparator = "\n";
        public static string ErrorPrefix = "\u2022 ";

        /// <summary>
        /// Most fields use the ResourceUtil.InputFieldError template; for example, EmailAddress
        /// gives "A valid email address is required." A few fields return fixed text instead. Any
        /// unlisted value yields an empty string, which the list overload drops.
        /// </summary>
        public static string GetErrorMessage(UserProfileField error)
        {
            switch (error)
            {
                case UserProfileField.EmailAddress:
                    return ResourceUtil.InputFieldError(Resource.InputEmailAddress);
                case UserProfileField.Password:
                    return ResourceUtil.InputFieldError(Resource.InputPassword);
                case UserProfileField.Username:
                    return Resource.UsernameInvalidError;
                case UserProfileField.FirstName:
                    return ResourceUtil.InputFieldError(Resource.InputFirstName);
                case UserProfileField.LastName:
                    return ResourceUtil.InputFieldError(Resource.InputLastName);
                case UserProfileField.Gender:
                    return ResourceUtil.InputFieldError(Resource.InputGender);
                case UserProfileField.DateOfBirth:
                    return ResourceUtil.InputFieldError(Resource.InputDateOfBirth);
                case UserProfileField.PhoneNumber:
                    return ResourceUtil.InputFieldError(Resource.InputPhoneNumber);
                case UserProfileField.OverEighteen:
                    return Resource.AgeRestrictionError;
                case UserProfileField.AddressLine1:
                // Both address lines map to the same text, so an error on either line reads "A
                // valid address is required."
                case UserProfileField.AddressLine2:
                    return ResourceUtil.InputFieldError(Resource.InputAddressLine1);
                case UserProfileField.Country:
                    return ResourceUtil.InputFieldError(Resource.InputCountry);
                case UserProfileField.PostalCode:
                    return ResourceUtil.InputFieldError(Resource.InputPostalCode);
                case UserProfileField.StateOrProvince:
                    return ResourceUtil.InputFieldError(Resource.InputStateProvince);
                case UserProfileField.City:
                    return ResourceUtil.InputFieldError(Resource.InputCity);
                case UserProfileField.AboutMe:
                    return Resource.AboutMeError;
                case UserProfileField.AverageScore:
                    return Resource.AverageScoreError;
                case UserProfileField.Handicap:
                    // This text comes from CommonText rather than Resource.
                    return CommonText.HandicapErrorMessage;
                
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// The errors list must not be null, or the foreach throws; an empty list yields an empty
        /// string. Fields are reported in list order, and duplicate fields repeat their message.
        /// </summary>
        public static string GetErrorDetails(IList<UserProfileField> errors)
        {
            var messages = new List<string>();

            foreach (var error in errors)
            {
                var errorMessage = GetErrorMessage(error);
                // This skips fields that GetErrorMessage does not handle, so they add no blank
                // bullet lines.
                if (!string.IsNullOrEmpty(errorMessage))
                    messages.Add(errorMessage);
            }

            return GetErrorDetails(messages);
        }

        /// <summary>
        /// ApplyPrefix builds a new list, so the caller's list is not modified. For example,
        /// ["a","b"] becomes ErrorPrefix+"a", then "\n", then ErrorPrefix+"b".
        /// </summary>
        public static string GetErrorDetails(IList<string> messages)
        {
            if (!string.IsNullOrWhiteSpace(ErrorPrefix))
                messages = ApplyPrefix(messages, ErrorPrefix);
            
            return string.Join(ErrorSeparator, messages);
        }
        /// <summary>
        /// Trim removes the leftover separator when one side is empty, as long as ErrorSeparator is
        /// whitespace. For example, no messages plus [Password] gives only the prefixed password
        /// line.
        /// </summary>
        public static string GetErrorDetails(IList<string> messages, IList<UserProfileField> errors)
        {
            var messageString = GetErrorDetails(messages);
            var errorString  = GetErrorDetails(errors);
            
            return (messageString + ErrorSeparator + errorString).Trim();
        }
        

        /// <summary>
        /// This always returns a fresh List, even for an empty input.
        /// </summary>
        private static IList<string> ApplyPrefix(IList<string> messages, string prefix)
        {
            var messageList = new List<string>();
            foreach(var message in messages)
                messageList.Add(prefix+message);
            return messageList;
        }
    }
}

/*
 * Declares alerts in two overloads, OK with Cancel or OK alone, both defaulting their button
 * labels and optionally resetting navigation.
 */
using System;

namespace CyleRa.Business.Common
{
    public interface IAlertService
    {
        void ShowAlert(string title, string message, string okText = "Ok", string cancelText = "Cancel", Action okAction = null, Action cancelAction = null, bool resetNavigation = false);

        void ShowAlert(string title, string message, string okText = "Ok", Action okAction = null, bool resetNavigation = false);

        void Initialize();
    }
}

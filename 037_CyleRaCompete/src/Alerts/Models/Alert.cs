/*
 * Describes a dialog to show (style, numeric code, title, message, a list of buttons and a
 * callback after dismissal) and provides a fluent Builder that fills in one Alert instance. Build
 * guarantees at least one button by adding a default OK action when none were added.
 */
using CyleRa.Compete.Util;
using System;
using System.Collections.Generic;

namespace CyleRa.Compete.Alerts.Models
{
    public class Alert
    {
        public AlertStyle Style { get; set; }
        public int Code { get; set; }

        public string Title { get; set; }

        public string Message { get; set; }

        /// <summary>
        /// Get-only, so the list created in the constructor is the one every builder call appends
        /// to; its contents can change but the list cannot be replaced.
        /// </summary>
        public IList<AlertAction> Actions { get; }

        /// <summary>
        /// Runs once the alert has been dismissed, after its chosen action.
        /// </summary>
        public Action OnDismissAction { get; set; }


        public Alert()
        {
            Actions = new List<AlertAction>();
        }

        public class Builder
        {
            /// <summary>
            /// Build returns this same instance rather than a copy, so builder calls made after
            /// Build still change the returned alert.
            /// </summary>
            protected readonly Alert alert = new Alert();

            public Alert Build()
            {
                // Calling Build twice on an empty builder adds OK only once, because the list is
                // no longer empty the second time.
                if (alert.Actions.Count == 0)
                {
                    AddAction(TextResource.DialogActionOK, AlertActionStyle.Default);
                }

                return alert;
            }

            public Builder SetStyle(AlertStyle style)
            {
                alert.Style = style;
                return this;
            }

            public Builder SetCode(int code)
            {
                alert.Code = code;
                return this;
            }

            public Builder SetTitle(string title)
            {
                alert.Title = title;
                return this;
            }

            public Builder SetMessage(string message)
            {
                alert.Message = message;
                return this;
            }

            public Builder AddOnDismissAction(Action action)
            {
                // This is an assignment, not an addition: a second call replaces the earlier
                // callback.
                alert.OnDismissAction = action;
                return this;
            }

            public Builder AddAction(AlertAction action)
            {
                alert.Actions.Add(action);
                return this;
            }

            public Builder AddAction(string title,
                AlertActionStyle style = AlertActionStyle.Default,
                Action<AlertAction> actionHandler = null)
            {
                // Title-only actions get code 0, so callers that tell buttons apart by Code need
                // the overload that takes one.
                return AddAction(0, title, style, actionHandler);
            }

            public Builder AddAction(int code, string title,
                AlertActionStyle style = AlertActionStyle.Default,
                Action<AlertAction> actionHandler = null)
            {
                return AddAction(new AlertAction {
                    Code = code,
                    Title = title,
                    Style = style,
                    Handler = actionHandler
                });
            }
        }
    }
}

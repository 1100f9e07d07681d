using CyleRa.Mobile.Models.DataContracts;
using CyleRa.Checkout.Model.Invoice;
using System.Text;
using System;
using System.Collections.Generic;

namespace CyleRa.Checkout.Service.Util
{
    public static class HtmlPolicyUtil
    {
        /// <summary>
        /// Shared static state. BuildHtmlPolicy sets it and BuildHtmlPolicyFunc reads it for
        /// titles, so the func sees the flag of the most recent invoice built.
        /// </summary>
        public static bool isHotDeal = false;

        public static string BuildHtmlPolicy(TeeTimeInvoice invoice, GolfRange golfRange)
        {
            // A null invoice counts as not a hot deal.
            isHotDeal = invoice?.IsHotDeal ?? false;
            // Policies are never bypassed here, so only checkout policy keys become sections.
            return BuildHtmlPolicyFunc(invoice?.ProcessPolicies(), false, golfRange);
        }

        /// <summary>'TM' small string with sup html tags.</summary>
        public static string TmSupSmallHtml = "<sup><small>TM</small></sup>";

        /// <summary>Section header template combines the section header style, section text style and declared format. </summary>
        public static string SectionTemplate =
            "<div class='section-header'>{0}</div>" +
            "<div class='section-text'>{1}</div>";

        /// <summary>Section header style.</summary>
        public static string SectionHeaderStyle =
            "{font-family:'HelveticaNeue','Segoe UI','Roboto Regular';font-size:17px;margin:20px 10px 10px 10px;}";

        /// <summary>Section text style.</summary>
        public static string SectionTextStyle =
            "{font-family:'HelveticaNeue','Segoe UI','Roboto Regular,sans-serif';" +
                "font-size:15px;color:#424242;margin:0 10px 10px 10px;line-height:140%;}";

        /// <summary>Head with style template combines the section header style and section text style formats, and the declared head format. </summary>
        public static string HeadTemplate =
            "<head><style>.section-header " + SectionHeaderStyle +
            " .section-text " + SectionTextStyle + "</style></head>";

        /// <summary>Body style template combines the body style format and declared body format. </summary>
        public static string BodyTemplate = "<body style='margin:20px 0px 0px 0px;'>{0}</body>";

        /// <summary>Document template combines the head format and body format. </summary>
        public static string DocumentTemplate =
            "<!DOCTYPE html>" +
            "<meta charset=\"utf-8\">" +
            "<meta name=\"viewport\" content=\"width=device-width,user-scalable=no\">" +
            "{0}{1}";

        /// <summary>
        /// Build HTML policy out of policy items.
        /// Only checkout policies are added as sections, unless policies are bypassed;
        /// the '™' in a section title is replaced by 'TM' in a html sup format.
        /// Return all those in a html format document.
        /// </summary>
        public static Func<IList<PolicyItem>, bool, GolfRange, string> BuildHtmlPolicyFunc =
            (policyItems, byPassPolicies, golfRange) =>
        {
            var sb = new StringBuilder();
            // A null list yields a document with the head and no sections.
            foreach (var item in policyItems ?? new List<PolicyItem>())
            {
                var policyKey = item.Key;
                // When bypassing, the raw key is the title, with no lookup.
                var title = byPassPolicies ? policyKey : PolicyItemUtil.GetTitle(policyKey, golfRange, isHotDeal);
                var details = item.Details;
                if (PolicyItemUtil.CheckoutPolicyKeys.Contains(policyKey) || byPassPolicies)
                {
                    // The title and details go into the template as HTML, so markup inside them is
                    // rendered rather than shown as text.
                    title = title.Replace("™", TmSupSmallHtml);
                    var policyItem = string.Format(SectionTemplate, title, details);
                    sb.Append(policyItem);
                }
            }

            // Sections follow the head directly, and each one is a pair of header and text divs.
            return string.Format(DocumentTemplate, HeadTemplate, sb.ToString());
        };
    }
}

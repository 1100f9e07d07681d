namespace CyleRa.Checkout.Service.Util
{
    /// <summary>
    /// Wraps pop-up content in the same document head and section styles as the policy page.
    /// </summary>
    public static class HtmlPopUpUtil
    {
        public static string BuildHtml(string data)
        {
            // Curly double quotes become straight ones, so attribute values written with them
            // still parse as quoted.
            data = data.Replace("“", "\"").Replace("”", "\"");
            // The data is a format argument, not part of the format string, so braces inside it
            // are left untouched.
            return string.Format(DocumentTemplate, HeadTemplate, data);
        }

        #region HTML Builder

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

        #endregion
    }
}

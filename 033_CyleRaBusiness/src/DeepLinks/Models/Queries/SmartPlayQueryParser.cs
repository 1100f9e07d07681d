/*
 * Turns a deep-link string into a SmartPlayQuery by reading the segment after the last slash as a
 * numeric course id, and returns null when that segment is unusable.
 */
using System;
using CyleRa.Mobile.Util.UriQuery.Parser;

namespace CyleRa.Business.DeepLinks.Models.Queries
{
    public class SmartPlayQueryParser : UriStringParser<SmartPlayQuery>
    {
        public override SmartPlayQuery Parse(string uriString)
        {
            string lastPath;
            try
            {
                // With no slash, LastIndexOf gives -1, so the start index is 0 and the whole
                // string is parsed.
                lastPath = uriString.Substring(uriString.LastIndexOf('/') + 1);
            }
            catch (IndexOutOfRangeException ex)
            {
                Console.WriteLine($"Exception in SmartPlayQueryParser \n\turiString={uriString} \n\tExceptionMessage={ex.Message}");
                return null;
            }

            // Only segments of two or more characters are parsed: ".../course/12345" gives id
            // 12345, while ".../course/7" or a trailing slash gives null.
            if (lastPath.Length > 1)
            {
                bool success = long.TryParse(lastPath, out long providerCourseId);
                if (success)
                {
                    return new SmartPlayQuery(uriString, providerCourseId);
                }
            }

            return null;
        }
    }
}

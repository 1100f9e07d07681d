using System;
using System.Collections.Generic;
using System.Linq;

namespace CyleRa.Mobile.Models.DataContracts
{
    /// <summary>
    /// The related data a query asks the server to expand; sent as "Path1|Path2" (formattable, so
    /// a query string carries it as one value).
    /// </summary>
    public class ExpandRequest : IFormattable
    {
        public IList<ExpandSetting> ExpansionSettings { get; } = new List<ExpandSetting>();

        public static ExpandRequest Parse(string value)
        {
            var request = new ExpandRequest();
            foreach (var path in (value ?? string.Empty).Split('|').Where(p => !string.IsNullOrWhiteSpace(p)))
            {
                request.ExpansionSettings.Add(new ExpandSetting { ExpandPath = path.Trim() });
            }
            return request;
        }

        public override string ToString()
        {
            return string.Join("|", ExpansionSettings.Select(s => s.ExpandPath));
        }

        public string ToString(string format, IFormatProvider formatProvider)
        {
            return ToString();
        }
    }

    public class ExpandSetting
    {
        public string ExpandPath { get; set; }
    }
}

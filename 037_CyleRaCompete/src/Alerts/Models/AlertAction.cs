/*
 * Holds one alert button: its style, code, title, and a handler that receives the action itself.
 */
using System;

namespace CyleRa.Compete.Alerts.Models
{
    public class AlertAction
    {
        public AlertActionStyle Style { get; set; }
        public int Code { get; set; }
        public string Title { get; set; }

        public Action<AlertAction> Handler { get; set; }
    }
}

/*
 * Builds the home greeting by putting a name into the configured template's {name} placeholder.
 */
using CyleRa.Business.Services.AppConfig;
using System;

namespace CyleRa.Business.Util
{
    public static class SolreZoResource
    {
        public static Func<string, string> HomeGreeting = (name) =>
        {
            name = name ?? "";
            var greeting = AppConfigService.Configs.Misc.GreetingNamePlaceholder;
            // Trim removes spacing left over when the name is empty.
            return greeting.Replace("{name}", name).Trim();
        };
    }
}

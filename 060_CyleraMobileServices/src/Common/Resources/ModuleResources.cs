/*
 * Holds one process-wide string-to-string function that ToLocalBrand applies to a word. Only the
 * first non-null assignment sticks, and ToLocalBrand returns null until a function is set.
 */
using System;

namespace Cylera.Mobile.Services.Common.Resources
{
    public static class ModuleResources
    {
        private static Func<string, string> localizeLocalBrandFunc = null;

        public static Func<string, string> LocalizeLocalBrandFunc
        {
            get => ModuleResources.localizeLocalBrandFunc;
            set
            {
                // Initialize only if no interface exists for it previously.
                ModuleResources.localizeLocalBrandFunc ??= value;
            }
        }

        public static string ToLocalBrand(this string word) => LocalizeLocalBrandFunc?.Invoke(word);
    }
}

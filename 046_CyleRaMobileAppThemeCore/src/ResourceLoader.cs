/*
 * Finds embedded resources in one assembly by a name suffix and opens them as streams. The
 * manifest resource names are read once, on the first lookup. Each successful suffix match is
 * remembered in a dictionary, so repeat requests skip the scan.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace CyleRa.Mobile.AppTheme.Core
{
    public class ResourceLoader
    {
        public ResourceLoader(string assemblyName)
        {
            Assembly = Assembly.Load(assemblyName) ?? throw new ArgumentException("Unable to load assembly with name `" + assemblyName + "`");
        }

        public ResourceLoader(Type exportedType)
        {
            var assembly = exportedType?.GetTypeInfo()?.Assembly;
            // A null type reaches here through the null-conditional chain and is reported as an
            // argument error.
            if (assembly == null) throw new ArgumentException("Unable to locate assembly for type `" + exportedType?.Name + "`");
            Assembly = assembly;
        }

        private Assembly Assembly { get; set; }
        private IDictionary<string, string> ResourceNameMap { get; set; } = new Dictionary<string, string>();
        private string[] ResourceNames { get; set; }

        public Stream GetResourceStream(string resourceName)
        {
            if (resourceName == null) throw new ArgumentNullException(nameof(resourceName));

            Stream fileStream = null;

            var manifestResourceName = GetManifestResourceName(resourceName);
            // An empty result means no match, and the method then returns null.
            if (!string.IsNullOrEmpty(manifestResourceName))
            {
                fileStream = Assembly?.GetManifestResourceStream(manifestResourceName);
            }

            return fileStream;
        }

        private string GetManifestResourceName(string resourceName)
        {
            string result = null;

            if (ResourceNameMap?.TryGetValue(resourceName, out result) ?? false)
            {
                return result;
            }

            if (ResourceNames == null)
            {
                ResourceNames = Assembly?.GetManifestResourceNames();
            }

            foreach (string path in ResourceNames ?? new string[0])
            {
                // The first case-insensitive suffix match in manifest order wins, with no
                // separator check. For example, "logo.png" matches "App.Images.biglogo.png" as
                // well as "App.Images.logo.png", and an empty name matches the first resource.
                if (path.EndsWith(resourceName, StringComparison.InvariantCultureIgnoreCase))
                {
                    result = path;
                    break;
                }
            }

            // Misses are not cached, so each failed lookup rescans the names.
            if (!string.IsNullOrEmpty(result))
            {
                ResourceNameMap[resourceName] = result;
            }

            return result;
        }
    }
}

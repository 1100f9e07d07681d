/*
 * Lists the non-abstract, non-interface types in the assemblies loaded into the current app domain
 * that can be assigned to the given type.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CyleRa.Mobile.AppTheme.Core
{
    internal static class AssembliesUtil
    {
        internal static IList<Type> GetObjectTypes(Type type)
        {
            return AppDomain.CurrentDomain.GetAssemblies()
                ?.SelectMany(x => x.GetTypes())
                ?.Where(x => type.IsAssignableFrom(x) &&
                             !x.IsInterface &&
                             !x.IsAbstract)
                ?.ToList();
        }
    }
}

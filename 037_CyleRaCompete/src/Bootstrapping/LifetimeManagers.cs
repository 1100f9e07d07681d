using Unity.Lifetime;

namespace CyleRa.Compete.Bootstrapping
{
    /// <summary>
    /// A Unity lifetime manager serves one registration only, so each read hands out a new one.
    /// </summary>
    public static class LifetimeManagers
    {
        public static ITypeLifetimeManager SingletonTypeManager => new ContainerControlledLifetimeManager();

        public static ITypeLifetimeManager TransientTypeManager => new TransientLifetimeManager();

        public static IInstanceLifetimeManager SingletonInstanceManager => new ContainerControlledLifetimeManager();
    }
}

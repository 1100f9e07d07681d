using Unity;
using Unity.Lifetime;
using System;

namespace CyleRa.Business
{
    /// <summary>
    /// Process-wide singleton wrapping one Unity container. All static members go through the
    /// single instance.
    /// </summary>
    public sealed class Locator
    {
        private static readonly Locator instance = new Locator();

        private bool isLocatorReady;

        public event EventHandler OnLocatorReady;

        public bool IsLocatorReady
        {
            get
            {
                return isLocatorReady;
            }
            set
            {
                isLocatorReady = value;
                // Raised on every set, including false or a repeated value, with a null sender and
                // null args.
                OnLocatorReady?.Invoke(null, null);
            }
        }

        /// <summary>
        /// Checks if the Locator has finished loading all the dependency injections
        /// </summary>
        public static bool IsReady
        {
            get
            {
                return instance.IsLocatorReady;
            }
            set
            {
                instance.IsLocatorReady = value;
            }
        }

        /// <summary>
        /// Method for subscribing/unsubscribing to when the locator is ready
        /// </summary>
        /// <param name="listener">the event to listen to</param>
        /// <param name="isSubscribing">Whether the subject wants to subscribe or unsubscribe</param>
        public static void SetReadyEventListener(EventHandler listener, bool isSubscribing)
        {
            // Listeners added after readiness was set are not called for the earlier change, so
            // callers should check IsReady as well.
            if (isSubscribing)
            {
                instance.OnLocatorReady += listener;
            }
            else
            {
                instance.OnLocatorReady -= listener;
            }
        }

        // Unity container storing all our services
        readonly IUnityContainer container;

        private Locator()
        {
            container = new UnityContainer();
        }

        /// <summary>
        /// Without a lifetime manager, Unity's default transient lifetime applies, so each Get
        /// builds a new I.
        /// </summary>
        public static void Register<T, I>(LifetimeManager lifetimeManager = null) where I : T where T : class
        {
            if (lifetimeManager != null)
            {
                instance.container.RegisterType<T, I>((ITypeLifetimeManager)lifetimeManager);
            }
            else
            {
                instance.container.RegisterType<T, I>();
            }
        }

        /// <summary>
        /// Register an object instance
        /// </summary>
        public static void RegisterInstance<T>(T obj, LifetimeManager lifetimeManager = null) where T : class
        {
            // Without a lifetime manager, the container holds this object and returns it on every
            // Get.
            if (lifetimeManager != null)
            {
                instance.container.RegisterInstance<T>(obj, (IInstanceLifetimeManager)lifetimeManager);
            }
            else
            {
                instance.container.RegisterInstance<T>(obj);
            }
        }

        /// <summary>
        /// Registers a type as instance
        /// </summary>
        public static void RegisterType<T>(LifetimeManager lifetimeManager = null) where T : class
        {
            if (lifetimeManager != null)
            {
                instance.container.RegisterType<T>((ITypeLifetimeManager)lifetimeManager);
            }
            else
            {
                instance.container.RegisterType<T>();
            }
        }

        /// <summary>
        /// Resolve this instance.
        /// </summary>
        public static T Get<T>() where T : class
        {
            // Throws if Unity cannot build T, for example an interface with no registration.
            return instance.container.Resolve<T>();
        }

        /// <summary>
        /// Returns whether or not a type has been registered
        /// </summary>
        public static bool IsRegistered<T>() where T : class
        {
            return instance.container.IsRegistered<T>();
        }
    }
}

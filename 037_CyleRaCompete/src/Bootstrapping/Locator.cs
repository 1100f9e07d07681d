/*
 * Holds one app-wide Unity container behind a static singleton, with static helpers that register
 * types or instances and resolve them. Callers set IsReady to true once registration is done. This
 * raises OnLocatorReady for listeners added through SetReadyEventListener or through the public
 * event field.
 */
using System;
using Unity;
using Unity.Lifetime;
using Unity.Resolution;

namespace CyleRa.Compete.Bootstrapping
{
    public sealed class Locator
    {
        /// <summary>
        /// An explicit static constructor makes the Instance initializer run when the class is
        /// first used rather than at some earlier point.
        /// </summary>
        static Locator() { }

        private Locator()
            => container = new UnityContainer();

        private readonly UnityContainer container;
        private bool _isReady;

        public EventHandler OnLocatorReady;

        private static UnityContainer Container => Instance.container;

        public bool IsReady
        {
            get => _isReady;
            set
            {
                _isReady = value;
                // Every set to true raises the event again, even when already ready, while setting
                // false raises nothing. Sender and args are both null.
                if (_isReady)
                {
                    OnLocatorReady?.Invoke(null, null);
                }
            }
        }

        public static Locator Instance { get; } = new Locator();

        public static void RegisterType<T>(ITypeLifetimeManager lifetimeManager = null)
        {
            // Without a lifetime manager, Unity's default lifetime applies, which creates a new
            // object on each resolve.
            if (lifetimeManager != null)
            {
                Container.RegisterType<T>(lifetimeManager);
            }
            else
            {
                Container.RegisterType<T>();
            }
        }

        public static void RegisterType<I, T>(ITypeLifetimeManager lifetimeManager = null)
            where T : I
        {
            if (lifetimeManager != null)
            {
                Container.RegisterType<I, T>(lifetimeManager);
            }
            else
            {
                Container.RegisterType<I, T>();
            }
        }

        public static void RegisterInstance<T>(T instance, IInstanceLifetimeManager lifetimeManager = null) where T : class
        {
            if (lifetimeManager != null)
            {
                Container.RegisterInstance<T>(instance, lifetimeManager);
            }
            else
            {
                Container.RegisterInstance<T>(instance);
            }
        }

        public static T Get<T>() where T : class
        {
            return Container.Resolve<T>();
        }

        public static void SetReadyEventListener(EventHandler listener, bool isSubscribing)
        {
            if (isSubscribing)
            {
                Instance.OnLocatorReady += listener;
            }
            else if (Instance != null)
            {
                Instance.OnLocatorReady -= listener;
            }
        }
    }
}

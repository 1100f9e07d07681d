// Stands in for Mono.Android's services (Android.App.Service and the [Service] attribute, the
// manifest's service element): a service is a context over the app's own, with the lifecycle
// hooks its subclasses override. The host starts no service by itself; nothing runs in the
// background.
using System;
using Android.Content;
using Android.Runtime;

namespace Android.App
{
    /// <summary>Declares a service (the manifest's service element).</summary>
    [AttributeUsage (AttributeTargets.Class)]
    public sealed partial class ServiceAttribute : Attribute
    {
        public string Name { get; set; }
        public bool Enabled { get; set; }
        public bool Exported { get; set; }
        public string Permission { get; set; }
    }

    [Register ("android/app/Service", DoNotGenerateAcw = true)]
    public abstract partial class Service : ContextWrapper
    {
        protected Service () : base (Application.Context)
        {
        }

        public virtual void OnCreate () { }

        public virtual void OnDestroy () { }
    }
}

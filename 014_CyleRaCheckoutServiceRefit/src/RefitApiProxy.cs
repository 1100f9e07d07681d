using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Runtime.ExceptionServices;
using Refit;

namespace CyleRa.Checkout.Service.Refit
{
    /// <summary>
    /// The checkout service calls its API through the service's own interface (TApi), while the
    /// routes it is sent to are the ones the Refit interface (TRefit) declares over it with
    /// <c>new</c>, as the hand-kept clients answered them. Refit's generated client answers a call
    /// made through TApi with TApi's own route, so each call is handed on to the TRefit method of
    /// the same name and parameters; a method TRefit does not declare keeps TApi's route.
    /// </summary>
    public class RefitApiProxy<TApi, TRefit> : DispatchProxy where TRefit : TApi
    {
        private TRefit client;

        public static TApi For(HttpClient httpClient, RefitSettings settings)
        {
            // TApi's own routes name an {api-version} no parameter fills; they are still built. The
            // proxy's own copy carries this, so the clients that share the caller's settings keep theirs.
            settings = new RefitSettings(settings.ContentSerializer, settings.UrlParameterFormatter,
                settings.FormUrlEncodedParameterFormatter, settings.UrlParameterKeyFormatter) { AllowUnmatchedRouteParameters = true };
            var proxy = Create<TApi, RefitApiProxy<TApi, TRefit>>();
            ((RefitApiProxy<TApi, TRefit>)(object)proxy).client = RestService.For<TRefit>(httpClient, settings);
            return proxy;
        }

        protected override object Invoke(MethodInfo targetMethod, object[] args)
        {
            var method = typeof(TRefit).GetMethod(targetMethod.Name, targetMethod.GetParameters().Select(p => p.ParameterType).ToArray()) ?? targetMethod;
            try
            {
                return method.Invoke(client, args);
            }
            catch (TargetInvocationException e) when (e.InnerException != null)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }
    }
}

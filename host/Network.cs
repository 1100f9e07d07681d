// The device's network on the host: with the setting CYLERA_BACKEND (the backend stand-in's
// address, such as http://localhost:5080), every HTTP request the apps make through .NET's handler
// (the platform handlers' stand-ins, Refit's and plain HttpClients alike) is sent to that server
// with its method, path, query, headers and body, and the host it was for in its Host header, as a
// device's network would reach the servers. Without the setting, requests go where the code sends
// them.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net.Http;

namespace Host
{
    public sealed class Network : IObserver<DiagnosticListener>, IObserver<KeyValuePair<string, object>>
    {
        readonly Uri backend;

        Network (Uri backend)
        {
            this.backend = backend;
        }

        /// <summary>Sends the apps' requests to the server at the given address (none: unchanged).</summary>
        public static void SendTo (string address)
        {
            if (!string.IsNullOrEmpty (address))
                DiagnosticListener.AllListeners.Subscribe (new Network (new Uri (address)));
        }

        void IObserver<DiagnosticListener>.OnNext (DiagnosticListener listener)
        {
            if (listener.Name == "HttpHandlerDiagnosticListener")
                listener.Subscribe (this, (Predicate<string>) (name => true));
        }

        void IObserver<KeyValuePair<string, object>>.OnNext (KeyValuePair<string, object> e)
        {
            if (e.Key != "System.Net.Http.HttpRequestOut.Start" || e.Value == null)
                return;
            var request = e.Value.GetType ().GetProperty ("Request")?.GetValue (e.Value) as HttpRequestMessage;
            var uri = request?.RequestUri;
            if (uri == null || !uri.IsAbsoluteUri || uri.Authority == backend.Authority)
                return;
            request.Headers.Host = uri.Authority;
            request.RequestUri = new Uri (backend, uri.PathAndQuery);
        }

        public void OnError (Exception error)
        {
        }

        public void OnCompleted ()
        {
        }
    }
}

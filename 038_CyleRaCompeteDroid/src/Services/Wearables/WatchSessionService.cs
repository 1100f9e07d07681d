// Stand-in for the phone-watch session (the paired watch's message link): the watch is a device
// that is not here. Both ends of the link are in this process: each message either end transmits
// is handed to every listener, so the phone's watch service answers the requests of the watch's
// services when they run beside it (the host's `watch` start), and its pushes go unheard when no
// watch side listens. The link is active once initialized.
using System;
using System.Threading.Tasks;
using CyleRa.Compete.Services.Wearables.Interfaces;
using CyleRa.Compete.Services.Wearables.Models;

namespace CyleRa.Compete.Droid.Services.Wearables
{
    public class WatchSessionService : IXPCSessionService
    {
        private bool active;

        public event EventHandler<XPCSessionState> StateChanged;

        public event EventHandler<Message> MessageReceived;

        public event EventHandler<Exception> MessageError;

        public void Initialize()
        {
            if (active)
            {
                return;
            }

            active = true;
            StateChanged?.Invoke(this, XPCSessionState.Active);
        }

        /// <summary>
        /// Delivered on the thread pool, as a message arrives from the other device.
        /// </summary>
        public Task TransmitMessage(Message message)
        {
            Task.Run(() => MessageReceived?.Invoke(this, message));
            return Task.CompletedTask;
        }
    }
}

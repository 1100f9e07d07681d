using System;
using System.Threading.Tasks;
using CyleRa.Compete.Services.Wearables.Models;

namespace CyleRa.Compete.Services.Wearables.Interfaces
{
    /// <summary>
    /// The link between the phone and the watch: messages each way and the link's state.
    /// </summary>
    public interface IXPCSessionService
    {
        event EventHandler<XPCSessionState> StateChanged;

        event EventHandler<Message> MessageReceived;

        event EventHandler<Exception> MessageError;

        void Initialize();

        Task TransmitMessage(Message message);
    }
}

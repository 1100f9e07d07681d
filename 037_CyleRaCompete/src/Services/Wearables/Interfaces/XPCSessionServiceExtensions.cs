/*
 * Turns the session's event-based messaging into a single awaitable request/response call.
 * TransmitRequest marks the message as a request and gives it an id, then subscribes to
 * MessageReceived, MessageError and a one-shot timer before sending. A matching response, a
 * session error or the timeout completes the task, whichever comes first, and cleanup detaches
 * every handler and stops the timer.
 */
using System;
using System.Threading.Tasks;
using System.Timers;
using CyleRa.Compete.Services.Wearables.Models;
namespace CyleRa.Compete.Services.Wearables.Interfaces
{
    public static class XPCSessionServiceExtensions
    {
        public static Task<Message> TransmitRequest(
            this IXPCSessionService session, 
            Message request,
            TimeSpan? timeout = null)
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }
            //Overall TaskCompletionSource for feedback
            var tcs = new TaskCompletionSource<Message>();
            //Assure State
            request.Phrase = Phrase.Request;
            // An id the caller already set is kept; otherwise a random non-negative int is used so
            // the reply can be paired with this request.
            request.RequestId = request.RequestId ?? new Random().Next();

            //Set Default Timeout
            timeout = timeout ?? TimeSpan.FromSeconds(8);
            
            //Setup Timeout Timer
            var timer = new Timer()
            {
                Enabled = false,
                AutoReset = false,
                Interval = timeout.Value.TotalMilliseconds
            };
            // The local functions capture request, tcs and timer, and cleanup can remove the very
            // delegate instances that were added.
            void cleanup(object sender, EventArgs e)
            {
                //Clear TaskCompletionSource
                tcs = null;
                
                //Clean up timer
                timer.Stop();
                timer.Elapsed -= onTimerElapsed;

                //Detach from Session
                session.MessageReceived -= onMessageReceived;
                session.MessageError -= onMessageError;
            }
            void onMessageReceived(object sender, Message response)
            {
                if(response.Phrase == Phrase.Response)
                {
                    // The two fallbacks differ, so a missing id on either side never matches,
                    // because int.MinValue never equals int.MaxValue.
                    if ((request.RequestId ?? int.MinValue) ==
                        (response.RequestId ?? int.MaxValue))
                    {
                        tcs.TrySetResult(response);
                        cleanup(sender, null);
                    }
                }
            }
            void onMessageError(object sender, Exception error)
            {
                tcs.TrySetException(error);
                cleanup(sender, null);
            }
            void onTimerElapsed(object sender, ElapsedEventArgs e)
            {
                tcs.TrySetException(new XPCTransmitMessageTimeout());
                cleanup(sender, null);
            }
            //Attach to Timer and Session
            timer.Elapsed += onTimerElapsed;
            // Subscribing before TransmitMessage means a response that arrives at once is still
            // seen.
            session.MessageReceived += onMessageReceived;
            session.MessageError += onMessageError;

            //Start Timer
            timer.Start();

            //Actually send message
            session.TransmitMessage(request);
            
            return tcs.Task;
        }
    }
}

/*
 * Raised through the TransmitRequest task when its timeout elapses first.
 */
using System;
namespace CyleRa.Compete.Services.Wearables.Interfaces
{
    public class XPCTransmitMessageTimeout : Exception
    {
        public XPCTransmitMessageTimeout() : base() { }

    }
}

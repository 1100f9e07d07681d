/*
 * Pairs the time something was presented with the last overlay shown.
 */
using System;

namespace CyleRa.Business.Services
{
    public class PresentationData
    {
        public DateTime DatePresented { get; set; }
        public string LastOverlayShown { get; set; }
    }
}

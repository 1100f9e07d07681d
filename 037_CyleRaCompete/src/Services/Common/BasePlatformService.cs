/*
 * Tracks whether the platform has loaded and notifies DidLoad subscribers.
 */
using System;

namespace CyleRa.Compete.Services.Common
{
    public abstract class BasePlatformService : IPlatformService
    {
        private bool _isLoaded;

        public event EventHandler DidLoad;

        public virtual bool IsLoaded
        {
            get => _isLoaded;
            set
            {
                // Assignments take effect and raise DidLoad only while the flag is false; once it
                // is true, later sets are ignored and the event does not fire again.
                if (!_isLoaded)
                {
                    _isLoaded = value;
                    DidLoad?.Invoke(this, new EventArgs());
                }
            }
        }

        public virtual bool IsLoginViewShowing { get; set; }
    }
}

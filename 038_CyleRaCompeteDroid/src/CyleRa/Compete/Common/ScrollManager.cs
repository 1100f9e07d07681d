/*
 * Keeps a group of scroll views in step. Each registered view reports its scroll changes here, and
 * the manager copies the new offset to every other registered view with the matching orientation,
 * while a flag stops the copied scrolls from echoing back.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.Util;
using Android.Runtime;
using CyleRa.Compete.WebView.Interfaces;

namespace CyleRa.Compete.Common
{
    public class ScrollManager : IScrollListener
    {
        /// <summary>
        /// Every entry must also be a View, because OnScrollChanged casts each one. The same view
        /// can be added twice.
        /// </summary>
        List<IScrollNotifier> clients = new List<IScrollNotifier>();

        const int SCROLL_HORIZONTAL = 1;
        const int SCROLL_VERTICAL = 2;

        int scrollType = 1;
        /// <summary>
        /// Stays true while offsets are being copied, so the OnScrollChanged calls raised by those
        /// ScrollTo calls return at once.
        /// </summary>
        volatile bool isSyncing = false;

        public void AddScrollClient(IScrollNotifier client)
        {
            try
            {
                clients.Add(client);
                client.ScrollListener = this;
            }
            catch (ObjectDisposedException)
            {
            }

           
        }

        public void OnScrollChanged(View sender, int l, int t, int oldl, int oldt)
        {
            try
            {
                if (isSyncing)
                    return;
                isSyncing = true;

                // A change in l takes precedence: a move from (0,0) to (40,5) counts as
                // horizontal. If neither offset changed, nothing is copied.
                if (l != oldl)
                    scrollType = SCROLL_HORIZONTAL;
                else if (t != oldt)
                    scrollType = SCROLL_VERTICAL;
                else
                {
                    isSyncing = false;
                    return;
                }

                foreach (IScrollNotifier client in clients)
                {
                    View v = (View)client;
                    if (v == sender)
                        continue;

                    // ScrollTo passes both l and t. So after a horizontal move to (40,0), each
                    // other HorizontalScrollView client is scrolled to (40,0).
                    if ((scrollType == SCROLL_HORIZONTAL && v is HorizontalScrollView) ||
                        (scrollType == SCROLL_VERTICAL && v is ScrollView))
                        v.ScrollTo(l, t);
                }
                isSyncing = false;
            }
            catch (ObjectDisposedException)
            {
                isSyncing = false;
            }
        }
    }
}

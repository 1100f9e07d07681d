/*
 * A RecyclerView row whose TextView shows a policy note. A press, tagged with the OpenPolicy
 * action key, raises OnPolicyPressEvent with the current PolicyItem and a null sender. PolicyItem
 * is read at press time, so it must be set when the row is bound.
 */
using System;
using Android.Widget;
using CyleRa.Business.OnlineStore.EventArguments;
using CyleRa.Business.OnlineStore.ViewModels;
using CyleRa.Business.OnlineStore.ViewModels.Membership.Confirmation;
using CyleRa.CoursePlay.Droid.Util;
using CyleRa.Droid.Views.Common;
using AndroidX.RecyclerView.Widget;

namespace CyleRa.Droid.OnlineStore.ViewHolders
{
    public class NotesViewHolder : SingleActionViewHolder<TextView>
    {
        public EventHandler<PolicyEventArgs> OnPolicyPressEvent;

        public Policy PolicyItem { get; set; }

        public NotesViewHolder(TextView view) : base(view)
        {
            TextViewStyles.SetPrimaryStyleNoButtons(View);
            ActionKey = OnlineStoreActionKey.OpenPolicy;
            OnPress += (_, __) => OnPolicyPressEvent?.Invoke(null, new PolicyEventArgs(PolicyItem));
        }
    }
}

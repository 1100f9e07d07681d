// Stand-in for Mono.Android's Android.Telephony.PhoneNumberFormattingTextWatcher, which the
// SmartPlay checkout screen (073) puts on its phone field. The host has no locale phone
// formatting service, so the field keeps the text as typed.
using Android.Runtime;
using Android.Text;
using Java.Lang;

namespace Android.Telephony
{
    [Register ("android/telephony/PhoneNumberFormattingTextWatcher", DoNotGenerateAcw = true)]
    public partial class PhoneNumberFormattingTextWatcher : Java.Lang.Object, ITextWatcher
    {
        public virtual void AfterTextChanged (IEditable s)
        {
        }

        public virtual void BeforeTextChanged (ICharSequence s, int start, int count, int after)
        {
        }

        public virtual void OnTextChanged (ICharSequence s, int start, int before, int count)
        {
        }
    }
}

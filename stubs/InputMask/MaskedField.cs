// Stand-in for the Java input-mask library behind 018's MaskedTextChangedListener (installOn, the
// value listener, placeholder): with no Java side, a mask installed on a field formats its text as
// it changes and reports whether the mask is filled, the extracted value and the formatted text.
// Notation: [0] a required digit, [9] an optional digit, {c} a fixed character that is shown and
// kept in the extracted value (inserted when more digits follow it).
using System;
using System.Collections.Generic;
using System.Text;
using Android.Text;
using Android.Widget;
using ICharSequence = Java.Lang.ICharSequence;

namespace InputMaskStandIn
{
    public sealed class MaskedField : Java.Lang.Object, ITextWatcher
    {
        readonly EditText field;
        readonly Action<bool, string, string> onValue;
        // Each slot: a digit ('0' required, '9' optional) or a fixed character.
        readonly List<(char c, bool isFixed)> slots = new List<(char, bool)> ();

        public MaskedField (EditText field, string format, Action<bool, string, string> onValue)
        {
            this.field = field;
            this.onValue = onValue;
            var inBlock = ' ';
            foreach (var c in format) {
                if (inBlock == ' ' && (c == '[' || c == '{'))
                    inBlock = c == '[' ? ']' : '}';
                else if (c == inBlock)
                    inBlock = ' ';
                else
                    slots.Add ((c, inBlock != ']'));
            }
            field.AddTextChangedListener (this);
        }

        /// <summary>The mask shown empty: a digit slot as 0, a fixed character as itself.</summary>
        public string Placeholder ()
        {
            var text = new StringBuilder ();
            foreach (var (c, isFixed) in slots)
                text.Append (isFixed ? c : '0');
            return text.ToString ();
        }

        public void AfterTextChanged (IEditable s)
        {
            var text = field.Text ?? "";
            var formatted = new StringBuilder ();
            var extracted = new StringBuilder ();
            int i = 0, slot = 0;
            for (; slot < slots.Count && i < text.Length; ) {
                var (c, isFixed) = slots [slot];
                if (isFixed) {
                    formatted.Append (c);
                    extracted.Append (c);
                    slot++;
                    if (text [i] == c)
                        i++;
                } else if (char.IsDigit (text [i])) {
                    formatted.Append (text [i++]);
                    extracted.Append (formatted [formatted.Length - 1]);
                    slot++;
                } else if (c == '9')
                    slot++;
                else
                    i++;
            }
            var filled = slots.FindIndex (slot, x => x.isFixed || x.c == '0') < 0;
            if (formatted.ToString () != text)
                field.Text = formatted.ToString ();
            else
                onValue?.Invoke (filled, extracted.ToString (), text);
        }

        public void BeforeTextChanged (ICharSequence s, int start, int count, int after)
        {
        }

        public void OnTextChanged (ICharSequence s, int start, int before, int count)
        {
        }
    }
}

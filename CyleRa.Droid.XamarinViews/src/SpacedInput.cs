using System;
using System.Text;
using Android.Content;
using Android.Text;
using Android.Util;
using Android.Widget;

namespace CyleRa.Droid.XamarinViews
{
    /// <summary>
    /// A text field that shows its digits in groups split by single spaces while the user types;
    /// GetUnspacedInput gives the text without them.
    /// </summary>
    public abstract class SpacedInput : EditText
    {
        bool isFormatting;

        protected SpacedInput(Context context) : base(context)
        {
            TextChanged += OnInputChanged;
        }

        protected SpacedInput(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            TextChanged += OnInputChanged;
        }

        protected SpacedInput(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            TextChanged += OnInputChanged;
        }

        /// <summary>
        /// The lengths of the groups for this input; the last one repeats.
        /// </summary>
        protected abstract int[] GetGroupLengths(string unspaced);

        public string GetUnspacedInput() => (Text ?? string.Empty).Replace(" ", string.Empty);

        protected virtual void OnUnspacedInputChanged(string unspaced)
        {
        }

        void OnInputChanged(object sender, TextChangedEventArgs e)
        {
            if (isFormatting)
            {
                return;
            }

            var unspaced = GetUnspacedInput();
            var spaced = Space(unspaced, GetGroupLengths(unspaced));
            if (spaced != Text)
            {
                isFormatting = true;
                Text = spaced;
                SetSelection(spaced.Length);
                isFormatting = false;
            }

            OnUnspacedInputChanged(unspaced);
        }

        static string Space(string unspaced, int[] groups)
        {
            var builder = new StringBuilder();
            int group = 0, inGroup = 0;
            foreach (var c in unspaced)
            {
                if (inGroup == groups[Math.Min(group, groups.Length - 1)])
                {
                    builder.Append(' ');
                    group++;
                    inGroup = 0;
                }

                builder.Append(c);
                inGroup++;
            }

            return builder.ToString();
        }
    }

    /// <summary>
    /// Groups of four characters, as on gift cards.
    /// </summary>
    public class FourCharacterSpaceInput : SpacedInput
    {
        static readonly int[] Groups = { 4 };

        public FourCharacterSpaceInput(Context context) : base(context)
        {
        }

        public FourCharacterSpaceInput(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public FourCharacterSpaceInput(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected override int[] GetGroupLengths(string unspaced) => Groups;
    }

    public class CreditCardNumberInputChangeEventArgs : EventArgs
    {
        public CreditCardNumberInputChangeEventArgs(string number)
        {
            Number = number;
        }

        /// <summary>
        /// The number typed so far, without spaces.
        /// </summary>
        public string Number { get; }
    }

    /// <summary>
    /// A card number field: Amex numbers are grouped 4-6-5, the others in fours. Each change is
    /// reported with the number without spaces.
    /// </summary>
    public abstract class BaseCreditCardNumberInput : SpacedInput
    {
        static readonly int[] AmexGroups = { 4, 6, 5 };
        static readonly int[] Groups = { 4 };

        protected BaseCreditCardNumberInput(Context context) : base(context)
        {
        }

        protected BaseCreditCardNumberInput(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected BaseCreditCardNumberInput(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        public event EventHandler<CreditCardNumberInputChangeEventArgs> OnNumberChangeEvent;

        public abstract bool IsStartingAmexNumber(string number);

        protected override int[] GetGroupLengths(string unspaced) => IsStartingAmexNumber(unspaced) ? AmexGroups : Groups;

        protected override void OnUnspacedInputChanged(string unspaced)
        {
            OnNumberChangeEvent?.Invoke(this, new CreditCardNumberInputChangeEventArgs(unspaced));
        }
    }
}

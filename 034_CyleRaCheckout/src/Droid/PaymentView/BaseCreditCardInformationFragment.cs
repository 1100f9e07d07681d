/*
 * Drives the screen where a credit card's name, number and expiration date are entered or edited,
 * and leaves the next screen to subclasses. Expiration month and year live as integers on the
 * fragment, survive re-creation through instance state, and are chosen in a
 * SelectMonthYearDialogFragment that reports back through OnMonthYearSelected. Date and
 * next-button listeners are attached in OnStart and removed in OnStop. The next action validates
 * through ManageCreditCardUiUtil, stores the result on the PaymentCardManager and shows the
 * address fragment from NewCreditCardAddressFragment, or points the user at the failing field.
 * NoInputFilter blocks typing in the date field, so it only changes through code.
 */
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using CyleRa.Checkout.Model.PayOption;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.Service.Manager.Payment;
using CyleRa.Checkout.Service.Util;
using CyleRa.Checkout.Service.Views;
using CyleRa.Mobile.AppStyle.Droid;
using Cylera.Mobile.Services.Common.Droid;
using Cylera.Mobile.Services.Common.Droid.Util;
using System;
using System.Globalization;

namespace CyleRa.Checkout.Droid.PaymentView
{
    public abstract class BaseCreditCardInformationFragment
        : BaseCheckoutModuleFragment
        , ICreditCardInformationScreen
        , ISelectMonthYearListener
    {
        /// <summary>
        /// Bundle keys used to carry the chosen expiration month and year across re-creation.
        /// </summary>
        protected const string EXPIRATION_MONTH_KEY = "EXPIRATION_MONTH_KEY";
        protected const string EXPIRATION_YEAR_KEY = "EXPIRATION_YEAR_KEY";
        protected CreditCardNumberUtil _creditCardNumberUtil;
        protected View ContainerView;
        protected EditText NameView;
        protected ImageView CreditCardImageView;
        protected CreditCardInput NumberView;
        protected EditText DateView;
        protected View NextAction;
        /// <summary>
        /// Each subclass supplies the address screen that follows a successful validation.
        /// </summary>
        protected abstract Fragment NewCreditCardAddressFragment();
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            _creditCardNumberUtil = new CreditCardNumberUtil();
            // On first creation month and year stay 0. The name field's editor action treats a
            // month of 0 as no date chosen yet.
            if (savedInstanceState != null)
            {
                ExpirationMonth = savedInstanceState.GetInt(EXPIRATION_MONTH_KEY);
                ExpirationYear = savedInstanceState.GetInt(EXPIRATION_YEAR_KEY);
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(CyleRa.Checkout.Droid.Resource.Layout.fragment_credit_card_information, container, false);
            ContainerView = view.FindViewById(CyleRa.Checkout.Droid.Resource.Id.content_container);
            NameView = view.FindViewById<EditText>(CyleRa.Checkout.Droid.Resource.Id.name);
            CreditCardImageView = view.FindViewById<ImageView>(CyleRa.Checkout.Droid.Resource.Id.credit_card_image);
            NumberView = view.FindViewById<CreditCardInput>(CyleRa.Checkout.Droid.Resource.Id.credit_card_number);
            DateView = view.FindViewById<EditText>(CyleRa.Checkout.Droid.Resource.Id.expiration_input);
            NextAction = view.FindViewById(CyleRa.Checkout.Droid.Resource.Id.creditCardInformationNextFab);
            // Tapping the background hides the keyboard; OnDestroyView removes this handler so the
            // view does not keep a reference to the fragment.
            ContainerView.Click += DismissKeyboard;
            SetCreditCardInput();
            ManageCreditCardUiUtil.SetInformationHintUi(this);
            // Only a fresh screen gets the initial card UI. After re-creation only the date text
            // is redrawn, using the month and year restored in OnCreate.
            if (savedInstanceState == null)
                ManageCreditCardUiUtil.SetInitialCreditCardUi(this, _creditCardNumberUtil);
            else
                ManageCreditCardUiUtil.SetExpirationDateUi(this);
            NameView.SetOnEditorActionListener(
                new EditorActionListener()
                {
                    ActionIdAction = _ =>
                    {
                        // Finishing the name moves on to the date picker if no month has been
                        // picked; otherwise it acts like pressing next. Returning true marks the
                        // editor action as handled.
                        if (ExpirationMonth == 0)
                        {
                            OpenDateSelect();
                        }
                        else
                        {
                            NextAction.PerformClick();
                        }
                        return true;
                    }
                });

            AndroidCheckoutModuleConfig.SetHideSuggestions(
                NameView,
                InputTypes.TextFlagCapWords
                | InputTypes.TextVariationPersonName);
            return view;
        }

        public override void OnStart()
        {
            base.OnStart();
            InnerOnStart();
        }

        public override void OnResume()
        {
            base.OnResume();
            InnerOnResume();
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            outState.PutInt(EXPIRATION_MONTH_KEY, ExpirationMonth);
            outState.PutInt(EXPIRATION_YEAR_KEY, ExpirationYear);
        }

        /// <summary>
        /// Listeners are removed before base.OnStop, mirroring OnStart where they are added after
        /// base.OnStart.
        /// </summary>
        public override void OnStop()
        {

            InnerOnStop();
            base.OnStop();
        }

        public override void OnDestroyView()
        {
            ContainerView.Click -= DismissKeyboard;
            base.OnDestroyView();
        }

        protected virtual PaymentCardManager GetPaymentCardManager()
        {
            // Any host other than BaseManagePaymentCardFlowActivity makes this throw, so such
            // subclasses must override it.
            if (Activity is BaseManagePaymentCardFlowActivity)
                return (Activity as BaseManagePaymentCardFlowActivity).GetPaymentCardManager();
            throw new Exception("Override and provide PaymentCardManager");
        }

        protected virtual void InnerOnStart()
        {
            DateView.FocusChange += DateViewListener;
            DateView.Click += DateViewListener;
            NextAction.Click += OnNextAction;
            // A null card or a WalletOptionId of 0 means a new card. A nonzero id such as 42 sets
            // IsEditingCard to true, which disables the number field.
            IsEditingCard = (GetPaymentCardManager().EditingCreditCard?.WalletOptionId ?? 0) != 0;
        }

        protected virtual void InnerOnResume()
        {
            BaseCheckoutModuleActivity.SetScreenTitle(this, PaymentManagerResource.CreditCardInformationScreenTitle);
        }

        protected virtual void InnerOnStop()
        {
            DateView.FocusChange -= DateViewListener;
            DateView.Click -= DateViewListener;
            NextAction.Click -= OnNextAction;
        }

        protected virtual void DismissKeyboard(object sender, EventArgs args)
        {
            ScreenKeyboardUtil.HideKeyboard(Activity);
        }

        protected virtual void SetCreditCardInput()
        {
            var creditCardPaymentOption = GetPaymentCardManager().EditingCreditCard;
            var ccInput = new CreditCardNumberInput(NumberView, CreditCardImageView, _creditCardNumberUtil, creditCardPaymentOption);
        }
        protected virtual void DateViewListener(object sender, EventArgs e)
        {
            // Click events are not FocusChangeEventArgs, so they always open the picker. Focus
            // events open it only on gaining focus, so losing focus does not reopen it.
            bool trigger = true;
            if (e is View.FocusChangeEventArgs)
            {
                trigger = (e as View.FocusChangeEventArgs).HasFocus;
            }
            // open if no event, or we have event with focus
            if (trigger)
            {
                OpenDateSelect();
            }
        }

        protected virtual void OpenDateSelect()
        {
            ScreenKeyboardUtil.HideKeyboard(DateView);
            // A single tap can raise both focus and click; the tag lookup keeps a second picker
            // from being shown while one exists. The dialog gets this fragment as its target, and
            // the choice comes back through OnMonthYearSelected.
            string tag = "selectMonthYearTag";
            if (FragmentManager.FindFragmentByTag(tag) == null)
            {
                SelectMonthYearDialogFragment frag = SelectMonthYearDialogFragment.NewInstance(ExpirationMonth, ExpirationYear);
                frag.SetTargetFragment(this, 0);
                frag.Show(FragmentManager, tag);
            }
        }

        /// <summary>
        /// The date is kept even if it is invalid. The field shows ErrorInvalidExpirationDate, and
        /// a null error clears an earlier one.
        /// </summary>
        protected virtual void OnExpirationSelected(int month, int year)
        {
            ExpirationMonth = month;
            ExpirationYear = year;
            ManageCreditCardUiUtil.SetExpirationDateUi(this);
            string error = _creditCardNumberUtil.IsMonthYearValid(ExpirationMonth, ExpirationYear) ?
                null : PaymentManagerResource.ErrorInvalidExpirationDate;
            TextInputUtil.SetError(DateView, error);
            ScreenKeyboardUtil.HideKeyboard(DateView);
        }

        protected virtual void OnNextAction(object sender, EventArgs args)
        {
            // Clears errors from the previous attempt so that only the current failure is shown.
            foreach (var input in new EditText[] { NameView, NumberView, DateView })
                SetError(input, null);

            var information = ManageCreditCardUiUtil.ValidateInformation(this, _creditCardNumberUtil);
            // An empty or blank ErrorMessage means validation passed; only then is the information
            // stored on the manager.
            if (string.IsNullOrWhiteSpace(information.ErrorMessage))
            {
                GetPaymentCardManager().CreditCardInformation = information;
                OpenAddressInputScreen();
            }
            else if (information.ErrorField == CreditCardInformation.Field.Date)
            {
                OpenDateSelect();
            }
            else
            {
                // An ErrorField other than Name, Number or Date leaves focus null, so nothing is
                // marked and no keyboard is shown.
                EditText focus = null;
                switch (information.ErrorField)
                {
                    case CreditCardInformation.Field.Name:
                        focus = NameView;
                        break;
                    case CreditCardInformation.Field.Number:
                        focus = NumberView;
                        break;
                }
                if (focus != null)
                {
                    SetError(focus, information.ErrorMessage);
                    focus.RequestFocus();
                    ScreenKeyboardUtil.ShowKeyboard(focus);
                }
            }
        }

        protected virtual void OpenAddressInputScreen()
        {
            // The address screen replaces this one inside the flow activity's shared container.
            int fragmentContainerId = BaseManagePaymentCardFlowActivity.ManageCardFlowFragmentContainerId;

            ShowFragment(fragmentContainerId, NewCreditCardAddressFragment());
        }

        protected virtual void SetHint(EditText editText, string hint) => TextInputUtil.SetHint(editText, hint);

        protected virtual void SetError(EditText editText, string error) => TextInputUtil.SetError(editText, error);

        // ICreditCardInformationScreen
        public CreditCardPaymentOption CreditCard => GetPaymentCardManager().EditingCreditCard;
        public int ExpirationMonth { get; set; }
        public int ExpirationYear { get; set; }
        /// <summary>
        /// Write-only; true disables the number field so an existing card's number cannot be
        /// changed.
        /// </summary>
        public bool IsEditingCard
        {
            set => NumberView.Enabled = !value;
        }
        public string NameOnCardHint
        {
            set => SetHint(NameView, value);
        }
        public string CardNumberHint
        {
            set => SetHint(NumberView, value);
        }
        public string ExpirationHint
        {
            set => SetHint(DateView, value);
        }
        public string NameOnCardText
        {
            get => NameView.Text;
            set => NameView.Text = value;
        }
        public string CardNumberText
        {
            get => NumberView.Text;
            set => NumberView.Text = value;
        }
        public string ExpirationText
        {
            // Goes through NoInputFilter.SetText because a plain assignment would be emptied by
            // the no-input filter. The change is posted, so it appears on a later UI pass, not at
            // once.
            set => NoInputFilter.SetText(DateView, value);
        }

        public void OnMonthYearSelected(string month, string year)
        {
            // The picker reports strings, parsed here with the invariant culture. Text that is not
            // a number makes int.Parse throw.
            OnExpirationSelected(
                int.Parse(month, NumberStyles.Any, CultureInfo.InvariantCulture),
                int.Parse(year, NumberStyles.Any, CultureInfo.InvariantCulture));
        }

    }
    /// <summary>
    /// An Android InputFilter that returns an empty string for every edit, so typed or pasted text
    /// is discarded.
    /// </summary>
    public class NoInputFilter : Java.Lang.Object, IInputFilter
    {
        /// <summary>
        /// Input filter that allows no input. Used to clear text, or set programmatically. 
        /// </summary>
        public static IInputFilter[] NoInputFilters = new IInputFilter[] { new NoInputFilter() };
        /// <summary>
        /// An empty filter array, used to lift the block while text is set from code.
        /// </summary>
        public static IInputFilter[] EmptyInputFilters = new IInputFilter[] { };
        private static readonly Java.Lang.String EmptyString = new Java.Lang.String("");
        public static void SetText(EditText editText, string s)
        {
            // Order matters: filters are removed, the text is set, then the block is restored.
            // Setting text while NoInputFilters is active would pass it through the filter and
            // leave the field empty.
            editText.Post(() =>
            {
                editText.SetFilters(EmptyInputFilters);
                editText.Text = s;
                editText.SetFilters(NoInputFilters);
            });
        }

        public Java.Lang.ICharSequence FilterFormatted(Java.Lang.ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend)
        {
            // Returning an empty sequence replaces the incoming characters with nothing, whereas
            // returning null would accept them unchanged.
            return EmptyString;
        }
    }
}

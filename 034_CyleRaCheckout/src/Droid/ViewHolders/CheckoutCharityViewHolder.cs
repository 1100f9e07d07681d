/*
 * Renders one charity donation row with round-up, custom-amount and no-donation radio buttons, and
 * keeps a CharityConfig in step with the choice. SetUi stores the config, picks the checked button
 * from the config's current Money, then loads the image and builds the per-state button colors.
 * The click handlers are attached once in the constructor and read Item at tap time, so they act
 * on whichever config was bound last. Round-up and no-donation taps notify the provider and call
 * ApplyCharity, which writes an amount into the config and fires its Apply callback; a custom tap
 * goes to the ShowCustomAmount callback instead.
 */
using System;
using Android.Animation;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.RecyclerView.Widget;
using FFImageLoading;
using FFImageLoading.Transformations;
using Cylera.Currency;
using Money = Cylera.Mobile.TeetimesResult.ViewModels.Money;
using Cylera.Mobile.Services.IoC;
using CyleRa.Checkout.Droid.Util;
using CyleRa.Checkout.Model;
using static CyleRa.Checkout.Model.CharitableDonation;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.Service.Common;
using System.Linq;
using System.Diagnostics;

namespace CyleRa.Checkout.Droid.ViewHolders
{
    public class CheckoutCharityViewHolder : RecyclerView.ViewHolder
    {
        protected Color primaryColor;
        protected Color normalColor;
        protected INorsaNexGeneralProvider GeneralProvider => ServiceLocator.Get<INorsaNexGeneralProvider>();
        protected CharityConfig Item { get; set; }

        /// <summary>
        /// Each of these view properties runs FindViewById on every access rather than caching the
        /// result.
        /// </summary>
        protected RadioButton RoundUpBtn => ItemView.FindViewById<RadioButton>(Resource.Id.RoundUpButton);
        protected RadioButton OtherBtn => ItemView.FindViewById<RadioButton>(Resource.Id.CustomButton);
        protected RadioButton NoDonationBtn => ItemView.FindViewById<RadioButton>(Resource.Id.NoDonateButton);
        protected TextView LearnMoreView => ItemView.FindViewById<TextView>(Resource.Id.ChLearnMore);
        protected TextView TitleLbl => ItemView.FindViewById<TextView>(Resource.Id.title);
        protected TextView DescriptionLbl => ItemView.FindViewById<TextView>(Resource.Id.description);
        protected ImageView CharityImageView => ItemView.FindViewById<ImageView>(Resource.Id.imageView);
        protected AlertDialog Alert { get; set; }
        protected Animator Animator { get; set; }
        protected Action<SelectedDonation, Color, CharityConfig> ShowCustomAmount { get; set; }
        /// <summary>
        /// Last selection made in this row; ApplyCharity maps it to an amount and
        /// CustomOnTouchEvent passes it to the custom-amount callback.
        /// </summary>
        protected SelectedDonation SelectedDonationType = SelectedDonation.None;
        /// <summary>
        /// Base label for the custom button; SetUi swaps in the donate text when the charity has no
        /// round-up option and appends the amount when a custom one is set.
        /// </summary>
        protected string OtherText = TeeTimeCheckoutFlowResource.CharityOtherText;

        public CheckoutCharityViewHolder(View itemView) : base(itemView)
        {
            Initialize();
        }

        protected void Initialize()
        {
            // The learn-more text starts black; SetBtndColors later recolors it with the charity's
            // primary color.
            normalColor = Color.Black;
            LearnMoreView.SetTextColor(normalColor);
            InitializeEvents();
        }

        /// <summary>
        /// Without a round-up amount or a custom amount view.
        /// </summary>
        public virtual void SetUi(CharityConfig item) => SetUi(item, 0, null);

        /// <summary>
        /// Chooses the checked button from item.Money: -1 (index) means round-up, any other
        /// non-zero value means a custom amount, and null or 0 means no donation. For example Money
        /// of 10 checks the custom button and labels it with the formatted 10, while -1 checks
        /// round-up. roundUpAmt only feeds the round-up label, where it is added to ZeroMoney
        /// before formatting.
        /// </summary>
        public virtual void SetUi(CharityConfig item, decimal roundUpAmt, Action<SelectedDonation, Color, CharityConfig> showCustomAmount)
        {
            var index = -1;
            var charityMoney = item.Money?.Value;

            Debug.WriteLine($"Charity - SetUi: {item.Charity.AutoOptIn} | {item.IsRoundUp} | {charityMoney}");

            Item = item;
            ShowCustomAmount = showCustomAmount;

            // title              

            if (!item.IsRoundUp)
            {
                OtherText = TeeTimeCheckoutFlowResource.CharityDonateText;
            }
            else
            {
                // roundup title
                RoundUpBtn.Text = TeeTimeCheckoutFlowResource.CharityRoundUpText + " - " + FormatCurrecy(item.ZeroMoney + roundUpAmt);
            }

            // initial active btn             

            if (charityMoney != null && charityMoney != 0)
            {
                if (charityMoney == index)
                {
                    SelectedDonationType = SelectedDonation.RoundUp;
                    OtherBtn.Text = OtherText;
                    RoundUpBtn.Checked = true;
                    OtherBtn.Checked = false;
                    NoDonationBtn.Checked = false;
                }
                else
                {
                    SelectedDonationType = SelectedDonation.Custom;
                    OtherBtn.Text = OtherText + " - " + FormatCurrecy(item.Money);
                    RoundUpBtn.Checked = false;
                    OtherBtn.Checked = true;
                    NoDonationBtn.Checked = false;
                }
            }
            else
            {
                OtherBtn.Text = OtherText;
                RoundUpBtn.Checked = false;
                OtherBtn.Checked = false;
                NoDonationBtn.Checked = true;
            }

            // title
            if (item.Charity.HasTitle)
            {
                TitleLbl.Text = item.Charity.Title;
            }

            TitleLbl.Visibility = item.Charity.HasTitle ? ViewStates.Visible : ViewStates.Gone;
            // The round-up button is hidden entirely when the charity lacks RoundUp support.
            RoundUpBtn.Visibility = item.IsRoundUp ? ViewStates.Visible : ViewStates.Gone;

            DescriptionLbl.Text = item.Description;

            // image
            SetCharityImage();

            // btn colors
            SetBtndColors();
        }

        /// <summary>
        /// With full set, MoneyUtil formats the whole value; otherwise the main currency value and
        /// the symbol are joined, with the symbol on whichever side MoneyUtil reports for that
        /// currency.
        /// </summary>
        protected virtual string FormatCurrecy(Money value, bool full = true)
        {
            if (full)
            {
                return MoneyUtil.FormatedString(value);
            }

            var symbol = MoneyUtil.GetCurrencySymbol(value);
            if (MoneyUtil.IsSymbolOrientedToRight(value))
            {
                return $"{MoneyUtil.GetMainCurrencyValue(value)}{symbol}";
            }

            return $"{MoneyUtil.GetCurrencySymbol(value)}{MoneyUtil.GetMainCurrencyValue(value)}";
        }

        /// <summary>
        /// A blank or missing ImageUrl falls back to the bundled charity icon; otherwise
        /// FFImageLoading fetches the URL and rounds all four corners by 8 dp converted to pixels.
        /// </summary>
        protected virtual void SetCharityImage()
        {
            if (string.IsNullOrWhiteSpace(Item.Charity.ImageUrl))
            {
                CharityImageView.SetImageResource(Resource.Drawable.ic_charity);
            }
            else
            {
                ImageService.Instance
                .LoadUrl(Item.Charity.ImageUrl)
                .Transform(new CornersTransformation(ConvertDipToPixels(8), FFImageLoading.Transformations.CornerTransformType.AllRounded))
                .Into(CharityImageView);
            }
        }

        /// <summary>
        /// Falls back to the control_normal color resource when the charity's PrimaryColor does not
        /// parse.
        /// </summary>
        protected virtual void SetBtndColors()
        {
            if (TryGetColorFromHex(Item.Charity.PrimaryColor, out var c))
            {
                primaryColor = c.Value;
            }
            else
            {
                primaryColor = new Color(ContextCompat.GetColor(ItemView.Context, Resource.Color.control_normal));
            }

            // The two state specs are complementary, so every button state matches exactly one
            // entry: index 0 is unchecked and index 1 is checked.
            var states = new int[][] {
                new int[] { -Android.Resource.Attribute.StateChecked }, //unchecked
                new int[] { Android.Resource.Attribute.StateChecked },  //checked
            };

            // Backgrounds are white when unchecked and primary when checked; the reversed array
            // gives text the opposite pair, primary when unchecked and white when checked, so
            // label and fill always contrast.
            var btnColors = new int[] { (int)Color.White, (int)primaryColor };
            var textColors = new ColorStateList(states, btnColors.Reverse().ToArray());
            LearnMoreView.SetTextColor(primaryColor);

            SetBtnStyle(RoundUpBtn);
            SetBtnStyle(OtherBtn);
            SetBtnStyle(NoDonationBtn, false);

            // A new GradientDrawable is built per button. The no-donation button gets no light
            // grey 2-pixel border, and the corner radius of 20 is in pixels, not dp.
            void SetBtnStyle(Button b, bool addBorder = true)
            {
                b.SetTextColor(textColors);
                var drawable = new GradientDrawable();
                drawable.SetShape(ShapeType.Rectangle);
                drawable.SetColor(new ColorStateList(states, btnColors));
                drawable.SetCornerRadius(20f);
                if (addBorder)
                {
                    drawable.SetStroke(2, Color.ParseColor("#E5E5E5"));
                }
                b.Background = drawable;
            }
        }

        /// <summary>
        /// Color.ParseColor throws on text it cannot parse; any exception becomes a false result
        /// with a null color.
        /// </summary>
        protected virtual bool TryGetColorFromHex(string hexString, out Color? color)
        {
            try
            {
                color = Color.ParseColor(hexString);
                return true;
            }
            catch (Exception)
            {
                color = null;
                return false;
            }
        }

        /// <summary>
        /// Called once from the constructor, so each handler is attached a single time per holder
        /// even when the holder is rebound to other configs.
        /// </summary>
        protected virtual void InitializeEvents()
        {
            LearnMoreView.Click += LearnMoreViewClick;
            RoundUpBtn.Click += RoundUpOnTouchEvent;
            OtherBtn.Click += CustomOnTouchEvent;
            NoDonationBtn.Click += NoDonateOnTouchEvent;
        }

        /// <summary>
        /// Checks round-up, tells the provider with true, then ApplyCharity stores the round-up
        /// amount and notifies the config's Apply callback.
        /// </summary>
        protected virtual void RoundUpOnTouchEvent(object sender, EventArgs e)
        {
            Debug.WriteLine($"Charity - RoundUpOnTouchEvent: {e}");

            RoundUpBtn.Checked = true;
            OtherBtn.Checked = false;
            NoDonationBtn.Checked = false;
            SelectedDonationType = SelectedDonation.RoundUp;

            GeneralProvider.OptOutOrResetCharityFromCache(Item.Charity, true);
            ApplyCharity();
        }

        /// <summary>
        /// Tapping a radio button checks it by itself, so this keeps the custom button checked only
        /// when a positive custom amount already exists; null Money or the -1 round-up value leave
        /// it unchecked. The real choice is left to ShowCustomAmount, which receives the selection
        /// type from before this tap and the primary color.
        /// </summary>
        protected virtual void CustomOnTouchEvent(object sender, EventArgs e)
        {
            Debug.WriteLine($"Charity - CustomOnTouchEvent: {Item.Money?.Value}");

            OtherBtn.Checked = Item.Money?.Value > 0;
            ShowCustomAmount?.Invoke(SelectedDonationType, primaryColor, Item);
        }

        /// <summary>
        /// Mirror of the round-up handler: checks no-donation, tells the provider with false, then
        /// ApplyCharity leaves the amount at ZeroMoney.
        /// </summary>
        protected virtual void NoDonateOnTouchEvent(object sender, EventArgs e)
        {
            Debug.WriteLine($"Charity - NoDonateOnTouchEvent: {e}");

            RoundUpBtn.Checked = false;
            OtherBtn.Checked = false;
            NoDonationBtn.Checked = true;
            SelectedDonationType = SelectedDonation.None;

            GeneralProvider.OptOutOrResetCharityFromCache(Item.Charity, false);
            ApplyCharity();
        }

        /// <summary>
        /// Rounds to the nearest pixel by adding 0.5 before the integer cast; for example 8 dp at
        /// density 1.33 is 10.64, plus 0.5 is 11.14, which truncates to 11.
        /// </summary>
        protected virtual int ConvertDipToPixels(float dips)
        {
            return (int)(dips * ItemView.Context.Resources.DisplayMetrics.Density + 0.5f);
        }

        /// <summary>
        /// Builds the amount from ZeroMoney with the Money operators: RoundUp decrements by one,
        /// One and Five add 1 and 5, and None or Custom keep ZeroMoney. When ZeroMoney holds 0,
        /// RoundUp yields -1, the value SetUi reads back as the round-up choice.
        /// </summary>
        protected virtual void ApplyCharity()
        {
            Money money = Item.ZeroMoney;

            switch (SelectedDonationType)
            {
                case SelectedDonation.RoundUp:
                    money--;
                    break;
                case SelectedDonation.One:
                    money++;
                    break;
                case SelectedDonation.Five:
                    money += 5;
                    break;
            }
            Debug.WriteLine($"Charity - ApplyCharity: {SelectedDonationType} | {money}");
            Item.ApplyCharity(money);
        }

        /// <summary>
        /// A charity with a valid URL opens it in the in-app web view titled with the charity name;
        /// otherwise a dialog shows the config's learn-more title and message. Any exception from
        /// either path is caught and ignored.
        /// </summary>
        protected virtual void LearnMoreViewClick(object sender, EventArgs e)
        {
            try
            {
                if (Item.Charity.HasValidUrl)
                {
                    OpenUrlUtil.OpenInnerWebView(ItemView.Context, Item.Charity.ValidUrl, Item.Charity.Name);
                }
                else
                {
                    var builder = new AlertDialog.Builder(ItemView.Context);
                    builder.SetTitle(Item.LearnMoreTitle);
                    builder.SetMessage(Item.LearnMoreMessage);
                    builder.SetPositiveButton(Resource.String.ch_ok, EmptyHandler);

                    builder.Show();
                }
            }
            catch { }
        }

        /// <summary>
        /// Positive-button handler that does nothing; the AlertDialog closes on its own when the
        /// button is pressed.
        /// </summary>
        protected virtual void EmptyHandler(object sender, DialogClickEventArgs e)
        {
        }
    }

    /// <summary>
    /// Pairs a Charity with its ZeroMoney and the currently chosen Money, and reports changes
    /// through the Apply callback given at construction.
    /// </summary>
    public class CharityConfig
    {
        public Charity Charity { get; protected set; }

        /// <summary>
        /// Removes every exact, case-sensitive "Learn More" from the subtitle; the row has a
        /// separate learn-more view.
        /// </summary>
        public string Description => Charity.FinalSubtitle.Replace("Learn More", string.Empty);

        public string LearnMoreTitle => Charity.Name;

        public string LearnMoreMessage => Charity.Description;

        public bool IsExpanded { get; set; }

        public int SelectedIndex { get; set; }

        public bool IsRoundUp
        {
            get
            {
                // False when CharitySupportTypes is null, because the null-conditional result is
                // compared with true.
                return Charity.CharitySupportTypes?.Any(x => x == CharitySupportType.RoundUp) == true;
            }
        }

        public Money ZeroMoney { get; protected set; }

        public Money Money { get; protected set; }

        protected Action<CharityConfig> Apply { get; set; }

        public CharityConfig(Charity charity, Money zeroMoney, Action<CharityConfig> apply)
        {
            Charity = charity;
            ZeroMoney = zeroMoney;
            Apply = apply;
        }

        public virtual void ApplyCharity(Money money)
        {
            // A null amount falls back to ZeroMoney, and Apply, if set, is then invoked with this
            // config.
            Money = money ?? ZeroMoney;
            Apply?.Invoke(this);
        }

        /// <summary>
        /// Adds the decimal to ZeroMoney but, unlike the Money overload, does not invoke Apply.
        /// </summary>
        public virtual void ApplyCharity(decimal money)
        {
            Money = money + ZeroMoney;
        }
    }
}

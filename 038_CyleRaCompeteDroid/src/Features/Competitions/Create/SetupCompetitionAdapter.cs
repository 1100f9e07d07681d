/*
 * Drives the competition setup list: each top-level item is a card group, shown as a plain card or
 * a card with a course image. On every bind, the group's child items are turned into freshly
 * inflated row views by BuildViewItem. The layout resource id doubles as the view type, so
 * GetItemViewType and OnCreateViewHolder must agree on the same two ids. Row views write user
 * edits straight back into their view items and then fire the item's Click or update callback; the
 * adapter itself holds no state beyond the Items list.
 */
using AndroidX.RecyclerView.Widget;
using Android.Content;
using Android.Views;
using FFImageLoading;
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.Competitions;
using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Compete.Droid.Util;
using CyleRa.Compete.Features.Competitions.ViewModels;
using CyleRa.Compete.Library.ValueFormatters;
using CyleRa.Compete.Util;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;
using CyleRa.Compete.Features.Competitions.Util;
using CyleRa.Compete.Competitions.ViewModels;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Android.Text;
using Android.Runtime;
using static AndroidX.RecyclerView.Widget.RecyclerView;
using CyleRa.Compete.Droid.Views;
using AndroidX.AppCompat.Widget;
using Android.Widget;
using ViewGroup = Android.Views.ViewGroup;

namespace CyleRa.Compete.Droid.Features.Competitions.Create
{
    public class SetupCompetitionAdapter : AndroidX.RecyclerView.Widget.RecyclerView.Adapter
    {
        /// <summary>
        /// Replaced wholesale by LoadItems; a null list is reported as zero items by ItemCount.
        /// </summary>
        public IList<ViewItem> Items { get; set; }

        public override int ItemCount => Items?.Count ?? 0;

        public override void OnBindViewHolder(ViewHolder holder, int position)
        {
            var item = Items[position];
            // The image holder is tested first because it derives from SetupCardViewHolder; in the
            // other order, image cards would never get their background image loaded.
            if (holder is ImageSetupCardViewHolder imageSetupCardViewHolder)
            {
                // The as-cast relies on GetItemViewType having chosen the image layout only for
                // CompSetupCardGroupWithImageItem.
                var itemWithImage = item as CompSetupCardGroupWithImageItem;
                imageSetupCardViewHolder.LoadImage(itemWithImage.BackgroundImageUrl);

                // Rows are rebuilt from scratch on every bind rather than reused, inflated with
                // the card's own context.
                var list = itemWithImage.CompSetupItems.Select(x => BuildViewItem(x, holder.ItemView.Context)).ToList();
                imageSetupCardViewHolder.AddSubViews(list);
            }
            else if (holder is SetupCardViewHolder setupCardViewHolder)
            {
                List<View> list = (item as CompSetupCardGroupItem).CompSetupItems.Select(x => BuildViewItem(x, holder.ItemView.Context)).ToList();
                setupCardViewHolder.AddSubViews(list);
            }
        }

        public override ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // viewType is the layout id returned by GetItemViewType, so it is inflated directly;
            // attachToRoot is false because RecyclerView attaches the view itself.
            var v = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);

            if (viewType == Resource.Layout.item_compSetup_card_group_with_image)
            {
                return new ImageSetupCardViewHolder(v);
            }
            else if (viewType == Resource.Layout.item_compSetup_card_group)
            {
                return new SetupCardViewHolder(v);
            }

            // Any id other than the two card layouts is rejected.
            throw new TypeLoadException($"Unnespected layout: {v}");
        }

        public override int GetItemViewType(int position)
        {
            var viewItem = Items[position];

            // The image-card check runs first, so an item matching both types gets the image
            // layout.
            if (viewItem is CompSetupCardGroupWithImageItem)
            {
                return Resource.Layout.item_compSetup_card_group_with_image;
            }
            else if (viewItem is CompSetupCardGroupItem)
            {
                return Resource.Layout.item_compSetup_card_group;
            }

            // Items of any other type cannot appear at top level; for a null item the message
            // simply ends after the colon.
            throw new TypeLoadException("Unnespected type:" + Items[position]?.GetType()?.FullName);
        }

        public void LoadItems(IList<ViewItem> items)
        {
            Items = items;
            // A full refresh: every card is rebound, which rebuilds all of its row views too.
            NotifyDataSetChanged();
        }

        /// <summary>
        /// Maps one setup view item to a row view by its runtime type. Each branch inflates a fresh
        /// layout with no parent, fills it from the item and wires callbacks that write edits back
        /// into the item. Only the holder's ItemView is returned; the holder object itself is not
        /// stored by the adapter.
        /// </summary>
        protected virtual View BuildViewItem(ViewItem viewItem, Context context)
        {
            ViewHolder holder = null;

            if (viewItem is CompSetupCourseItem courseItem)
            {
                var courseInfo = new BasicTitleDetailXViewHolder(LayoutInflater.From(context).Inflate(Resource.Layout.item_compDetail_title_detail, null));
                // The course name is enlarged to 26sp and the address dimmed to dark grey, setting
                // this row apart from the other title/detail rows.
                courseInfo.TitleLabel.SetTextSize(Android.Util.ComplexUnitType.Sp, 26);
                courseInfo.SubtitleLabel.SetTextColor(ColorUtil.GetColorFromResource(context, Resource.Color.darkGrey));
                courseInfo.TitleLabel.Text = courseItem.NameText;
                courseInfo.SubtitleLabel.Text = courseItem.AddressText;
                holder = courseInfo;
            }
            else if (viewItem is CompSetupPrivacyItem privacyItem)
            {
                // The privacy row is styled by SetUi and returned at once, so it skips the
                // TryConfigure step at the end of this method.
                var privacyViewHolder = new SetupCompPrivacy(LayoutInflater.From(context).Inflate(Resource.Layout.setup_comp_privacy, null))
                {
                    TitleTextView =
                    {
                        Text = privacyItem.TitleText
                    }
                };
                privacyViewHolder.SetUi(privacyItem);
                return privacyViewHolder.ItemView;
            }
            else if (viewItem is CompSetupNameItem nameItem)
            {
                var compDetailEditFieldViewHolder = new CompDetailEditFieldViewHolder(LayoutInflater.From(context).Inflate(Resource.Layout.item_compDetail_edit_field, null))
                {
                    TitleLabel =
                    {
                        Text = nameItem.TitleText
                    }
                };
                compDetailEditFieldViewHolder.EditText.Text = nameItem.Value;
                compDetailEditFieldViewHolder.EditText.InputType = InputTypes.ClassText;
                compDetailEditFieldViewHolder.EditText.Hint = nameItem.PlaceholderText;
                // Each text change stores the raw string in Data before Click fires, so listeners
                // see the new name already applied.
                compDetailEditFieldViewHolder.UpdateDataText = (value) =>
                {
                    nameItem.Data = value;
                    nameItem.Click?.Invoke();
                };

                holder = compDetailEditFieldViewHolder;
            }
            else if (viewItem is CompSetupRulesItem rulesItem)
            {
                var viewHolder = new CompDetailInfoViewHolder(LayoutInflater.From(context).Inflate(Resource.Layout.item_compDetail_info, null));
                viewHolder.InfoTitleLable.Text = rulesItem.TitleText;
                viewHolder.InfoValueText.Hint = rulesItem.PlaceholderText;
                viewHolder.InfoValueText.Text = rulesItem.Value;
                // Rules text is capped at 500 characters as it is typed.
                viewHolder.InfoValueText.SetFilters(new IInputFilter[] { new InputFilterLengthFilter(500) });
                viewHolder.UpdateDataText = (value) =>
                {
                    rulesItem.Data = value;
                    rulesItem.Click?.Invoke();
                };

                holder = viewHolder;
            }
            else if (viewItem is CompSetupStartDateItem startDateItem)
            {
                // Start and end dates share one layout; picking is handed to the item's own date
                // and time actions, and this row only shows the preformatted strings.
                holder = new CompDateTimeEnableViewHolder(LayoutInflater.From(context).Inflate(Resource.Layout.item_compDetail_date_time_enable, null))
                {
                    TitleLbel =
                    {
                        Text = startDateItem.TitleText
                    },
                    DateLabel =
                    {
                        Text = startDateItem.DateSelectedFormatted
                    },
                    TimeLabel =
                    {
                        Text = startDateItem.TimeSelectedFormatted
                    },
                    SelectDateAction = startDateItem.SelectDateAction,
                    SelectTimeAction = startDateItem.SelectTimeAction
                };
            }
            else if (viewItem is CompSetupEndDateItem endDateItem)
            {
                holder = new CompDateTimeEnableViewHolder(LayoutInflater.From(context).Inflate(Resource.Layout.item_compDetail_date_time_enable, null))
                {
                    TitleLbel =
                    {
                        Text = endDateItem.TitleText
                    },
                    DateLabel =
                    {
                        Text = endDateItem.DateSelectedFormatted
                    },
                    TimeLabel =
                    {
                        Text = endDateItem.TimeSelectedFormatted
                    },
                    SelectDateAction = endDateItem.SelectDateAction,
                    SelectTimeAction = endDateItem.SelectTimeAction
                };
            }
            else if (viewItem is CompSetupEntryFeeItem entryFeeItem)
            {
                var viewHolder = new CompDetailEntryFeeViewHolder(LayoutInflater.From(context).Inflate(Resource.Layout.item_compDetail_entry_fee, null))
                {
                    EntryFeeTitleLabel =
                    {
                        Text = entryFeeItem.TitleLabel
                    }
                };
                viewHolder.EntryFeeTitleLabel.SetTextColor(ColorUtil.GetColorFromResource(context, Resource.Color.gold));
                viewHolder.EntryFeeTitleLabel.SetTypeface(null, Android.Graphics.TypefaceStyle.Bold);
                // Switch state, currency symbol and amount are taken from the item; the amount
                // shown is the stored string, not a reformatted float.
                viewHolder.EntryFeeSwitch.Checked = entryFeeItem.Value;
                viewHolder.CurrencySymbol = entryFeeItem.CurrencySymbol;
                viewHolder.EntryFeeValue.Text = entryFeeItem.EntryFeeValue.StringValue;
                // Toggling the fee switch only fires Click; the new on/off state is not written
                // into the item here.
                viewHolder.ChangeEntryFeeStatusAction = (active) =>
                {
                    entryFeeItem.Click?.Invoke();
                };
                viewHolder.UpdateDataText = (value) =>
                {
                    // Unchanged amounts are ignored, so repeated text events for the same value do
                    // not call UpdateEntryFee again. A changed value is stored both as the float
                    // and as its current-culture string, e.g. 12.5 becomes "12.5" under a
                    // dot-decimal culture.
                    if (entryFeeItem.EntryFeeValue.FloatValue != value)
                    {
                        entryFeeItem.EntryFeeValue.FloatValue = value;
                        entryFeeItem.EntryFeeValue.StringValue = value.ToString(); // no need convertion to currency, in 0 case it's ok just: "0"
                        entryFeeItem.UpdateEntryFee?.Invoke(value);
                    }
                };

                holder = viewHolder;
            }
            else if (viewItem is CompSetupAdvancedSettingsItem settingsItem)
            {
                var viewHolder = new BasicTitleDetailXViewHolder(LayoutInflater.From(context).Inflate(Resource.Layout.item_compDetail_title_detail, null))
                {
                    TitleLabel =
                    {
                        Text =  settingsItem.TitleText
                    }
                };
                // Advanced settings uses dark grey for both title and detail, unlike the gold
                // titles of the tee marker, format, handicap, invite and payout rows.
                viewHolder.TitleLabel.SetTextColor(ColorUtil.GetColorFromResource(context, Resource.Color.darkGrey));
                viewHolder.DetailLabel.Text = settingsItem.DetailText;
                viewHolder.DetailLabel.SetTextColor(ColorUtil.GetColorFromResource(context, Resource.Color.darkGrey));
                viewHolder.DetailLabel.SetTypeface(null, Android.Graphics.TypefaceStyle.Normal);

                holder = viewHolder;
            }
            else if (viewItem is SetupTeeMarkerItem teeMarkerItem)
            {
                var viewHolder = new BasicTitleDetailXViewHolder(LayoutInflater.From(context).Inflate(Resource.Layout.item_compDetail_title_detail, null))
                {
                    TitleLabel =
                    {
                        Text = teeMarkerItem.NameText
                    }
                };
                // Tee marker and competition format rows show read-only text: a gold title with a
                // plain-weight detail.
                viewHolder.TitleLabel.SetTextColor(ColorUtil.GetColorFromResource(context, Resource.Color.gold));
                viewHolder.DetailLabel.Text = teeMarkerItem.ValueText;
                viewHolder.DetailLabel.SetTypeface(null, Android.Graphics.TypefaceStyle.Normal);

                holder = viewHolder;
            }
            else if (viewItem is CompSetupGolfersItem golfersItem)
            {
                var itemView = LayoutInflater.From(context).Inflate(Resource.Layout.item_compDetail_edit_field, null);
                var holder2 = new CompDetailEditFieldViewHolder(itemView);
                holder2.TitleLabel.Text = golfersItem.TitleText;
                holder2.EditText.Text = golfersItem.DataText;
                holder2.EditText.InputType = InputTypes.ClassNumber;
                holder2.EditText.Hint = golfersItem.PlaceHolderText;
                // The number keyboard narrows input, but the text is still parsed here before
                // being stored.
                holder2.UpdateDataText = stringValue =>
                {
                    // A failed parse leaves value at 0, so empty text or numbers beyond short's
                    // range (e.g. "40000", above 32767) store 0. NumberStyles.Any lets "1,000"
                    // parse as 1000 via the invariant thousands separator.
                    short.TryParse(stringValue, NumberStyles.Any, CultureInfo.InvariantCulture, out var value);
                    golfersItem.Data = value;
                    // The hint is reapplied from the item after Data changes and before Click
                    // fires.
                    holder2.EditText.Hint = golfersItem.PlaceHolderText;
                    golfersItem.Click?.Invoke();
                };

                holder = holder2;
            }
            else if (viewItem is CompSetupCompFormatItem compFormatItem)
            {
                var viewHolder = new BasicTitleDetailXViewHolder(LayoutInflater.From(context).Inflate(Resource.Layout.item_compDetail_title_detail, null))
                {
                    TitleLabel =
                    {
                        Text = compFormatItem.TitleText
                    }
                };
                viewHolder.TitleLabel.SetTextColor(ColorUtil.GetColorFromResource(context, Resource.Color.gold));
                viewHolder.DetailLabel.Text = compFormatItem.CompetitionFormatText;
                viewHolder.DetailLabel.SetTypeface(null, Android.Graphics.TypefaceStyle.Normal);

                holder = viewHolder;
            }
            else if (viewItem is CompSetupHandicapItem handicpItem)
            {
                var viewHolder = new CompDetailHandicapViewHolder(LayoutInflater.From(context).Inflate(Resource.Layout.item_compDetail_handicap, null))
                {
                    HandicapTitleLabel =
                    {
                        Text = handicpItem.TitleText
                    }
                };
                viewHolder.HandicapTitleLabel.SetTextColor(ColorUtil.GetColorFromResource(context, Resource.Color.gold));
                viewHolder.HandicapSwitch.Checked = handicpItem.Data;
                // The seek bar works in steps of ten percent; integer division truncates, so 85
                // percent shows as position 8 and 100 as 10.
                viewHolder.HandicapSeekBar.Progress = handicpItem.HandicapPercent / 10;
                viewHolder.HandicapValueLabel.Text = handicpItem.HandicapPercentText;
                // The value from the seek bar is stored as given and then passed on to
                // UpdateHandicapPercentAction.
                viewHolder.UpdateHandicapValueAction = value =>
                {
                    handicpItem.HandicapPercent = value;
                    handicpItem?.UpdateHandicapPercentAction?.Invoke(handicpItem.HandicapPercent);
                };
                viewHolder.ChangeHandicapStatusAction = value =>
                {
                    handicpItem.Data = value;

                    // Switching handicaps on resets the allowance to 100 percent and off to 0
                    // before Click fires, discarding any earlier seek bar value.
                    if (value)
                    {
                        handicpItem.HandicapPercent = 100;
                    }
                    else
                    {
                        handicpItem.HandicapPercent = 0;
                    }

                    handicpItem.Click?.Invoke();
                };

                holder = viewHolder;
            }
            else if (viewItem is CompSetupInviteItem inviteItem)
            {
                var viewHolder = new BasicTitleDetailXViewHolder(LayoutInflater.From(context).Inflate(Resource.Layout.item_compDetail_title_detail, null))
                {
                    TitleLabel =
                    {
                        Text = inviteItem.TitleText
                    }
                };

                viewHolder.TitleLabel.SetTextColor(ColorUtil.GetColorFromResource(context, Resource.Color.gold));

                // The invite toggle is built in code and set as the row's accessory; its checked
                // state comes from Value while its initial tint comes from Data.
                SwitchCompat uiSwitch = new SwitchCompat(viewHolder.ItemView.Context);
                uiSwitch.Checked = inviteItem.Value;
                ColorUtil.SetTintColorGoldCompete(uiSwitch, inviteItem.Data);
                // On each change, Data follows the switch, the tint is refreshed through
                // SetTintColor with this context, and then Click fires.
                uiSwitch.CheckedChange += (sender, e) =>
                {
                    inviteItem.Data = e.IsChecked;
                    ColorUtil.SetTintColor(uiSwitch, context, e.IsChecked);
                    inviteItem.Click?.Invoke();
                };
                viewHolder.AccessoryView = uiSwitch;

                holder = viewHolder;
            }
            else if (viewItem is CompSetupPayoutItem payoutItem)
            {
                var viewHolder = new BasicTitleDetailXViewHolder(LayoutInflater.From(context).Inflate(Resource.Layout.item_compDetail_title_detail, null))
                {
                    TitleLabel =
                    {
                        Text =  payoutItem.TitleText
                    }
                };
                // The payout row is read-only text with a gold title, like the tee marker row.
                viewHolder.TitleLabel.SetTextColor(ColorUtil.GetColorFromResource(context, Resource.Color.gold));
                viewHolder.DetailLabel.Text = payoutItem.ValueText;
                viewHolder.DetailLabel.SetTypeface(null, Android.Graphics.TypefaceStyle.Normal);

                holder = viewHolder;
            }

            // Holders built on BasicXViewHolder get shared configuration from the item via
            // ViewHolderUtil.TryConfigure; holders of other types skip it.
            if (holder is BasicXViewHolder basicXViewHolder)
            {
                Util.ViewHolderUtil.TryConfigure(basicXViewHolder, viewItem, true);
            }

            // Null when viewItem matched none of the branches above.
            return holder?.ItemView;
        }
    }
}

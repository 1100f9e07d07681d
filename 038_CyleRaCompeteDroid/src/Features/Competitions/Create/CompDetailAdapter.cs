/*
 * Turns a list of ViewItem rows into the RecyclerView form for creating a competition.
 * GetItemViewType maps each item type to a layout resource id, OnCreateViewHolder inflates that
 * layout and picks a holder by the same id, and OnBindViewHolder fills the holder from the item
 * and wires callbacks between them, so the three methods must agree on every mapping. Binding also
 * installs UpdateData delegates on the title, golfer count, entry fee and notes items; these read
 * the live widgets, so the owner can call them to pull edits into the items. An item or layout
 * outside the mapped set throws TypeLoadException.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.Droid.Common.ViewHolders;
using CyleRa.Compete.Droid.Util;
using CyleRa.Compete.Droid.Views;
using CyleRa.Compete.Features.Competitions.Models;
using ViewGroup = Android.Views.ViewGroup;

namespace CyleRa.Compete.Droid.Features.Competitions.Create
{
	public class CompDetailAdapter : AndroidX.RecyclerView.Widget.RecyclerView.Adapter
	{
		/// <summary>
		/// Passed to ColorUtil.SetTintColor when the toggle switches are tinted.
		/// </summary>
		public Context context;
		/// <summary>
		/// Handed to every edit-field holder on bind; the holder invokes it when its EditText gains
		/// focus.
		/// </summary>
		public Action ResetDateTimeItemAction { get; set; }
		public CompDetailAdapter(Context context,List<ViewItem> items)
		{
			this.context = context;
			Items = items;
		}
		public List<ViewItem> Items { get; set; }
		/// <summary>
		/// Items?.Count is null only when Items is null, so a null list reports zero rows instead
		/// of throwing.
		/// </summary>
		public override int ItemCount => Items?.Count != null ? Items.Count : 0;

		/// <summary>Whether the holder is still bound to the item (a recycled holder shows another row).</summary>
		bool Shows(AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder holder, ViewItem item)
		{
			// AdapterPosition is negative (NO_POSITION) when the holder is not bound to a row.
			// ReferenceEquals then requires the very same item instance at that position, so an
			// equal but different item counts as not shown.
			var pos = holder.AdapterPosition;
			return pos >= 0 && pos < Items.Count && ReferenceEquals(Items[pos], item);
		}

		public override void OnBindViewHolder(AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder holder, int position)
		{
			var item = Items[position];

			if(holder is VerticalSpaceViewHolder verticalSpaceViewHolder)
			{
				var spaceView = verticalSpaceViewHolder.Space;
				// Each spacer row is 10 dip tall, converted to pixels for the layout parameters.
				spaceView.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, GraphicsUtil.DipToPx(10));
			}
			else if(holder is CompDetailEditFieldViewHolder editFieldVH)
			{
				if (item is CompetitionTitleItem titleItem)
				{
					editFieldVH.TitleLabel.Text = titleItem.TitleLabel;
					editFieldVH.EditText.Text = titleItem.Title;
					editFieldVH.EditText.InputType = global::Android.Text.InputTypes.ClassText;
					editFieldVH.EditText.Hint = "Competition Title";
					// UpdateData reads the EditText directly, so it picks up the current text even
					// if no TextChanged event has fired yet, while the holder still shows this item.
					titleItem.UpdateData = () => {
						if (Shows(editFieldVH, titleItem))
							titleItem.Title = editFieldVH.EditText.Text;
					};
					// The holder calls this on every TextChanged, so the title follows each
					// keystroke without waiting for UpdateData.
					editFieldVH.UpdateDataText = (value) => { 
						titleItem.Title = value;
					};
				} else if (item is CompetitionGolfersCountItem golfersItem)
				{
					editFieldVH.TitleLabel.Text = golfersItem.TitleLabel;
					// Only a positive count is written into the field; at 0 the text is not set
					// here.
					if(golfersItem.GolfersCount > 0)
						editFieldVH.EditText.Text = golfersItem.GolfersCount.ToString();
					editFieldVH.EditText.InputType = global::Android.Text.InputTypes.ClassNumber;
					// The hint shows the allowed range taken from CompetitionDefaults.
					editFieldVH.EditText.Hint = $"{Services.Competitions.Util.CompetitionDefaults.MinimumGolferCapacity} - {Services.Competitions.Util.CompetitionDefaults.MaximumGolferCapacity}";
					editFieldVH.EditText.ImeOptions = global::Android.Views.InputMethods.ImeAction.Done;
					golfersItem.UpdateData = () => {
						// Like the title, the field is read only while the holder still shows this item.
						if (!Shows(editFieldVH, golfersItem))
							return;
						// TryParse leaves number at 0 on failure, so "12" stores 12 while "" or
						// "abc" stores 0.
						int.TryParse(editFieldVH.EditText.Text, out var number);
						golfersItem.GolfersCount = number;
					};

					editFieldVH.UpdateDataText = (stringValue) => {
						int.TryParse(stringValue, out var number);
						golfersItem.GolfersCount = number;
					};
				}

				// Set for both the title and the golfer count rows, after their type-specific
				// fields.
				editFieldVH.ResetDateTimeItemAction = ResetDateTimeItemAction;
				editFieldVH.Click = item.Click;
			}
            else if(holder is BasicTitleDetailXViewHolder basicVH)
            {
                // Runs before any labels are set for this binding.
                ViewHolderUtil.TryPrepareForReuse(basicVH);

                if (item is CompetitionDateItem dateTimeItem)
				{
					basicVH.TitleLabel.Text = dateTimeItem.TitleLabel;
					basicVH.DetailLabel.Text = dateTimeItem.DateTimeLabel;
				}
				else if (item is CompetitionSelectMarkerItem selectMarkerItem)
				{
					basicVH.TitleLabel.Text = selectMarkerItem.TitleLabel;
					basicVH.DetailLabel.Text = selectMarkerItem.DetailLabel;
				}
				else if (item is CompetitionRoundTypeItem roundTypeItem)
				{
					basicVH.TitleLabel.Text = roundTypeItem.TitleLabel;
					basicVH.DetailLabel.Text = roundTypeItem.FormatLabel();
				}
				else if (item is CompetitionPayoutItem payoutItem)
				{
					basicVH.TitleLabel.Text = payoutItem.TitleLabel;
					basicVH.DetailLabel.Text = payoutItem.PayoutLabel;
				}
				else if (item is CompetitionToggleItem toggleItem)
                {
                    basicVH.TitleLabel.Text = toggleItem.TitleLabel;
                    basicVH.SubtitleLabel.Text = toggleItem.DescriptionLabel;

                    // A new switch is built on every bind and set as the row's accessory view. Its
                    // handler writes the state to the item, reports it through ModifiedAction and
                    // retints the switch.
                    var uiSwitch = new AndroidX.AppCompat.Widget.SwitchCompat(holder.ItemView.Context);
                    uiSwitch.Checked = toggleItem.Active;
                    Util.ColorUtil.SetTintColor(uiSwitch, context, toggleItem.Active);
                    uiSwitch.CheckedChange += (sender, e) =>
                    {
                        toggleItem.Active = e.IsChecked;
                        toggleItem.ModifiedAction?.Invoke(e.IsChecked);
                        Util.ColorUtil.SetTintColor(uiSwitch, context, e.IsChecked);
                    };

                    basicVH.AccessoryView = uiSwitch;
                }

                // Runs for every item in this branch, after the type-specific labels are set.
                Util.ViewHolderUtil.TryConfigure(basicVH, item, true);
            }
			else if(holder is CompDetailHandicapViewHolder handicapVH)
			{
				// GetItemViewType sends only CompetitionHandicapItem to this holder, so the
				// as-cast gives the item rather than null.
				var handicapItem = item as CompetitionHandicapItem;
				handicapVH.HandicapTitleLabel.Text = handicapItem.TitleLabel;
				handicapVH.HandicapSwitch.Checked = handicapItem.HandicapEnable;
				// HandicapValue is a percentage and the seek bar holds tenths, so 70 becomes
				// progress 7 (75 also becomes 7 by integer division). This follows the Checked
				// assignment because a change to Checked runs the holder's switch handler, which
				// resets the progress to 10 or 0.
				handicapVH.HandicapSeekBar.Progress = handicapItem.HandicapValue / 10;
				handicapVH.HandicapValueLabel.Text = $"{handicapItem.HandicapValue}%";
				handicapVH.ChangeHandicapStatusAction = handicapItem.ModifiedHandicapAction;
				handicapVH.UpdateHandicapValueAction = handicapItem.ModifiedHandicapValueAction;
				handicapVH.Click = item.Click;
			}
			else if(holder is CompDetailEntryFeeViewHolder entryFeeVH)
			{
				var entryFeeItem = item as CompetitionEntryFeeItem;
				entryFeeVH.EntryFeeTitleLabel.Text = entryFeeItem.TitleLabel;
				entryFeeVH.EntryFeeSwitch.Checked = entryFeeItem.EntryFeeEnable;
				// Goes through ModifiedEntryFeeAction so the item's flag is updated and its fee is
				// cleared when the switch is turned off.
				entryFeeVH.ChangeEntryFeeStatusAction = (active) => ModifiedEntryFeeAction(active, entryFeeItem);

				if(entryFeeItem.EntryFee > 0)
					entryFeeVH.EntryFeeValue.Text = entryFeeItem.EntryFee.ToString();
				// Reads both the fee text and the switch state; fee text that does not parse
				// stores 0.
				entryFeeItem.UpdateData = () =>
				{
					int.TryParse(entryFeeVH.EntryFeeValue.Text, out var entryFee);
					entryFeeItem.EntryFee = entryFee;
					entryFeeItem.EntryFeeEnable = entryFeeVH.EntryFeeSwitch.Checked;
				};
				// The holder's property is spelled CLick.
				entryFeeVH.CLick = item.Click;
			}
			else if(holder is CompDetailInfoViewHolder infoVH)
			{
				var infoItem = item as CompetitionNotesItem;
				infoVH.InfoTitleLable.Text = infoItem.TitleLabel;
				infoVH.InfoValueText.Hint = $"Let golfers know about your competition. It's good to let them know about any rules, prizes, parking, etc.";
				infoVH.InfoValueText.Text = infoItem.Notes;
				// Copies the notes text into the item when the owner calls UpdateData.
				infoItem.UpdateData = () =>
				{
					infoItem.Notes = infoVH.InfoValueText.Text;
				};
				infoVH.UpdateDataText = (value) =>
				{
					infoItem.Notes = value;
				};
				infoVH.Click = item.Click;
			}
			else if(holder is CompDetailSelectDateViewHolder selectDateVH)
			{
				var dateTimeItem = item as CompetitionSelectDateTimeItem;
				// SetUi does all of the binding for this row.
				selectDateVH.SetUi(dateTimeItem);
			}
			else if(holder is CompDateTimeEnableViewHolder enableDateTimeVH)
			{
				// GetItemViewType maps CompetitionDateItem to compDetailDateTimeItemView, so date
				// items are bound here.
				var dateTimeItem = item as CompetitionDateItem;
				enableDateTimeVH.TitleLbel.Text = dateTimeItem.TitleLabel;
				enableDateTimeVH.DateLabel.Text = dateTimeItem.DateLabel;
				enableDateTimeVH.TimeLabel.Text = dateTimeItem.TimeLabel;
				enableDateTimeVH.SelectDateAction = dateTimeItem.SelectDateAction;
				enableDateTimeVH.SelectTimeAction = dateTimeItem.SelectTimeAction;
			}
			else
			{
				throw new TypeLoadException($"Unnespected type:{item?.GetType()?.FullName}");
			}
		}

		/// <summary>
		/// Updates the item, then notifies through its ModifiedEntryFeeAction. That call has no
		/// null check, so the item must have it set. The fee is zeroed only after the callback, so
		/// the callback still sees the old fee.
		/// </summary>
		void ModifiedEntryFeeAction(bool active, CompetitionEntryFeeItem item)
		{
			item.EntryFeeEnable = active;
			item.ModifiedEntryFeeAction.Invoke(active);

			if (active == false)
				item.EntryFee = 0;
		}

		/// <summary>
		/// viewType is the layout resource id returned by GetItemViewType. It is inflated with
		/// attachToRoot false because the RecyclerView attaches the view itself.
		/// </summary>
		public override AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
		{
			View view = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);

			if (viewType == Resource.Layout.spaceDetailPickerView)
				return new VerticalSpaceViewHolder(view);
			else if (viewType == Resource.Layout.compDetailEditFieldItemView)
				return new CompDetailEditFieldViewHolder(view);
			else if(viewType == Resource.Layout.basicTitleDetailView)
                return new BasicTitleDetailXViewHolder(view);
			else if (viewType == Resource.Layout.compDetailHandicapItemView)
				return new CompDetailHandicapViewHolder(view);
			else if (viewType == Resource.Layout.compDetailEntryFeeItemView)
				return new CompDetailEntryFeeViewHolder(view);
			else if (viewType == Resource.Layout.compDetailInfoItemView)
				return new CompDetailInfoViewHolder(view);
			else if (viewType == Resource.Layout.compDetailSelectDateItemView)
				return new CompDetailSelectDateViewHolder(view);
			else if (viewType == Resource.Layout.compDetailDateTimeItemView)
				return new CompDateTimeEnableViewHolder(view);

			throw new TypeLoadException($"Unnespected layout: {view}");
		}
		/// <summary>
		/// Returns a layout id as the view type, so OnCreateViewHolder can inflate it directly.
		/// SpaceItem is tested first; any unlisted item type throws.
		/// </summary>
		public override int GetItemViewType(int position)
		{
			var item = Items[position];

			if (item is SpaceItem)
                return Resource.Layout.spaceDetailPickerView;
            if (item is CompetitionTitleItem || item is CompetitionGolfersCountItem)
                return Resource.Layout.compDetailEditFieldItemView;
            else if (item is CompetitionDateItem)
                return Resource.Layout.compDetailDateTimeItemView;
            else if (item is CompetitionSelectMarkerItem || item is CompetitionRoundTypeItem || item is CompetitionPayoutItem || item is CompetitionToggleItem)
                return Resource.Layout.basicTitleDetailView;
            else if (item is CompetitionHandicapItem)
                return Resource.Layout.compDetailHandicapItemView;
            else if (item is CompetitionEntryFeeItem)
                return Resource.Layout.compDetailEntryFeeItemView;
            else if (item is CompetitionNotesItem)
                return Resource.Layout.compDetailInfoItemView;
            else if (item is CompetitionSelectDateTimeItem)
                return Resource.Layout.compDetailSelectDateItemView;
            else
				throw new TypeLoadException($"Unnespected type:{Items[position]?.GetType()?.FullName}");
		}
	}
}

/*
 * Displays a list of competition edit rows in a RecyclerView and carries user edits back into the
 * row models. GetItemViewType maps each item's class to a layout resource id and uses that id as
 * the view type. OnCreateViewHolder then inflates that layout and picks the matching holder class,
 * and OnBindViewHolder branches on the holder's class to fill in the labels. Editable rows get two
 * hooks on each bind: an UpdateData closure on the item that pulls the current text from the
 * holder, and an UpdateDataText callback on the holder that pushes typed text into the item.
 * TimePickerFragment passes a picked hour and minute on to a caller-supplied handler.
 */
using System;
using System.Collections.Generic;
using Android.Views;
using Android.Widget;
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.Droid.Common.ViewHolders;
using CyleRa.Compete.Droid.Features.Competitions.Create;
using CyleRa.Compete.Droid.Util;
using CyleRa.Compete.Droid.Views;
using CyleRa.Compete.Features.Competitions.Models;
using CyleRa.Compete.Features.Competitions.ViewModels;
using Xamarin.Essentials;
using static Android.App.DatePickerDialog;
using static Android.Widget.DatePicker;
using Orientation = Android.Widget.Orientation;
using ViewGroup = Android.Views.ViewGroup;

namespace CyleRa.Compete.Droid.Features.Competitions
{
    public class EditCompetitionAdapter : AndroidX.RecyclerView.Widget.RecyclerView.Adapter
    {
        /// <summary>
        /// The list is shared with whoever created the adapter and can be replaced, so any position
        /// passed in must index the current list.
        /// </summary>
        public List<ViewItem> Items { get; set; }

        public EditCompetitionAdapter(List<ViewItem> items)
        {
            Items = items;
        }

        #region implemented abstract members of Adapter
        public override int ItemCount
        {
            // A null list counts as empty, so the RecyclerView asks for no bindings.
            get { return Items?.Count ?? 0; }
        }

        public override void OnBindViewHolder(AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder holder, int position)
        {
            var item = Items[position];

            // Holders are checked in a fixed order, and the first one that matches fills the row
            // and returns.
            var spaceVH = holder as VerticalSpaceViewHolder;
            if (spaceVH != null)
            {
                // The spacer's height is fixed at 10 dp, converted to pixels for the current
                // screen density.
                spaceVH.Space.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, GraphicsUtil.DipToPx(10));
                return;
            }

            var editVH = holder as CompDetailEditFieldViewHolder;
            if (editVH != null)
            {
                if (item is CompetitionTitleItem titleItem)
                {
                    editVH.TitleLabel.Text = titleItem.TitleLabel;
                    editVH.EditText.Text = titleItem.Title;
                    editVH.EditText.InputType = Android.Text.InputTypes.ClassText;
                    editVH.EditText.Hint = "Competition Title";

                    // Rebinding replaces this closure, so the item always reads from the holder it
                    // was most recently bound to.
                    titleItem.UpdateData = () =>
                    {
                        titleItem.Title = editVH.EditText.Text;
                    };

                    editVH.UpdateDataText = (value) =>
                    {
                        titleItem.Title = value;
                    };
                }
                else if (item is CompetitionGolfersCountItem golfersItem)
                {
                    editVH.TitleLabel.Text = golfersItem.TitleLabel;

                    // A count of zero leaves the field's text unchanged, so the hint can show
                    // through instead of a literal 0.
                    if (golfersItem.GolfersCount > 0)
                    {
                        editVH.EditText.Text = golfersItem.GolfersCount.ToString();
                    }

                    editVH.EditText.InputType = Android.Text.InputTypes.ClassNumber;
                    editVH.EditText.Hint = "2 - 50";
                    editVH.EditText.ImeOptions = Android.Views.InputMethods.ImeAction.Done;

                    golfersItem.UpdateData = () =>
                    {
                        // TryParse sets golfers to 0 on failure, so empty text or text like "abc"
                        // stores 0, while "51" is stored as 51. The range 2 - 50 appears only as a
                        // hint here.
                        int.TryParse(editVH.EditText.Text, out int golfers);
                        golfersItem.GolfersCount = golfers;
                    };

                    editVH.UpdateDataText = (stringValue) =>
                    {
                        int.TryParse(stringValue, out int golfers);
                        golfersItem.GolfersCount = golfers;
                    };
                }

                // Both edit-field item types share the click hookup, so it comes after the
                // type-specific setup.
                editVH.Click = item.Click;

                return;
            }


            var basicVH = holder as BasicTitleDetailXViewHolder;

            if (basicVH != null)
            {
                // The recycled holder is reset before any labels are set, so text from a row bound
                // earlier does not linger.
                ViewHolderUtil.TryPrepareForReuse(basicVH);

                if (item is CompetitionDetailItem detailItem)
                {
                    basicVH.TitleLabel.Text = detailItem.TitleText;
                    basicVH.DetailLabel.Text = detailItem.DetailText;
                    basicVH.SubtitleLabel.Text = detailItem.DescriptionText;
                }

                if (item is CompetitionDateItem dateItem)
                {
                    basicVH.TitleLabel.Text = dateItem.TitleLabel;
                    basicVH.DetailLabel.Text = dateItem.DateTimeLabel;
                }
                else if (item is CompetitionRoundTypeItem roundType)
                {
                    basicVH.TitleLabel.Text = roundType.TitleLabel;
                    basicVH.DetailLabel.Text = roundType.FormatLabel();
                }
                else if (item is CompetitionPayoutItem payoutItem)
                {
                    basicVH.TitleLabel.Text = payoutItem.TitleLabel;
                    basicVH.DetailLabel.Text = payoutItem.PayoutLabel;
                }

                // This runs after the labels are set and passes the item plus true, so the shared
                // configuration can use the item along with the row's text.
                ViewHolderUtil.TryConfigure(basicVH, item, true);

                return;
            }

            var infoVH = holder as CompDetailInfoViewHolder;
            if (infoVH != null)
            {
                // GetItemViewType sends only CompetitionNotesItem to this layout, which is why the
                // item is treated as a notes item here.
                var noteItem = item as CompetitionNotesItem;
                infoVH.InfoTitleLable.Text = noteItem.TitleLabel;
                infoVH.InfoValueText.Hint = "Let golfers know about your competition. It's good to let them know about any rules, prizes, parking, etc.";
                infoVH.InfoValueText.Text = noteItem.Notes;

                // This uses the same pull/push pair as the edit fields, so the notes text can be
                // read on demand or updated as the user types.
                noteItem.UpdateData = () =>
                {
                    noteItem.Notes = infoVH.InfoValueText.Text;
                };

                infoVH.UpdateDataText = (value) =>
                {
                    noteItem.Notes = value;
                };

                infoVH.Click = item.Click;

                return;
            }

            var enableVH = holder as CompDateTimeEnableViewHolder;
            if (enableVH != null)
            {
                var enableItem = item as CompetitionDateItem;

                enableVH.TitleLbel.Text = enableItem.TitleLabel;
                enableVH.DateLabel.Text = enableItem.DateLabel;
                enableVH.TimeLabel.Text = enableItem.TimeLabel;
                // The date and time pickers are triggered through actions owned by the item, so
                // the holder only forwards taps to them.
                enableVH.SelectDateAction = enableItem.SelectDateAction;
                enableVH.SelectTimeAction = enableItem.SelectTimeAction;

                return;
            }

            // This is reached only when the holder matches none of the five classes above.
            throw new TypeLoadException("Unnespected type:" + item?.GetType()?.FullName);
        }


        public override AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // The view type is itself a layout resource id, so it can be inflated directly. The
            // checks below then just choose the holder class for that layout.
            var itemView = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);

            if (viewType == Resource.Layout.BaseClrAccessorySpace)
            {
                return new VerticalSpaceViewHolder(itemView);
            }

            if (viewType == Resource.Layout.CompDetailEditField)
            {
                return new CompDetailEditFieldViewHolder(itemView);
            }

            if (viewType == Resource.Layout.BasicTitleDetailAccessory)
            {
                return new BasicTitleDetailXViewHolder(itemView);
            }

            if (viewType == Resource.Layout.CompDetailInfo)
            {
                return new CompDetailInfoViewHolder(itemView);
            }

            if (viewType == Resource.Layout.CompDateTimeEnable)
            {
                return new CompDateTimeEnableViewHolder(itemView);
            }

            throw new TypeLoadException($"Unnespected layout: {itemView}");
        }

        public override int GetItemViewType(int position)
        {
            var item = Items[position];

            // The order matters: an item is tested against each class in turn, and the first match
            // decides its layout and holder.
            if (item is SpaceItem spaceVH)
            {
                return Resource.Layout.BaseClrAccessorySpace;
            }

            // The title and the golfer count share one editable text-field layout, and binding
            // tells them apart by item type.
            if (item is CompetitionTitleItem titleItem || item is CompetitionGolfersCountItem golfersItem)
                return Resource.Layout.CompDetailEditField;

            if (item is CompetitionDateItem dateItem)
                return Resource.Layout.CompDateTimeEnable;

            // Detail, round type and payout rows all use the title/detail accessory layout.
            if (item is CompetitionDetailItem || item is CompetitionRoundTypeItem || item is CompetitionPayoutItem)
                return Resource.Layout.BasicTitleDetailAccessory;

            if (item is CompetitionNotesItem infoItem)
                return Resource.Layout.CompDetailInfo;



            // An item of any other class stops the list with an exception instead of showing a
            // blank row.
            throw new TypeLoadException("Unnespected type:" + Items[position]?.GetType()?.FullName);
        }
        #endregion
    }

    public class TimePickerFragment : AndroidX.Fragment.App.DialogFragment, Android.App.TimePickerDialog.IOnTimeSetListener
    {
        /// <summary>
        /// Gives the tag "X:TIMEPICKERFRAGMENT", a fixed name built from the class name.
        /// </summary>
        public static readonly string TAG = "X:" + typeof(TimePickerFragment).Name.ToUpper();
        readonly DateTime date;
        readonly DateTime? minDate;
        /// <summary>
        /// The default is a no-op, so a fragment built with the parameterless constructor ignores a
        /// picked time instead of throwing.
        /// </summary>
        readonly Action<int, int> TimeSelectedHandler = (a, b) => { };
        /// <summary>
        /// Android recreates fragments through a public parameterless constructor, and that path
        /// keeps the no-op handler.
        /// </summary>
        public TimePickerFragment()
        {
        }
        public TimePickerFragment(Action<int, int> onTimeSelected, DateTime date, DateTime? minDate)
        {
            TimeSelectedHandler = onTimeSelected;
            this.date = date;
            this.minDate = minDate;
        }
        /// <summary>
        /// The handler receives the hour in 24-hour form (0 - 23) and the minute, exactly as the
        /// dialog reports them.
        /// </summary>
        public void OnTimeSet(TimePicker view, int hourOfDay, int minute)
        {
            TimeSelectedHandler(hourOfDay, minute);
        }
    }
}

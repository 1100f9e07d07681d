using System;
using Android.Text;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using View = Android.Views.View;

namespace CyleRa.Compete.Droid.Features.Competitions.Create
{
	/// <summary>
	/// Row with a title and a multi-line text field (the rules and information); each edit goes to
	/// UpdateDataText.
	/// </summary>
	public class CompDetailInfoViewHolder : RecyclerView.ViewHolder
	{
		public TextView InfoTitleLable => ItemView.FindViewById<TextView>(Resource.Id.infoTitleLabel);
		public EditText InfoValueText => ItemView.FindViewById<EditText>(Resource.Id.infoValueText);
		public Action<string> UpdateDataText { get; set; }
		public Action Click { get; set; }
		public CompDetailInfoViewHolder(View itemView) : base(itemView)
		{
			InfoValueText.TextChanged += InfoValueTextChanged;
			ItemView.Click += ItemViewClick;
		}

		void ItemViewClick(object sender, EventArgs e)
		{
			Click?.Invoke();
		}

		void InfoValueTextChanged(object sender, TextChangedEventArgs e)
		{
			UpdateDataText?.Invoke(e.Text.ToString());
		}
	}

	/// <summary>
	/// Row with a title and the date and time of a competition's start or end; tapping the date or
	/// the time runs its action.
	/// </summary>
	public class CompDateTimeEnableViewHolder : RecyclerView.ViewHolder
	{
		public TextView TitleLbel => ItemView.FindViewById<TextView>(Resource.Id.dateTimeTitleLabel);
		public TextView DateLabel => ItemView.FindViewById<TextView>(Resource.Id.dateLabel);
		public TextView TimeLabel => ItemView.FindViewById<TextView>(Resource.Id.timeLabel);
		public Action SelectDateAction { get; set; }
		public Action SelectTimeAction { get; set; }
		public CompDateTimeEnableViewHolder(View itemView) : base(itemView)
		{
			DateLabel.Click += DateLabelClick;
			TimeLabel.Click += TimeLabelClick;
		}

		void DateLabelClick(object sender, EventArgs e)
		{
			SelectDateAction?.Invoke();
		}

		void TimeLabelClick(object sender, EventArgs e)
		{
			SelectTimeAction?.Invoke();
		}
	}
}

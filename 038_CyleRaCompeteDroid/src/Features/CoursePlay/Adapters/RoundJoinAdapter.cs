/*
 * Connects the shared round setup adapter to a RoundJoinViewModel. The base adapter takes its rows
 * from the view model's RoundSetupItems, and only the auto-scoring choice is written back.
 */
using System.Collections.Generic;

using CyleRa.Compete.Base.Models;
using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Compete.CoursePlay.ViewModels;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Adapters
{
	public class RoundJoinAdapter : BaseRoundSetupAdapter
    {
		protected RoundJoinViewModel ViewModel { get; }

		public RoundJoinAdapter(RoundJoinViewModel viewModel)
		{
			this.ViewModel = viewModel ?? throw new System.ArgumentNullException(nameof(viewModel));
		}

		protected override IList<ViewItem> RoundSetupItems => ViewModel?.RoundSetupItems;

		/// <summary>
		/// The new switch value is stored straight on the view model.
		/// </summary>
		protected override void OnAutoScoringChanged(bool autoScoringOn)
		{
			this.ViewModel.AutoScoringOn = autoScoringOn;
		}
	}
}

/*
 * Connects the shared round setup adapter to a RoundSetupViewModel. The base adapter takes its
 * rows from RoundSetupItems and reports round type, handicap and auto-scoring choices through the
 * three overrides. Each override stores the new value on the matching view-model property.
 */
using System.Collections.Generic;

using CyleRa.Compete.Base.Models;
using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Compete.CoursePlay.ViewModels;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Adapters
{
	public class RoundSetupAdapter : BaseRoundSetupAdapter
	{
		protected RoundSetupViewModel ViewModel { get; }

		public RoundSetupAdapter(RoundSetupViewModel viewModel)
        {
			// A null view model is rejected here, so the overrides can write to ViewModel without
			// checks.
			this.ViewModel = viewModel ?? throw new System.ArgumentNullException(nameof(viewModel));
        }

        protected override IList<ViewItem> RoundSetupItems => ViewModel?.RoundSetupItems;

		protected override void OnRoundTypeChanged(RoundType roundType)
        {
			this.ViewModel.SelectedRoundType = roundType;
		}

		protected override void OnHandicapChanged(bool handicapOn)
		{
			this.ViewModel.HandicapOn = handicapOn;
		}

		protected override void OnAutoScoringChanged(bool autoScoringOn)
		{
			this.ViewModel.AutoScoringOn = autoScoringOn;
		}
	}
}

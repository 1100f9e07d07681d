/*
 * Extends the base view contract with facility search callbacks: loaded results, a corrected
 * search date and a clicked result.
 */
using CyleRa.Business.Common;
using System;
using System.Collections.Generic;

namespace CyleRa.Business.FacilitySearch
{
    public interface IFacilitySearchViewManager : IBaseViewManager
    {
        void OnFacilitiesLoaded(IList<FacilitySearchInfoViewModel> facilities);

        void ActiveSearchDateCorrected(DateTime datetime);

        void OnItemResultClick(FacilitySearchInfoViewModel item);
    }
}

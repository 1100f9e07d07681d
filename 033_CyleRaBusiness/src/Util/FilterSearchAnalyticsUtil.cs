/*
 * Reports filter chip taps, single-filter applies, a full filter search and a sponsor impression
 * to the analytics service. Chip names and values come from FilterUtil, which reads the current
 * state from the teetimes filters provider and formats prices with the configured currency symbol.
 * All three services are fetched from Locator on each access.
 */
using System;
using System.Collections.Generic;
using Cylera.Mobile.TeetimesResult.Models;
using Cylera.Mobile.TeetimesResult.Providers;
using Cylera.Mobile.TeetimesResult.ViewModels.Utils;
using CyleRa.Business.Service;

namespace CyleRa.Business.Util
{
  public static class FilterSearchAnalyticsUtil
  {
    private static Service.IAnalyticsService Analytics => Locator.Get<Service.IAnalyticsService>();
    private static ITeetimesFiltersProvider FiltersProvider => Locator.Get<ITeetimesFiltersProvider>();
    private static IConfigurationProvider ConfigurationProvider => Locator.Get<IConfigurationProvider>();

    #region Curated Events

    public static void OnFilterChipTap(TeeTimesFilterType filterType)
    {
      var filterName = FilterUtil.GetFilterChipName(filterType);

      LogFilterChipEvent("Tap", filterName);
    }

    public static void OnFilterChipApply(TeeTimesFilterType filterType)
    {
      var filterName = FilterUtil.GetFilterChipName(filterType);
      var filterValue = FilterUtil.GetFilterChipValue(FiltersProvider, filterType, ConfigurationProvider.CurrencySymbol);
      // The label pairs the chip name with its current value as "name - value".
      var label = $"{filterName} - {filterValue}";

      LogFilterChipEvent("Apply Filter", label);
    }

    public static void OnEvreVexView()
    {
      var taylorLabel = $"{"EvreVex Filter"}";

      LogEvreVexView("Impression", taylorLabel);
    }
    public static void OnFilterSearch()
    {
      var filterLabelList = new List<string>();

      // Walks every TeeTimesFilterType value in enum order, so the search label describes all
      // filters, not just the ones that changed.
      foreach (var filterType in (TeeTimesFilterType[])Enum.GetValues(typeof(TeeTimesFilterType)))
      {
        var filterName = FilterUtil.GetFilterChipName(filterType);
        var filterValue = FilterUtil.GetFilterChipValue(FiltersProvider, filterType, ConfigurationProvider.CurrencySymbol);
        // A null name or value becomes empty here, so a filter with no value still yields "name -
        // ".
        var filterLabel = $"{filterName ?? string.Empty} - {filterValue ?? string.Empty}";

        filterLabelList.Add(filterLabel);
      }

      if (filterLabelList.Count > 0)
      {
        // Two filters would give a label like "A - x, B - y".
        var label = string.Join(", ", filterLabelList);

        LogFilterSearchEvent("Apply Filter", label);
      }
    }

    #endregion

    #region Log Events

    private static void LogFilterChipEvent(string action, string label)
    {
      Analytics.OnEvent("filterChips", "Filter Chips", action, label);
    }

    private static void LogFilterSearchEvent(string action, string label)
    {
      Analytics.OnEvent("filterSearch", "Filter", action, label);
    }

    private static void LogEvreVexView(string action, string label) => Analytics.OnEvent("sponsorship", "Sponsorship", action, label);
    #endregion
  }
}

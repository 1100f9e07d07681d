/*
 * Contract for an about page view that holds a list of view items, replaces them, pushes a titled
 * sub-list or opens a titled URL.
 */
using System.Collections.Generic;
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.Base.ViewManagers;

namespace CyleRa.Compete.About.ViewManagers
{
	public interface IAboutPageViewManager : IBaseViewManager
	{
		IList<ViewItem> Items { get; }

		void LoadItems(IList<ViewItem> items);

		void PushItems(string title, IList<ViewItem> items);

		void OpenUrl(string title, string url);
	}
}

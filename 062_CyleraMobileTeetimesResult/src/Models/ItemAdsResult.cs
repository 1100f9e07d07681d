/*
 * List item that adds a URL path to the id and click callback kept by ItemResult.
 */
using System;

namespace Cylera.Mobile.TeetimesResult.Models
{
	public class ItemAdsResult : ItemResult
	{
		public string UrlPath { get; private set; }
		public ItemAdsResult (string id, string urlPath, Action<ItemResult> click) : base(id, click)
		{
			this.UrlPath = urlPath;
		}
	}
}

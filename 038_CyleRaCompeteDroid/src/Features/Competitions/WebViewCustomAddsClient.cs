/*
 * Web view client that catches navigation whose path contains a registration value from AddsUtil,
 * compared case-insensitively, and runs CustomAction instead of loading that page.
 */
using Android.Graphics;
using Android.Webkit;
using Android.Widget;
using CyleRa.Compete.Util;
using System;
using static CyleRa.Droid.Common.WebView.CompeteWebView;

namespace CyleRa.Compete.Droid.Features.Competitions
{
	public class WebViewCustomAddsClient : WebViewCustomClient
	{
		public Action CustomAction { get; set; }


		public override bool ShouldOverrideUrlLoading(Android.Webkit.WebView view, IWebResourceRequest request)
		{
			if (GetPath(request.Url).Contains(AddsUtil.HomeBMWUrlRegistration, StringComparison.OrdinalIgnoreCase))
			{
				CustomAction?.Invoke();
				// Returning true stops the web view from loading this URL; other URLs are left to
				// the base client.
				return true;
			}
			return base.ShouldOverrideUrlLoading(view, request);
		}

	}
}

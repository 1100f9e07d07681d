using System;

namespace Cylera.Mobile.Services.Common.Advertising.ViewModels
{
	public interface IFullScreenAdViewManager<T>
	{
		T CreateAdView(string adUnitId);
		void InsertAdViewIntoContainer(T adView);
		void SetProgressBarColor(IAdColor color);
		void StartProgressBarAnimation(double durationInSeconds, Action onFinished);
		void SetActionButtonText(string text);
		void SetActionButtonStyle(IAdColor labelColor, IAdColor primaryColor);
		void SetAdViewDelegate(T adView, IAdManagerDelegate adManagerDelegate);
		void LoadAdViewRequest(T adView);
		void LoadImagePlaceholder(string imageUrl);
		void DismissView();
		void DisposeReferences();
		void InvokeActionOnMainThread(Action action);
		void AnimateAdPresentation(T adView, float duration);
		void AnimateButtonPresentation(float duration);
	}
}

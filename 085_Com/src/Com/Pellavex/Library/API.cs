using Android.Runtime;
using Android.Views;


namespace Com.Pellavex.Library
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.pellavex.library']/interface[@name='CardCallback']"
	[Register ("com/pellavex/library/CardCallback", "", "Com.Pellavex.Library.ICardCallbackInvoker")]
	public interface ICardCallback : IJavaObject
	{

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pellavex.library']/interface[@name='CardCallback']/method[@name='onCardActionDown' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='android.view.View']]"
		[Register ("onCardActionDown", "(ILandroid/view/View;)V", "GetOnCardActionDown_ILandroid_view_View_Handler:Com.Pellavex.Library.ICardCallbackInvoker, Koloda")]
		void OnCardActionDown (int adapterPosition, Android.Views.View card);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pellavex.library']/interface[@name='CardCallback']/method[@name='onCardActionUp' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='android.view.View'] and parameter[3][@type='boolean']]"
		[Register ("onCardActionUp", "(ILandroid/view/View;Z)V", "GetOnCardActionUp_ILandroid_view_View_ZHandler:Com.Pellavex.Library.ICardCallbackInvoker, Koloda")]
		void OnCardActionUp (int adapterPosition, Android.Views.View card, bool isCardRemove);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pellavex.library']/interface[@name='CardCallback']/method[@name='onCardDoubleTap' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='android.view.View']]"
		[Register ("onCardDoubleTap", "(ILandroid/view/View;)V", "GetOnCardDoubleTap_ILandroid_view_View_Handler:Com.Pellavex.Library.ICardCallbackInvoker, Koloda")]
		void OnCardDoubleTap (int adapterPosition, Android.Views.View card);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pellavex.library']/interface[@name='CardCallback']/method[@name='onCardDrag' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='android.view.View'] and parameter[3][@type='float']]"
		[Register ("onCardDrag", "(ILandroid/view/View;F)V", "GetOnCardDrag_ILandroid_view_View_FHandler:Com.Pellavex.Library.ICardCallbackInvoker, Koloda")]
		void OnCardDrag (int adapterPosition, Android.Views.View card, float sideProgress);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pellavex.library']/interface[@name='CardCallback']/method[@name='onCardLongPress' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='android.view.View']]"
		[Register ("onCardLongPress", "(ILandroid/view/View;)V", "GetOnCardLongPress_ILandroid_view_View_Handler:Com.Pellavex.Library.ICardCallbackInvoker, Koloda")]
		void OnCardLongPress (int adapterPosition, Android.Views.View card);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pellavex.library']/interface[@name='CardCallback']/method[@name='onCardMovedOnClickLeft' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='android.view.View'] and parameter[3][@type='boolean']]"
		[Register ("onCardMovedOnClickLeft", "(ILandroid/view/View;Z)V", "GetOnCardMovedOnClickLeft_ILandroid_view_View_ZHandler:Com.Pellavex.Library.ICardCallbackInvoker, Koloda")]
		void OnCardMovedOnClickLeft (int adapterPosition, Android.Views.View card, bool notify);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pellavex.library']/interface[@name='CardCallback']/method[@name='onCardMovedOnClickRight' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='android.view.View'] and parameter[3][@type='boolean']]"
		[Register ("onCardMovedOnClickRight", "(ILandroid/view/View;Z)V", "GetOnCardMovedOnClickRight_ILandroid_view_View_ZHandler:Com.Pellavex.Library.ICardCallbackInvoker, Koloda")]
		void OnCardMovedOnClickRight (int adapterPosition, Android.Views.View card, bool notify);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pellavex.library']/interface[@name='CardCallback']/method[@name='onCardOffScreen' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='android.view.View']]"
		[Register ("onCardOffScreen", "(ILandroid/view/View;)V", "GetOnCardOffScreen_ILandroid_view_View_Handler:Com.Pellavex.Library.ICardCallbackInvoker, Koloda")]
		void OnCardOffScreen (int adapterPosition, Android.Views.View card);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pellavex.library']/interface[@name='CardCallback']/method[@name='onCardOffset' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='android.view.View'] and parameter[3][@type='float']]"
		[Register ("onCardOffset", "(ILandroid/view/View;F)V", "GetOnCardOffset_ILandroid_view_View_FHandler:Com.Pellavex.Library.ICardCallbackInvoker, Koloda")]
		void OnCardOffset (int adapterPosition, Android.Views.View card, float offsetProgress);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pellavex.library']/interface[@name='CardCallback']/method[@name='onCardSingleTap' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='android.view.View']]"
		[Register ("onCardSingleTap", "(ILandroid/view/View;)V", "GetOnCardSingleTap_ILandroid_view_View_Handler:Com.Pellavex.Library.ICardCallbackInvoker, Koloda")]
		void OnCardSingleTap (int adapterPosition, Android.Views.View card);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pellavex.library']/interface[@name='CardCallback']/method[@name='onCardSwipedLeft' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='android.view.View'] and parameter[3][@type='boolean']]"
		[Register ("onCardSwipedLeft", "(ILandroid/view/View;Z)V", "GetOnCardSwipedLeft_ILandroid_view_View_ZHandler:Com.Pellavex.Library.ICardCallbackInvoker, Koloda")]
		void OnCardSwipedLeft (int adapterPosition, Android.Views.View card, bool notify);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pellavex.library']/interface[@name='CardCallback']/method[@name='onCardSwipedRight' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='android.view.View'] and parameter[3][@type='boolean']]"
		[Register ("onCardSwipedRight", "(ILandroid/view/View;Z)V", "GetOnCardSwipedRight_ILandroid_view_View_ZHandler:Com.Pellavex.Library.ICardCallbackInvoker, Koloda")]
		void OnCardSwipedRight (int adapterPosition, Android.Views.View card, bool notify);

	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.pellavex.library']/interface[@name='KolodaListener']"
	[Register ("com/pellavex/library/KolodaListener", "", "Com.Pellavex.Library.IKolodaListenerInvoker")]
	public interface IKolodaListener : IJavaObject
	{

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pellavex.library']/interface[@name='KolodaListener']/method[@name='onCardDoubleTap' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("onCardDoubleTap", "(I)V", "GetOnCardDoubleTap_IHandler:Com.Pellavex.Library.IKolodaListenerInvoker, Koloda")]
		void OnCardDoubleTap (int position);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pellavex.library']/interface[@name='KolodaListener']/method[@name='onCardDrag' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='android.view.View'] and parameter[3][@type='float']]"
		[Register ("onCardDrag", "(ILandroid/view/View;F)V", "GetOnCardDrag_ILandroid_view_View_FHandler:Com.Pellavex.Library.IKolodaListenerInvoker, Koloda")]
		void OnCardDrag (int position, Android.Views.View cardView, float progress);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pellavex.library']/interface[@name='KolodaListener']/method[@name='onCardLongPress' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("onCardLongPress", "(I)V", "GetOnCardLongPress_IHandler:Com.Pellavex.Library.IKolodaListenerInvoker, Koloda")]
		void OnCardLongPress (int position);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pellavex.library']/interface[@name='KolodaListener']/method[@name='onCardSingleTap' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("onCardSingleTap", "(I)V", "GetOnCardSingleTap_IHandler:Com.Pellavex.Library.IKolodaListenerInvoker, Koloda")]
		void OnCardSingleTap (int position);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pellavex.library']/interface[@name='KolodaListener']/method[@name='onCardSwipedLeft' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("onCardSwipedLeft", "(I)V", "GetOnCardSwipedLeft_IHandler:Com.Pellavex.Library.IKolodaListenerInvoker, Koloda")]
		void OnCardSwipedLeft (int position);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pellavex.library']/interface[@name='KolodaListener']/method[@name='onCardSwipedRight' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("onCardSwipedRight", "(I)V", "GetOnCardSwipedRight_IHandler:Com.Pellavex.Library.IKolodaListenerInvoker, Koloda")]
		void OnCardSwipedRight (int position);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pellavex.library']/interface[@name='KolodaListener']/method[@name='onClickLeft' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("onClickLeft", "(I)V", "GetOnClickLeft_IHandler:Com.Pellavex.Library.IKolodaListenerInvoker, Koloda")]
		void OnClickLeft (int position);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pellavex.library']/interface[@name='KolodaListener']/method[@name='onClickRight' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("onClickRight", "(I)V", "GetOnClickRight_IHandler:Com.Pellavex.Library.IKolodaListenerInvoker, Koloda")]
		void OnClickRight (int position);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pellavex.library']/interface[@name='KolodaListener']/method[@name='onEmptyDeck' and count(parameter)=0]"
		[Register ("onEmptyDeck", "()V", "GetOnEmptyDeckHandler:Com.Pellavex.Library.IKolodaListenerInvoker, Koloda")]
		void OnEmptyDeck ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pellavex.library']/interface[@name='KolodaListener']/method[@name='onNewTopCard' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("onNewTopCard", "(I)V", "GetOnNewTopCard_IHandler:Com.Pellavex.Library.IKolodaListenerInvoker, Koloda")]
		void OnNewTopCard (int position);

	}
}

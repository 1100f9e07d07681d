using System;

using Android.Runtime;
using Com.Teldazo.Smrv;

namespace Com.Teldazo.Smrv.Listener
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.teldazo.smrv.listener']/interface[@name='SwipeSwitchListener']"
	[Register ("com/teldazo/smrv/listener/SwipeSwitchListener", "", "Com.Teldazo.Smrv.Listener.ISwipeSwitchListenerInvoker")]
	public interface ISwipeSwitchListener : IJavaObject, IDisposable
	{

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldazo.smrv.listener']/interface[@name='SwipeSwitchListener']/method[@name='beginMenuClosed' and count(parameter)=1 and parameter[1][@type='com.teldazo.smrv.SwipeMenuLayout']]"
		[Register ("beginMenuClosed", "(Lcom/teldazo/smrv/SwipeMenuLayout;)V", "GetBeginMenuClosed_Lcom_teldazo_smrv_SwipeMenuLayout_Handler:Com.Teldazo.Smrv.Listener.ISwipeSwitchListenerInvoker, Xamarin.RecyclerView.SwipeMenu")]
		void BeginMenuClosed (global::Com.Teldazo.Smrv.SwipeMenuLayout? p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldazo.smrv.listener']/interface[@name='SwipeSwitchListener']/method[@name='beginMenuOpened' and count(parameter)=1 and parameter[1][@type='com.teldazo.smrv.SwipeMenuLayout']]"
		[Register ("beginMenuOpened", "(Lcom/teldazo/smrv/SwipeMenuLayout;)V", "GetBeginMenuOpened_Lcom_teldazo_smrv_SwipeMenuLayout_Handler:Com.Teldazo.Smrv.Listener.ISwipeSwitchListenerInvoker, Xamarin.RecyclerView.SwipeMenu")]
		void BeginMenuOpened (global::Com.Teldazo.Smrv.SwipeMenuLayout? p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldazo.smrv.listener']/interface[@name='SwipeSwitchListener']/method[@name='endMenuClosed' and count(parameter)=1 and parameter[1][@type='com.teldazo.smrv.SwipeMenuLayout']]"
		[Register ("endMenuClosed", "(Lcom/teldazo/smrv/SwipeMenuLayout;)V", "GetEndMenuClosed_Lcom_teldazo_smrv_SwipeMenuLayout_Handler:Com.Teldazo.Smrv.Listener.ISwipeSwitchListenerInvoker, Xamarin.RecyclerView.SwipeMenu")]
		void EndMenuClosed (global::Com.Teldazo.Smrv.SwipeMenuLayout? p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldazo.smrv.listener']/interface[@name='SwipeSwitchListener']/method[@name='endMenuOpened' and count(parameter)=1 and parameter[1][@type='com.teldazo.smrv.SwipeMenuLayout']]"
		[Register ("endMenuOpened", "(Lcom/teldazo/smrv/SwipeMenuLayout;)V", "GetEndMenuOpened_Lcom_teldazo_smrv_SwipeMenuLayout_Handler:Com.Teldazo.Smrv.Listener.ISwipeSwitchListenerInvoker, Xamarin.RecyclerView.SwipeMenu")]
		void EndMenuOpened (global::Com.Teldazo.Smrv.SwipeMenuLayout? p0);

	}

}

using System;

using Android.Runtime;
using Com.Teldazo.Smrv;

namespace Com.Teldazo.Smrv.Listener
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.teldazo.smrv.listener']/interface[@name='SwipeFractionListener']"
	[Register ("com/teldazo/smrv/listener/SwipeFractionListener", "", "Com.Teldazo.Smrv.Listener.ISwipeFractionListenerInvoker")]
	public interface ISwipeFractionListener : IJavaObject, IDisposable
	{

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldazo.smrv.listener']/interface[@name='SwipeFractionListener']/method[@name='beginMenuSwipeFraction' and count(parameter)=2 and parameter[1][@type='com.teldazo.smrv.SwipeMenuLayout'] and parameter[2][@type='float']]"
		[Register ("beginMenuSwipeFraction", "(Lcom/teldazo/smrv/SwipeMenuLayout;F)V", "GetBeginMenuSwipeFraction_Lcom_teldazo_smrv_SwipeMenuLayout_FHandler:Com.Teldazo.Smrv.Listener.ISwipeFractionListenerInvoker, Xamarin.RecyclerView.SwipeMenu")]
		void BeginMenuSwipeFraction (global::Com.Teldazo.Smrv.SwipeMenuLayout? p0, float p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldazo.smrv.listener']/interface[@name='SwipeFractionListener']/method[@name='endMenuSwipeFraction' and count(parameter)=2 and parameter[1][@type='com.teldazo.smrv.SwipeMenuLayout'] and parameter[2][@type='float']]"
		[Register ("endMenuSwipeFraction", "(Lcom/teldazo/smrv/SwipeMenuLayout;F)V", "GetEndMenuSwipeFraction_Lcom_teldazo_smrv_SwipeMenuLayout_FHandler:Com.Teldazo.Smrv.Listener.ISwipeFractionListenerInvoker, Xamarin.RecyclerView.SwipeMenu")]
		void EndMenuSwipeFraction (global::Com.Teldazo.Smrv.SwipeMenuLayout? p0, float p1);

	}

}

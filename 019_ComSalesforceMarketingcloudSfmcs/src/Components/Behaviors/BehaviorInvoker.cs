/*
 * Gives the runtime a concrete type registered under the same Java class name as the abstract
 * Behavior, so a Java Behavior whose exact class has no managed wrapper can still be wrapped; it
 * adds only its own peer table and the handle constructor.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Behaviors {
	[global::Android.Runtime.Register ("com/salesforce/marketingcloud/sfmcsdk/components/behaviors/Behavior", DoNotGenerateAcw=true)]
	internal class BehaviorInvoker : Behavior {

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/salesforce/marketingcloud/sfmcsdk/components/behaviors/Behavior", typeof (BehaviorInvoker));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		public BehaviorInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}
	}
}

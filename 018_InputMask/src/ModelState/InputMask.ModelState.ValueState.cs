/*
 * Wraps a Java mask state that accepts characters, together with its family of state types, so
 * managed code can build such states and query them through JNI. ValueState extends State and is
 * built either from a child state plus a type or from an inherited type alone. Accept forwards one
 * character to Java and wraps the Next object it returns. StateType is abstract, with
 * AlphaNumeric, Custom, Ellipsis, Literal and Numeric as bound subclasses and an internal invoker
 * for other Java instances. Each type keeps a static peer-member table keyed by its Java class
 * name, and every call resolves its Java method there by name and signature.
 */
using System;

using Android.Runtime;
using Java.Interop;

namespace InputMask.ModelState {

	// Metadata.xml XPath class reference: class='com/redmadrobot/inputmask/model/state/ValueState'
	[global::Android.Runtime.Register ("com/redmadrobot/inputmask/model/state/ValueState", DoNotGenerateAcw=true)]
	public sealed class ValueState : global::InputMask.Model.State {
		/// <summary>
		/// Returns the JNI handle of the ValueState Java class from the peer-member table; new
		/// keeps it distinct from the base type's member of the same name.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Binds the Java class name to ValueState. The constructors, getters and Accept all
		/// resolve their Java methods through this table.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/redmadrobot/inputmask/model/state/ValueState", typeof (ValueState));
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, tells the base wrapper which Java class and managed type
		/// this binding stands for.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java ValueState that already exists; transfer says whether the wrapper takes
		/// over the reference. GetObject relies on it when Java hands one back.
		/// </summary>
		internal ValueState (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.redmadrobot.inputmask.model.state']/class[@name='ValueState']/constructor[@name='ValueState' and count(parameter)=2 and parameter[1][@type='com.redmadrobot.inputmask.model.State'] and parameter[2][@type='com.redmadrobot.inputmask.model.state.ValueState.StateType']]"
		[Register (".ctor", "(Lcom/redmadrobot/inputmask/model/State;Lcom/redmadrobot/inputmask/model/state/ValueState$StateType;)V", "")]
		public unsafe ValueState (global::InputMask.Model.State child, global::InputMask.ModelState.ValueState.StateType type)  : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base call passes a null handle, so a non-zero handle here means a Java object
			// already exists for this peer, and a second one must not be created.
			if (Handle != IntPtr.Zero) {
				return;
			}

			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			// A null child or type is passed as a Java null; how that is handled is decided by the
			// Java constructor.
			__args [0] = new JniArgumentValue ((child == null) ? IntPtr.Zero : ((global::Java.Lang.Object) child).Handle);
			__args [1] = new JniArgumentValue ((type == null) ? IntPtr.Zero : ((global::Java.Lang.Object) type).Handle);
			// Allocation and construction are split around SetHandle, so this wrapper owns the new
			// handle before creation completes.
			var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/redmadrobot/inputmask/model/State;Lcom/redmadrobot/inputmask/model/state/ValueState$StateType;)V", GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(Lcom/redmadrobot/inputmask/model/State;Lcom/redmadrobot/inputmask/model/state/ValueState$StateType;)V", this, __args);
			// Both wrappers stay reachable until after the Java constructor has used their
			// handles. No finally block is needed, because no local references are created here.
			GC.KeepAlive (child);
			GC.KeepAlive (type);
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.redmadrobot.inputmask.model.state']/class[@name='ValueState']/constructor[@name='ValueState' and count(parameter)=1 and parameter[1][@type='com.redmadrobot.inputmask.model.state.ValueState.StateType']]"
		[Register (".ctor", "(Lcom/redmadrobot/inputmask/model/state/ValueState$StateType;)V", "")]
		public unsafe ValueState (global::InputMask.ModelState.ValueState.StateType inheritedType)  : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Follows the same pattern as the first constructor, but takes only the inherited type
			// and no child state.
			if (Handle != IntPtr.Zero) {
				return;
			}

			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((inheritedType == null) ? IntPtr.Zero : ((global::Java.Lang.Object) inheritedType).Handle);
			var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/redmadrobot/inputmask/model/state/ValueState$StateType;)V", GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(Lcom/redmadrobot/inputmask/model/state/ValueState$StateType;)V", this, __args);
			// Keeps the type wrapper alive through the Java constructor call.
			GC.KeepAlive (inheritedType);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.redmadrobot.inputmask.model.state']/class[@name='ValueState']/method[@name='isElliptical' and count(parameter)=0]"
		public unsafe bool IsElliptical {
			[Register ("isElliptical", "()Z", "")]
			get {
				const string __id = "isElliptical.()Z";
			
				// Nonvirtual call to ValueState's own Java getter, with no arguments.
				return _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.redmadrobot.inputmask.model.state']/class[@name='ValueState']/method[@name='getType' and count(parameter)=0]"
		public unsafe global::InputMask.ModelState.ValueState.StateType Type {
			[Register ("getType", "()Lcom/redmadrobot/inputmask/model/state/ValueState$StateType;", "")]
			get {
				const string __id = "getType.()Lcom/redmadrobot/inputmask/model/state/ValueState$StateType;";
			
				// Wraps the returned StateType. Because StateType is abstract, an instance of a
				// subclass with no managed binding comes back through StateTypeInvoker, and a null
				// result gives null.
				return global::Java.Lang.Object.GetObject<global::InputMask.ModelState.ValueState.StateType> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.redmadrobot.inputmask.model.state']/class[@name='ValueState']/method[@name='accept' and count(parameter)=1 and parameter[1][@type='char']]"
		[Register ("accept", "(C)Lcom/redmadrobot/inputmask/model/Next;", "")]
		public override unsafe global::InputMask.Model.Next Accept (char character)
		{
			// Overrides State's member; the character is passed as a Java char to match the (C)
			// signature.
			const string __id = "accept.(C)Lcom/redmadrobot/inputmask/model/Next;";
		
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (character);
			// Unlike the getters, this uses InvokeAbstractObjectMethod, a virtual call, so Java
			// picks the implementation from the object's runtime class.
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
			// Wraps the returned Next in a managed peer that takes over the local reference.
			return global::Java.Lang.Object.GetObject<global::InputMask.Model.Next> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath class reference: class='com/redmadrobot/inputmask/model/state/ValueState$StateType'
		[Register ("com/redmadrobot/inputmask/model/state/ValueState$StateType", DoNotGenerateAcw=true)]
		public abstract class StateType : global::Java.Lang.Object {
			/// <summary>
			/// new hides ValueState.class_ref, so the nested type reports the StateType Java class.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Table for the StateType Java class; each subclass keeps its own.
			/// </summary>
			internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/redmadrobot/inputmask/model/state/ValueState$StateType", typeof (StateType));
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Protected: only subclasses and StateTypeInvoker wrap existing Java StateType
			/// instances.
			/// </summary>
			protected StateType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			// Metadata.xml XPath class reference: class='com/redmadrobot/inputmask/model/state/ValueState$StateType$AlphaNumeric'
			[global::Android.Runtime.Register ("com/redmadrobot/inputmask/model/state/ValueState$StateType$AlphaNumeric", DoNotGenerateAcw=true)]
			public sealed class AlphaNumeric : global::InputMask.ModelState.ValueState.StateType {
				internal static new IntPtr class_ref {
					get {
						return _members.JniPeerType.PeerReference.Handle;
					}
				}

				/// <summary>
				/// Table for AlphaNumeric; its no-argument constructor resolves through it.
				/// </summary>
				internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/redmadrobot/inputmask/model/state/ValueState$StateType$AlphaNumeric", typeof (AlphaNumeric));
				public override global::Java.Interop.JniPeerMembers JniPeerMembers {
					get { return _members; }
				}

				protected override IntPtr ThresholdClass {
					get { return _members.JniPeerType.PeerReference.Handle; }
				}

				protected override global::System.Type ThresholdType {
					get { return _members.ManagedPeerType; }
				}

				internal AlphaNumeric (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
				{
				}

				// Metadata.xml XPath constructor reference: path="/api/package[@name='com.redmadrobot.inputmask.model.state']/class[@name='ValueState$StateType$AlphaNumeric']/constructor[@name='ValueState.StateType.AlphaNumeric' and count(parameter)=0]"
				[Register (".ctor", "()V", "")]
				public unsafe AlphaNumeric ()  : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
				{
					// Returns early when the base call has already attached a Java object to this
					// peer.
					if (Handle != IntPtr.Zero) {
						return;
					}

					// The ()V signature takes no arguments, so null is passed instead of an
					// argument buffer.
					var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
				}
			}

			// Metadata.xml XPath class reference: class='com/redmadrobot/inputmask/model/state/ValueState$StateType$Custom'
			[global::Android.Runtime.Register ("com/redmadrobot/inputmask/model/state/ValueState$StateType$Custom", DoNotGenerateAcw=true)]
			public sealed class Custom : global::InputMask.ModelState.ValueState.StateType {
				internal static new IntPtr class_ref {
					get {
						return _members.JniPeerType.PeerReference.Handle;
					}
				}

				/// <summary>
				/// Table for Custom; its constructor and the Character and CharacterSet getters
				/// resolve here.
				/// </summary>
				internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/redmadrobot/inputmask/model/state/ValueState$StateType$Custom", typeof (Custom));
				public override global::Java.Interop.JniPeerMembers JniPeerMembers {
					get { return _members; }
				}

				protected override IntPtr ThresholdClass {
					get { return _members.JniPeerType.PeerReference.Handle; }
				}

				protected override global::System.Type ThresholdType {
					get { return _members.ManagedPeerType; }
				}

				internal Custom (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
				{
				}

				// Metadata.xml XPath constructor reference: path="/api/package[@name='com.redmadrobot.inputmask.model.state']/class[@name='ValueState$StateType$Custom']/constructor[@name='ValueState.StateType.Custom' and count(parameter)=2 and parameter[1][@type='char'] and parameter[2][@type='java.lang.String']]"
				[Register (".ctor", "(CLjava/lang/String;)V", "")]
				public unsafe Custom (char character, string characterSet)  : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
				{
					if (Handle != IntPtr.Zero) {
						return;
					}

					// characterSet becomes a JNI local reference, which the finally block frees
					// even if construction throws.
					IntPtr native_characterSet = JNIEnv.NewString (characterSet);
					try {
						JniArgumentValue* __args = stackalloc JniArgumentValue [2];
						// The char goes by value and the set by its string reference, in the order
						// of the (CLjava/lang/String;)V signature.
						__args [0] = new JniArgumentValue (character);
						__args [1] = new JniArgumentValue (native_characterSet);
						var __r = _members.InstanceMethods.StartCreateInstance ("(CLjava/lang/String;)V", GetType (), __args);
						SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
						_members.InstanceMethods.FinishCreateInstance ("(CLjava/lang/String;)V", this, __args);
					} finally {
						// Deleting the local reference only releases this frame's handle; the Java
						// object keeps whatever it received.
						JNIEnv.DeleteLocalRef (native_characterSet);
					}
				}

				// Metadata.xml XPath method reference: path="/api/package[@name='com.redmadrobot.inputmask.model.state']/class[@name='ValueState$StateType$Custom']/method[@name='getCharacter' and count(parameter)=0]"
				public unsafe char Character {
					[Register ("getCharacter", "()C", "")]
					get {
						const string __id = "getCharacter.()C";
					
						// Reads the char back through Custom's own Java getter.
						return _members.InstanceMethods.InvokeNonvirtualCharMethod (__id, this, null);
					}
				}

				// Metadata.xml XPath method reference: path="/api/package[@name='com.redmadrobot.inputmask.model.state']/class[@name='ValueState$StateType$Custom']/method[@name='getCharacterSet' and count(parameter)=0]"
				public unsafe string CharacterSet {
					[Register ("getCharacterSet", "()Ljava/lang/String;", "")]
					get {
						const string __id = "getCharacterSet.()Ljava/lang/String;";
					
						// Converts the Java string to a managed string and releases the local
						// reference; a null result gives null.
						return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
					}
				}
			}

			// Metadata.xml XPath class reference: class='com/redmadrobot/inputmask/model/state/ValueState$StateType$Ellipsis'
			[global::Android.Runtime.Register ("com/redmadrobot/inputmask/model/state/ValueState$StateType$Ellipsis", DoNotGenerateAcw=true)]
			public sealed class Ellipsis : global::InputMask.ModelState.ValueState.StateType {
				internal static new IntPtr class_ref {
					get {
						return _members.JniPeerType.PeerReference.Handle;
					}
				}

				/// <summary>
				/// Table for Ellipsis; its constructor and the InheritedType getter resolve here.
				/// </summary>
				internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/redmadrobot/inputmask/model/state/ValueState$StateType$Ellipsis", typeof (Ellipsis));
				public override global::Java.Interop.JniPeerMembers JniPeerMembers {
					get { return _members; }
				}

				protected override IntPtr ThresholdClass {
					get { return _members.JniPeerType.PeerReference.Handle; }
				}

				protected override global::System.Type ThresholdType {
					get { return _members.ManagedPeerType; }
				}

				internal Ellipsis (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
				{
				}

				// Metadata.xml XPath constructor reference: path="/api/package[@name='com.redmadrobot.inputmask.model.state']/class[@name='ValueState$StateType$Ellipsis']/constructor[@name='ValueState.StateType.Ellipsis' and count(parameter)=1 and parameter[1][@type='com.redmadrobot.inputmask.model.state.ValueState.StateType']]"
				[Register (".ctor", "(Lcom/redmadrobot/inputmask/model/state/ValueState$StateType;)V", "")]
				public unsafe Ellipsis (global::InputMask.ModelState.ValueState.StateType inheritedType)  : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
				{
					// The same guard as the other constructors, so a second Java object is never
					// created.
					if (Handle != IntPtr.Zero) {
						return;
					}

					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null inheritedType becomes a Java null reference.
					__args [0] = new JniArgumentValue ((inheritedType == null) ? IntPtr.Zero : ((global::Java.Lang.Object) inheritedType).Handle);
					var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/redmadrobot/inputmask/model/state/ValueState$StateType;)V", GetType (), __args);
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance ("(Lcom/redmadrobot/inputmask/model/state/ValueState$StateType;)V", this, __args);
					// Keeps the inherited type's wrapper reachable until the Java constructor has
					// used its handle.
					GC.KeepAlive (inheritedType);
				}

				// Metadata.xml XPath method reference: path="/api/package[@name='com.redmadrobot.inputmask.model.state']/class[@name='ValueState$StateType$Ellipsis']/method[@name='getInheritedType' and count(parameter)=0]"
				public unsafe global::InputMask.ModelState.ValueState.StateType InheritedType {
					[Register ("getInheritedType", "()Lcom/redmadrobot/inputmask/model/state/ValueState$StateType;", "")]
					get {
						const string __id = "getInheritedType.()Lcom/redmadrobot/inputmask/model/state/ValueState$StateType;";
					
						// Wraps the returned StateType, which may be any bound subclass, or
						// StateTypeInvoker for a Java class with no managed binding.
						return global::Java.Lang.Object.GetObject<global::InputMask.ModelState.ValueState.StateType> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
					}
				}
			}

			// Metadata.xml XPath class reference: class='com/redmadrobot/inputmask/model/state/ValueState$StateType$Literal'
			[global::Android.Runtime.Register ("com/redmadrobot/inputmask/model/state/ValueState$StateType$Literal", DoNotGenerateAcw=true)]
			public sealed class Literal : global::InputMask.ModelState.ValueState.StateType {
				internal static new IntPtr class_ref {
					get {
						return _members.JniPeerType.PeerReference.Handle;
					}
				}

				/// <summary>
				/// Table for Literal; only its no-argument constructor uses it.
				/// </summary>
				internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/redmadrobot/inputmask/model/state/ValueState$StateType$Literal", typeof (Literal));
				public override global::Java.Interop.JniPeerMembers JniPeerMembers {
					get { return _members; }
				}

				protected override IntPtr ThresholdClass {
					get { return _members.JniPeerType.PeerReference.Handle; }
				}

				protected override global::System.Type ThresholdType {
					get { return _members.ManagedPeerType; }
				}

				internal Literal (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
				{
				}

				// Metadata.xml XPath constructor reference: path="/api/package[@name='com.redmadrobot.inputmask.model.state']/class[@name='ValueState$StateType$Literal']/constructor[@name='ValueState.StateType.Literal' and count(parameter)=0]"
				[Register (".ctor", "()V", "")]
				public unsafe Literal ()  : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
				{
					// The same guarded two-step creation as AlphaNumeric, with no arguments.
					if (Handle != IntPtr.Zero) {
						return;
					}

					var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
				}
			}

			// Metadata.xml XPath class reference: class='com/redmadrobot/inputmask/model/state/ValueState$StateType$Numeric'
			[global::Android.Runtime.Register ("com/redmadrobot/inputmask/model/state/ValueState$StateType$Numeric", DoNotGenerateAcw=true)]
			public sealed class Numeric : global::InputMask.ModelState.ValueState.StateType {
				internal static new IntPtr class_ref {
					get {
						return _members.JniPeerType.PeerReference.Handle;
					}
				}

				/// <summary>
				/// Table for Numeric, used by its no-argument constructor.
				/// </summary>
				internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/redmadrobot/inputmask/model/state/ValueState$StateType$Numeric", typeof (Numeric));
				public override global::Java.Interop.JniPeerMembers JniPeerMembers {
					get { return _members; }
				}

				protected override IntPtr ThresholdClass {
					get { return _members.JniPeerType.PeerReference.Handle; }
				}

				protected override global::System.Type ThresholdType {
					get { return _members.ManagedPeerType; }
				}

				internal Numeric (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
				{
				}

				// Metadata.xml XPath constructor reference: path="/api/package[@name='com.redmadrobot.inputmask.model.state']/class[@name='ValueState$StateType$Numeric']/constructor[@name='ValueState.StateType.Numeric' and count(parameter)=0]"
				[Register (".ctor", "()V", "")]
				public unsafe Numeric ()  : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
				{
					// The guard and creation steps match AlphaNumeric and Literal.
					if (Handle != IntPtr.Zero) {
						return;
					}

					var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
				}
			}
		}

		/// <summary>
		/// Concrete class registered under the StateType Java name, so the runtime can wrap a Java
		/// StateType whose class has no more specific managed type.
		/// </summary>
		[Register ("com/redmadrobot/inputmask/model/state/ValueState$StateType", DoNotGenerateAcw=true)]
		internal class StateTypeInvoker : StateType {
			public StateTypeInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

			/// <summary>
			/// The invoker's own table, reported through JniPeerMembers.
			/// </summary>
			internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/redmadrobot/inputmask/model/state/ValueState$StateType", typeof (StateTypeInvoker));
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Only ThresholdType is overridden; ThresholdClass comes from StateType, which names
			/// the same Java class.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}
		}
	}
}

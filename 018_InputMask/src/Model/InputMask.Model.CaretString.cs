/*
 * Wraps a Java caret-string object and its caret-gravity class family so managed code can create,
 * copy and read them through JNI. Each type keeps a static peer-member table keyed by its Java
 * class name. Every constructor and getter looks up its Java method in that table by a
 * name-plus-signature string and invokes it on the object's handle. Constructors allocate the Java
 * object, attach its handle to the managed wrapper, then finish creation. Returned Java strings
 * and objects become managed strings or wrappers, and their local references are released.
 * CaretGravity is abstract, with BACKWARD and FORWARD as bound subclasses and an internal invoker
 * for other instances.
 */
using System;

using Android.Runtime;
using Java.Interop;

namespace InputMask.Model {

	// Metadata.xml XPath class reference: class='com/redmadrobot/inputmask/model/CaretString'
	[global::Android.Runtime.Register ("com/redmadrobot/inputmask/model/CaretString", DoNotGenerateAcw=true)]
	public sealed class CaretString : global::Java.Lang.Object {
		/// <summary>
		/// Returns the JNI handle of the bound Java class, taken from the peer-member table instead
		/// of being looked up again.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Peer-member table binding the Java class name to this managed type. Every constructor
		/// and getter below resolves its Java method through it, so the class name string must
		/// match the Java class exactly.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/redmadrobot/inputmask/model/CaretString", typeof (CaretString));
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, tells the base Java.Lang.Object which Java class and
		/// managed type this binding stands for.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java instance that already exists; transfer states whether the wrapper takes
		/// over the given reference. GetObject uses it when a Java method hands a CaretString back,
		/// as Copy and Reversed do.
		/// </summary>
		internal CaretString (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.redmadrobot.inputmask.model']/class[@name='CaretString']/constructor[@name='CaretString' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int'] and parameter[3][@type='com.redmadrobot.inputmask.model.CaretString.CaretGravity']]"
		[Register (".ctor", "(Ljava/lang/String;ILcom/redmadrobot/inputmask/model/CaretString$CaretGravity;)V", "")]
		public unsafe CaretString (string @string, int caretPosition, global::InputMask.Model.CaretString.CaretGravity caretGravity)  : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base call passes a null handle, so a non-zero handle here means a Java object
			// already exists for this peer; creating a second one would leave it unattached.
			if (Handle != IntPtr.Zero) {
				return;
			}

			// The managed string becomes a JNI local reference that must be freed; the finally
			// block deletes it whether or not construction throws.
			IntPtr native_string = JNIEnv.NewString (@string);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_string);
				__args [1] = new JniArgumentValue (caretPosition);
				// A null gravity is passed to Java as a null reference rather than failing here.
				__args [2] = new JniArgumentValue ((caretGravity == null) ? IntPtr.Zero : ((global::Java.Lang.Object) caretGravity).Handle);
				// Creation is split into Start and Finish with SetHandle between them, so this
				// wrapper already owns the new handle when creation completes.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;ILcom/redmadrobot/inputmask/model/CaretString$CaretGravity;)V", GetType (), __args);
				// TransferLocalRef makes the wrapper take over the returned reference instead of
				// leaving a local reference behind.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;ILcom/redmadrobot/inputmask/model/CaretString$CaretGravity;)V", this, __args);
			} finally {
				// Deleting the local reference only releases this JNI frame's handle; it does not
				// affect the string the Java object received.
				JNIEnv.DeleteLocalRef (native_string);
				// Keeps the gravity wrapper reachable until the Java call has used its handle, so
				// a collection in mid-call cannot release it.
				GC.KeepAlive (caretGravity);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.redmadrobot.inputmask.model']/class[@name='CaretString']/method[@name='getCaretPosition' and count(parameter)=0]"
		public unsafe int CaretPosition {
			[Register ("getCaretPosition", "()I", "")]
			get {
				// The method id is the Java name joined with its JNI signature, and the
				// peer-member table resolves the Java method by this key.
				const string __id = "getCaretPosition.()I";
			
				// The nonvirtual call runs this class's own Java getter; null means no arguments.
				return _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.redmadrobot.inputmask.model']/class[@name='CaretString']/method[@name='getString' and count(parameter)=0]"
		public unsafe string String {
			[Register ("getString", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getString.()Ljava/lang/String;";
			
				// Converts the returned Java string to a managed string and releases its local
				// reference; a null Java result gives null.
				return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.redmadrobot.inputmask.model']/class[@name='CaretString']/method[@name='component1' and count(parameter)=0]"
		[Register ("component1", "()Ljava/lang/String;", "")]
		public unsafe string Component1 ()
		{
			const string __id = "component1.()Ljava/lang/String;";
		
			// Uses the same conversion as String; only the Java method called differs.
			return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.redmadrobot.inputmask.model']/class[@name='CaretString']/method[@name='component2' and count(parameter)=0]"
		[Register ("component2", "()I", "")]
		public unsafe int Component2 ()
		{
			const string __id = "component2.()I";
		
			return _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.redmadrobot.inputmask.model']/class[@name='CaretString']/method[@name='component3' and count(parameter)=0]"
		[Register ("component3", "()Lcom/redmadrobot/inputmask/model/CaretString$CaretGravity;", "")]
		public unsafe global::InputMask.Model.CaretString.CaretGravity Component3 ()
		{
			const string __id = "component3.()Lcom/redmadrobot/inputmask/model/CaretString$CaretGravity;";
		
			// Wraps the returned gravity object in a managed peer that takes over the local
			// reference.
			return global::Java.Lang.Object.GetObject<global::InputMask.Model.CaretString.CaretGravity> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.redmadrobot.inputmask.model']/class[@name='CaretString']/method[@name='copy' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int'] and parameter[3][@type='com.redmadrobot.inputmask.model.CaretString.CaretGravity']]"
		[Register ("copy", "(Ljava/lang/String;ILcom/redmadrobot/inputmask/model/CaretString$CaretGravity;)Lcom/redmadrobot/inputmask/model/CaretString;", "")]
		public unsafe global::InputMask.Model.CaretString Copy (string @string, int caretPosition, global::InputMask.Model.CaretString.CaretGravity caretGravity)
		{
			// Marshals its arguments exactly as the constructor does, but the Java method returns
			// an object that is wrapped and handed back here.
			const string __id = "copy.(Ljava/lang/String;ILcom/redmadrobot/inputmask/model/CaretString$CaretGravity;)Lcom/redmadrobot/inputmask/model/CaretString;";
			IntPtr native_string = JNIEnv.NewString (@string);
			global::InputMask.Model.CaretString __ret;
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_string);
				__args [1] = new JniArgumentValue (caretPosition);
				__args [2] = new JniArgumentValue ((caretGravity == null) ? IntPtr.Zero : ((global::Java.Lang.Object) caretGravity).Handle);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				// __ret is assigned inside the try block, so the string reference is freed before
				// the method returns.
				__ret = global::Java.Lang.Object.GetObject<global::InputMask.Model.CaretString> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_string);
			}
			// KeepAlive comes after the finally block, so the gravity wrapper stays reachable
			// through both the call and the cleanup.
			GC.KeepAlive (caretGravity);
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.redmadrobot.inputmask.model']/class[@name='CaretString']/method[@name='getCaretGravity' and count(parameter)=0]"
		[Register ("getCaretGravity", "()Lcom/redmadrobot/inputmask/model/CaretString$CaretGravity;", "")]
		public unsafe global::InputMask.Model.CaretString.CaretGravity GetCaretGravity ()
		{
			const string __id = "getCaretGravity.()Lcom/redmadrobot/inputmask/model/CaretString$CaretGravity;";
		
			// Unlike the other getters, this is a method rather than a property; it calls the Java
			// getter and wraps the gravity object it returns.
			return global::Java.Lang.Object.GetObject<global::InputMask.Model.CaretString.CaretGravity> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.redmadrobot.inputmask.model']/class[@name='CaretString']/method[@name='reversed' and count(parameter)=0]"
		[Register ("reversed", "()Lcom/redmadrobot/inputmask/model/CaretString;", "")]
		public unsafe global::InputMask.Model.CaretString Reversed ()
		{
			const string __id = "reversed.()Lcom/redmadrobot/inputmask/model/CaretString;";
		
			// Wraps whatever CaretString the Java method returns in a managed peer; a null result
			// gives null.
			return global::Java.Lang.Object.GetObject<global::InputMask.Model.CaretString> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath class reference: class='com/redmadrobot/inputmask/model/CaretString$CaretGravity'
		[Register ("com/redmadrobot/inputmask/model/CaretString$CaretGravity", DoNotGenerateAcw=true)]
		public abstract class CaretGravity : global::Java.Lang.Object {
			/// <summary>
			/// static new hides CaretString.class_ref, so this nested type reports its own Java
			/// class.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// A separate table for the nested Java class. Autocomplete and Autoskip resolve their
			/// getters here, so BACKWARD and FORWARD inherit them without lookups of their own.
			/// </summary>
			internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/redmadrobot/inputmask/model/CaretString$CaretGravity", typeof (CaretGravity));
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
			/// Protected because the class is abstract; only subclasses and CaretGravityInvoker
			/// wrap existing Java instances through it.
			/// </summary>
			protected CaretGravity (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.redmadrobot.inputmask.model']/class[@name='CaretString$CaretGravity']/method[@name='getAutocomplete' and count(parameter)=0]"
			public unsafe bool Autocomplete {
				[Register ("getAutocomplete", "()Z", "")]
				get {
					const string __id = "getAutocomplete.()Z";
				
					// Reads the flag through CaretGravity's own Java getter, with no arguments.
					return _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.redmadrobot.inputmask.model']/class[@name='CaretString$CaretGravity']/method[@name='getAutoskip' and count(parameter)=0]"
			public unsafe bool Autoskip {
				[Register ("getAutoskip", "()Z", "")]
				get {
					const string __id = "getAutoskip.()Z";
				
					// Follows the same path as Autocomplete, using the autoskip getter's id.
					return _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
				}
			}

			// Metadata.xml XPath class reference: class='com/redmadrobot/inputmask/model/CaretString$CaretGravity$BACKWARD'
			[global::Android.Runtime.Register ("com/redmadrobot/inputmask/model/CaretString$CaretGravity$BACKWARD", DoNotGenerateAcw=true)]
			public sealed class BACKWARD : global::InputMask.Model.CaretString.CaretGravity {
				internal static new IntPtr class_ref {
					get {
						return _members.JniPeerType.PeerReference.Handle;
					}
				}

				/// <summary>
				/// Table for the BACKWARD class; its constructor and AutoskipValue getter resolve
				/// through it rather than through the parent's table.
				/// </summary>
				internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/redmadrobot/inputmask/model/CaretString$CaretGravity$BACKWARD", typeof (BACKWARD));
				public override global::Java.Interop.JniPeerMembers JniPeerMembers {
					get { return _members; }
				}

				protected override IntPtr ThresholdClass {
					get { return _members.JniPeerType.PeerReference.Handle; }
				}

				protected override global::System.Type ThresholdType {
					get { return _members.ManagedPeerType; }
				}

				internal BACKWARD (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
				{
				}

				// Metadata.xml XPath constructor reference: path="/api/package[@name='com.redmadrobot.inputmask.model']/class[@name='CaretString$CaretGravity$BACKWARD']/constructor[@name='CaretString.CaretGravity.BACKWARD' and count(parameter)=1 and parameter[1][@type='boolean']]"
				[Register (".ctor", "(Z)V", "")]
				public unsafe BACKWARD (bool autoskipValue)  : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
				{
					// Same early return as the CaretString constructor: a handle already set by
					// the base call means the Java object exists.
					if (Handle != IntPtr.Zero) {
						return;
					}

					// One boolean argument matches the (Z)V signature; no references are created,
					// so no finally block is needed.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (autoskipValue);
					var __r = _members.InstanceMethods.StartCreateInstance ("(Z)V", GetType (), __args);
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance ("(Z)V", this, __args);
				}

				// Metadata.xml XPath method reference: path="/api/package[@name='com.redmadrobot.inputmask.model']/class[@name='CaretString$CaretGravity$BACKWARD']/method[@name='getAutoskipValue' and count(parameter)=0]"
				public unsafe bool AutoskipValue {
					[Register ("getAutoskipValue", "()Z", "")]
					get {
						const string __id = "getAutoskipValue.()Z";
					
						// Reads BACKWARD's own getter, which is separate from the inherited
						// Autoskip property.
						return _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
					}
				}
			}

			// Metadata.xml XPath class reference: class='com/redmadrobot/inputmask/model/CaretString$CaretGravity$FORWARD'
			[global::Android.Runtime.Register ("com/redmadrobot/inputmask/model/CaretString$CaretGravity$FORWARD", DoNotGenerateAcw=true)]
			public sealed class FORWARD : global::InputMask.Model.CaretString.CaretGravity {
				internal static new IntPtr class_ref {
					get {
						return _members.JniPeerType.PeerReference.Handle;
					}
				}

				internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/redmadrobot/inputmask/model/CaretString$CaretGravity$FORWARD", typeof (FORWARD));
				public override global::Java.Interop.JniPeerMembers JniPeerMembers {
					get { return _members; }
				}

				protected override IntPtr ThresholdClass {
					get { return _members.JniPeerType.PeerReference.Handle; }
				}

				protected override global::System.Type ThresholdType {
					get { return _members.ManagedPeerType; }
				}

				internal FORWARD (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
				{
				}

				// Metadata.xml XPath constructor reference: path="/api/package[@name='com.redmadrobot.inputmask.model']/class[@name='CaretString$CaretGravity$FORWARD']/constructor[@name='CaretString.CaretGravity.FORWARD' and count(parameter)=1 and parameter[1][@type='boolean']]"
				[Register (".ctor", "(Z)V", "")]
				public unsafe FORWARD (bool autocompleteValue)  : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
				{
					// Mirrors BACKWARD's constructor, with the boolean passed as
					// autocompleteValue.
					if (Handle != IntPtr.Zero) {
						return;
					}

					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (autocompleteValue);
					var __r = _members.InstanceMethods.StartCreateInstance ("(Z)V", GetType (), __args);
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance ("(Z)V", this, __args);
				}

				// Metadata.xml XPath method reference: path="/api/package[@name='com.redmadrobot.inputmask.model']/class[@name='CaretString$CaretGravity$FORWARD']/method[@name='getAutocompleteValue' and count(parameter)=0]"
				public unsafe bool AutocompleteValue {
					[Register ("getAutocompleteValue", "()Z", "")]
					get {
						const string __id = "getAutocompleteValue.()Z";
					
						// Reads FORWARD's own getter, which is separate from the inherited
						// Autocomplete property.
						return _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
					}
				}
			}
		}

		/// <summary>
		/// Concrete class registered under the same Java name as the abstract CaretGravity, so the
		/// runtime can wrap a Java gravity object that has no more specific managed type.
		/// </summary>
		[Register ("com/redmadrobot/inputmask/model/CaretString$CaretGravity", DoNotGenerateAcw=true)]
		internal class CaretGravityInvoker : CaretGravity {
			public CaretGravityInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

			/// <summary>
			/// The invoker's own table; the getters inherited from CaretGravity still resolve
			/// through CaretGravity's table.
			/// </summary>
			internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/redmadrobot/inputmask/model/CaretString$CaretGravity", typeof (CaretGravityInvoker));
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Only ThresholdType is overridden; ThresholdClass is inherited from CaretGravity,
			/// which names the same Java class.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}
		}
	}
}

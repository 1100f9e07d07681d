/*
 * Managed peers for Java mask, compiler, sanitizer and iterator classes, each forwarding calls
 * over JNI through a static JniPeerMembers table keyed by its Java class name. Every wrapper
 * follows the same path. Managed arguments become JNI local references or primitive
 * JniArgumentValue slots in a stackalloc array. The Java method is then looked up by a
 * "name.(signature)" id and invoked, and any returned object is wrapped with TransferLocalRef so
 * the wrapper owns and frees it. References created for arguments are deleted in finally blocks,
 * and GC.KeepAlive holds managed arguments whose raw handles were passed until the call returns.
 */
using System;
using Android.Runtime;
using Java.Interop;
using InputMask.Model;

namespace InputMask.Helper
{
  /// <summary>
  /// Managed peer for the Java Compiler class; it holds no state of its own, and both of its
  /// operations forward to the Java object bound to Handle.
  /// </summary>
  [Register("com/redmadrobot/inputmask/helper/Compiler", DoNotGenerateAcw = true)]
  public sealed class Compiler : global::Java.Lang.Object
  {
    /// <summary>
    /// Resolves and caches the Java class and method ids for this type; every call below looks its
    /// target up here by a "name.(signature)" string, so those strings must match the Java
    /// declarations exactly.
    /// </summary>
    internal static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/redmadrobot/inputmask/helper/Compiler", typeof (Compiler));

    /// <summary>
    /// Raw JNI class handle taken from the peer table, for code that needs the jclass itself rather
    /// than the managed wrapper.
    /// </summary>
    internal static IntPtr class_ref {
      get {
        return _members.JniPeerType.PeerReference.Handle;
      }
    }

    public override global::Java.Interop.JniPeerMembers JniPeerMembers {
      get {
        return _members;
      }
    }

    /// <summary>
    /// ThresholdClass and ThresholdType let the Java.Lang.Object base compare the declaring type
    /// with the runtime type when it decides how to dispatch calls; both come from the same peer
    /// table.
    /// </summary>
    protected override IntPtr ThresholdClass {
      get {
        return _members.JniPeerType.PeerReference.Handle;
      }
    }

    protected override global::System.Type ThresholdType {
      get {
        return _members.ManagedPeerType;
      }
    }
    /// <summary>
    /// Used when the runtime wraps an existing Java object; transfer says whether this wrapper
    /// takes over the given reference.
    /// </summary>
    internal Compiler (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
    {
    }
    /// <summary>
    /// Builds the Java Compiler from a managed list of notations, converting the list to a Java
    /// list reference for the duration of the constructor call.
    /// </summary>
    [Register (".ctor", "(Ljava/util/List;)V", "")]
    public unsafe Compiler (global::System.Collections.Generic.IList<global::InputMask.Model.Notation> customNotations) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
    {
      // A non-zero Handle means the Java object already exists and this wrapper is only being
      // bound to it, so creating a second Java object is skipped.
      if (Handle != IntPtr.Zero)
        return;

      // This local reference is owned by this method and is released in the finally block, whether
      // or not construction throws.
      IntPtr native_customNotations = global::Android.Runtime.JavaList<global::InputMask.Model.Notation>.ToLocalJniHandle (customNotations);
      try {
        JniArgumentValue* __args = stackalloc JniArgumentValue [1];
        __args [0] = new JniArgumentValue (native_customNotations);
        // StartCreateInstance is given GetType() so the Java side matches this runtime type. The
        // local reference it returns goes to SetHandle with TransferLocalRef, which makes the
        // wrapper responsible for it. FinishCreateInstance then completes construction with the
        // same signature and arguments.
        var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/util/List;)V", GetType (), __args);
        SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
        _members.InstanceMethods.FinishCreateInstance ("(Ljava/util/List;)V", this, __args);
      } finally {
        global::Android.Runtime.JNIEnv.DeleteLocalRef (native_customNotations);
        // Only the converted handle reached Java, so the managed list is kept reachable until the
        // constructor call is over.
        GC.KeepAlive (customNotations);
      }
    }

    /// <summary>
    /// Passes formatString to the Java compile method and wraps the State object it returns. Any
    /// Java exception thrown by compile propagates to the caller after the finally block frees the
    /// string reference.
    /// </summary>
    [Register ("compile", "(Ljava/lang/String;)Lcom/redmadrobot/inputmask/model/State;", "")]
    public unsafe global::InputMask.Model.State Compile (string formatString)
    {
      // NewString creates a local Java string reference that must be deleted once the call is
      // done.
      IntPtr native_formatString = JNIEnv.NewString (formatString);
      try {
        JniArgumentValue* __args = stackalloc JniArgumentValue [1];
        __args [0] = new JniArgumentValue (native_formatString);
        // A nonvirtual call, because the class is sealed, so the Java method is invoked directly
        // rather than through subclass dispatch.
        var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("compile.(Ljava/lang/String;)Lcom/redmadrobot/inputmask/model/State;", this, __args);
        // GetObject returns the managed peer for the result and takes over its local reference; a
        // null Java result yields null.
        return global::Java.Lang.Object.GetObject<global::InputMask.Model.State> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
      } finally {
        global::Android.Runtime.JNIEnv.DeleteLocalRef (native_formatString);
      }
    }

	/// <summary>
	/// Registered under the nested Java name Compiler$FormatError, so that a Java instance of that
	/// throwable maps to this managed type.
	/// </summary>
	[Register ("com/redmadrobot/inputmask/helper/Compiler$FormatError", DoNotGenerateAcw = true)]
	public sealed class FormatError : global::Java.Lang.Exception
	{
		/// <summary>
		/// A separate peer table for the nested class, keyed by its $-qualified Java name; members
		/// here must use this table, not the outer Compiler's.
		/// </summary>
		internal static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/redmadrobot/inputmask/helper/Compiler$FormatError", typeof (Compiler.FormatError));

		/// <summary>
		/// Declared new to hide the class_ref inherited from Java.Lang.Exception.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		protected override IntPtr ThresholdClass {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		protected override global::System.Type ThresholdType {
			get {
				return _members.ManagedPeerType;
			}
		}

		internal FormatError (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Creates a Java FormatError through the no-argument constructor; null argument arrays are
		/// passed because the signature takes no parameters.
		/// </summary>
		[Register (".ctor", "()V", "")]
		public unsafe FormatError () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}
	}
  }

  /// <summary>
  /// Managed peer for the Java FormatSanitizer; its one operation maps a format string to another
  /// string on the Java side.
  /// </summary>
  [Register ("com/redmadrobot/inputmask/helper/FormatSanitizer", DoNotGenerateAcw = true)]
  public sealed class FormatSanitizer : global::Java.Lang.Object
  {
    internal static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/redmadrobot/inputmask/helper/FormatSanitizer", typeof (FormatSanitizer));

    internal static IntPtr class_ref {
      get {
        return _members.JniPeerType.PeerReference.Handle;
      }
    }

    public override global::Java.Interop.JniPeerMembers JniPeerMembers {
      get {
        return _members;
      }
    }

    protected override IntPtr ThresholdClass {
      get {
        return _members.JniPeerType.PeerReference.Handle;
      }
    }

    protected override global::System.Type ThresholdType {
      get {
        return _members.ManagedPeerType;
      }
    }
    internal FormatSanitizer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
    {
    }
    /// <summary>
    /// Default constructor, using the same create sequence as the others but with no arguments to
    /// convert or free.
    /// </summary>
    [Register (".ctor", "()V", "")]
    public unsafe FormatSanitizer () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
    {
      if (Handle != IntPtr.Zero)
        return;

      var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
      SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
      _members.InstanceMethods.FinishCreateInstance ("()V", this, null);
    }

    /// <summary>
    /// Sends formatString to the Java sanitize method and converts the returned Java string into a
    /// managed string.
    /// </summary>
    [Register ("sanitize", "(Ljava/lang/String;)Ljava/lang/String;", "")]
    public unsafe string Sanitize (string formatString)
    {
      IntPtr native_formatString = JNIEnv.NewString (formatString);
      try {
        JniArgumentValue* __args = stackalloc JniArgumentValue [1];
        __args [0] = new JniArgumentValue (native_formatString);
        var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("sanitize.(Ljava/lang/String;)Ljava/lang/String;", this, __args);
        // GetString takes over the returned local reference and releases it after reading; a null
        // Java result yields null.
        return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
      } finally {
        global::Android.Runtime.JNIEnv.DeleteLocalRef (native_formatString);
      }
    }
  }

  /// <summary>
  /// Managed peer for the Java Mask class. Unlike the other wrappers it is not sealed, and Apply
  /// and MakeIterator are virtual, so a managed subclass can override them and Java calls will
  /// reach the override.
  /// </summary>
  [global::Android.Runtime.Register ("com/redmadrobot/inputmask/helper/Mask", DoNotGenerateAcw = true)]
  public unsafe class Mask : global::Java.Lang.Object {
		internal static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/redmadrobot/inputmask/helper/Mask", typeof (Mask));

		/// <summary>
		/// Cached native delegates for the two overridable methods, filled on first use by the
		/// matching Get...Handler methods and returned again on later calls.
		/// </summary>
		static Delegate cb_apply_Lcom_redmadrobot_inputmask_model_CaretString_;
		static Delegate cb_makeIterator_Lcom_redmadrobot_inputmask_model_CaretString_;

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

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
		/// Protected rather than internal, so managed subclasses can chain to it when the runtime
		/// binds them to an existing Java object.
		/// </summary>
		protected Mask (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Creates a Java Mask from a format string alone. The string reference is freed in
		/// finally, and no KeepAlive is needed because no managed object is passed by handle.
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;)V", "")]
		public Mask (string format) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			IntPtr native_format = JNIEnv.NewString (format);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_format);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_format);
			}
		}

		/// <summary>
		/// In this two-argument form, both the format string and the converted notation list are
		/// local references owned here. Both are deleted in finally, whether or not the Java
		/// constructor succeeds.
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;Ljava/util/List;)V", "")]
		public Mask (string format, global::System.Collections.Generic.IList<global::InputMask.Model.Notation> customNotations) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			IntPtr native_format = JNIEnv.NewString (format);
			IntPtr native_customNotations = global::Android.Runtime.JavaList<global::InputMask.Model.Notation>.ToLocalJniHandle (customNotations);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_format);
				__args [1] = new JniArgumentValue (native_customNotations);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Ljava/util/List;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Ljava/util/List;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_format);
				JNIEnv.DeleteLocalRef (native_customNotations);
				// The notation list is kept reachable until the Java constructor has returned.
				GC.KeepAlive (customNotations);
			}
		}


		/// <summary>
		/// Calls the Java getter on every read and wraps the returned Java list; nothing is stored
		/// on the managed side.
		/// </summary>
		protected global::System.Collections.Generic.IList<global::InputMask.Model.Notation> CustomNotations {
			[global::Android.Runtime.Register ("getCustomNotations", "()Ljava/util/List;", "")]
			get {
				const string __id = "getCustomNotations.()Ljava/util/List;";
				
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Android.Runtime.JavaList<global::InputMask.Model.Notation>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Both acceptable-length queries are plain int calls with no arguments, so there are no
		/// references to allocate or free.
		/// </summary>
		[global::Android.Runtime.Register ("acceptableTextLength", "()I", "")]
		public int AcceptableTextLength ()
		{
			const string __id = "acceptableTextLength.()I";
			
			return _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
		}

		[global::Android.Runtime.Register ("acceptableValueLength", "()I", "")]
		public int AcceptableValueLength ()
		{
			const string __id = "acceptableValueLength.()I";
			
			return _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector named in the Register attribute of Apply; the runtime looks it up by that name
		/// when registering native methods, so renaming it breaks the route from Java to managed
		/// code.
		/// </summary>
		static Delegate GetApply_Lcom_redmadrobot_inputmask_model_CaretString_Handler ()
		{
			// JNINativeWrapper.CreateDelegate wraps the static callback so that managed exceptions
			// raised during a call from Java are handled at the JNI boundary.
			if (cb_apply_Lcom_redmadrobot_inputmask_model_CaretString_ == null)
				cb_apply_Lcom_redmadrobot_inputmask_model_CaretString_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Apply_Lcom_redmadrobot_inputmask_model_CaretString_);
			return cb_apply_Lcom_redmadrobot_inputmask_model_CaretString_;
		}

		/// <summary>
		/// Entry point when Java invokes apply on an object with a managed peer. It finds the peer
		/// for native__this, wraps text, and runs the managed Apply, which may be an override. It
		/// then returns a new local reference to the result for Java to own.
		/// </summary>
		static IntPtr n_Apply_Lcom_redmadrobot_inputmask_model_CaretString_ (IntPtr jnienv, IntPtr native__this, IntPtr native_text)
		{
			// DoNotTransfer is used because references passed into a native method belong to the
			// JNI frame, not to this wrapper.
			global::InputMask.Helper.Mask __this = global::Java.Lang.Object.GetObject<global::InputMask.Helper.Mask> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::InputMask.Model.CaretString text = global::Java.Lang.Object.GetObject<global::InputMask.Model.CaretString> (native_text, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.Apply (text));
		}
#pragma warning restore 0169

		/// <summary>
		/// Virtual wrapper for the Java apply method; a null text is sent as a Java null, and the
		/// result comes back as a Mask.Result peer that owns its local reference.
		/// </summary>
		[global::Android.Runtime.Register ("apply", "(Lcom/redmadrobot/inputmask/model/CaretString;)Lcom/redmadrobot/inputmask/helper/Mask$Result;", "GetApply_Lcom_redmadrobot_inputmask_model_CaretString_Handler")]
		public virtual global::InputMask.Helper.Mask.Result Apply (global::InputMask.Model.CaretString text)
		{
			const string __id = "apply.(Lcom/redmadrobot/inputmask/model/CaretString;)Lcom/redmadrobot/inputmask/helper/Mask$Result;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((text == null) ? IntPtr.Zero : ((global::Java.Lang.Object) text).Handle);
			// Uses the virtual invoke form rather than the nonvirtual one, because apply can be
			// overridden.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			var __ret = global::Java.Lang.Object.GetObject<global::InputMask.Helper.Mask.Result> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			// text was passed only by its raw Handle, so it must stay reachable until the Java
			// call has finished.
			GC.KeepAlive (text);
			return __ret;
		}

#pragma warning disable 0169
		/// <summary>
		/// Uses the same lazy, cached connector pattern as the Apply handler, here for
		/// makeIterator.
		/// </summary>
		static Delegate GetMakeIterator_Lcom_redmadrobot_inputmask_model_CaretString_Handler ()
		{
			if (cb_makeIterator_Lcom_redmadrobot_inputmask_model_CaretString_ == null)
				cb_makeIterator_Lcom_redmadrobot_inputmask_model_CaretString_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_MakeIterator_Lcom_redmadrobot_inputmask_model_CaretString_);
			return cb_makeIterator_Lcom_redmadrobot_inputmask_model_CaretString_;
		}

		/// <summary>
		/// Callback from Java for makeIterator, mirroring the apply callback; it returns a local
		/// reference to the iterator that the managed MakeIterator produced.
		/// </summary>
		static IntPtr n_MakeIterator_Lcom_redmadrobot_inputmask_model_CaretString_ (IntPtr jnienv, IntPtr native__this, IntPtr native_text)
		{
			global::InputMask.Helper.Mask __this = global::Java.Lang.Object.GetObject<global::InputMask.Helper.Mask> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::InputMask.Model.CaretString text = global::Java.Lang.Object.GetObject<global::InputMask.Model.CaretString> (native_text, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.MakeIterator (text));
		}
#pragma warning restore 0169

		/// <summary>
		/// Asks Java to build a CaretStringIterator over text and wraps the result. Argument and
		/// reference handling match Apply.
		/// </summary>
		[global::Android.Runtime.Register ("makeIterator", "(Lcom/redmadrobot/inputmask/model/CaretString;)Lcom/redmadrobot/inputmask/helper/CaretStringIterator;", "GetMakeIterator_Lcom_redmadrobot_inputmask_model_CaretString_Handler")]
		public virtual global::InputMask.Helper.CaretStringIterator MakeIterator (global::InputMask.Model.CaretString text)
		{
			const string __id = "makeIterator.(Lcom/redmadrobot/inputmask/model/CaretString;)Lcom/redmadrobot/inputmask/helper/CaretStringIterator;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((text == null) ? IntPtr.Zero : ((global::Java.Lang.Object) text).Handle);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			var __ret = global::Java.Lang.Object.GetObject<global::InputMask.Helper.CaretStringIterator> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			GC.KeepAlive (text);
			return __ret;
		}

		/// <summary>
		/// Returns the Java placeholder string converted to a managed string; a null from Java
		/// yields null.
		/// </summary>
		[global::Android.Runtime.Register ("placeholder", "()Ljava/lang/String;", "")]
		public string Placeholder ()
		{
			const string __id = "placeholder.()Ljava/lang/String;";
			
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Like the acceptable lengths, the total lengths come straight from Java int getters with
		/// no caching on this side.
		/// </summary>
		[global::Android.Runtime.Register ("totalTextLength", "()I", "")]
		public int TotalTextLength ()
		{
			const string __id = "totalTextLength.()I";
			
			return _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
		}

		[global::Android.Runtime.Register ("totalValueLength", "()I", "")]
		public int TotalValueLength ()
		{
			const string __id = "totalValueLength.()I";
			
			return _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
		}

		/// <summary>
		/// Peer for the nested Java Mask$Factory. It has only the handle constructor, so managed
		/// code cannot create one and can only wrap an instance obtained from Java.
		/// </summary>
		[global::Android.Runtime.Register ("com/redmadrobot/inputmask/helper/Mask$Factory", DoNotGenerateAcw = true)]
		public sealed class Factory : global::Java.Lang.Object {
			internal static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/redmadrobot/inputmask/helper/Mask$Factory", typeof (Mask.Factory));

			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			internal Factory (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}


			/// <summary>
			/// Passes format and the notation list to the Java getOrCreate method and returns the
			/// Mask peer. If a wrapper for that Java object already exists, GetObject returns it
			/// rather than a new one.
			/// </summary>
			[global::Android.Runtime.Register ("getOrCreate", "(Ljava/lang/String;Ljava/util/List;)Lcom/redmadrobot/inputmask/helper/Mask;", "")]
			public global::InputMask.Helper.Mask GetOrCreate (string format, global::System.Collections.Generic.IList<global::InputMask.Model.Notation> customNotations)
			{
				const string __id = "getOrCreate.(Ljava/lang/String;Ljava/util/List;)Lcom/redmadrobot/inputmask/helper/Mask;";
				IntPtr native_format = JNIEnv.NewString (format);
				IntPtr native_customNotations = global::Android.Runtime.JavaList<global::InputMask.Model.Notation>.ToLocalJniHandle (customNotations);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [2];
					__args [0] = new JniArgumentValue (native_format);
					__args [1] = new JniArgumentValue (native_customNotations);
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::InputMask.Helper.Mask> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_format);
					JNIEnv.DeleteLocalRef (native_customNotations);
					GC.KeepAlive (customNotations);
				}
			}

			/// <summary>
			/// Handles arguments the same way as GetOrCreate, but returns the Java boolean
			/// directly, with no object to wrap.
			/// </summary>
			[global::Android.Runtime.Register ("isValid", "(Ljava/lang/String;Ljava/util/List;)Z", "")]
			public bool IsValid (string format, global::System.Collections.Generic.IList<global::InputMask.Model.Notation> customNotations)
			{
				const string __id = "isValid.(Ljava/lang/String;Ljava/util/List;)Z";
				IntPtr native_format = JNIEnv.NewString (format);
				IntPtr native_customNotations = global::Android.Runtime.JavaList<global::InputMask.Model.Notation>.ToLocalJniHandle (customNotations);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [2];
					__args [0] = new JniArgumentValue (native_format);
					__args [1] = new JniArgumentValue (native_customNotations);
					// No result reference is created for a primitive return, so only the two
					// argument references need deleting.
					var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, __args);
					return __rm;
				} finally {
					JNIEnv.DeleteLocalRef (native_format);
					JNIEnv.DeleteLocalRef (native_customNotations);
					GC.KeepAlive (customNotations);
				}
			}

		}

		/// <summary>
		/// Peer for the nested Java Mask$Result. Its componentN and copy signatures follow the
		/// constructor parameters in order: CaretString, String, int, boolean.
		/// </summary>
		[global::Android.Runtime.Register ("com/redmadrobot/inputmask/helper/Mask$Result", DoNotGenerateAcw = true)]
		public sealed class Result : global::Java.Lang.Object {
			internal static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/redmadrobot/inputmask/helper/Mask$Result", typeof (Mask.Result));

			internal new static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			internal Result (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// Builds a Java Result from managed values. Only extractedValue needs a new local
			/// reference; formattedText lends its existing Handle, and affinity and complete are
			/// passed by value.
			/// </summary>
			[global::Android.Runtime.Register (".ctor", "(Lcom/redmadrobot/inputmask/model/CaretString;Ljava/lang/String;IZ)V", "")]
			public Result (global::InputMask.Model.CaretString formattedText, string extractedValue, int affinity, bool complete) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				IntPtr native_extractedValue = JNIEnv.NewString (extractedValue);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [4];
					// A null formattedText becomes a Java null argument.
					__args [0] = new JniArgumentValue ((formattedText == null) ? IntPtr.Zero : ((global::Java.Lang.Object) formattedText).Handle);
					__args [1] = new JniArgumentValue (native_extractedValue);
					__args [2] = new JniArgumentValue (affinity);
					__args [3] = new JniArgumentValue (complete);
					var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/redmadrobot/inputmask/model/CaretString;Ljava/lang/String;IZ)V", GetType (), __args);
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance ("(Lcom/redmadrobot/inputmask/model/CaretString;Ljava/lang/String;IZ)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_extractedValue);
					// Keeps formattedText alive until the Java constructor no longer uses its
					// borrowed handle.
					GC.KeepAlive (formattedText);
				}
			}


			/// <summary>
			/// Affinity, Complete, ExtractedValue and FormattedText each call their Java getter on
			/// every read, so each read crosses JNI again.
			/// </summary>
			public int Affinity {
				[global::Android.Runtime.Register ("getAffinity", "()I", "")]
				get {
					const string __id = "getAffinity.()I";
					
					return _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
				}
			}

			public bool Complete {
				[global::Android.Runtime.Register ("getComplete", "()Z", "")]
				get {
					const string __id = "getComplete.()Z";
					
					return _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
				}
			}

			public string ExtractedValue {
				[global::Android.Runtime.Register ("getExtractedValue", "()Ljava/lang/String;", "")]
				get {
					const string __id = "getExtractedValue.()Ljava/lang/String;";
					
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			public global::InputMask.Model.CaretString FormattedText {
				[global::Android.Runtime.Register ("getFormattedText", "()Lcom/redmadrobot/inputmask/model/CaretString;", "")]
				get {
					const string __id = "getFormattedText.()Lcom/redmadrobot/inputmask/model/CaretString;";
					
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::InputMask.Model.CaretString> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Component1 to Component4 return types that match the constructor parameters in
			/// order: CaretString, String, int, boolean.
			/// </summary>
			[global::Android.Runtime.Register ("component1", "()Lcom/redmadrobot/inputmask/model/CaretString;", "")]
			public global::InputMask.Model.CaretString Component1 ()
			{
				const string __id = "component1.()Lcom/redmadrobot/inputmask/model/CaretString;";
				
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::InputMask.Model.CaretString> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			[global::Android.Runtime.Register ("component2", "()Ljava/lang/String;", "")]
			public string Component2 ()
			{
				const string __id = "component2.()Ljava/lang/String;";
				
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			[global::Android.Runtime.Register ("component3", "()I", "")]
			public int Component3 ()
			{
				const string __id = "component3.()I";
				
				return _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
			}

			[global::Android.Runtime.Register ("component4", "()Z", "")]
			public bool Component4 ()
			{
				const string __id = "component4.()Z";
				
				return _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
			}

			/// <summary>
			/// Asks Java for a Result built from the four given values. References are handled as
			/// in the constructor: one string reference is freed, and formattedText is kept alive.
			/// </summary>
			[global::Android.Runtime.Register ("copy", "(Lcom/redmadrobot/inputmask/model/CaretString;Ljava/lang/String;IZ)Lcom/redmadrobot/inputmask/helper/Mask$Result;", "")]
			public global::InputMask.Helper.Mask.Result Copy (global::InputMask.Model.CaretString formattedText, string extractedValue, int affinity, bool complete)
			{
				const string __id = "copy.(Lcom/redmadrobot/inputmask/model/CaretString;Ljava/lang/String;IZ)Lcom/redmadrobot/inputmask/helper/Mask$Result;";
				IntPtr native_extractedValue = JNIEnv.NewString (extractedValue);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [4];
					__args [0] = new JniArgumentValue ((formattedText == null) ? IntPtr.Zero : ((global::Java.Lang.Object) formattedText).Handle);
					__args [1] = new JniArgumentValue (native_extractedValue);
					__args [2] = new JniArgumentValue (affinity);
					__args [3] = new JniArgumentValue (complete);
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::InputMask.Helper.Mask.Result> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_extractedValue);
					GC.KeepAlive (formattedText);
				}
			}

			/// <summary>
			/// Wraps the Result returned by the Java reversed method; no arguments are marshaled.
			/// </summary>
			[global::Android.Runtime.Register ("reversed", "()Lcom/redmadrobot/inputmask/helper/Mask$Result;", "")]
			public global::InputMask.Helper.Mask.Result Reversed ()
			{
				const string __id = "reversed.()Lcom/redmadrobot/inputmask/helper/Mask$Result;";
				
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::InputMask.Helper.Mask.Result> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

		}
	}

	/// <summary>
	/// Peer for the Java RTLCaretStringIterator, derived from the CaretStringIterator peer; apart
	/// from its constructors and peer plumbing, it inherits every member from that base.
	/// </summary>
	[Register ("com/redmadrobot/inputmask/helper/RTLCaretStringIterator", DoNotGenerateAcw = true)]
	public sealed class RTLCaretStringIterator : global::InputMask.Helper.CaretStringIterator
	{
		/// <summary>
		/// Declared new to hide the base iterator's table, so construction and JniPeerMembers
		/// resolve against this Java class rather than the base one.
		/// </summary>
		internal static new readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/redmadrobot/inputmask/helper/RTLCaretStringIterator", typeof (RTLCaretStringIterator));

				internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		protected override IntPtr ThresholdClass {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		protected override global::System.Type ThresholdType {
			get {
				return _members.ManagedPeerType;
			}
		}

		internal RTLCaretStringIterator (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Builds the Java iterator over caretString. The caret string's handle is only borrowed,
		/// so nothing is deleted afterwards and GC.KeepAlive is enough.
		/// </summary>
		[Register (".ctor", "(Lcom/redmadrobot/inputmask/model/CaretString;)V", "")]
		public unsafe RTLCaretStringIterator (global::InputMask.Model.CaretString caretString) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((caretString == null) ? IntPtr.Zero : ((global::Java.Lang.Object) caretString).Handle);
			var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/redmadrobot/inputmask/model/CaretString;)V", GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(Lcom/redmadrobot/inputmask/model/CaretString;)V", this, __args);
			GC.KeepAlive (caretString);
		}

	}
}

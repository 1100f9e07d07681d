/*
 * Exposes a Java input-mask text listener to managed code through JNI. Each constructor, property
 * and method turns its arguments into JNI values, calls the matching Java member through the
 * shared _members table, deletes the local references it created, and keeps managed arguments
 * reachable until the call returns. The text and focus callbacks and both SetText overloads are
 * virtual, so a managed subclass can override them and receive them back from Java through the n_
 * methods. Value changes reach managed code through an IValueListener or the Value event, which
 * wraps handlers in an IValueListenerImplementor. When Java yields no object,
 * CompanionObject.InstallOn and Placeholder fall back to the keptMask field.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;
using Java.Interop;

namespace InputMask
{
	/// <summary>
	/// The attribute maps this type to the existing Java class, and DoNotGenerateAcw tells the
	/// build not to emit a Java wrapper for it, so the Java implementation of every bound member
	/// must already exist at run time.
	/// </summary>
	[Register("com/redmadrobot/inputmask/MaskedTextChangedListener", DoNotGenerateAcw = true)]
	public class MaskedTextChangedListener : Java.Lang.Object, ITextWatcher, INoCopySpan, View.IOnFocusChangeListener
	{
		/// <summary>
		/// These six statics cache one marshalling delegate per overridable Java method. Each is
		/// filled on first use by its Get...Handler method and then reused for every instance and
		/// subclass.
		/// </summary>
		static Delegate cb_afterTextChanged_Landroid_text_Editable_;
		static Delegate cb_beforeTextChanged_Ljava_lang_CharSequence_III;
		static Delegate cb_onFocusChange_Landroid_view_View_Z;
		static Delegate cb_onTextChanged_Ljava_lang_CharSequence_III;
		static Delegate cb_setText_Ljava_lang_String_Landroid_widget_EditText_Ljava_lang_Boolean_;
		static Delegate cb_setText_Ljava_lang_String_Ljava_lang_Boolean_;
		/// <summary>
		/// This holds the IValueListenerImplementor behind the Value event. It is weak, so the
		/// event wiring alone does not keep the implementor alive, and EventHelper reads and
		/// updates it through a ref on each add and remove.
		/// </summary>
		WeakReference weak_implementor___SetValueListener;

		/// <summary>
		/// Every JNI call in this class goes through this table. It resolves method and field IDs
		/// from the Java class name plus "name.signature" strings, so a typo in one of those
		/// strings only fails when that member is first called.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers("com/redmadrobot/inputmask/MaskedTextChangedListener", typeof(MaskedTextChangedListener));

		[Register("Companion")]
		public static CompanionObject Companion
		{
			get
			{
				// The key is the static field name, a dot, and the field's JNI type. The field is
				// read on every access and nothing is cached in this class.
				const string id = "Companion.Lcom/redmadrobot/inputmask/MaskedTextChangedListener$Companion;";
				var value = _members.StaticFields.GetObjectValue(id);
				// TransferLocalRef hands the local reference from the field read to the wrapper,
				// so it is not deleted separately here.
				// With no Java library behind it (the host's stand-in), a companion with no Java side.
				return Java.Lang.Object.GetObject<CompanionObject>(value.Handle, JniHandleOwnership.TransferLocalRef) ?? new CompanionObject(IntPtr.Zero, JniHandleOwnership.DoNotTransfer);
			}
		}

		/// <summary>The stand-in mask installed when no Java listener exists (stubs/InputMask).</summary>
		InputMaskStandIn.MaskedField keptMask;

		/// <summary>
		/// This returns the JNI class reference held by _members for the bound Java class. It is
		/// the same value ThresholdClass returns.
		/// </summary>
		internal static IntPtr class_ref
		{
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override JniPeerMembers JniPeerMembers
		{
			get { return _members; }
		}

		/// <summary>
		/// The binding runtime uses ThresholdClass together with ThresholdType to tell calls on
		/// this exact class from calls on a managed subclass. Both come from _members, so they
		/// always describe the bound Java class.
		/// </summary>
		protected override IntPtr ThresholdClass
		{
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override Type ThresholdType
		{
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// This wraps an existing Java reference, and the runtime uses it when Java hands back an
		/// instance. InstallOn also calls it with IntPtr.Zero, which yields an object with no Java
		/// peer, so its JNI-backed members have nothing to call into.
		/// </summary>
		protected MaskedTextChangedListener(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		/// <summary>
		/// All constructors follow one pattern: build a JNI argument array in the exact order of
		/// the descriptor string, let _members create the Java object, adopt its handle, run the
		/// Java constructor, then clean up in finally.
		/// </summary>
		[Register(".ctor", "(Ljava/lang/String;Landroid/widget/EditText;)V", "")]
		public unsafe MaskedTextChangedListener(string format, EditText @field) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string id = "(Ljava/lang/String;Landroid/widget/EditText;)V";
			// A non-zero Handle means the base constructor already attached a Java object, for
			// example when Java created the instance and the runtime is building its managed peer.
			// Creating a second Java object here would orphan the first, so the constructor
			// returns at once.
			if (Handle != IntPtr.Zero)
				return;

			IntPtr native_format = JNIEnv.NewString(format);
			try
			{
				// stackalloc puts the argument array on the stack, and its length must equal the
				// parameter count in the descriptor (two here). It is freed when the constructor
				// returns, so nothing may keep a pointer to it.
				JniArgumentValue* args = stackalloc JniArgumentValue[2];
				args[0] = new JniArgumentValue(native_format);
				// A null field is sent as a zero handle, which Java receives as null. Only the
				// handle crosses JNI, not the managed object.
				args[1] = new JniArgumentValue(@field == null ? IntPtr.Zero : @field.Handle);
				// GetType() is passed rather than the declared type, so a managed subclass is
				// created as its own Java class instead of the bound base class.
				var created = _members.InstanceMethods.StartCreateInstance(id, GetType(), args);
				// SetHandle must run before FinishCreateInstance, because finishing the
				// construction dispatches on this object's Handle. TransferLocalRef lets the
				// wrapper take over the local reference returned by StartCreateInstance.
				SetHandle(created.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance(id, this, args);
			}
			finally
			{
				// The Java string made from format is only a local reference, so it is deleted
				// whether creation succeeds or throws. GC.KeepAlive keeps the EditText wrapper
				// reachable until the JNI call has used its handle.
				JNIEnv.DeleteLocalRef(native_format);
				GC.KeepAlive(@field);
			}
		}

		/// <summary>
		/// This overload adds an optional text watcher and value listener. Each non-null argument
		/// is cast to Java.Lang.Object to get its handle, so an implementation that is not a
		/// Java.Lang.Object throws InvalidCastException before any Java object is created.
		/// </summary>
		[Register(".ctor", "(Ljava/lang/String;Landroid/widget/EditText;Landroid/text/TextWatcher;Lcom/redmadrobot/inputmask/MaskedTextChangedListener$ValueListener;)V", "")]
		public unsafe MaskedTextChangedListener(string format, EditText @field, ITextWatcher listener, IValueListener valueListener) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string id = "(Ljava/lang/String;Landroid/widget/EditText;Landroid/text/TextWatcher;Lcom/redmadrobot/inputmask/MaskedTextChangedListener$ValueListener;)V";
			if (Handle != IntPtr.Zero)
				return;

			IntPtr native_format = JNIEnv.NewString(format);
			try
			{
				JniArgumentValue* args = stackalloc JniArgumentValue[4];
				args[0] = new JniArgumentValue(native_format);
				args[1] = new JniArgumentValue(@field == null ? IntPtr.Zero : @field.Handle);
				// A null listener is sent as a zero handle. The cast is only reached for non-null
				// values.
				args[2] = new JniArgumentValue(listener == null ? IntPtr.Zero : ((Java.Lang.Object)listener).Handle);
				args[3] = new JniArgumentValue(valueListener == null ? IntPtr.Zero : ((Java.Lang.Object)valueListener).Handle);
				var created = _members.InstanceMethods.StartCreateInstance(id, GetType(), args);
				SetHandle(created.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance(id, this, args);
			}
			finally
			{
				JNIEnv.DeleteLocalRef(native_format);
				GC.KeepAlive(@field);
				GC.KeepAlive(listener);
				GC.KeepAlive(valueListener);
			}
		}

		/// <summary>
		/// This overload is the same as the two-argument form with a value listener appended as the
		/// third JNI argument. Because the descriptor fixes the order, the field must stay before
		/// the listener.
		/// </summary>
		[Register(".ctor", "(Ljava/lang/String;Landroid/widget/EditText;Lcom/redmadrobot/inputmask/MaskedTextChangedListener$ValueListener;)V", "")]
		public unsafe MaskedTextChangedListener(string format, EditText @field, IValueListener valueListener) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string id = "(Ljava/lang/String;Landroid/widget/EditText;Lcom/redmadrobot/inputmask/MaskedTextChangedListener$ValueListener;)V";
			if (Handle != IntPtr.Zero)
				return;

			IntPtr native_format = JNIEnv.NewString(format);
			try
			{
				JniArgumentValue* args = stackalloc JniArgumentValue[3];
				args[0] = new JniArgumentValue(native_format);
				args[1] = new JniArgumentValue(@field == null ? IntPtr.Zero : @field.Handle);
				args[2] = new JniArgumentValue(valueListener == null ? IntPtr.Zero : ((Java.Lang.Object)valueListener).Handle);
				var created = _members.InstanceMethods.StartCreateInstance(id, GetType(), args);
				SetHandle(created.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance(id, this, args);
			}
			finally
			{
				JNIEnv.DeleteLocalRef(native_format);
				GC.KeepAlive(@field);
				GC.KeepAlive(valueListener);
			}
		}

		/// <summary>
		/// The bool autocomplete becomes a JNI boolean and sits second, matching the Z in the
		/// descriptor. Swapping it with the EditText argument would pass a primitive where Java
		/// expects an object.
		/// </summary>
		[Register(".ctor", "(Ljava/lang/String;ZLandroid/widget/EditText;Landroid/text/TextWatcher;Lcom/redmadrobot/inputmask/MaskedTextChangedListener$ValueListener;)V", "")]
		public unsafe MaskedTextChangedListener(string format, bool autocomplete, EditText @field, ITextWatcher listener, IValueListener valueListener) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string id = "(Ljava/lang/String;ZLandroid/widget/EditText;Landroid/text/TextWatcher;Lcom/redmadrobot/inputmask/MaskedTextChangedListener$ValueListener;)V";
			if (Handle != IntPtr.Zero)
				return;

			IntPtr native_format = JNIEnv.NewString(format);
			try
			{
				JniArgumentValue* args = stackalloc JniArgumentValue[5];
				args[0] = new JniArgumentValue(native_format);
				args[1] = new JniArgumentValue(autocomplete);
				args[2] = new JniArgumentValue(@field == null ? IntPtr.Zero : @field.Handle);
				args[3] = new JniArgumentValue(listener == null ? IntPtr.Zero : ((Java.Lang.Object)listener).Handle);
				args[4] = new JniArgumentValue(valueListener == null ? IntPtr.Zero : ((Java.Lang.Object)valueListener).Handle);
				var created = _members.InstanceMethods.StartCreateInstance(id, GetType(), args);
				SetHandle(created.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance(id, this, args);
			}
			finally
			{
				JNIEnv.DeleteLocalRef(native_format);
				GC.KeepAlive(@field);
				GC.KeepAlive(listener);
				GC.KeepAlive(valueListener);
			}
		}

		/// <summary>
		/// The affine format list is copied into a new local java.util.List reference before the
		/// try block. Both local references are deleted in finally, and the managed list is kept
		/// alive until the call ends.
		/// </summary>
		[Register(".ctor", "(Ljava/lang/String;Ljava/util/List;Landroid/widget/EditText;)V", "")]
		public unsafe MaskedTextChangedListener(string primaryFormat, IList<string> affineFormats, EditText @field) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string id = "(Ljava/lang/String;Ljava/util/List;Landroid/widget/EditText;)V";
			if (Handle != IntPtr.Zero)
				return;

			IntPtr native_primaryFormat = JNIEnv.NewString(primaryFormat);
			// ToLocalJniHandle creates the Java list from the managed list's current contents.
			// Changes to affineFormats after this call do not reach Java.
			IntPtr native_affineFormats = JavaList<string>.ToLocalJniHandle(affineFormats);
			try
			{
				JniArgumentValue* args = stackalloc JniArgumentValue[3];
				args[0] = new JniArgumentValue(native_primaryFormat);
				args[1] = new JniArgumentValue(native_affineFormats);
				args[2] = new JniArgumentValue(@field == null ? IntPtr.Zero : @field.Handle);
				var created = _members.InstanceMethods.StartCreateInstance(id, GetType(), args);
				SetHandle(created.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance(id, this, args);
			}
			finally
			{
				JNIEnv.DeleteLocalRef(native_primaryFormat);
				JNIEnv.DeleteLocalRef(native_affineFormats);
				GC.KeepAlive(affineFormats);
				GC.KeepAlive(@field);
			}
		}

		/// <summary>
		/// This overload combines the primary and affine formats with an optional watcher and value
		/// listener, five arguments in the descriptor's order: string, list, field, watcher, value
		/// listener.
		/// </summary>
		[Register(".ctor", "(Ljava/lang/String;Ljava/util/List;Landroid/widget/EditText;Landroid/text/TextWatcher;Lcom/redmadrobot/inputmask/MaskedTextChangedListener$ValueListener;)V", "")]
		public unsafe MaskedTextChangedListener(string primaryFormat, IList<string> affineFormats, EditText @field, ITextWatcher listener, IValueListener valueListener) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string id = "(Ljava/lang/String;Ljava/util/List;Landroid/widget/EditText;Landroid/text/TextWatcher;Lcom/redmadrobot/inputmask/MaskedTextChangedListener$ValueListener;)V";
			if (Handle != IntPtr.Zero)
				return;

			IntPtr native_primaryFormat = JNIEnv.NewString(primaryFormat);
			IntPtr native_affineFormats = JavaList<string>.ToLocalJniHandle(affineFormats);
			try
			{
				JniArgumentValue* args = stackalloc JniArgumentValue[5];
				args[0] = new JniArgumentValue(native_primaryFormat);
				args[1] = new JniArgumentValue(native_affineFormats);
				args[2] = new JniArgumentValue(@field == null ? IntPtr.Zero : @field.Handle);
				args[3] = new JniArgumentValue(listener == null ? IntPtr.Zero : ((Java.Lang.Object)listener).Handle);
				args[4] = new JniArgumentValue(valueListener == null ? IntPtr.Zero : ((Java.Lang.Object)valueListener).Handle);
				var created = _members.InstanceMethods.StartCreateInstance(id, GetType(), args);
				SetHandle(created.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance(id, this, args);
			}
			finally
			{
				JNIEnv.DeleteLocalRef(native_primaryFormat);
				JNIEnv.DeleteLocalRef(native_affineFormats);
				GC.KeepAlive(affineFormats);
				GC.KeepAlive(@field);
				GC.KeepAlive(listener);
				GC.KeepAlive(valueListener);
			}
		}

		/// <summary>
		/// This overload is the same as the one above without the TextWatcher. The value listener
		/// moves to index 3 and the array shrinks to four entries.
		/// </summary>
		[Register(".ctor", "(Ljava/lang/String;Ljava/util/List;Landroid/widget/EditText;Lcom/redmadrobot/inputmask/MaskedTextChangedListener$ValueListener;)V", "")]
		public unsafe MaskedTextChangedListener(string primaryFormat, IList<string> affineFormats, EditText @field, IValueListener valueListener) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string id = "(Ljava/lang/String;Ljava/util/List;Landroid/widget/EditText;Lcom/redmadrobot/inputmask/MaskedTextChangedListener$ValueListener;)V";
			if (Handle != IntPtr.Zero)
				return;

			IntPtr native_primaryFormat = JNIEnv.NewString(primaryFormat);
			IntPtr native_affineFormats = JavaList<string>.ToLocalJniHandle(affineFormats);
			try
			{
				JniArgumentValue* args = stackalloc JniArgumentValue[4];
				args[0] = new JniArgumentValue(native_primaryFormat);
				args[1] = new JniArgumentValue(native_affineFormats);
				args[2] = new JniArgumentValue(@field == null ? IntPtr.Zero : @field.Handle);
				args[3] = new JniArgumentValue(valueListener == null ? IntPtr.Zero : ((Java.Lang.Object)valueListener).Handle);
				var created = _members.InstanceMethods.StartCreateInstance(id, GetType(), args);
				SetHandle(created.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance(id, this, args);
			}
			finally
			{
				JNIEnv.DeleteLocalRef(native_primaryFormat);
				JNIEnv.DeleteLocalRef(native_affineFormats);
				GC.KeepAlive(affineFormats);
				GC.KeepAlive(@field);
				GC.KeepAlive(valueListener);
			}
		}

		/// <summary>
		/// The autocomplete flag sits between the list and the EditText here, at index 2. That is a
		/// different position from the single-format overload, so each array must be checked
		/// against its own descriptor.
		/// </summary>
		[Register(".ctor", "(Ljava/lang/String;Ljava/util/List;ZLandroid/widget/EditText;Landroid/text/TextWatcher;Lcom/redmadrobot/inputmask/MaskedTextChangedListener$ValueListener;)V", "")]
		public unsafe MaskedTextChangedListener(string primaryFormat, IList<string> affineFormats, bool autocomplete, EditText @field, ITextWatcher listener, IValueListener valueListener) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string id = "(Ljava/lang/String;Ljava/util/List;ZLandroid/widget/EditText;Landroid/text/TextWatcher;Lcom/redmadrobot/inputmask/MaskedTextChangedListener$ValueListener;)V";
			if (Handle != IntPtr.Zero)
				return;

			IntPtr native_primaryFormat = JNIEnv.NewString(primaryFormat);
			IntPtr native_affineFormats = JavaList<string>.ToLocalJniHandle(affineFormats);
			try
			{
				JniArgumentValue* args = stackalloc JniArgumentValue[6];
				args[0] = new JniArgumentValue(native_primaryFormat);
				args[1] = new JniArgumentValue(native_affineFormats);
				args[2] = new JniArgumentValue(autocomplete);
				args[3] = new JniArgumentValue(@field == null ? IntPtr.Zero : @field.Handle);
				args[4] = new JniArgumentValue(listener == null ? IntPtr.Zero : ((Java.Lang.Object)listener).Handle);
				args[5] = new JniArgumentValue(valueListener == null ? IntPtr.Zero : ((Java.Lang.Object)valueListener).Handle);
				var created = _members.InstanceMethods.StartCreateInstance(id, GetType(), args);
				SetHandle(created.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance(id, this, args);
			}
			finally
			{
				JNIEnv.DeleteLocalRef(native_primaryFormat);
				JNIEnv.DeleteLocalRef(native_affineFormats);
				GC.KeepAlive(affineFormats);
				GC.KeepAlive(@field);
				GC.KeepAlive(listener);
				GC.KeepAlive(valueListener);
			}
		}

		/// <summary>
		/// An AffinityCalculationStrategy is a bound Java object and is passed by handle, or as
		/// zero when null. It is kept alive with the other object arguments until the constructor
		/// finishes.
		/// </summary>
		[Register(".ctor", "(Ljava/lang/String;Ljava/util/List;Lcom/redmadrobot/inputmask/helper/AffinityCalculationStrategy;ZLandroid/widget/EditText;Landroid/text/TextWatcher;Lcom/redmadrobot/inputmask/MaskedTextChangedListener$ValueListener;)V", "")]
		public unsafe MaskedTextChangedListener(string primaryFormat, IList<string> affineFormats, global::InputMask.Helper.AffinityCalculationStrategy affinityCalculationStrategy, bool autocomplete, EditText @field, ITextWatcher listener, IValueListener valueListener) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string id = "(Ljava/lang/String;Ljava/util/List;Lcom/redmadrobot/inputmask/helper/AffinityCalculationStrategy;ZLandroid/widget/EditText;Landroid/text/TextWatcher;Lcom/redmadrobot/inputmask/MaskedTextChangedListener$ValueListener;)V";
			if (Handle != IntPtr.Zero)
				return;

			IntPtr native_primaryFormat = JNIEnv.NewString(primaryFormat);
			IntPtr native_affineFormats = JavaList<string>.ToLocalJniHandle(affineFormats);
			try
			{
				JniArgumentValue* args = stackalloc JniArgumentValue[7];
				args[0] = new JniArgumentValue(native_primaryFormat);
				args[1] = new JniArgumentValue(native_affineFormats);
				args[2] = new JniArgumentValue(affinityCalculationStrategy == null ? IntPtr.Zero : affinityCalculationStrategy.Handle);
				args[3] = new JniArgumentValue(autocomplete);
				args[4] = new JniArgumentValue(@field == null ? IntPtr.Zero : @field.Handle);
				args[5] = new JniArgumentValue(listener == null ? IntPtr.Zero : ((Java.Lang.Object)listener).Handle);
				args[6] = new JniArgumentValue(valueListener == null ? IntPtr.Zero : ((Java.Lang.Object)valueListener).Handle);
				var created = _members.InstanceMethods.StartCreateInstance(id, GetType(), args);
				SetHandle(created.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance(id, this, args);
			}
			finally
			{
				JNIEnv.DeleteLocalRef(native_primaryFormat);
				JNIEnv.DeleteLocalRef(native_affineFormats);
				GC.KeepAlive(affineFormats);
				GC.KeepAlive(affinityCalculationStrategy);
				GC.KeepAlive(@field);
				GC.KeepAlive(listener);
				GC.KeepAlive(valueListener);
			}
		}

		/// <summary>
		/// This is the fullest overload, with ten JNI arguments: two lists, a strategy, two flags,
		/// the field, two listeners and a trailing rightToLeft flag. Three local references are
		/// created before the try block and all three are deleted in finally.
		/// </summary>
		[Register(".ctor", "(Ljava/lang/String;Ljava/util/List;Ljava/util/List;Lcom/redmadrobot/inputmask/helper/AffinityCalculationStrategy;ZZLandroid/widget/EditText;Landroid/text/TextWatcher;Lcom/redmadrobot/inputmask/MaskedTextChangedListener$ValueListener;Z)V", "")]
		public unsafe MaskedTextChangedListener(string primaryFormat, IList<string> affineFormats, IList<global::InputMask.Model.Notation> customNotations, global::InputMask.Helper.AffinityCalculationStrategy affinityCalculationStrategy, bool autocomplete, bool autoskip, EditText @field, ITextWatcher listener, IValueListener valueListener, bool rightToLeft) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string id = "(Ljava/lang/String;Ljava/util/List;Ljava/util/List;Lcom/redmadrobot/inputmask/helper/AffinityCalculationStrategy;ZZLandroid/widget/EditText;Landroid/text/TextWatcher;Lcom/redmadrobot/inputmask/MaskedTextChangedListener$ValueListener;Z)V";
			if (Handle != IntPtr.Zero)
				return;

			IntPtr native_primaryFormat = JNIEnv.NewString(primaryFormat);
			IntPtr native_affineFormats = JavaList<string>.ToLocalJniHandle(affineFormats);
			IntPtr native_customNotations = JavaList<global::InputMask.Model.Notation>.ToLocalJniHandle(customNotations);
			try
			{
				JniArgumentValue* args = stackalloc JniArgumentValue[10];
				args[0] = new JniArgumentValue(native_primaryFormat);
				args[1] = new JniArgumentValue(native_affineFormats);
				args[2] = new JniArgumentValue(native_customNotations);
				args[3] = new JniArgumentValue(affinityCalculationStrategy == null ? IntPtr.Zero : affinityCalculationStrategy.Handle);
				args[4] = new JniArgumentValue(autocomplete);
				args[5] = new JniArgumentValue(autoskip);
				args[6] = new JniArgumentValue(@field == null ? IntPtr.Zero : @field.Handle);
				args[7] = new JniArgumentValue(listener == null ? IntPtr.Zero : ((Java.Lang.Object)listener).Handle);
				args[8] = new JniArgumentValue(valueListener == null ? IntPtr.Zero : ((Java.Lang.Object)valueListener).Handle);
				// rightToLeft is the last Z in the descriptor, so it must stay at index 9 even
				// though the other two flags come earlier.
				args[9] = new JniArgumentValue(rightToLeft);
				var created = _members.InstanceMethods.StartCreateInstance(id, GetType(), args);
				SetHandle(created.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance(id, this, args);
			}
			finally
			{
				JNIEnv.DeleteLocalRef(native_primaryFormat);
				JNIEnv.DeleteLocalRef(native_affineFormats);
				JNIEnv.DeleteLocalRef(native_customNotations);
				GC.KeepAlive(affineFormats);
				GC.KeepAlive(customNotations);
				GC.KeepAlive(affinityCalculationStrategy);
				GC.KeepAlive(@field);
				GC.KeepAlive(listener);
				GC.KeepAlive(valueListener);
			}
		}

		/// <summary>
		/// The getter wraps the Java list returned by getAffineFormats, and TransferLocalRef hands
		/// the local reference to that wrapper. The setter builds a fresh Java list on every
		/// assignment.
		/// </summary>
		public unsafe IList<string> AffineFormats
		{
			[Register("getAffineFormats", "()Ljava/util/List;", "")]
			get
			{
				// The call is non-virtual, so it always runs the bound Java class's getter even on
				// a managed subclass. The same holds for every property accessor and length method
				// here.
				var result = _members.InstanceMethods.InvokeNonvirtualObjectMethod("getAffineFormats.()Ljava/util/List;", this, null);
				return JavaList<string>.FromJniHandle(result.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register("setAffineFormats", "(Ljava/util/List;)V", "")]
			set
			{
				// The setter copies value into a new local Java list. The finally block deletes it
				// even if the Java setter throws.
				IntPtr native_value = JavaList<string>.ToLocalJniHandle(value);
				try
				{
					JniArgumentValue* args = stackalloc JniArgumentValue[1];
					args[0] = new JniArgumentValue(native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod("setAffineFormats.(Ljava/util/List;)V", this, args);
				}
				finally
				{
					JNIEnv.DeleteLocalRef(native_value);
					GC.KeepAlive(value);
				}
			}
		}

		/// <summary>
		/// The strategy getter returns the managed wrapper for whatever Java object is stored. A
		/// null setter value is passed as a zero handle.
		/// </summary>
		public unsafe global::InputMask.Helper.AffinityCalculationStrategy AffinityCalculationStrategy
		{
			[Register("getAffinityCalculationStrategy", "()Lcom/redmadrobot/inputmask/helper/AffinityCalculationStrategy;", "")]
			get
			{
				var result = _members.InstanceMethods.InvokeNonvirtualObjectMethod("getAffinityCalculationStrategy.()Lcom/redmadrobot/inputmask/helper/AffinityCalculationStrategy;", this, null);
				return Java.Lang.Object.GetObject<global::InputMask.Helper.AffinityCalculationStrategy>(result.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register("setAffinityCalculationStrategy", "(Lcom/redmadrobot/inputmask/helper/AffinityCalculationStrategy;)V", "")]
			set
			{
				JniArgumentValue* args = stackalloc JniArgumentValue[1];
				args[0] = new JniArgumentValue(value == null ? IntPtr.Zero : value.Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod("setAffinityCalculationStrategy.(Lcom/redmadrobot/inputmask/helper/AffinityCalculationStrategy;)V", this, args);
				GC.KeepAlive(value);
			}
		}

		/// <summary>
		/// Autocomplete and Autoskip read and write Java boolean fields directly, with no managed
		/// copy kept, so every access costs one JNI call.
		/// </summary>
		public unsafe bool Autocomplete
		{
			[Register("getAutocomplete", "()Z", "")]
			get
			{
				return _members.InstanceMethods.InvokeNonvirtualBooleanMethod("getAutocomplete.()Z", this, null);
			}
			[Register("setAutocomplete", "(Z)V", "")]
			set
			{
				JniArgumentValue* args = stackalloc JniArgumentValue[1];
				args[0] = new JniArgumentValue(value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod("setAutocomplete.(Z)V", this, args);
			}
		}

		public unsafe bool Autoskip
		{
			[Register("getAutoskip", "()Z", "")]
			get
			{
				return _members.InstanceMethods.InvokeNonvirtualBooleanMethod("getAutoskip.()Z", this, null);
			}
			[Register("setAutoskip", "(Z)V", "")]
			set
			{
				JniArgumentValue* args = stackalloc JniArgumentValue[1];
				args[0] = new JniArgumentValue(value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod("setAutoskip.(Z)V", this, args);
			}
		}

		/// <summary>
		/// This works like AffineFormats but for Notation items. Each item is marshalled through
		/// its Java handle when the list is converted.
		/// </summary>
		public unsafe IList<global::InputMask.Model.Notation> CustomNotations
		{
			[Register("getCustomNotations", "()Ljava/util/List;", "")]
			get
			{
				var result = _members.InstanceMethods.InvokeNonvirtualObjectMethod("getCustomNotations.()Ljava/util/List;", this, null);
				return JavaList<global::InputMask.Model.Notation>.FromJniHandle(result.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register("setCustomNotations", "(Ljava/util/List;)V", "")]
			set
			{
				IntPtr native_value = JavaList<global::InputMask.Model.Notation>.ToLocalJniHandle(value);
				try
				{
					JniArgumentValue* args = stackalloc JniArgumentValue[1];
					args[0] = new JniArgumentValue(native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod("setCustomNotations.(Ljava/util/List;)V", this, args);
				}
				finally
				{
					JNIEnv.DeleteLocalRef(native_value);
					GC.KeepAlive(value);
				}
			}
		}

		/// <summary>
		/// The getter turns the Java TextWatcher into an ITextWatcher through GetObject, which
		/// reuses an existing managed peer when one exists. The setter casts non-null values to
		/// Java.Lang.Object for their handle.
		/// </summary>
		public unsafe ITextWatcher Listener
		{
			[Register("getListener", "()Landroid/text/TextWatcher;", "")]
			get
			{
				var result = _members.InstanceMethods.InvokeNonvirtualObjectMethod("getListener.()Landroid/text/TextWatcher;", this, null);
				return Java.Lang.Object.GetObject<ITextWatcher>(result.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register("setListener", "(Landroid/text/TextWatcher;)V", "")]
			set
			{
				JniArgumentValue* args = stackalloc JniArgumentValue[1];
				args[0] = new JniArgumentValue(value == null ? IntPtr.Zero : ((Java.Lang.Object)value).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod("setListener.(Landroid/text/TextWatcher;)V", this, args);
				GC.KeepAlive(value);
			}
		}

		/// <summary>
		/// The getter turns the returned Java string into a managed string and releases the local
		/// reference through TransferLocalRef. The setter creates and then deletes a temporary Java
		/// string.
		/// </summary>
		public unsafe string PrimaryFormat
		{
			[Register("getPrimaryFormat", "()Ljava/lang/String;", "")]
			get
			{
				var result = _members.InstanceMethods.InvokeNonvirtualObjectMethod("getPrimaryFormat.()Ljava/lang/String;", this, null);
				return JNIEnv.GetString(result.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register("setPrimaryFormat", "(Ljava/lang/String;)V", "")]
			set
			{
				IntPtr native_value = JNIEnv.NewString(value);
				try
				{
					JniArgumentValue* args = stackalloc JniArgumentValue[1];
					args[0] = new JniArgumentValue(native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod("setPrimaryFormat.(Ljava/lang/String;)V", this, args);
				}
				finally
				{
					JNIEnv.DeleteLocalRef(native_value);
				}
			}
		}

		/// <summary>
		/// RightToLeft is a plain boolean accessor that calls the Java getter and setter
		/// non-virtually.
		/// </summary>
		public unsafe bool RightToLeft
		{
			[Register("getRightToLeft", "()Z", "")]
			get
			{
				return _members.InstanceMethods.InvokeNonvirtualBooleanMethod("getRightToLeft.()Z", this, null);
			}
			[Register("setRightToLeft", "(Z)V", "")]
			set
			{
				JniArgumentValue* args = stackalloc JniArgumentValue[1];
				args[0] = new JniArgumentValue(value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod("setRightToLeft.(Z)V", this, args);
			}
		}

		/// <summary>
		/// This property is also what the Value event assigns when its first handler is added and
		/// clears when its last handler is removed. Setting it directly replaces any listener the
		/// event installed.
		/// </summary>
		public unsafe IValueListener ValueListener
		{
			[Register("getValueListener", "()Lcom/redmadrobot/inputmask/MaskedTextChangedListener$ValueListener;", "")]
			get
			{
				var result = _members.InstanceMethods.InvokeNonvirtualObjectMethod("getValueListener.()Lcom/redmadrobot/inputmask/MaskedTextChangedListener$ValueListener;", this, null);
				return Java.Lang.Object.GetObject<IValueListener>(result.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register("setValueListener", "(Lcom/redmadrobot/inputmask/MaskedTextChangedListener$ValueListener;)V", "")]
			set
			{
				JniArgumentValue* args = stackalloc JniArgumentValue[1];
				args[0] = new JniArgumentValue(value == null ? IntPtr.Zero : ((Java.Lang.Object)value).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod("setValueListener.(Lcom/redmadrobot/inputmask/MaskedTextChangedListener$ValueListener;)V", this, args);
				GC.KeepAlive(value);
			}
		}

		/// <summary>
		/// AcceptableTextLength and AcceptableValueLength return an int computed entirely on the
		/// Java side. Nothing here caches or checks the result.
		/// </summary>
		[Register("acceptableTextLength", "()I", "")]
		public unsafe int AcceptableTextLength()
		{
			return _members.InstanceMethods.InvokeNonvirtualInt32Method("acceptableTextLength.()I", this, null);
		}

		[Register("acceptableValueLength", "()I", "")]
		public unsafe int AcceptableValueLength()
		{
			return _members.InstanceMethods.InvokeNonvirtualInt32Method("acceptableValueLength.()I", this, null);
		}

		/// <summary>
		/// The Register attribute on AfterTextChanged names this method. The runtime calls it to
		/// get the delegate it registers as the Java native method for managed subclasses. Creation
		/// is lazy and unsynchronized, so two threads may each build a delegate, and the last one
		/// stored wins.
		/// </summary>
		static Delegate GetAfterTextChanged_Landroid_text_Editable_Handler()
		{
			if (cb_afterTextChanged_Landroid_text_Editable_ == null)
				cb_afterTextChanged_Landroid_text_Editable_ = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, IntPtr>(n_AfterTextChanged_Landroid_text_Editable_));
			return cb_afterTextChanged_Landroid_text_Editable_;
		}

		/// <summary>
		/// This is Java's entry point into managed code. It resolves the managed peer of the Java
		/// object and the editable, using DoNotTransfer because JNI still owns both references,
		/// then dispatches virtually, so a subclass override runs.
		/// </summary>
		static void n_AfterTextChanged_Landroid_text_Editable_(IntPtr jnienv, IntPtr native__this, IntPtr native_edit)
		{
			var self = Java.Lang.Object.GetObject<MaskedTextChangedListener>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var edit = Java.Lang.Object.GetObject<IEditable>(native_edit, JniHandleOwnership.DoNotTransfer);
			self.AfterTextChanged(edit);
		}

		/// <summary>
		/// This calls the Java method virtually. On a plain instance Java runs its own
		/// afterTextChanged. For a managed subclass that overrides this method, the Java call comes
		/// back through n_AfterTextChanged into the override.
		/// </summary>
		[Register("afterTextChanged", "(Landroid/text/Editable;)V", "GetAfterTextChanged_Landroid_text_Editable_Handler")]
		public virtual unsafe void AfterTextChanged(IEditable edit)
		{
			JniArgumentValue* args = stackalloc JniArgumentValue[1];
			args[0] = new JniArgumentValue(edit == null ? IntPtr.Zero : ((Java.Lang.Object)edit).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod("afterTextChanged.(Landroid/text/Editable;)V", this, args);
			GC.KeepAlive(edit);
		}

		/// <summary>
		/// This returns the cached delegate for beforeTextChanged and creates it on first use, in
		/// the same way as the afterTextChanged handler.
		/// </summary>
		static Delegate GetBeforeTextChanged_Ljava_lang_CharSequence_IIIHandler()
		{
			if (cb_beforeTextChanged_Ljava_lang_CharSequence_III == null)
				cb_beforeTextChanged_Ljava_lang_CharSequence_III = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, IntPtr, int, int, int>(n_BeforeTextChanged_Ljava_lang_CharSequence_III));
			return cb_beforeTextChanged_Ljava_lang_CharSequence_III;
		}

		/// <summary>
		/// Java's character sequence is wrapped as ICharSequence, and the three ints are passed
		/// through as received.
		/// </summary>
		static void n_BeforeTextChanged_Ljava_lang_CharSequence_III(IntPtr jnienv, IntPtr native__this, IntPtr native_s, int start, int count, int after)
		{
			var self = Java.Lang.Object.GetObject<MaskedTextChangedListener>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var s = Java.Lang.Object.GetObject<Java.Lang.ICharSequence>(native_s, JniHandleOwnership.DoNotTransfer);
			self.BeforeTextChanged(s, start, count, after);
		}

		[Register("beforeTextChanged", "(Ljava/lang/CharSequence;III)V", "GetBeforeTextChanged_Ljava_lang_CharSequence_IIIHandler")]
		public virtual unsafe void BeforeTextChanged(Java.Lang.ICharSequence s, int start, int count, int after)
		{
			// CharSequence.ToLocalJniHandle makes a local reference for the managed sequence. It
			// is deleted in finally after the virtual call.
			IntPtr native_s = CharSequence.ToLocalJniHandle(s);
			try
			{
				JniArgumentValue* args = stackalloc JniArgumentValue[4];
				args[0] = new JniArgumentValue(native_s);
				args[1] = new JniArgumentValue(start);
				args[2] = new JniArgumentValue(count);
				args[3] = new JniArgumentValue(after);
				_members.InstanceMethods.InvokeVirtualVoidMethod("beforeTextChanged.(Ljava/lang/CharSequence;III)V", this, args);
			}
			finally
			{
				JNIEnv.DeleteLocalRef(native_s);
				GC.KeepAlive(s);
			}
		}

		/// <summary>
		/// This convenience overload wraps the string in a Java.Lang.String, forwards it, and
		/// disposes the wrapper after the call. A null string is passed on as a null sequence.
		/// </summary>
		public void BeforeTextChanged(string s, int start, int count, int after)
		{
			var jls = s == null ? null : new Java.Lang.String(s);
			BeforeTextChanged(jls, start, count, after);
			jls?.Dispose();
		}

		static Delegate GetOnFocusChange_Landroid_view_View_ZHandler()
		{
			if (cb_onFocusChange_Landroid_view_View_Z == null)
				cb_onFocusChange_Landroid_view_View_Z = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, IntPtr, bool>(n_OnFocusChange_Landroid_view_View_Z));
			return cb_onFocusChange_Landroid_view_View_Z;
		}

		/// <summary>
		/// The focus callback resolves the View peer and passes hasFocus through unchanged before
		/// dispatching virtually to OnFocusChange.
		/// </summary>
		static void n_OnFocusChange_Landroid_view_View_Z(IntPtr jnienv, IntPtr native__this, IntPtr native_view, bool hasFocus)
		{
			var self = Java.Lang.Object.GetObject<MaskedTextChangedListener>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var view = Java.Lang.Object.GetObject<View>(native_view, JniHandleOwnership.DoNotTransfer);
			self.OnFocusChange(view, hasFocus);
		}

		/// <summary>
		/// The virtual call lets Java's onFocusChange run, or a managed override when a subclass
		/// provides one. The view is kept alive until Java has used its handle.
		/// </summary>
		[Register("onFocusChange", "(Landroid/view/View;Z)V", "GetOnFocusChange_Landroid_view_View_ZHandler")]
		public virtual unsafe void OnFocusChange(View view, bool hasFocus)
		{
			JniArgumentValue* args = stackalloc JniArgumentValue[2];
			args[0] = new JniArgumentValue(view == null ? IntPtr.Zero : view.Handle);
			args[1] = new JniArgumentValue(hasFocus);
			_members.InstanceMethods.InvokeVirtualVoidMethod("onFocusChange.(Landroid/view/View;Z)V", this, args);
			GC.KeepAlive(view);
		}

		static Delegate GetOnTextChanged_Ljava_lang_CharSequence_IIIHandler()
		{
			if (cb_onTextChanged_Ljava_lang_CharSequence_III == null)
				cb_onTextChanged_Ljava_lang_CharSequence_III = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, IntPtr, int, int, int>(n_OnTextChanged_Ljava_lang_CharSequence_III));
			return cb_onTextChanged_Ljava_lang_CharSequence_III;
		}

		/// <summary>
		/// The parameter names here are cursorPosition, before and count, unlike the
		/// beforeTextChanged callback. They arrive in the order Java supplies them.
		/// </summary>
		static void n_OnTextChanged_Ljava_lang_CharSequence_III(IntPtr jnienv, IntPtr native__this, IntPtr native_text, int cursorPosition, int before, int count)
		{
			var self = Java.Lang.Object.GetObject<MaskedTextChangedListener>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var text = Java.Lang.Object.GetObject<Java.Lang.ICharSequence>(native_text, JniHandleOwnership.DoNotTransfer);
			self.OnTextChanged(text, cursorPosition, before, count);
		}

		[Register("onTextChanged", "(Ljava/lang/CharSequence;III)V", "GetOnTextChanged_Ljava_lang_CharSequence_IIIHandler")]
		public virtual unsafe void OnTextChanged(Java.Lang.ICharSequence text, int cursorPosition, int before, int count)
		{
			IntPtr native_text = CharSequence.ToLocalJniHandle(text);
			try
			{
				JniArgumentValue* args = stackalloc JniArgumentValue[4];
				args[0] = new JniArgumentValue(native_text);
				args[1] = new JniArgumentValue(cursorPosition);
				args[2] = new JniArgumentValue(before);
				args[3] = new JniArgumentValue(count);
				_members.InstanceMethods.InvokeVirtualVoidMethod("onTextChanged.(Ljava/lang/CharSequence;III)V", this, args);
			}
			finally
			{
				JNIEnv.DeleteLocalRef(native_text);
				GC.KeepAlive(text);
			}
		}

		/// <summary>
		/// As with BeforeTextChanged, this overload wraps the string, forwards it, and then
		/// disposes the temporary Java string.
		/// </summary>
		public void OnTextChanged(string text, int cursorPosition, int before, int count)
		{
			var jls = text == null ? null : new Java.Lang.String(text);
			OnTextChanged(jls, cursorPosition, before, count);
			jls?.Dispose();
		}

		/// <summary>
		/// This asks Java for the placeholder first. When that yields null, it returns keptMask's
		/// placeholder, or null when keptMask is unset too.
		/// </summary>
		[Register("placeholder", "()Ljava/lang/String;", "")]
		public unsafe string Placeholder()
		{
			var result = _members.InstanceMethods.InvokeNonvirtualObjectMethod("placeholder.()Ljava/lang/String;", this, null);
			return JNIEnv.GetString(result.Handle, JniHandleOwnership.TransferLocalRef) ?? keptMask?.Placeholder();
		}

		static Delegate GetSetText_Ljava_lang_String_Landroid_widget_EditText_Ljava_lang_Boolean_Handler()
		{
			if (cb_setText_Ljava_lang_String_Landroid_widget_EditText_Ljava_lang_Boolean_ == null)
				cb_setText_Ljava_lang_String_Landroid_widget_EditText_Ljava_lang_Boolean_ = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>(n_SetText_Ljava_lang_String_Landroid_widget_EditText_Ljava_lang_Boolean_));
			return cb_setText_Ljava_lang_String_Landroid_widget_EditText_Ljava_lang_Boolean_;
		}

		/// <summary>
		/// Java calls this when a subclass overrides SetText. The managed Mask.Result is turned
		/// into a new local reference, which JNI frees when the native method returns to Java.
		/// </summary>
		static IntPtr n_SetText_Ljava_lang_String_Landroid_widget_EditText_Ljava_lang_Boolean_(IntPtr jnienv, IntPtr native__this, IntPtr native_text, IntPtr native_field, IntPtr native_autocomplete)
		{
			var self = Java.Lang.Object.GetObject<MaskedTextChangedListener>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string text = JNIEnv.GetString(native_text, JniHandleOwnership.DoNotTransfer);
			var editText = Java.Lang.Object.GetObject<EditText>(native_field, JniHandleOwnership.DoNotTransfer);
			var autocomplete = Java.Lang.Object.GetObject<Java.Lang.Boolean>(native_autocomplete, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle(self.SetText(text, editText, autocomplete));
		}

		/// <summary>
		/// SetText returns the Mask.Result wrapper around the Java object. The Java Boolean for
		/// autocomplete is nullable, and null is passed as a zero handle.
		/// </summary>
		[Register("setText", "(Ljava/lang/String;Landroid/widget/EditText;Ljava/lang/Boolean;)Lcom/redmadrobot/inputmask/helper/Mask$Result;", "GetSetText_Ljava_lang_String_Landroid_widget_EditText_Ljava_lang_Boolean_Handler")]
		public virtual unsafe global::InputMask.Helper.Mask.Result SetText(string text, EditText @field, Java.Lang.Boolean autocomplete)
		{
			IntPtr native_text = JNIEnv.NewString(text);
			global::InputMask.Helper.Mask.Result result;
			try
			{
				JniArgumentValue* args = stackalloc JniArgumentValue[3];
				args[0] = new JniArgumentValue(native_text);
				args[1] = new JniArgumentValue(@field == null ? IntPtr.Zero : @field.Handle);
				args[2] = new JniArgumentValue(autocomplete == null ? IntPtr.Zero : autocomplete.Handle);
				var returned = _members.InstanceMethods.InvokeVirtualObjectMethod("setText.(Ljava/lang/String;Landroid/widget/EditText;Ljava/lang/Boolean;)Lcom/redmadrobot/inputmask/helper/Mask$Result;", this, args);
				result = Java.Lang.Object.GetObject<global::InputMask.Helper.Mask.Result>(returned.Handle, JniHandleOwnership.TransferLocalRef);
			}
			finally
			{
				JNIEnv.DeleteLocalRef(native_text);
			}
			// These KeepAlive calls follow the finally block, so they run only if the Java call
			// succeeded. On an exception only the local string reference is released.
			GC.KeepAlive(@field);
			GC.KeepAlive(autocomplete);
			return result;
		}

		static Delegate GetSetText_Ljava_lang_String_Ljava_lang_Boolean_Handler()
		{
			if (cb_setText_Ljava_lang_String_Ljava_lang_Boolean_ == null)
				cb_setText_Ljava_lang_String_Ljava_lang_Boolean_ = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>(n_SetText_Ljava_lang_String_Ljava_lang_Boolean_));
			return cb_setText_Ljava_lang_String_Ljava_lang_Boolean_;
		}

		/// <summary>
		/// This is the two-argument setText entry point. Its Java text and Boolean are resolved
		/// without taking ownership, and the result is handed back as a new local reference.
		/// </summary>
		static IntPtr n_SetText_Ljava_lang_String_Ljava_lang_Boolean_(IntPtr jnienv, IntPtr native__this, IntPtr native_text, IntPtr native_autocomplete)
		{
			var self = Java.Lang.Object.GetObject<MaskedTextChangedListener>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string text = JNIEnv.GetString(native_text, JniHandleOwnership.DoNotTransfer);
			var autocomplete = Java.Lang.Object.GetObject<Java.Lang.Boolean>(native_autocomplete, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle(self.SetText(text, autocomplete));
		}

		/// <summary>
		/// This matches the three-argument SetText without the EditText. It still calls Java
		/// virtually, so managed overrides are reached.
		/// </summary>
		[Register("setText", "(Ljava/lang/String;Ljava/lang/Boolean;)Lcom/redmadrobot/inputmask/helper/Mask$Result;", "GetSetText_Ljava_lang_String_Ljava_lang_Boolean_Handler")]
		public virtual unsafe global::InputMask.Helper.Mask.Result SetText(string text, Java.Lang.Boolean autocomplete)
		{
			IntPtr native_text = JNIEnv.NewString(text);
			global::InputMask.Helper.Mask.Result result;
			try
			{
				JniArgumentValue* args = stackalloc JniArgumentValue[2];
				args[0] = new JniArgumentValue(native_text);
				args[1] = new JniArgumentValue(autocomplete == null ? IntPtr.Zero : autocomplete.Handle);
				var returned = _members.InstanceMethods.InvokeVirtualObjectMethod("setText.(Ljava/lang/String;Ljava/lang/Boolean;)Lcom/redmadrobot/inputmask/helper/Mask$Result;", this, args);
				result = Java.Lang.Object.GetObject<global::InputMask.Helper.Mask.Result>(returned.Handle, JniHandleOwnership.TransferLocalRef);
			}
			finally
			{
				JNIEnv.DeleteLocalRef(native_text);
			}
			GC.KeepAlive(autocomplete);
			return result;
		}

		/// <summary>
		/// TotalTextLength and TotalValueLength are further Java-computed ints, returned directly.
		/// </summary>
		[Register("totalTextLength", "()I", "")]
		public unsafe int TotalTextLength()
		{
			return _members.InstanceMethods.InvokeNonvirtualInt32Method("totalTextLength.()I", this, null);
		}

		[Register("totalValueLength", "()I", "")]
		public unsafe int TotalValueLength()
		{
			return _members.InstanceMethods.InvokeNonvirtualInt32Method("totalValueLength.()I", this, null);
		}

		/// <summary>
		/// Adding the first handler creates an IValueListenerImplementor through
		/// __CreateIValueListenerImplementor, stores it weakly, and assigns it as ValueListener.
		/// Later handlers are combined into its Handler delegate.
		/// </summary>
		public event EventHandler<ValueEventArgs> Value
		{
			add
			{
				EventHelper.AddEventHandler<IValueListener, IValueListenerImplementor>(
					ref weak_implementor___SetValueListener,
					__CreateIValueListenerImplementor,
					listener => ValueListener = listener,
					implementor => implementor.Handler += value);
			}
			remove
			{
				// Removing a handler detaches it from the implementor. Once __IsEmpty reports no
				// handlers left, ValueListener is set to null, which detaches the implementor from
				// Java.
				EventHelper.RemoveEventHandler<IValueListener, IValueListenerImplementor>(
					ref weak_implementor___SetValueListener,
					IValueListenerImplementor.__IsEmpty,
					listener => ValueListener = null,
					implementor => implementor.Handler -= value);
			}
		}

		/// <summary>
		/// The implementor receives this listener as its sender, so every ValueEventArgs event is
		/// raised with the MaskedTextChangedListener as source.
		/// </summary>
		IValueListenerImplementor __CreateIValueListenerImplementor()
		{
			return new IValueListenerImplementor(this);
		}

		/// <summary>
		/// This binds the Java class's nested Companion object, the Kotlin companion that holds the
		/// static-style installOn factories. Instances are obtained through the outer Companion
		/// property.
		/// </summary>
		[Register("com/redmadrobot/inputmask/MaskedTextChangedListener$Companion", DoNotGenerateAcw = true)]
		public sealed class CompanionObject : Java.Lang.Object
		{
			internal static readonly JniPeerMembers _members = new XAPeerMembers("com/redmadrobot/inputmask/MaskedTextChangedListener$Companion", typeof(CompanionObject));

			internal static IntPtr class_ref
			{
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			public override JniPeerMembers JniPeerMembers
			{
				get { return _members; }
			}

			protected override IntPtr ThresholdClass
			{
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override Type ThresholdType
			{
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// The constructor is internal, so managed code cannot create a companion directly and
			/// only gets one by wrapping an existing reference. The Companion getter also uses it
			/// with a zero handle.
			/// </summary>
			internal CompanionObject(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
			{
			}

			/// <summary>
			/// This calls the Java companion's three-argument installOn and wraps the listener it
			/// returns. When that wrapper is null, it returns a new listener with no Java peer
			/// whose keptMask is built from editText, primaryFormat and
			/// valueListener.OnTextChanged, so managed callers still get an object back.
			/// </summary>
			[Register("installOn", "(Landroid/widget/EditText;Ljava/lang/String;Lcom/redmadrobot/inputmask/MaskedTextChangedListener$ValueListener;)Lcom/redmadrobot/inputmask/MaskedTextChangedListener;", "")]
			public unsafe MaskedTextChangedListener InstallOn(EditText editText, string primaryFormat, IValueListener valueListener)
			{
				IntPtr native_primaryFormat = JNIEnv.NewString(primaryFormat);
				MaskedTextChangedListener result;
				try
				{
					JniArgumentValue* args = stackalloc JniArgumentValue[3];
					args[0] = new JniArgumentValue(editText == null ? IntPtr.Zero : editText.Handle);
					args[1] = new JniArgumentValue(native_primaryFormat);
					args[2] = new JniArgumentValue(valueListener == null ? IntPtr.Zero : ((Java.Lang.Object)valueListener).Handle);
					// The call on the companion is non-virtual, and TransferLocalRef hands the
					// returned local reference to the resulting wrapper.
					var returned = _members.InstanceMethods.InvokeNonvirtualObjectMethod("installOn.(Landroid/widget/EditText;Ljava/lang/String;Lcom/redmadrobot/inputmask/MaskedTextChangedListener$ValueListener;)Lcom/redmadrobot/inputmask/MaskedTextChangedListener;", this, args);
					result = Java.Lang.Object.GetObject<MaskedTextChangedListener>(returned.Handle, JniHandleOwnership.TransferLocalRef);
				}
				finally
				{
					JNIEnv.DeleteLocalRef(native_primaryFormat);
				}
				GC.KeepAlive(editText);
				GC.KeepAlive(valueListener);
				// With no Java library (the host's stand-in), the stand-in mask formats the field.
				return result ?? new MaskedTextChangedListener(IntPtr.Zero, JniHandleOwnership.DoNotTransfer) { keptMask = new InputMaskStandIn.MaskedField(editText, primaryFormat, valueListener.OnTextChanged) };
			}

			/// <summary>
			/// This overload adds affine formats and a strategy. Unlike the three-argument form it
			/// has no fallback, so it returns whatever GetObject produces, including null.
			/// </summary>
			[Register("installOn", "(Landroid/widget/EditText;Ljava/lang/String;Ljava/util/List;Lcom/redmadrobot/inputmask/helper/AffinityCalculationStrategy;Lcom/redmadrobot/inputmask/MaskedTextChangedListener$ValueListener;)Lcom/redmadrobot/inputmask/MaskedTextChangedListener;", "")]
			public unsafe MaskedTextChangedListener InstallOn(EditText editText, string primaryFormat, IList<string> affineFormats, global::InputMask.Helper.AffinityCalculationStrategy affinityCalculationStrategy, IValueListener valueListener)
			{
				IntPtr native_primaryFormat = JNIEnv.NewString(primaryFormat);
				IntPtr native_affineFormats = JavaList<string>.ToLocalJniHandle(affineFormats);
				MaskedTextChangedListener result;
				try
				{
					JniArgumentValue* args = stackalloc JniArgumentValue[5];
					args[0] = new JniArgumentValue(editText == null ? IntPtr.Zero : editText.Handle);
					args[1] = new JniArgumentValue(native_primaryFormat);
					args[2] = new JniArgumentValue(native_affineFormats);
					args[3] = new JniArgumentValue(affinityCalculationStrategy == null ? IntPtr.Zero : affinityCalculationStrategy.Handle);
					args[4] = new JniArgumentValue(valueListener == null ? IntPtr.Zero : ((Java.Lang.Object)valueListener).Handle);
					var returned = _members.InstanceMethods.InvokeNonvirtualObjectMethod("installOn.(Landroid/widget/EditText;Ljava/lang/String;Ljava/util/List;Lcom/redmadrobot/inputmask/helper/AffinityCalculationStrategy;Lcom/redmadrobot/inputmask/MaskedTextChangedListener$ValueListener;)Lcom/redmadrobot/inputmask/MaskedTextChangedListener;", this, args);
					result = Java.Lang.Object.GetObject<MaskedTextChangedListener>(returned.Handle, JniHandleOwnership.TransferLocalRef);
				}
				finally
				{
					JNIEnv.DeleteLocalRef(native_primaryFormat);
					JNIEnv.DeleteLocalRef(native_affineFormats);
				}
				GC.KeepAlive(editText);
				GC.KeepAlive(affineFormats);
				GC.KeepAlive(affinityCalculationStrategy);
				GC.KeepAlive(valueListener);
				return result;
			}

			/// <summary>
			/// This is the fullest installOn, with nine arguments in descriptor order. Three local
			/// references are created and deleted, six managed arguments are kept alive after the
			/// call, and it also has no fallback when Java returns no object.
			/// </summary>
			[Register("installOn", "(Landroid/widget/EditText;Ljava/lang/String;Ljava/util/List;Ljava/util/List;Lcom/redmadrobot/inputmask/helper/AffinityCalculationStrategy;ZZLandroid/text/TextWatcher;Lcom/redmadrobot/inputmask/MaskedTextChangedListener$ValueListener;)Lcom/redmadrobot/inputmask/MaskedTextChangedListener;", "")]
			public unsafe MaskedTextChangedListener InstallOn(EditText editText, string primaryFormat, IList<string> affineFormats, IList<global::InputMask.Model.Notation> customNotations, global::InputMask.Helper.AffinityCalculationStrategy affinityCalculationStrategy, bool autocomplete, bool autoskip, ITextWatcher listener, IValueListener valueListener)
			{
				IntPtr native_primaryFormat = JNIEnv.NewString(primaryFormat);
				IntPtr native_affineFormats = JavaList<string>.ToLocalJniHandle(affineFormats);
				IntPtr native_customNotations = JavaList<global::InputMask.Model.Notation>.ToLocalJniHandle(customNotations);
				MaskedTextChangedListener result;
				try
				{
					JniArgumentValue* args = stackalloc JniArgumentValue[9];
					args[0] = new JniArgumentValue(editText == null ? IntPtr.Zero : editText.Handle);
					args[1] = new JniArgumentValue(native_primaryFormat);
					args[2] = new JniArgumentValue(native_affineFormats);
					args[3] = new JniArgumentValue(native_customNotations);
					args[4] = new JniArgumentValue(affinityCalculationStrategy == null ? IntPtr.Zero : affinityCalculationStrategy.Handle);
					args[5] = new JniArgumentValue(autocomplete);
					args[6] = new JniArgumentValue(autoskip);
					args[7] = new JniArgumentValue(listener == null ? IntPtr.Zero : ((Java.Lang.Object)listener).Handle);
					args[8] = new JniArgumentValue(valueListener == null ? IntPtr.Zero : ((Java.Lang.Object)valueListener).Handle);
					var returned = _members.InstanceMethods.InvokeNonvirtualObjectMethod("installOn.(Landroid/widget/EditText;Ljava/lang/String;Ljava/util/List;Ljava/util/List;Lcom/redmadrobot/inputmask/helper/AffinityCalculationStrategy;ZZLandroid/text/TextWatcher;Lcom/redmadrobot/inputmask/MaskedTextChangedListener$ValueListener;)Lcom/redmadrobot/inputmask/MaskedTextChangedListener;", this, args);
					result = Java.Lang.Object.GetObject<MaskedTextChangedListener>(returned.Handle, JniHandleOwnership.TransferLocalRef);
				}
				finally
				{
					JNIEnv.DeleteLocalRef(native_primaryFormat);
					JNIEnv.DeleteLocalRef(native_affineFormats);
					JNIEnv.DeleteLocalRef(native_customNotations);
				}
				GC.KeepAlive(editText);
				GC.KeepAlive(affineFormats);
				GC.KeepAlive(customNotations);
				GC.KeepAlive(affinityCalculationStrategy);
				GC.KeepAlive(listener);
				GC.KeepAlive(valueListener);
				return result;
			}
		}

		/// <summary>
		/// This binds a small Java data class nested under the pickMask method, pairing a Mask with
		/// an int affinity. Component1, Component2 and Copy are the accessors Kotlin generates for
		/// data classes.
		/// </summary>
		[Register("com/redmadrobot/inputmask/MaskedTextChangedListener$pickMask$MaskAffinity", DoNotGenerateAcw = true)]
		public sealed class MaskAffinity : Java.Lang.Object
		{
			internal static readonly JniPeerMembers _members = new XAPeerMembers("com/redmadrobot/inputmask/MaskedTextChangedListener$pickMask$MaskAffinity", typeof(MaskAffinity));

			internal static IntPtr class_ref
			{
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			public override JniPeerMembers JniPeerMembers
			{
				get { return _members; }
			}

			protected override IntPtr ThresholdClass
			{
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override Type ThresholdType
			{
				get { return _members.ManagedPeerType; }
			}

			internal MaskAffinity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
			{
			}

			/// <summary>
			/// This uses the same creation pattern as the outer constructors: skip when a handle
			/// already exists, create, adopt the handle, finish, then keep the mask alive.
			/// </summary>
			[Register(".ctor", "(Lcom/redmadrobot/inputmask/helper/Mask;I)V", "")]
			public unsafe MaskAffinity(global::InputMask.Helper.Mask mask, int affinity) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				const string id = "(Lcom/redmadrobot/inputmask/helper/Mask;I)V";
				if (Handle != IntPtr.Zero)
					return;

				JniArgumentValue* args = stackalloc JniArgumentValue[2];
				args[0] = new JniArgumentValue(mask == null ? IntPtr.Zero : mask.Handle);
				args[1] = new JniArgumentValue(affinity);
				var created = _members.InstanceMethods.StartCreateInstance(id, GetType(), args);
				SetHandle(created.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance(id, this, args);
				GC.KeepAlive(mask);
			}

			public unsafe int Affinity
			{
				[Register("getAffinity", "()I", "")]
				get
				{
					return _members.InstanceMethods.InvokeNonvirtualInt32Method("getAffinity.()I", this, null);
				}
			}

			public unsafe global::InputMask.Helper.Mask Mask
			{
				[Register("getMask", "()Lcom/redmadrobot/inputmask/helper/Mask;", "")]
				get
				{
					var result = _members.InstanceMethods.InvokeNonvirtualObjectMethod("getMask.()Lcom/redmadrobot/inputmask/helper/Mask;", this, null);
					return Java.Lang.Object.GetObject<global::InputMask.Helper.Mask>(result.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Component1 returns the same value as the Mask property and Component2 the same as
			/// Affinity. Both call Java each time.
			/// </summary>
			[Register("component1", "()Lcom/redmadrobot/inputmask/helper/Mask;", "")]
			public unsafe global::InputMask.Helper.Mask Component1()
			{
				var result = _members.InstanceMethods.InvokeNonvirtualObjectMethod("component1.()Lcom/redmadrobot/inputmask/helper/Mask;", this, null);
				return Java.Lang.Object.GetObject<global::InputMask.Helper.Mask>(result.Handle, JniHandleOwnership.TransferLocalRef);
			}

			[Register("component2", "()I", "")]
			public unsafe int Component2()
			{
				return _members.InstanceMethods.InvokeNonvirtualInt32Method("component2.()I", this, null);
			}

			/// <summary>
			/// Copy asks Java for a new MaskAffinity from the given mask and affinity, and does not
			/// change this instance.
			/// </summary>
			[Register("copy", "(Lcom/redmadrobot/inputmask/helper/Mask;I)Lcom/redmadrobot/inputmask/MaskedTextChangedListener$pickMask$MaskAffinity;", "")]
			public unsafe MaskAffinity Copy(global::InputMask.Helper.Mask mask, int affinity)
			{
				JniArgumentValue* args = stackalloc JniArgumentValue[2];
				args[0] = new JniArgumentValue(mask == null ? IntPtr.Zero : mask.Handle);
				args[1] = new JniArgumentValue(affinity);
				var returned = _members.InstanceMethods.InvokeNonvirtualObjectMethod("copy.(Lcom/redmadrobot/inputmask/helper/Mask;I)Lcom/redmadrobot/inputmask/MaskedTextChangedListener$pickMask$MaskAffinity;", this, args);
				var result = Java.Lang.Object.GetObject<MaskAffinity>(returned.Handle, JniHandleOwnership.TransferLocalRef);
				GC.KeepAlive(mask);
				return result;
			}
		}

		/// <summary>
		/// The invoker wraps a Java object implementing ValueListener that has no managed peer, so
		/// managed code can call onTextChanged on it. The interface's Register attribute names this
		/// type for that purpose.
		/// </summary>
		[Register("com/redmadrobot/inputmask/MaskedTextChangedListener$ValueListener", DoNotGenerateAcw = true)]
		internal class IValueListenerInvoker : Java.Lang.Object, IValueListener
		{
			internal static readonly JniPeerMembers _members = new XAPeerMembers("com/redmadrobot/inputmask/MaskedTextChangedListener$ValueListener", typeof(IValueListenerInvoker));

			/// <summary>
			/// class_ref is a per-instance global reference to the object's actual runtime class,
			/// not the interface, so method lookups find the concrete implementation. It is
			/// returned as ThresholdClass and released in Dispose.
			/// </summary>
			IntPtr class_ref;
			static Delegate cb_onTextChanged_ZLjava_lang_String_Ljava_lang_String_;
			/// <summary>
			/// The method ID is cached per instance and looked up on the first OnTextChanged call
			/// from class_ref.
			/// </summary>
			IntPtr id_onTextChanged_ZLjava_lang_String_Ljava_lang_String_;

			static IntPtr java_class_ref
			{
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			public override JniPeerMembers JniPeerMembers
			{
				get { return _members; }
			}

			protected override IntPtr ThresholdClass
			{
				get { return class_ref; }
			}

			protected override Type ThresholdType
			{
				get { return _members.ManagedPeerType; }
			}

			public static IValueListener GetObject(IntPtr handle, JniHandleOwnership transfer)
			{
				return Java.Lang.Object.GetObject<IValueListener>(handle, transfer);
			}

			/// <summary>
			/// Validate runs inside the base constructor call, before any wrapping. A handle that
			/// is not an instance of the Java ValueListener interface throws InvalidCastException
			/// with the actual Java class name.
			/// </summary>
			static IntPtr Validate(IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf(handle, java_class_ref))
					throw new InvalidCastException(string.Format("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance(handle), "com.redmadrobot.inputmask.MaskedTextChangedListener.ValueListener"));
				return handle;
			}

			/// <summary>
			/// Dispose deletes the global class reference only when one is held and then zeroes it,
			/// so a second Dispose does not delete it again.
			/// </summary>
			protected override void Dispose(bool disposing)
			{
				if (class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef(class_ref);
				class_ref = IntPtr.Zero;
				base.Dispose(disposing);
			}

			/// <summary>
			/// GetObjectClass returns a local reference. It is promoted to a global one so it
			/// survives beyond this JNI frame, then the local one is deleted at once.
			/// </summary>
			public IValueListenerInvoker(IntPtr handle, JniHandleOwnership transfer) : base(Validate(handle), transfer)
			{
				IntPtr local_ref = JNIEnv.GetObjectClass(Handle);
				class_ref = JNIEnv.NewGlobalRef(local_ref);
				JNIEnv.DeleteLocalRef(local_ref);
			}

			static Delegate GetOnTextChanged_ZLjava_lang_String_Ljava_lang_String_Handler()
			{
				if (cb_onTextChanged_ZLjava_lang_String_Ljava_lang_String_ == null)
					cb_onTextChanged_ZLjava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, bool, IntPtr, IntPtr>(n_OnTextChanged_ZLjava_lang_String_Ljava_lang_String_));
				return cb_onTextChanged_ZLjava_lang_String_Ljava_lang_String_;
			}

			/// <summary>
			/// Java calls this on a managed IValueListener. The two Java strings are copied into
			/// managed strings without taking ownership, and maskFilled arrives as a bool.
			/// </summary>
			static void n_OnTextChanged_ZLjava_lang_String_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, bool maskFilled, IntPtr native_extractedValue, IntPtr native_formattedValue)
			{
				var self = Java.Lang.Object.GetObject<IValueListener>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string extractedValue = JNIEnv.GetString(native_extractedValue, JniHandleOwnership.DoNotTransfer);
				string formattedValue = JNIEnv.GetString(native_formattedValue, JniHandleOwnership.DoNotTransfer);
				self.OnTextChanged(maskFilled, extractedValue, formattedValue);
			}

			/// <summary>
			/// This uses the older JValue and JNIEnv call path instead of _members. It resolves the
			/// method ID on first use, creates two local strings, makes a virtual void call, and
			/// then deletes both strings after the call returns.
			/// </summary>
			public unsafe void OnTextChanged(bool maskFilled, string extractedValue, string formattedValue)
			{
				if (id_onTextChanged_ZLjava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
					id_onTextChanged_ZLjava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID(class_ref, "onTextChanged", "(ZLjava/lang/String;Ljava/lang/String;)V");
				IntPtr native_extractedValue = JNIEnv.NewString(extractedValue);
				IntPtr native_formattedValue = JNIEnv.NewString(formattedValue);
				JValue* args = stackalloc JValue[3];
				args[0] = new JValue(maskFilled);
				args[1] = new JValue(native_extractedValue);
				args[2] = new JValue(native_formattedValue);
				JNIEnv.CallVoidMethod(Handle, id_onTextChanged_ZLjava_lang_String_Ljava_lang_String_, args);
				JNIEnv.DeleteLocalRef(native_extractedValue);
				JNIEnv.DeleteLocalRef(native_formattedValue);
			}
		}

		/// <summary>
		/// This holds the three values from a ValueListener callback. They are set once in the
		/// constructor and exposed read-only.
		/// </summary>
		public class ValueEventArgs : EventArgs
		{
			bool maskFilled;
			string extractedValue;
			string formattedValue;

			public ValueEventArgs(bool maskFilled, string extractedValue, string formattedValue)
			{
				this.maskFilled = maskFilled;
				this.extractedValue = extractedValue;
				this.formattedValue = formattedValue;
			}

			public bool MaskFilled
			{
				get { return maskFilled; }
			}

			public string ExtractedValue
			{
				get { return extractedValue; }
			}

			public string FormattedValue
			{
				get { return formattedValue; }
			}
		}

		/// <summary>
		/// The registered name refers to a Java class that forwards onTextChanged to this managed
		/// object. The Value event creates it, and its no-argument constructor is run through JNI.
		/// </summary>
		[Register("mono/com/redmadrobot/inputmask/MaskedTextChangedListener_ValueListenerImplementor")]
		internal sealed class IValueListenerImplementor : Java.Lang.Object, IValueListener
		{
			object sender;

			public EventHandler<ValueEventArgs> Handler;

			/// <summary>
			/// Construction is split between the base call, which starts the Java instance, and
			/// FinishCreateInstance, which runs its no-argument constructor. The sender is stored
			/// only after the Java object exists.
			/// </summary>
			public IValueListenerImplementor(object sender)
				: base(JNIEnv.StartCreateInstance("mono/com/redmadrobot/inputmask/MaskedTextChangedListener_ValueListenerImplementor", "()V"), JniHandleOwnership.TransferLocalRef)
			{
				JNIEnv.FinishCreateInstance(Handle, "()V");
				this.sender = sender;
			}

			/// <summary>
			/// Copying Handler into a local means a handler removed on another thread between the
			/// check and the call cannot cause a null invocation. When no handler is attached, the
			/// callback is dropped.
			/// </summary>
			public void OnTextChanged(bool maskFilled, string extractedValue, string formattedValue)
			{
				var handler = Handler;
				if (handler != null)
					handler(sender, new ValueEventArgs(maskFilled, extractedValue, formattedValue));
			}

			/// <summary>
			/// RemoveEventHandler calls this after each removal, and a true result means the last
			/// handler is gone.
			/// </summary>
			internal static bool __IsEmpty(IValueListenerImplementor value)
			{
				return value.Handler == null;
			}
		}

		/// <summary>
		/// The third Register argument names IValueListenerInvoker as the wrapper the runtime uses
		/// for Java implementations of this interface that lack a managed peer.
		/// </summary>
		[Register("com/redmadrobot/inputmask/MaskedTextChangedListener$ValueListener", "", "InputMask.MaskedTextChangedListener/IValueListenerInvoker")]
		public interface IValueListener : IJavaObject, IDisposable, IJavaPeerable
		{
			/// <summary>
			/// Implementations receive whether the mask is complete, the extracted value, and the
			/// formatted text.
			/// </summary>
			[Register("onTextChanged", "(ZLjava/lang/String;Ljava/lang/String;)V", "GetOnTextChanged_ZLjava_lang_String_Ljava_lang_String_Handler:InputMask.MaskedTextChangedListener/IValueListenerInvoker, Xamarin.Bindings.Input-Mask-Android")]
			void OnTextChanged(bool maskFilled, string extractedValue, string formattedValue);
		}
	}
}

/*
 * Wraps a Java multi-thumb slider view, its nested thumb class, two listener interfaces and a
 * listener adapter class, so C# code can drive them through JNI and Java can call back into C#
 * overrides. Each bound member caches a JNI method ID and packs its arguments into a
 * stack-allocated JValue array. It then calls Java virtually when the object is exactly the
 * wrapper type, and nonvirtually on that wrapper's Java class when it is a C# subclass. Callbacks
 * run the other way: a cached delegate reaches a static entry method, which finds the managed peer
 * of the Java handle and calls its virtual member. The slider also keeps the listeners it was
 * given in two fields. When Java has no thumb for an index, GetThumb supplies a KeptThumb from a
 * dictionary, and that thumb reports value changes to those stored listeners. C# events sit on the
 * two listener setters through lazily created implementor objects, which raise EventHandler
 * delegates with EventArgs classes carrying the callback arguments unchanged.
 */
using System;
using Android.Runtime;

namespace IO.Taltenix.Widget
{
	// Metadata.xml XPath class reference: path="/api/package[@name='io.taltenix.widget']/class[@name='MultiSlider']"
	[global::Android.Runtime.Register ("io/taltenix/widget/MultiSlider", DoNotGenerateAcw=true)]
	public class MultiSlider : global::Android.Views.View {

		/// <summary>
		/// Method ID for Java isDrawThumbsApart, stored by the getter on its first call and reused
		/// afterwards; it stays IntPtr.Zero until then.
		/// </summary>
		static IntPtr id_isDrawThumbsApart;
		/// <summary>
		/// Method ID for Java setDrawThumbsApart taking a boolean; filled lazily by the setter,
		/// separately from the getter's ID.
		/// </summary>
		static IntPtr id_setDrawThumbsApart_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='io.taltenix.widget']/class[@name='MultiSlider']/method[@name='isDrawThumbsApart' and count(parameter)=0]"
		public virtual unsafe global::System.Boolean DrawThumbsApart {
			// Binds this getter to Java isDrawThumbsApart with signature ()Z, meaning no arguments
			// and a boolean result. The third string names the static connector further down that
			// hands Java a delegate for reaching a C# override.
			[global::Android.Runtime.Register ("isDrawThumbsApart", "()Z", "GetIsDrawThumbsApartHandler")]
			get {
				// The lookup is made against class_ref, the MultiSlider Java class, so the cached
				// ID is valid for any object of that class or a Java subclass of it.
				if (id_isDrawThumbsApart == IntPtr.Zero)
					id_isDrawThumbsApart = JNIEnv.GetMethodID (class_ref, "isDrawThumbsApart", "()Z");
				// When the object is exactly MultiSlider, a virtual JNI call lets Java dispatch
				// normally. A C# subclass gets a nonvirtual call on the MultiSlider Java class
				// instead, so an override that calls base runs Java's own implementation rather
				// than being dispatched back into the override again and again.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_isDrawThumbsApart);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isDrawThumbsApart", "()Z"));
			}
			// Binds the setter to Java setDrawThumbsApart with signature (Z)V: one boolean in,
			// nothing returned.
			[global::Android.Runtime.Register ("setDrawThumbsApart", "(Z)V", "GetSetDrawThumbsApart_ZHandler")]
			set {
				// Cached on the first set only; the getter's ID is a different method and cannot
				// be reused here.
				if (id_setDrawThumbsApart_Z == IntPtr.Zero)
					id_setDrawThumbsApart_Z = JNIEnv.GetMethodID (class_ref, "setDrawThumbsApart", "(Z)V");
				// One JValue slot holds the boolean. The array lives on the stack for the JNI
				// call, so nothing has to be freed afterwards.
				JValue* __args = stackalloc JValue [1];
				// JValue(bool) stores the value as a JNI boolean in the slot Java reads for the Z
				// parameter.
				__args [0] = new JValue (value);
				// Same split as the getter. The nonvirtual branch looks the ID up against
				// ThresholdClass on every call instead of using the cached field.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setDrawThumbsApart_Z, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setDrawThumbsApart", "(Z)V"), __args);
			}
		}

		/// <summary>
		/// Only a getter is bound for isInScrollingContainer, so this property has a single method
		/// ID and no setter.
		/// </summary>
		static IntPtr id_isInScrollingContainer;
		// Metadata.xml XPath method reference: path="/api/package[@name='io.taltenix.widget']/class[@name='MultiSlider']/method[@name='isInScrollingContainer' and count(parameter)=0]"
		public virtual global::System.Boolean IsInScrollingContainer {
			// Signature ()Z: no arguments, boolean result; the connector name lets a C# subclass
			// override this property for Java callers.
			[global::Android.Runtime.Register ("isInScrollingContainer", "()Z", "GetIsInScrollingContainerHandler")]
			get {
				// Resolved once from class_ref and then kept for every later read on any
				// MultiSlider instance, because the field is static.
				if (id_isInScrollingContainer == IntPtr.Zero)
					id_isInScrollingContainer = JNIEnv.GetMethodID (class_ref, "isInScrollingContainer", "()Z");
				// An exact MultiSlider calls Java virtually. A subclass calls the MultiSlider
				// implementation nonvirtually, which keeps a base call from an override out of a
				// loop.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_isInScrollingContainer);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isInScrollingContainer", "()Z"));
			}
		}

		/// <summary>
		/// Method ID for Java isLayoutRtl, a read-only boolean accessor; it starts as IntPtr.Zero
		/// and is filled on the first get.
		/// </summary>
		static IntPtr id_isLayoutRtl;
		// Metadata.xml XPath method reference: path="/api/package[@name='io.taltenix.widget']/class[@name='MultiSlider']/method[@name='isLayoutRtl' and count(parameter)=0]"
		public virtual global::System.Boolean IsLayoutRtl {
			// Registers the getter as Java isLayoutRtl ()Z; GetIsLayoutRtlHandler supplies the
			// callback Java uses when a C# subclass overrides it.
			[global::Android.Runtime.Register ("isLayoutRtl", "()Z", "GetIsLayoutRtlHandler")]
			get {
				// Lazy lookup: the JNI method search runs once, and the static field then serves
				// all instances.
				if (id_isLayoutRtl == IntPtr.Zero)
					id_isLayoutRtl = JNIEnv.GetMethodID (class_ref, "isLayoutRtl", "()Z");
				// Virtual JNI dispatch for the exact type; nonvirtual dispatch on ThresholdClass
				// for C# subclasses, so their overrides are not re-entered.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_isLayoutRtl);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isLayoutRtl", "()Z"));
			}
		}

		/// <summary>
		/// Method ID for Java getKeyProgressIncrement, which returns an int.
		/// </summary>
		static IntPtr id_getKeyProgressIncrement;
		/// <summary>
		/// Method ID for Java setKeyProgressIncrement taking an int; it is kept apart from the
		/// getter's ID.
		/// </summary>
		static IntPtr id_setKeyProgressIncrement_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='io.taltenix.widget']/class[@name='MultiSlider']/method[@name='getKeyProgressIncrement' and count(parameter)=0]"
		public virtual unsafe global::System.Int32 KeyProgressIncrement {
			// Signature ()I: no arguments, an int result read back with CallIntMethod.
			[global::Android.Runtime.Register ("getKeyProgressIncrement", "()I", "GetGetKeyProgressIncrementHandler")]
			get {
				// Looked up on the first get only. After that the static ID is shared across every
				// MultiSlider wrapper.
				if (id_getKeyProgressIncrement == IntPtr.Zero)
					id_getKeyProgressIncrement = JNIEnv.GetMethodID (class_ref, "getKeyProgressIncrement", "()I");
				// The exact type uses the cached ID virtually. A subclass resolves the ID on
				// ThresholdClass and calls it nonvirtually, so a base call from its override
				// reaches Java's implementation.
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod  (Handle, id_getKeyProgressIncrement);
				else
					return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getKeyProgressIncrement", "()I"));
			}
			// Binds the setter to Java setKeyProgressIncrement with signature (I)V.
			[global::Android.Runtime.Register ("setKeyProgressIncrement", "(I)V", "GetSetKeyProgressIncrement_IHandler")]
			set {
				// The setter has its own lazy lookup, independent of whether the getter ran first.
				if (id_setKeyProgressIncrement_I == IntPtr.Zero)
					id_setKeyProgressIncrement_I = JNIEnv.GetMethodID (class_ref, "setKeyProgressIncrement", "(I)V");
				// A single int argument needs one JValue slot; stack allocation ties its lifetime
				// to this call.
				JValue* __args = stackalloc JValue [1];
				// The int is passed as given; this wrapper does no range checking before Java sees
				// it.
				__args [0] = new JValue (value);
				// Chooses virtual or nonvirtual dispatch as the getter does, so a C# override
				// calling base reaches Java's implementation.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setKeyProgressIncrement_I, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setKeyProgressIncrement", "(I)V"), __args);
			}
		}

		/// <summary>
		/// Method ID for Java getStep, cached after the first read.
		/// </summary>
		static IntPtr id_getStep;
		/// <summary>
		/// Method ID for Java setStep taking an int, cached after the first write.
		/// </summary>
		static IntPtr id_setStep_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='io.taltenix.widget']/class[@name='MultiSlider']/method[@name='getStep' and count(parameter)=0]"
		public virtual unsafe global::System.Int32 Step {
			// Signature ()I. The connector GetGetStepHandler is how Java reaches a C# override of
			// Step.
			[global::Android.Runtime.Register ("getStep", "()I", "GetGetStepHandler")]
			get {
				// Resolved from the MultiSlider class once; every later read skips the JNI lookup.
				if (id_getStep == IntPtr.Zero)
					id_getStep = JNIEnv.GetMethodID (class_ref, "getStep", "()I");
				// Exact type: virtual Java call. C# subclass: nonvirtual call on ThresholdClass,
				// with the ID looked up on each such call.
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod  (Handle, id_getStep);
				else
					return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getStep", "()I"));
			}
			// Binds the setter to Java setStep with signature (I)V.
			[global::Android.Runtime.Register ("setStep", "(I)V", "GetSetStep_IHandler")]
			set {
				// Lazily filled on the first set; the ID is static, so one lookup serves all
				// instances.
				if (id_setStep_I == IntPtr.Zero)
					id_setStep_I = JNIEnv.GetMethodID (class_ref, "setStep", "(I)V");
				// One slot for the int step argument, allocated on the stack for this call only.
				JValue* __args = stackalloc JValue [1];
				// Whatever int the caller passes reaches Java unchanged; this setter applies no
				// clamping or validation.
				__args [0] = new JValue (value);
				// Dispatch rule as in the getter: virtual for MultiSlider itself, nonvirtual on
				// MultiSlider's Java class for any C# subclass.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setStep_I, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setStep", "(I)V"), __args);
			}
		}


		/// <summary>
		/// Method ID for Java getStepsThumbsApart, which returns an int.
		/// </summary>
		static IntPtr id_getStepsThumbsApart;
		/// <summary>
		/// Method ID for Java setStepsThumbsApart taking an int.
		/// </summary>
		static IntPtr id_setStepsThumbsApart_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='io.taltenix.widget']/class[@name='MultiSlider']/method[@name='getStepsThumbsApart' and count(parameter)=0]"
		public virtual unsafe global::System.Int32 StepsThumbsApart {
			// Signature ()I; the connector named here handles Java calls into a C# override.
			[global::Android.Runtime.Register ("getStepsThumbsApart", "()I", "GetGetStepsThumbsApartHandler")]
			get {
				// Looked up once from class_ref, then reused by every read.
				if (id_getStepsThumbsApart == IntPtr.Zero)
					id_getStepsThumbsApart = JNIEnv.GetMethodID (class_ref, "getStepsThumbsApart", "()I");
				// Virtual for the exact type; a subclass calls nonvirtually so its own override is
				// not entered again from Java.
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod  (Handle, id_getStepsThumbsApart);
				else
					return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getStepsThumbsApart", "()I"));
			}
			// Binds the setter to Java setStepsThumbsApart, signature (I)V.
			[global::Android.Runtime.Register ("setStepsThumbsApart", "(I)V", "GetSetStepsThumbsApart_IHandler")]
			set {
				// Filled on the first write; each accessor keeps its own cached ID.
				if (id_setStepsThumbsApart_I == IntPtr.Zero)
					id_setStepsThumbsApart_I = JNIEnv.GetMethodID (class_ref, "setStepsThumbsApart", "(I)V");
				// One stack-allocated JValue carries the int for the duration of the call.
				JValue* __args = stackalloc JValue [1];
				// The value crosses to Java as a JNI int with no conversion or checking here.
				__args [0] = new JValue (value);
				// Same virtual or nonvirtual choice as the other accessors, keyed on GetType()
				// against ThresholdType.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setStepsThumbsApart_I, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setStepsThumbsApart", "(I)V"), __args);
			}
		}

		/// <summary>
		/// Method ID for Java Pos with signature (FI)I: a float and an int in, an int out.
		/// </summary>
		static IntPtr id_Pos_FI;
		// Metadata.xml XPath method reference: path="/api/package[@name='io.taltenix.widget']/class[@name='MultiSlider']/method[@name='Pos' and count(parameter)=2 and parameter[1][@type='float'] and parameter[2][@type='int']]"
		[global::Android.Runtime.Register ("Pos", "(FI)I", "GetPos_FIHandler")]
		public virtual unsafe global::System.Int32 Pos (float p0, int p1)
		{
			// Resolved on the first call and kept in the static field for later calls.
			if (id_Pos_FI == IntPtr.Zero)
				id_Pos_FI = JNIEnv.GetMethodID (class_ref, "Pos", "(FI)I");
			// Two slots in Java parameter order, float first and int second. Swapping them would
			// feed each value into the wrong JNI type.
			JValue* __args = stackalloc JValue [2];
			// JValue(float) fills the float member that the F parameter reads.
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			// The exact type calls Java virtually. A C# subclass calls MultiSlider's Pos
			// nonvirtually, with the ID looked up again on each call.
			if (GetType () == ThresholdType)
				return JNIEnv.CallIntMethod (Handle, id_Pos_FI, __args);
			else
				return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "Pos", "(FI)I"), __args);
		}


		/// <summary>
		/// Method ID for Java getThumb taking an int index and returning a MultiSlider$Thumb.
		/// </summary>
		static IntPtr id_getThumb_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='io.taltenix.widget']/class[@name='MultiSlider']/method[@name='getThumb' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("getThumb", "(I)Lio/taltenix/widget/MultiSlider$Thumb;", "GetGetThumb_IHandler")]
		public virtual unsafe global::IO.Taltenix.Widget.MultiSlider.Thumb GetThumb (int p0)
		{
			// The lookup uses the full signature with the nested class name MultiSlider$Thumb,
			// which is how JNI spells a nested Java class.
			if (id_getThumb_I == IntPtr.Zero)
				id_getThumb_I = JNIEnv.GetMethodID (class_ref, "getThumb", "(I)Lio/taltenix/widget/MultiSlider$Thumb;");
			// One slot holds the index argument.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// Declared outside the branches so the fallback below can replace a null result before
			// returning.
			global::IO.Taltenix.Widget.MultiSlider.Thumb thumb;
			// GetObject with TransferLocalRef takes over the local reference the call returned. It
			// yields an existing managed peer or a new Thumb wrapper, and null when Java returned
			// null.
			if (GetType () == ThresholdType)
				thumb = global::Java.Lang.Object.GetObject<global::IO.Taltenix.Widget.MultiSlider.Thumb> (JNIEnv.CallObjectMethod (Handle, id_getThumb_I, __args), JniHandleOwnership.TransferLocalRef);
			else
				thumb = global::Java.Lang.Object.GetObject<global::IO.Taltenix.Widget.MultiSlider.Thumb> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getThumb", "(I)Lio/taltenix/widget/MultiSlider$Thumb;"), __args), JniHandleOwnership.TransferLocalRef);
			// With no Java slider behind it (the host's stand-in), the slider keeps one thumb per index.
			if (thumb == null && p0 >= 0)
				thumb = thumbs.TryGetValue (p0, out var kept) ? kept : thumbs [p0] = new KeptThumb (this, p0);
			// Yields the Java thumb when there is one, otherwise the kept thumb for a non-negative
			// index, and null for a negative one. Example: two calls to GetThumb(1) with no Java
			// thumb return the same KeptThumb, because the first call stores it under key 1.
			return thumb;
		}

		/// <summary>A thumb with no Java side: keeps its value, drawable and range as set; a new value tells the slider's listeners.</summary>
		sealed class KeptThumb : Thumb {
			/// <summary>
			/// Starts at 0 and changes only through SetValue, which stores any int as given.
			/// </summary>
			int value;
			/// <summary>
			/// Reference back to the owning slider, used to read its listener fields when the value
			/// changes.
			/// </summary>
			readonly MultiSlider slider;
			/// <summary>
			/// Key under which GetThumb stored this thumb; it is passed to the value listener as
			/// the index argument.
			/// </summary>
			readonly int index;
			/// <summary>
			/// The thumb drawable starts as a transparent ColorDrawable, so GetThumb never returns
			/// null before SetThumb is called. The range drawable starts null until SetRange.
			/// </summary>
			global::Android.Graphics.Drawables.Drawable drawable = new global::Android.Graphics.Drawables.ColorDrawable (global::Android.Graphics.Color.Transparent), range;

			/// <summary>
			/// The base constructor runs first and, because the runtime type is not Thumb itself,
			/// takes its subclass branch to create a Java object. Only then are the two fields
			/// assigned.
			/// </summary>
			public KeptThumb (MultiSlider slider, int index) : base (slider) { this.slider = slider; this.index = index; }

			/// <summary>
			/// Value, Range and the drawable accessors answer from fields here without calling
			/// Java. Members not overridden, such as Min, Max, Left or ThumbOffset, still go to the
			/// Java object.
			/// </summary>
			public override int Value { get { return value; } }
			/// <summary>
			/// Returns whatever SetRange last stored, which may be null.
			/// </summary>
			public override global::Android.Graphics.Drawables.Drawable Range { get { return range; } }
			/// <summary>
			/// Returns the stored drawable; SetThumb can replace it, even with null.
			/// </summary>
			public override global::Android.Graphics.Drawables.Drawable GetThumb () { return drawable; }
			/// <summary>
			/// Returns this so calls can be chained, matching the shape of the Java setters that
			/// return the thumb.
			/// </summary>
			public override Thumb SetThumb (global::Android.Graphics.Drawables.Drawable p0) { drawable = p0; return this; }
			/// <summary>
			/// Stores the range drawable and returns this for chaining; nothing is forwarded to
			/// Java.
			/// </summary>
			public override Thumb SetRange (global::Android.Graphics.Drawables.Drawable p0) { range = p0; return this; }
			/// <summary>
			/// Stores the value, then tells the value listener and then the position listener, in
			/// that order.
			/// </summary>
			public override Thumb SetValue (int p0)
			{
				// Storing first means a listener that reads Value during its callback already sees
				// the new number.
				value = p0;
				// Example: for a kept thumb at index 2, SetValue(40) calls the value listener with
				// (slider, this thumb, 2, 40). The null-conditional skips the call when no
				// listener is set.
				slider.valueListener?.OnValueChanged (slider, this, index, p0);
				// The position listener receives the thumb and the same value, after the value
				// listener has returned.
				slider.posListener?.OnPositionChanged (this, p0);
				// Returning this allows chained calls such as SetValue(5).SetRange(d).
				return this;
			}
		}

		// The listeners as set, told by a thumb with no Java side when it moves.
		IOnThumbValueChangeListener valueListener;
		/// <summary>
		/// Last position listener passed to SetmOnThumbPosChangeListener, including null, which
		/// turns off notification from kept thumbs.
		/// </summary>
		IOnThumbPosChangeListener posListener;

		/// <summary>
		/// Kept thumbs keyed by index, filled lazily by GetThumb. No code here removes an entry, so
		/// each index keeps the same thumb object for the slider's lifetime.
		/// </summary>
		readonly global::System.Collections.Generic.Dictionary<int, global::IO.Taltenix.Widget.MultiSlider.Thumb> thumbs = new global::System.Collections.Generic.Dictionary<int, global::IO.Taltenix.Widget.MultiSlider.Thumb> ();


		/// <summary>
		/// Method ID for the one-argument Java setMax, signature (I)V.
		/// </summary>
		static IntPtr id_setMax_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='io.taltenix.widget']/class[@name='MultiSlider']/method[@name='setMax' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("setMax", "(I)V", "GetSetMax_IHandler")]
		public virtual unsafe void SetMax (int p0)
		{
			// Each setMax overload has its own cached ID, because JNI tells overloads apart only
			// by signature.
			if (id_setMax_I == IntPtr.Zero)
				id_setMax_I = JNIEnv.GetMethodID (class_ref, "setMax", "(I)V");
			// One slot for the int argument.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// Virtual for MultiSlider itself; nonvirtual on the MultiSlider Java class for a C#
			// subclass, with a fresh ID lookup each time.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_setMax_I, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setMax", "(I)V"), __args);
		}


		/// <summary>
		/// Method ID for the setMax overload taking an int and a boolean, signature (IZ)V.
		/// </summary>
		static IntPtr id_setMax_IZ;
		// Metadata.xml XPath method reference: path="/api/package[@name='io.taltenix.widget']/class[@name='MultiSlider']/method[@name='setMax' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='boolean']]"
		[global::Android.Runtime.Register ("setMax", "(IZ)V", "GetSetMax_IZHandler")]
		public virtual unsafe void SetMax (int p0, bool p1)
		{
			// Looked up by the (IZ)V signature, so it cannot be confused with the one- or
			// three-argument overloads.
			if (id_setMax_IZ == IntPtr.Zero)
				id_setMax_IZ = JNIEnv.GetMethodID (class_ref, "setMax", "(IZ)V");
			// Two slots in Java order: the int, then the boolean.
			JValue* __args = stackalloc JValue [2];
			// First slot: the int passed to Java's first parameter.
			__args [0] = new JValue (p0);
			// Second slot: the boolean, encoded as a JNI boolean.
			__args [1] = new JValue (p1);
			// Same dispatch rule as the other overloads.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_setMax_IZ, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setMax", "(IZ)V"), __args);
		}


		/// <summary>
		/// Method ID for the setMax overload taking an int and two booleans, signature (IZZ)V.
		/// </summary>
		static IntPtr id_setMax_IZZ;
		// Metadata.xml XPath method reference: path="/api/package[@name='io.taltenix.widget']/class[@name='MultiSlider']/method[@name='setMax' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='boolean'] and parameter[3][@type='boolean']]"
		[global::Android.Runtime.Register ("setMax", "(IZZ)V", "GetSetMax_IZZHandler")]
		public virtual unsafe void SetMax (int p0, bool p1, bool p2)
		{
			// Cached separately from the other setMax IDs on the first call of this overload.
			if (id_setMax_IZZ == IntPtr.Zero)
				id_setMax_IZZ = JNIEnv.GetMethodID (class_ref, "setMax", "(IZZ)V");
			// Three slots in declaration order; both boolean parameters travel as Z values.
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			// The third slot carries the second boolean, p2.
			__args [2] = new JValue (p2);
			// Virtual or nonvirtual dispatch as above, so a C# override that calls base does not
			// re-enter itself.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_setMax_IZZ, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setMax", "(IZZ)V"), __args);
		}


		/// <summary>
		/// Method ID for the one-argument Java setMin, signature (I)V.
		/// </summary>
		static IntPtr id_setMin_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='io.taltenix.widget']/class[@name='MultiSlider']/method[@name='setMin' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("setMin", "(I)V", "GetSetMin_IHandler")]
		public virtual unsafe void SetMin (int p0)
		{
			// Cached on the first call; the setMin overloads share nothing but the class they are
			// looked up on.
			if (id_setMin_I == IntPtr.Zero)
				id_setMin_I = JNIEnv.GetMethodID (class_ref, "setMin", "(I)V");
			// A single stack slot carries the int.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// An exact MultiSlider calls virtually; a C# subclass reaches the MultiSlider
			// implementation nonvirtually.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_setMin_I, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setMin", "(I)V"), __args);
		}


		/// <summary>
		/// Method ID for setMin with an int and a boolean, signature (IZ)V.
		/// </summary>
		static IntPtr id_setMin_IZ;
		// Metadata.xml XPath method reference: path="/api/package[@name='io.taltenix.widget']/class[@name='MultiSlider']/method[@name='setMin' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='boolean']]"
		[global::Android.Runtime.Register ("setMin", "(IZ)V", "GetSetMin_IZHandler")]
		public virtual unsafe void SetMin (int p0, bool p1)
		{
			// Looked up once by the (IZ)V signature.
			if (id_setMin_IZ == IntPtr.Zero)
				id_setMin_IZ = JNIEnv.GetMethodID (class_ref, "setMin", "(IZ)V");
			// Two slots: the int first, then the boolean, matching Java parameter order.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			// Dispatch follows the same virtual or nonvirtual rule as every member of this class.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_setMin_IZ, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setMin", "(IZ)V"), __args);
		}


		/// <summary>
		/// Method ID for setMin with an int and two booleans, signature (IZZ)V.
		/// </summary>
		static IntPtr id_setMin_IZZ;
		// Metadata.xml XPath method reference: path="/api/package[@name='io.taltenix.widget']/class[@name='MultiSlider']/method[@name='setMin' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='boolean'] and parameter[3][@type='boolean']]"
		[global::Android.Runtime.Register ("setMin", "(IZZ)V", "GetSetMin_IZZHandler")]
		public virtual unsafe void SetMin (int p0, bool p1, bool p2)
		{
			// Filled on this overload's first call only.
			if (id_setMin_IZZ == IntPtr.Zero)
				id_setMin_IZZ = JNIEnv.GetMethodID (class_ref, "setMin", "(IZZ)V");
			// Three slots, int then boolean then boolean; the order must match the signature
			// string.
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			// Virtual call for the exact type, nonvirtual on ThresholdClass for C# subclasses.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_setMin_IZZ, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setMin", "(IZZ)V"), __args);
		}


		/// <summary>
		/// Method ID for Java setOnThumbValueChangeListener, which takes one
		/// OnThumbValueChangeListener.
		/// </summary>
		static IntPtr id_setOnThumbValueChangeListener_Lio_taltenix_widget_MultiSlider_OnThumbValueChangeListener_;
		// Metadata.xml XPath method reference: path="/api/package[@name='io.taltenix.widget']/class[@name='MultiSlider']/method[@name='setOnThumbValueChangeListener' and count(parameter)=1 and parameter[1][@type='io.taltenix.widget.MultiSlider.OnThumbValueChangeListener']]"
		[global::Android.Runtime.Register ("setOnThumbValueChangeListener", "(Lio/taltenix/widget/MultiSlider$OnThumbValueChangeListener;)V", "GetSetOnThumbValueChangeListener_Lio_taltenix_widget_MultiSlider_OnThumbValueChangeListener_Handler")]
		public virtual unsafe void SetOnThumbValueChangeListener (global::IO.Taltenix.Widget.MultiSlider.IOnThumbValueChangeListener p0)
		{
			// The signature names the nested Java interface
			// MultiSlider$OnThumbValueChangeListener, the JNI spelling of a nested type.
			if (id_setOnThumbValueChangeListener_Lio_taltenix_widget_MultiSlider_OnThumbValueChangeListener_ == IntPtr.Zero)
				id_setOnThumbValueChangeListener_Lio_taltenix_widget_MultiSlider_OnThumbValueChangeListener_ = JNIEnv.GetMethodID (class_ref, "setOnThumbValueChangeListener", "(Lio/taltenix/widget/MultiSlider$OnThumbValueChangeListener;)V");
			// One slot for the listener reference.
			JValue* __args = stackalloc JValue [1];
			// A JValue built from a Java-backed object carries its Java handle, which for a C#
			// implementor is the handle of its Java peer.
			__args [0] = new JValue (p0);
			// Virtual for the exact type; nonvirtual for a subclass, so a C# override that calls
			// base still reaches Java's setter.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_setOnThumbValueChangeListener_Lio_taltenix_widget_MultiSlider_OnThumbValueChangeListener_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setOnThumbValueChangeListener", "(Lio/taltenix/widget/MultiSlider$OnThumbValueChangeListener;)V"), __args);
			// Stored only after the Java call returns, so an exception from Java leaves the old
			// listener in place. KeptThumb.SetValue reads this field.
			valueListener = p0;
		}


		/// <summary>
		/// Method ID for the slider-level Java setThumbOffset, signature (I)V; distinct from
		/// Thumb.SetThumbOffset, which returns a thumb.
		/// </summary>
		static IntPtr id_setThumbOffset_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='io.taltenix.widget']/class[@name='MultiSlider']/method[@name='setThumbOffset' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("setThumbOffset", "(I)V", "GetSetThumbOffset_IHandler")]
		public virtual unsafe void SetThumbOffset (int p0)
		{
			// Looked up once against the MultiSlider class.
			if (id_setThumbOffset_I == IntPtr.Zero)
				id_setThumbOffset_I = JNIEnv.GetMethodID (class_ref, "setThumbOffset", "(I)V");
			// A single slot carries the offset.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// Same dispatch split as the other setters.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_setThumbOffset_I, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setThumbOffset", "(I)V"), __args);
		}


		/// <summary>
		/// Method ID for Java setTrackDrawable taking an android.graphics.drawable.Drawable.
		/// </summary>
		static IntPtr id_setTrackDrawable_Landroid_graphics_drawable_Drawable_;
		// Metadata.xml XPath method reference: path="/api/package[@name='io.taltenix.widget']/class[@name='MultiSlider']/method[@name='setTrackDrawable' and count(parameter)=1 and parameter[1][@type='android.graphics.drawable.Drawable']]"
		[global::Android.Runtime.Register ("setTrackDrawable", "(Landroid/graphics/drawable/Drawable;)V", "GetSetTrackDrawable_Landroid_graphics_drawable_Drawable_Handler")]
		public virtual unsafe void SetTrackDrawable (global::Android.Graphics.Drawables.Drawable p0)
		{
			// Signature (Landroid/graphics/drawable/Drawable;)V: one object argument, no result.
			if (id_setTrackDrawable_Landroid_graphics_drawable_Drawable_ == IntPtr.Zero)
				id_setTrackDrawable_Landroid_graphics_drawable_Drawable_ = JNIEnv.GetMethodID (class_ref, "setTrackDrawable", "(Landroid/graphics/drawable/Drawable;)V");
			// One slot for the drawable reference.
			JValue* __args = stackalloc JValue [1];
			// The drawable passes by its Java handle.
			__args [0] = new JValue (p0);
			// Virtual call for MultiSlider itself, nonvirtual for a C# subclass.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_setTrackDrawable_Landroid_graphics_drawable_Drawable_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setTrackDrawable", "(Landroid/graphics/drawable/Drawable;)V"), __args);
		}


		/// <summary>
		/// Method ID for Java setmOnThumbPosChangeListener taking an OnThumbPosChangeListener.
		/// </summary>
		static IntPtr id_setmOnThumbPosChangeListener_Lio_taltenix_widget_MultiSlider_OnThumbPosChangeListener_;
		// Metadata.xml XPath method reference: path="/api/package[@name='io.taltenix.widget']/class[@name='MultiSlider']/method[@name='setmOnThumbPosChangeListener' and count(parameter)=1 and parameter[1][@type='io.taltenix.widget.MultiSlider.OnThumbPosChangeListener']]"
		[global::Android.Runtime.Register ("setmOnThumbPosChangeListener", "(Lio/taltenix/widget/MultiSlider$OnThumbPosChangeListener;)V", "GetSetmOnThumbPosChangeListener_Lio_taltenix_widget_MultiSlider_OnThumbPosChangeListener_Handler")]
		public virtual unsafe void SetmOnThumbPosChangeListener (global::IO.Taltenix.Widget.MultiSlider.IOnThumbPosChangeListener p0)
		{
			// The Java method name is used exactly as registered, including its lowercase m.
			if (id_setmOnThumbPosChangeListener_Lio_taltenix_widget_MultiSlider_OnThumbPosChangeListener_ == IntPtr.Zero)
				id_setmOnThumbPosChangeListener_Lio_taltenix_widget_MultiSlider_OnThumbPosChangeListener_ = JNIEnv.GetMethodID (class_ref, "setmOnThumbPosChangeListener", "(Lio/taltenix/widget/MultiSlider$OnThumbPosChangeListener;)V");
			// One slot holds the position listener.
			JValue* __args = stackalloc JValue [1];
			// The listener passes by its Java handle.
			__args [0] = new JValue (p0);
			// Same virtual or nonvirtual choice as the other members.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_setmOnThumbPosChangeListener_Lio_taltenix_widget_MultiSlider_OnThumbPosChangeListener_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setmOnThumbPosChangeListener", "(Lio/taltenix/widget/MultiSlider$OnThumbPosChangeListener;)V"), __args);
			// Stored after the Java call, as for the value listener; kept thumbs call it from
			// SetValue.
			posListener = p0;
		}


		/// <summary>
		/// Cached delegate that Java uses to call into a C# override of the DrawThumbsApart getter.
		/// </summary>
		static Delegate cb_isDrawThumbsApart;
#pragma warning disable 0169
		/// <summary>
		/// Named in the getter's Register attribute; the runtime calls it to obtain the native
		/// callback, and it builds the delegate only once.
		/// </summary>
		static Delegate GetIsDrawThumbsApartHandler ()
		{
			// JNINativeWrapper.CreateDelegate wraps n_IsDrawThumbsApart so Java can invoke it; the
			// Func shape matches the JNI environment, the Java this, and a boolean result.
			if (cb_isDrawThumbsApart == null)
				cb_isDrawThumbsApart = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsDrawThumbsApart);
			return cb_isDrawThumbsApart;
		}

		/// <summary>
		/// Entry point Java calls. The first argument is the JNI environment and the second the
		/// Java object whose getter was called.
		/// </summary>
		static bool n_IsDrawThumbsApart (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because the handle belongs to the calling JNI frame; the wrapper found
			// or made here must not take ownership of it.
			global::IO.Taltenix.Widget.MultiSlider __this = global::Java.Lang.Object.GetObject<global::IO.Taltenix.Widget.MultiSlider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Goes through the virtual property, so the C# override, if any, produces the answer.
			return __this.DrawThumbsApart;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for Java calls to setDrawThumbsApart on a C# subclass.
		/// </summary>
		static Delegate cb_setDrawThumbsApart_Z;
#pragma warning disable 0169
		/// <summary>
		/// Builds the Action delegate on first request and hands out the same one afterwards.
		/// </summary>
		static Delegate GetSetDrawThumbsApart_ZHandler ()
		{
			// The Action shape takes the JNI environment, the Java this and the boolean argument.
			if (cb_setDrawThumbsApart_Z == null)
				cb_setDrawThumbsApart_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetDrawThumbsApart_Z);
			return cb_setDrawThumbsApart_Z;
		}

		/// <summary>
		/// Java passes the new boolean as the third argument.
		/// </summary>
		static void n_SetDrawThumbsApart_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			// Finds the managed peer of the Java object without taking ownership of the handle.
			global::IO.Taltenix.Widget.MultiSlider __this = global::Java.Lang.Object.GetObject<global::IO.Taltenix.Widget.MultiSlider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Assigns through the virtual property so a C# override of the setter runs.
			__this.DrawThumbsApart = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for Java calls to isInScrollingContainer.
		/// </summary>
		static Delegate cb_isInScrollingContainer;
#pragma warning disable 0169
		/// <summary>
		/// Supplies the delegate named in the property's Register attribute, creating it once.
		/// </summary>
		static Delegate GetIsInScrollingContainerHandler ()
		{
			// Func with a boolean result, matching the ()Z Java signature.
			if (cb_isInScrollingContainer == null)
				cb_isInScrollingContainer = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsInScrollingContainer);
			return cb_isInScrollingContainer;
		}

		/// <summary>
		/// Static entry point: Java passes the environment and the object handle.
		/// </summary>
		static bool n_IsInScrollingContainer (IntPtr jnienv, IntPtr native__this)
		{
			// Looks up the managed peer for the Java object, leaving the handle owned by JNI.
			global::IO.Taltenix.Widget.MultiSlider __this = global::Java.Lang.Object.GetObject<global::IO.Taltenix.Widget.MultiSlider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Reads the virtual property, so an override in a C# subclass decides the result.
			return __this.IsInScrollingContainer;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for Java calls to isLayoutRtl.
		/// </summary>
		static Delegate cb_isLayoutRtl;
#pragma warning disable 0169
		/// <summary>
		/// Lazily creates the callback delegate and returns the cached one on later requests.
		/// </summary>
		static Delegate GetIsLayoutRtlHandler ()
		{
			// Func returning bool, matching ()Z.
			if (cb_isLayoutRtl == null)
				cb_isLayoutRtl = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsLayoutRtl);
			return cb_isLayoutRtl;
		}

		/// <summary>
		/// Called from Java with the environment and the Java this.
		/// </summary>
		static bool n_IsLayoutRtl (IntPtr jnienv, IntPtr native__this)
		{
			// Finds the managed wrapper for the handle without transferring ownership.
			global::IO.Taltenix.Widget.MultiSlider __this = global::Java.Lang.Object.GetObject<global::IO.Taltenix.Widget.MultiSlider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The virtual property picks up any C# override.
			return __this.IsLayoutRtl;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for Java calls to getKeyProgressIncrement.
		/// </summary>
		static Delegate cb_getKeyProgressIncrement;
#pragma warning disable 0169
		/// <summary>
		/// Built once, then reused for every registration request.
		/// </summary>
		static Delegate GetGetKeyProgressIncrementHandler ()
		{
			// Func returning int, matching ()I.
			if (cb_getKeyProgressIncrement == null)
				cb_getKeyProgressIncrement = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetKeyProgressIncrement);
			return cb_getKeyProgressIncrement;
		}

		/// <summary>
		/// Java-facing entry point for the int getter.
		/// </summary>
		static int n_GetKeyProgressIncrement (IntPtr jnienv, IntPtr native__this)
		{
			// Resolves the managed peer; DoNotTransfer leaves the local reference to the JNI
			// frame.
			global::IO.Taltenix.Widget.MultiSlider __this = global::Java.Lang.Object.GetObject<global::IO.Taltenix.Widget.MultiSlider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns the virtual property's value, which may come from a C# override.
			return __this.KeyProgressIncrement;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for Java calls to setKeyProgressIncrement.
		/// </summary>
		static Delegate cb_setKeyProgressIncrement_I;
#pragma warning disable 0169
		/// <summary>
		/// Creates the Action delegate on first use.
		/// </summary>
		static Delegate GetSetKeyProgressIncrement_IHandler ()
		{
			// Action over the environment, the Java this and the int argument.
			if (cb_setKeyProgressIncrement_I == null)
				cb_setKeyProgressIncrement_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetKeyProgressIncrement_I);
			return cb_setKeyProgressIncrement_I;
		}

		/// <summary>
		/// Receives the int Java passed to setKeyProgressIncrement.
		/// </summary>
		static void n_SetKeyProgressIncrement_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			// Finds the managed peer for the Java object.
			global::IO.Taltenix.Widget.MultiSlider __this = global::Java.Lang.Object.GetObject<global::IO.Taltenix.Widget.MultiSlider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Writes through the virtual property, reaching any override.
			__this.KeyProgressIncrement = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for Java calls to getStep.
		/// </summary>
		static Delegate cb_getStep;
#pragma warning disable 0169
		/// <summary>
		/// Returns the delegate named in Step's getter registration, creating it once.
		/// </summary>
		static Delegate GetGetStepHandler ()
		{
			if (cb_getStep == null)
				cb_getStep = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetStep);
			return cb_getStep;
		}

		/// <summary>
		/// Called by Java when it reads the step of a C# subclass instance.
		/// </summary>
		static int n_GetStep (IntPtr jnienv, IntPtr native__this)
		{
			// Looks up the managed wrapper, leaving ownership with JNI.
			global::IO.Taltenix.Widget.MultiSlider __this = global::Java.Lang.Object.GetObject<global::IO.Taltenix.Widget.MultiSlider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Reads Step virtually so an override can answer.
			return __this.Step;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for Java calls to setStep.
		/// </summary>
		static Delegate cb_setStep_I;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate the first time it is asked for.
		/// </summary>
		static Delegate GetSetStep_IHandler ()
		{
			// Action taking the int argument after the environment and the object handle.
			if (cb_setStep_I == null)
				cb_setStep_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetStep_I);
			return cb_setStep_I;
		}

		/// <summary>
		/// Receives the int from Java.
		/// </summary>
		static void n_SetStep_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			// Resolves the managed peer from the handle.
			global::IO.Taltenix.Widget.MultiSlider __this = global::Java.Lang.Object.GetObject<global::IO.Taltenix.Widget.MultiSlider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Assigns Step virtually.
			__this.Step = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for Java calls to getStepsThumbsApart.
		/// </summary>
		static Delegate cb_getStepsThumbsApart;
#pragma warning disable 0169
		/// <summary>
		/// Supplies the callback delegate, creating it at most once.
		/// </summary>
		static Delegate GetGetStepsThumbsApartHandler ()
		{
			// Func returning int for ()I.
			if (cb_getStepsThumbsApart == null)
				cb_getStepsThumbsApart = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetStepsThumbsApart);
			return cb_getStepsThumbsApart;
		}

		/// <summary>
		/// Entry point for Java reads of StepsThumbsApart.
		/// </summary>
		static int n_GetStepsThumbsApart (IntPtr jnienv, IntPtr native__this)
		{
			// Maps the Java this to its managed wrapper without taking the handle.
			global::IO.Taltenix.Widget.MultiSlider __this = global::Java.Lang.Object.GetObject<global::IO.Taltenix.Widget.MultiSlider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Reads through the virtual property.
			return __this.StepsThumbsApart;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for Java calls to setStepsThumbsApart.
		/// </summary>
		static Delegate cb_setStepsThumbsApart_I;
#pragma warning disable 0169
		/// <summary>
		/// Creates the Action delegate lazily.
		/// </summary>
		static Delegate GetSetStepsThumbsApart_IHandler ()
		{
			// Action over the environment, the object and the int.
			if (cb_setStepsThumbsApart_I == null)
				cb_setStepsThumbsApart_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetStepsThumbsApart_I);
			return cb_setStepsThumbsApart_I;
		}

		/// <summary>
		/// Receives the int Java passed in.
		/// </summary>
		static void n_SetStepsThumbsApart_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			// Finds the managed peer.
			global::IO.Taltenix.Widget.MultiSlider __this = global::Java.Lang.Object.GetObject<global::IO.Taltenix.Widget.MultiSlider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Writes through the virtual property so an override sees the value.
			__this.StepsThumbsApart = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for Java calls to Pos.
		/// </summary>
		static Delegate cb_Pos_FI;
#pragma warning disable 0169
		/// <summary>
		/// Named in Pos's Register attribute; it returns the same delegate on every request after
		/// the first.
		/// </summary>
		static Delegate GetPos_FIHandler ()
		{
			if (cb_Pos_FI == null)
				cb_Pos_FI = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float, int, int>) n_Pos_FI);
			return cb_Pos_FI;
		}

		/// <summary>
		/// Java passes the float and the int after the environment and the object handle.
		/// </summary>
		static int n_Pos_FI (IntPtr jnienv, IntPtr native__this, float p0, int p1)
		{
			// Resolves the managed peer without transferring ownership.
			global::IO.Taltenix.Widget.MultiSlider __this = global::Java.Lang.Object.GetObject<global::IO.Taltenix.Widget.MultiSlider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Calls the virtual Pos, so a C# override computes the result.
			return __this.Pos (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for Java calls to getThumb(int).
		/// </summary>
		static Delegate cb_getThumb_I;
#pragma warning disable 0169
		/// <summary>
		/// Built on first request and reused.
		/// </summary>
		static Delegate GetGetThumb_IHandler ()
		{
			// Func returning IntPtr, because the Java result is an object reference.
			if (cb_getThumb_I == null)
				cb_getThumb_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_GetThumb_I);
			return cb_getThumb_I;
		}

		/// <summary>
		/// Java-facing getThumb: returns a JNI reference to the thumb for the given index.
		/// </summary>
		static IntPtr n_GetThumb_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			// Finds the managed slider for the Java this.
			global::IO.Taltenix.Widget.MultiSlider __this = global::Java.Lang.Object.GetObject<global::IO.Taltenix.Widget.MultiSlider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle gives Java a new local reference it owns, or a null handle for a
			// null thumb. Because the managed GetThumb falls back to a kept thumb, a non-negative
			// index can yield that thumb's Java object where Java itself had none.
			return JNIEnv.ToLocalJniHandle (__this.GetThumb (p0));
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for Java calls to the one-argument setMax.
		/// </summary>
		static Delegate cb_setMax_I;
#pragma warning disable 0169
		/// <summary>
		/// Returns the delegate for setMax (I)V, creating it once.
		/// </summary>
		static Delegate GetSetMax_IHandler ()
		{
			// Action taking one int.
			if (cb_setMax_I == null)
				cb_setMax_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetMax_I);
			return cb_setMax_I;
		}

		/// <summary>
		/// Receives the new maximum from Java.
		/// </summary>
		static void n_SetMax_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			// Finds the managed peer.
			global::IO.Taltenix.Widget.MultiSlider __this = global::Java.Lang.Object.GetObject<global::IO.Taltenix.Widget.MultiSlider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Calls the virtual one-argument SetMax.
			__this.SetMax (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for Java calls to setMax (IZ)V.
		/// </summary>
		static Delegate cb_setMax_IZ;
#pragma warning disable 0169
		/// <summary>
		/// Lazily creates the delegate for this overload.
		/// </summary>
		static Delegate GetSetMax_IZHandler ()
		{
			// Action taking an int and a boolean, matching IZ.
			if (cb_setMax_IZ == null)
				cb_setMax_IZ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, bool>) n_SetMax_IZ);
			return cb_setMax_IZ;
		}

		/// <summary>
		/// Java passes the int and the boolean.
		/// </summary>
		static void n_SetMax_IZ (IntPtr jnienv, IntPtr native__this, int p0, bool p1)
		{
			// Resolves the managed wrapper.
			global::IO.Taltenix.Widget.MultiSlider __this = global::Java.Lang.Object.GetObject<global::IO.Taltenix.Widget.MultiSlider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Forwards both values to the two-argument virtual overload.
			__this.SetMax (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for Java calls to setMax (IZZ)V.
		/// </summary>
		static Delegate cb_setMax_IZZ;
#pragma warning disable 0169
		/// <summary>
		/// Creates the delegate once for the three-argument overload.
		/// </summary>
		static Delegate GetSetMax_IZZHandler ()
		{
			// Action taking an int and two booleans.
			if (cb_setMax_IZZ == null)
				cb_setMax_IZZ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, bool, bool>) n_SetMax_IZZ);
			return cb_setMax_IZZ;
		}

		/// <summary>
		/// Java passes the int and both booleans.
		/// </summary>
		static void n_SetMax_IZZ (IntPtr jnienv, IntPtr native__this, int p0, bool p1, bool p2)
		{
			// Finds the managed slider.
			global::IO.Taltenix.Widget.MultiSlider __this = global::Java.Lang.Object.GetObject<global::IO.Taltenix.Widget.MultiSlider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Forwards to the three-argument virtual overload.
			__this.SetMax (p0, p1, p2);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for Java calls to the one-argument setMin.
		/// </summary>
		static Delegate cb_setMin_I;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate once and returns it afterwards.
		/// </summary>
		static Delegate GetSetMin_IHandler ()
		{
			// Action taking one int.
			if (cb_setMin_I == null)
				cb_setMin_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetMin_I);
			return cb_setMin_I;
		}

		/// <summary>
		/// Receives the new minimum from Java.
		/// </summary>
		static void n_SetMin_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			// Resolves the managed peer.
			global::IO.Taltenix.Widget.MultiSlider __this = global::Java.Lang.Object.GetObject<global::IO.Taltenix.Widget.MultiSlider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Calls the virtual one-argument SetMin.
			__this.SetMin (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for Java calls to setMin (IZ)V.
		/// </summary>
		static Delegate cb_setMin_IZ;
#pragma warning disable 0169
		/// <summary>
		/// Creates the delegate for this overload on first request.
		/// </summary>
		static Delegate GetSetMin_IZHandler ()
		{
			// Action taking an int and a boolean.
			if (cb_setMin_IZ == null)
				cb_setMin_IZ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, bool>) n_SetMin_IZ);
			return cb_setMin_IZ;
		}

		/// <summary>
		/// Java supplies the int and the boolean.
		/// </summary>
		static void n_SetMin_IZ (IntPtr jnienv, IntPtr native__this, int p0, bool p1)
		{
			// Finds the managed peer.
			global::IO.Taltenix.Widget.MultiSlider __this = global::Java.Lang.Object.GetObject<global::IO.Taltenix.Widget.MultiSlider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Forwards to the two-argument virtual overload.
			__this.SetMin (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for Java calls to setMin (IZZ)V.
		/// </summary>
		static Delegate cb_setMin_IZZ;
#pragma warning disable 0169
		/// <summary>
		/// Creates the delegate for the three-argument overload once.
		/// </summary>
		static Delegate GetSetMin_IZZHandler ()
		{
			// Action taking an int and two booleans.
			if (cb_setMin_IZZ == null)
				cb_setMin_IZZ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, bool, bool>) n_SetMin_IZZ);
			return cb_setMin_IZZ;
		}

		/// <summary>
		/// Java supplies the int and both booleans.
		/// </summary>
		static void n_SetMin_IZZ (IntPtr jnienv, IntPtr native__this, int p0, bool p1, bool p2)
		{
			// Resolves the managed slider.
			global::IO.Taltenix.Widget.MultiSlider __this = global::Java.Lang.Object.GetObject<global::IO.Taltenix.Widget.MultiSlider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Forwards to the three-argument virtual overload.
			__this.SetMin (p0, p1, p2);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for Java calls to setOnThumbValueChangeListener.
		/// </summary>
		static Delegate cb_setOnThumbValueChangeListener_Lio_taltenix_widget_MultiSlider_OnThumbValueChangeListener_;
#pragma warning disable 0169
		/// <summary>
		/// Returns the delegate named in the setter's registration, creating it on first use.
		/// </summary>
		static Delegate GetSetOnThumbValueChangeListener_Lio_taltenix_widget_MultiSlider_OnThumbValueChangeListener_Handler ()
		{
			// Action whose third argument is the listener's JNI handle.
			if (cb_setOnThumbValueChangeListener_Lio_taltenix_widget_MultiSlider_OnThumbValueChangeListener_ == null)
				cb_setOnThumbValueChangeListener_Lio_taltenix_widget_MultiSlider_OnThumbValueChangeListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetOnThumbValueChangeListener_Lio_taltenix_widget_MultiSlider_OnThumbValueChangeListener_);
			return cb_setOnThumbValueChangeListener_Lio_taltenix_widget_MultiSlider_OnThumbValueChangeListener_;
		}

		/// <summary>
		/// Java passes the listener as a raw handle.
		/// </summary>
		static void n_SetOnThumbValueChangeListener_Lio_taltenix_widget_MultiSlider_OnThumbValueChangeListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// Finds the managed slider.
			global::IO.Taltenix.Widget.MultiSlider __this = global::Java.Lang.Object.GetObject<global::IO.Taltenix.Widget.MultiSlider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Maps the listener handle to its managed object: an existing peer, or an
			// IOnThumbValueChangeListenerInvoker over a plain Java listener. A null handle gives
			// null.
			global::IO.Taltenix.Widget.MultiSlider.IOnThumbValueChangeListener p0 = global::Java.Lang.Object.GetObject<global::IO.Taltenix.Widget.MultiSlider.IOnThumbValueChangeListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Calls the virtual setter, which also records the listener in valueListener.
			__this.SetOnThumbValueChangeListener (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for Java calls to the slider's setThumbOffset.
		/// </summary>
		static Delegate cb_setThumbOffset_I;
#pragma warning disable 0169
		/// <summary>
		/// Creates the delegate once.
		/// </summary>
		static Delegate GetSetThumbOffset_IHandler ()
		{
			// Action taking one int.
			if (cb_setThumbOffset_I == null)
				cb_setThumbOffset_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetThumbOffset_I);
			return cb_setThumbOffset_I;
		}

		/// <summary>
		/// Receives the offset from Java.
		/// </summary>
		static void n_SetThumbOffset_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			// Resolves the managed peer.
			global::IO.Taltenix.Widget.MultiSlider __this = global::Java.Lang.Object.GetObject<global::IO.Taltenix.Widget.MultiSlider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Calls the virtual SetThumbOffset.
			__this.SetThumbOffset (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for Java calls to setTrackDrawable.
		/// </summary>
		static Delegate cb_setTrackDrawable_Landroid_graphics_drawable_Drawable_;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate on first request.
		/// </summary>
		static Delegate GetSetTrackDrawable_Landroid_graphics_drawable_Drawable_Handler ()
		{
			// Action whose third argument is the drawable handle.
			if (cb_setTrackDrawable_Landroid_graphics_drawable_Drawable_ == null)
				cb_setTrackDrawable_Landroid_graphics_drawable_Drawable_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetTrackDrawable_Landroid_graphics_drawable_Drawable_);
			return cb_setTrackDrawable_Landroid_graphics_drawable_Drawable_;
		}

		/// <summary>
		/// Java passes the drawable as a handle.
		/// </summary>
		static void n_SetTrackDrawable_Landroid_graphics_drawable_Drawable_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// Finds the managed slider.
			global::IO.Taltenix.Widget.MultiSlider __this = global::Java.Lang.Object.GetObject<global::IO.Taltenix.Widget.MultiSlider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps or finds the managed Drawable for the handle, leaving ownership with JNI.
			global::Android.Graphics.Drawables.Drawable p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Drawables.Drawable> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Calls the virtual SetTrackDrawable.
			__this.SetTrackDrawable (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for Java calls to setmOnThumbPosChangeListener.
		/// </summary>
		static Delegate cb_setmOnThumbPosChangeListener_Lio_taltenix_widget_MultiSlider_OnThumbPosChangeListener_;
#pragma warning disable 0169
		/// <summary>
		/// Creates the delegate lazily.
		/// </summary>
		static Delegate GetSetmOnThumbPosChangeListener_Lio_taltenix_widget_MultiSlider_OnThumbPosChangeListener_Handler ()
		{
			// Action whose third argument is the listener handle.
			if (cb_setmOnThumbPosChangeListener_Lio_taltenix_widget_MultiSlider_OnThumbPosChangeListener_ == null)
				cb_setmOnThumbPosChangeListener_Lio_taltenix_widget_MultiSlider_OnThumbPosChangeListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetmOnThumbPosChangeListener_Lio_taltenix_widget_MultiSlider_OnThumbPosChangeListener_);
			return cb_setmOnThumbPosChangeListener_Lio_taltenix_widget_MultiSlider_OnThumbPosChangeListener_;
		}

		/// <summary>
		/// Java passes the position listener as a handle.
		/// </summary>
		static void n_SetmOnThumbPosChangeListener_Lio_taltenix_widget_MultiSlider_OnThumbPosChangeListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// Resolves the managed slider.
			global::IO.Taltenix.Widget.MultiSlider __this = global::Java.Lang.Object.GetObject<global::IO.Taltenix.Widget.MultiSlider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Maps the handle to a managed IOnThumbPosChangeListener, which may be an invoker over
			// a plain Java object.
			global::IO.Taltenix.Widget.MultiSlider.IOnThumbPosChangeListener p0 = global::Java.Lang.Object.GetObject<global::IO.Taltenix.Widget.MultiSlider.IOnThumbPosChangeListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Calls the virtual setter, which also stores the listener in posListener.
			__this.SetmOnThumbPosChangeListener (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Global reference to the MultiSlider Java class, filled by the first FindClass through
		/// class_ref.
		/// </summary>
		static IntPtr java_class_handle;
		/// <summary>
		/// Resolves the Java class lazily; every method ID lookup in MultiSlider goes through it.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				// FindClass with a ref field does the lookup once and returns the stored handle
				// afterwards.
				return JNIEnv.FindClass ("io/taltenix/widget/MultiSlider", ref java_class_handle);
			}
		}

		/// <summary>
		/// The class used for nonvirtual calls when the runtime type is a C# subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Each member compares GetType() with this. Any C# subclass differs from it and so takes
		/// the nonvirtual branch.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (MultiSlider); }
		}

		/// <summary>
		/// Wraps an existing Java object; transfer says whether this wrapper takes over
		/// javaReference. The runtime uses it when Java hands over an object that has no managed
		/// wrapper yet.
		/// </summary>
		protected MultiSlider (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='io.taltenix.widget']/class[@name='MultiSlider']/constructor[@name='MultiSlider' and count(parameter)=4 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.util.AttributeSet'] and parameter[3][@type='int'] and parameter[4][@type='int']]"
		[Register (".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;II)V", "")]
		public unsafe MultiSlider (global::Android.Content.Context p0, global::Android.Util.IAttributeSet p1, int p2, int p3) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle here means a Java object is already attached, for example when Java
			// created the object and the runtime is activating its C# side, so no second Java
			// object is made.
			if (Handle != IntPtr.Zero)
				return;

			// Four slots in Java parameter order: Context, AttributeSet, then the two ints.
			JValue* __args = stackalloc JValue [4];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			__args [3] = new JValue (p3);
			// A C# subclass needs a Java object of its own Java type so Java can reach its
			// overrides. StartCreateInstance resolves that class from the runtime type and the
			// signature string.
			if (GetType () != typeof (MultiSlider)) {
				// Allocation and construction are split: the object is allocated and attached to
				// this wrapper first.
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "(Landroid/content/Context;Landroid/util/AttributeSet;II)V", __args),
						JniHandleOwnership.TransferLocalRef);
				// The Java constructor runs only after SetHandle. Overridden methods it calls back
				// into can therefore already find this wrapper through its handle.
				JNIEnv.FinishCreateInstance (Handle, "(Landroid/content/Context;Landroid/util/AttributeSet;II)V", __args);
				// Returning here skips the plain MultiSlider path below.
				return;
			}

			// Constructor ID for <init> with this signature, cached in the static field declared
			// after the constructor.
			if (id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_II == IntPtr.Zero)
				id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_II = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;Landroid/util/AttributeSet;II)V");
			// Allocates a MultiSlider Java object and takes ownership of the returned local
			// reference.
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_II, __args),
					JniHandleOwnership.TransferLocalRef);
			// Runs the Java constructor with the four arguments on the already attached object.
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_II, __args);
		}

		/// <summary>
		/// Cached ID of the four-argument Java constructor.
		/// </summary>
		static IntPtr id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_II;

		// Metadata.xml XPath constructor reference: path="/api/package[@name='io.taltenix.widget']/class[@name='MultiSlider']/constructor[@name='MultiSlider' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.util.AttributeSet'] and parameter[3][@type='int']]"
		[Register (".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;I)V", "")]
		public unsafe MultiSlider (global::Android.Content.Context p0, global::Android.Util.IAttributeSet p1, int p2) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Nothing to do when a Java object is already attached.
			if (Handle != IntPtr.Zero)
				return;

			// Three slots: Context, AttributeSet, then the int.
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			// A C# subclass goes through its own Java type so that its Java object can call back
			// into overrides.
			if (GetType () != typeof (MultiSlider)) {
				// Attaches the newly allocated Java object before its constructor runs.
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "(Landroid/content/Context;Landroid/util/AttributeSet;I)V", __args),
						JniHandleOwnership.TransferLocalRef);
				// Runs the subclass's Java constructor matching the three-argument signature.
				JNIEnv.FinishCreateInstance (Handle, "(Landroid/content/Context;Landroid/util/AttributeSet;I)V", __args);
				return;
			}

			// Looks up the three-argument <init> once.
			if (id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_I == IntPtr.Zero)
				id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_I = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;Landroid/util/AttributeSet;I)V");
			// Allocates the MultiSlider Java object and attaches it.
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_I, __args),
					JniHandleOwnership.TransferLocalRef);
			// Completes construction with the three arguments.
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_I, __args);
		}

		/// <summary>
		/// Cached ID of the three-argument Java constructor.
		/// </summary>
		static IntPtr id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_I;

		// Metadata.xml XPath constructor reference: path="/api/package[@name='io.taltenix.widget']/class[@name='MultiSlider']/constructor[@name='MultiSlider' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.util.AttributeSet']]"
		[Register (".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;)V", "")]
		public unsafe MultiSlider (global::Android.Content.Context p0, global::Android.Util.IAttributeSet p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Returns early when a Java object already backs this wrapper.
			if (Handle != IntPtr.Zero)
				return;

			// Two slots: the Context and the AttributeSet, either of which may be null.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			// Subclass path: the Java type comes from GetType().
			if (GetType () != typeof (MultiSlider)) {
				// Attaches the allocated object to this wrapper first.
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "(Landroid/content/Context;Landroid/util/AttributeSet;)V", __args),
						JniHandleOwnership.TransferLocalRef);
				// Then runs the two-argument constructor on it.
				JNIEnv.FinishCreateInstance (Handle, "(Landroid/content/Context;Landroid/util/AttributeSet;)V", __args);
				return;
			}

			// Looks up the two-argument <init> once.
			if (id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_ == IntPtr.Zero)
				id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;Landroid/util/AttributeSet;)V");
			// Allocates a MultiSlider Java object and takes its local reference.
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_, __args),
					JniHandleOwnership.TransferLocalRef);
			// Runs the constructor with the Context and the AttributeSet.
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_, __args);
		}

		/// <summary>
		/// Cached ID of the two-argument Java constructor.
		/// </summary>
		static IntPtr id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_;

		// Metadata.xml XPath constructor reference: path="/api/package[@name='io.taltenix.widget']/class[@name='MultiSlider']/constructor[@name='MultiSlider' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register (".ctor", "(Landroid/content/Context;)V", "")]
		public unsafe MultiSlider (global::Android.Content.Context p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips construction when the Java object already exists.
			if (Handle != IntPtr.Zero)
				return;

			// A single slot holds the Context.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// Subclass path, using the runtime type to pick the Java class.
			if (GetType () != typeof (MultiSlider)) {
				// Attaches the allocated object before construction.
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "(Landroid/content/Context;)V", __args),
						JniHandleOwnership.TransferLocalRef);
				// Runs the Context-only constructor.
				JNIEnv.FinishCreateInstance (Handle, "(Landroid/content/Context;)V", __args);
				return;
			}

			// Looks up the one-argument <init> once.
			if (id_ctor_Landroid_content_Context_ == IntPtr.Zero)
				id_ctor_Landroid_content_Context_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;)V");
			// Allocates and attaches a MultiSlider Java object.
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_, __args),
					JniHandleOwnership.TransferLocalRef);
			// Completes construction with the Context.
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Landroid_content_Context_, __args);
		}

		/// <summary>
		/// Cached ID of the one-argument Java constructor.
		/// </summary>
		static IntPtr id_ctor_Landroid_content_Context_;

		/// <summary>
		/// Weak reference to the single implementor shared by StartTrackingTouch, StopTrackingTouch
		/// and ValueChanged, so all three events go through one Java listener.
		/// </summary>
		WeakReference weak_implementor_SetOnThumbValueChangeListener;

		/// <summary>
		/// The first handler creates the implementor and installs it through
		/// SetOnThumbValueChangeListener, replacing any listener set directly. Later handlers reuse
		/// the live implementor and only append to its delegate.
		/// </summary>
		public event global::System.EventHandler<StartTrackingTouchEventArgs> StartTrackingTouch {
			add { global::Java.Interop.EventHelper.AddEventHandler<global::IO.Taltenix.Widget.MultiSlider.IOnThumbValueChangeListener, global::IO.Taltenix.Widget.MultiSlider.IOnThumbValueChangeListenerImplementor> (
					ref weak_implementor_SetOnThumbValueChangeListener,
					__CreateIOnThumbValueChangeListenerImplementor,
					SetOnThumbValueChangeListener,
					__h => __h.OnStartTrackingTouchHandler += value); }
			// Removes the handler. Once __IsEmpty reports all three handler fields null, it passes
			// null to SetOnThumbValueChangeListener, which clears both the Java listener and
			// valueListener.
			remove { global::Java.Interop.EventHelper.RemoveEventHandler<global::IO.Taltenix.Widget.MultiSlider.IOnThumbValueChangeListener, global::IO.Taltenix.Widget.MultiSlider.IOnThumbValueChangeListenerImplementor> (
					ref weak_implementor_SetOnThumbValueChangeListener,
					global::IO.Taltenix.Widget.MultiSlider.IOnThumbValueChangeListenerImplementor.__IsEmpty,
					__v => SetOnThumbValueChangeListener (null),
					__h => __h.OnStartTrackingTouchHandler -= value); }
		}

		/// <summary>
		/// Shares the implementor with the other two value-listener events and appends to its stop
		/// handler.
		/// </summary>
		public event global::System.EventHandler<StopTrackingTouchEventArgs> StopTrackingTouch {
			add { global::Java.Interop.EventHelper.AddEventHandler<global::IO.Taltenix.Widget.MultiSlider.IOnThumbValueChangeListener, global::IO.Taltenix.Widget.MultiSlider.IOnThumbValueChangeListenerImplementor> (
					ref weak_implementor_SetOnThumbValueChangeListener,
					__CreateIOnThumbValueChangeListenerImplementor,
					SetOnThumbValueChangeListener,
					__h => __h.OnStopTrackingTouchHandler += value); }
			// Clears the slider's listener only when none of the three events still has handlers.
			remove { global::Java.Interop.EventHelper.RemoveEventHandler<global::IO.Taltenix.Widget.MultiSlider.IOnThumbValueChangeListener, global::IO.Taltenix.Widget.MultiSlider.IOnThumbValueChangeListenerImplementor> (
					ref weak_implementor_SetOnThumbValueChangeListener,
					global::IO.Taltenix.Widget.MultiSlider.IOnThumbValueChangeListenerImplementor.__IsEmpty,
					__v => SetOnThumbValueChangeListener (null),
					__h => __h.OnStopTrackingTouchHandler -= value); }
		}

		/// <summary>
		/// Adds to the implementor's value-changed delegate. Kept thumbs raise this event too,
		/// because the implementor is then stored in valueListener.
		/// </summary>
		public event global::System.EventHandler<ValueChangedEventArgs> ValueChanged {
			add { global::Java.Interop.EventHelper.AddEventHandler<global::IO.Taltenix.Widget.MultiSlider.IOnThumbValueChangeListener, global::IO.Taltenix.Widget.MultiSlider.IOnThumbValueChangeListenerImplementor> (
					ref weak_implementor_SetOnThumbValueChangeListener,
					__CreateIOnThumbValueChangeListenerImplementor,
					SetOnThumbValueChangeListener,
					__h => __h.OnValueChangedHandler += value); }
			// The listener stays installed while either tracking event still has handlers.
			remove { global::Java.Interop.EventHelper.RemoveEventHandler<global::IO.Taltenix.Widget.MultiSlider.IOnThumbValueChangeListener, global::IO.Taltenix.Widget.MultiSlider.IOnThumbValueChangeListenerImplementor> (
					ref weak_implementor_SetOnThumbValueChangeListener,
					global::IO.Taltenix.Widget.MultiSlider.IOnThumbValueChangeListenerImplementor.__IsEmpty,
					__v => SetOnThumbValueChangeListener (null),
					__h => __h.OnValueChangedHandler -= value); }
		}

		/// <summary>
		/// Factory passed to EventHelper; the slider becomes the sender of every event the
		/// implementor raises.
		/// </summary>
		private IOnThumbValueChangeListenerImplementor __CreateIOnThumbValueChangeListenerImplementor ()
		{
			return new IOnThumbValueChangeListenerImplementor (this);
		}

		/// <summary>
		/// Weak reference to the implementor behind mOnThumbPosChange.
		/// </summary>
		WeakReference weak_implementor_SetmOnThumbPosChangeListener;

		/// <summary>
		/// The first handler creates the implementor and installs it with
		/// SetmOnThumbPosChangeListener, replacing any position listener set directly.
		/// </summary>
		public event global::System.EventHandler<ThumbPosChangeEventArgs> mOnThumbPosChange {
			add { global::Java.Interop.EventHelper.AddEventHandler<global::IO.Taltenix.Widget.MultiSlider.IOnThumbPosChangeListener, global::IO.Taltenix.Widget.MultiSlider.IOnThumbPosChangeListenerImplementor> (
					ref weak_implementor_SetmOnThumbPosChangeListener,
					__CreateIOnThumbPosChangeListenerImplementor,
					SetmOnThumbPosChangeListener,
					__h => __h.Handler += value); }
			// When the last handler is removed, passing null clears the Java listener and
			// posListener.
			remove { global::Java.Interop.EventHelper.RemoveEventHandler<global::IO.Taltenix.Widget.MultiSlider.IOnThumbPosChangeListener, global::IO.Taltenix.Widget.MultiSlider.IOnThumbPosChangeListenerImplementor> (
					ref weak_implementor_SetmOnThumbPosChangeListener,
					global::IO.Taltenix.Widget.MultiSlider.IOnThumbPosChangeListenerImplementor.__IsEmpty,
					__v => SetmOnThumbPosChangeListener (null),
					__h => __h.Handler -= value); }
		}

		/// <summary>
		/// Creates the position implementor with this slider as the sender.
		/// </summary>
		private IOnThumbPosChangeListenerImplementor __CreateIOnThumbPosChangeListenerImplementor ()
		{
			return new IOnThumbPosChangeListenerImplementor (this);
		}
		
		// Metadata.xml XPath interface reference: path="/api/package[@name='io.taltenix.widget']/interface[@name='MultiSlider.OnThumbPosChangeListener']"
		[Register ("io/taltenix/widget/MultiSlider$OnThumbPosChangeListener", "", "IO.Taltenix.Widget.MultiSlider/IOnThumbPosChangeListenerInvoker")]
		public interface IOnThumbPosChangeListener : IJavaObject {
			
			// Metadata.xml XPath method reference: path="/api/package[@name='io.taltenix.widget']/interface[@name='MultiSlider.OnThumbPosChangeListener']/method[@name='onPositionChanged' and count(parameter)=2 and parameter[1][@type='io.taltenix.widget.MultiSlider.Thumb'] and parameter[2][@type='int']]"
			[Register ("onPositionChanged", "(Lio/taltenix/widget/MultiSlider$Thumb;I)V", "GetOnPositionChanged_Lio_taltenix_widget_MultiSlider_Thumb_IHandler:IO.Taltenix.Widget.MultiSlider/IOnThumbPosChangeListenerInvoker, MultiSliderAndroid")]
			void OnPositionChanged (global::IO.Taltenix.Widget.MultiSlider.Thumb p0, int p1);
			
		}

		/// <summary>
		/// Managed wrapper for a Java object that implements OnThumbPosChangeListener without a C#
		/// class of its own; the interface's Register attribute names this type.
		/// </summary>
		[global::Android.Runtime.Register ("io/taltenix/widget/MultiSlider$OnThumbPosChangeListener", DoNotGenerateAcw=true)]
		internal class IOnThumbPosChangeListenerInvoker : global::Java.Lang.Object, IOnThumbPosChangeListener {

			/// <summary>
			/// Global reference to the wrapped object's own Java class, made per instance, so
			/// method IDs resolve against the concrete class.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// The nonvirtual branch is never taken here; this just exposes the per-instance class.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			/// <summary>
			/// Reports the invoker type to the base object machinery.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return typeof (IOnThumbPosChangeListenerInvoker); }
			}

			/// <summary>
			/// Returns the managed peer for a handle, creating an invoker when none exists.
			/// </summary>
			public static IOnThumbPosChangeListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IOnThumbPosChangeListener> (handle, transfer);
			}

			/// <summary>
			/// Runs before the base constructor, so a handle of the wrong Java type throws
			/// InvalidCastException rather than becoming a wrapper.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "io.taltenix.widget.MultiSlider.OnThumbPosChangeListener"));
				// Passes the handle through unchanged once the type check succeeds.
				return handle;
			}

			/// <summary>
			/// Deletes the per-instance global class reference, then lets the base release the
			/// object handle.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				// Zeroing after the delete keeps a second Dispose from deleting the same global
				// reference twice.
				if (class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (class_ref);
				class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// Validate runs first through the base call, so the class lookup below only sees
			/// handles of the right type.
			/// </summary>
			public IOnThumbPosChangeListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass returns a local reference. It is promoted to a global one so it
				// outlives this JNI frame, and the local one is deleted at once so it does not
				// occupy the frame's reference table.
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Cached delegate for Java calling onPositionChanged on a C# implementation.
			/// </summary>
			static Delegate cb_onPositionChanged_Lio_taltenix_widget_MultiSlider_Thumb_I;
#pragma warning disable 0169
			/// <summary>
			/// Named in the interface method's registration; it creates the delegate once.
			/// </summary>
			static Delegate GetOnPositionChanged_Lio_taltenix_widget_MultiSlider_Thumb_IHandler ()
			{
				// Action over the environment, the listener object, the thumb handle and the int.
				if (cb_onPositionChanged_Lio_taltenix_widget_MultiSlider_Thumb_I == null)
					cb_onPositionChanged_Lio_taltenix_widget_MultiSlider_Thumb_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int>) n_OnPositionChanged_Lio_taltenix_widget_MultiSlider_Thumb_I);
				return cb_onPositionChanged_Lio_taltenix_widget_MultiSlider_Thumb_I;
			}

			/// <summary>
			/// Java passes the thumb as a handle and the int as a plain value.
			/// </summary>
			static void n_OnPositionChanged_Lio_taltenix_widget_MultiSlider_Thumb_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
			{
				// Finds the managed listener for the Java object.
				global::IO.Taltenix.Widget.MultiSlider.IOnThumbPosChangeListener __this = global::Java.Lang.Object.GetObject<global::IO.Taltenix.Widget.MultiSlider.IOnThumbPosChangeListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Maps the thumb handle to a managed Thumb without taking ownership.
				global::IO.Taltenix.Widget.MultiSlider.Thumb p0 = global::Java.Lang.Object.GetObject<global::IO.Taltenix.Widget.MultiSlider.Thumb> (native_p0, JniHandleOwnership.DoNotTransfer);
				// Calls the interface method on the managed listener.
				__this.OnPositionChanged (p0, p1);
			}
#pragma warning restore 0169

			/// <summary>
			/// An instance field rather than a static one, because class_ref can differ from one
			/// invoker to the next.
			/// </summary>
			IntPtr id_onPositionChanged_Lio_taltenix_widget_MultiSlider_Thumb_I;
			/// <summary>
			/// Forwards a managed call to the wrapped Java listener.
			/// </summary>
			public unsafe void OnPositionChanged (global::IO.Taltenix.Widget.MultiSlider.Thumb p0, int p1)
			{
				// Looked up against this instance's class on its first call.
				if (id_onPositionChanged_Lio_taltenix_widget_MultiSlider_Thumb_I == IntPtr.Zero)
					id_onPositionChanged_Lio_taltenix_widget_MultiSlider_Thumb_I = JNIEnv.GetMethodID (class_ref, "onPositionChanged", "(Lio/taltenix/widget/MultiSlider$Thumb;I)V");
				// Two slots: the thumb reference, then the int.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				// Always a plain virtual call, since the invoker has no C# subclasses to guard
				// against.
				JNIEnv.CallVoidMethod (Handle, id_onPositionChanged_Lio_taltenix_widget_MultiSlider_Thumb_I, __args);
			}

			/// <summary>
			/// Interface class resolved during type initialisation; Validate checks handles against
			/// it.
			/// </summary>
			static IntPtr java_class_ref = JNIEnv.FindClass ("io/taltenix/widget/MultiSlider$OnThumbPosChangeListener");
		}
		
		/// <summary>
		/// Carries the two onPositionChanged arguments unchanged: P0 is the thumb and P1 the int.
		/// For a kept thumb, P1 is the value passed to SetValue.
		/// </summary>
		public class ThumbPosChangeEventArgs : global::System.EventArgs {
			
			/// <summary>
			/// Stores the arguments as given; null thumbs are accepted.
			/// </summary>
			public ThumbPosChangeEventArgs (global::IO.Taltenix.Widget.MultiSlider.Thumb p0, int p1)
			{
				this.p0 = p0;
				this.p1 = p1;
			}
			
			/// <summary>
			/// Backing field for P0.
			/// </summary>
			global::IO.Taltenix.Widget.MultiSlider.Thumb p0;
			/// <summary>
			/// The thumb Java or a kept thumb passed to the listener.
			/// </summary>
			public global::IO.Taltenix.Widget.MultiSlider.Thumb P0 {
				get { return p0; }
			}
			
			/// <summary>
			/// Backing field for P1.
			/// </summary>
			int p1;
			/// <summary>
			/// The int passed with the thumb.
			/// </summary>
			public int P1 {
				get { return p1; }
			}
		}

		/// <summary>
		/// Java class under the mono/ package, created for this C# type, so Java can hold and call
		/// a listener whose methods run in C#.
		/// </summary>
		[global::Android.Runtime.Register ("mono/io/taltenix/widget/MultiSlider_OnThumbPosChangeListenerImplementor")]
		internal sealed class IOnThumbPosChangeListenerImplementor : global::Java.Lang.Object, IOnThumbPosChangeListener {
			
			/// <summary>
			/// The object passed to each raised event as its sender; the slider, when created by
			/// the factory.
			/// </summary>
			object sender;

			/// <summary>
			/// Allocates the Java peer with its no-argument constructor and takes the local
			/// reference.
			/// </summary>
			public IOnThumbPosChangeListenerImplementor (object sender) : 
					base (
						global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/io/taltenix/widget/MultiSlider_OnThumbPosChangeListenerImplementor", "()V"),
						JniHandleOwnership.TransferLocalRef)
			{
				// Completes the Java construction before sender is stored.
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
				// Kept for the events this implementor raises.
				this.sender = sender;
			}
			
			#pragma warning disable 0649
			/// <summary>
			/// Multicast delegate built up by the add and remove accessors of mOnThumbPosChange.
			/// </summary>
			public EventHandler<ThumbPosChangeEventArgs> Handler;
			#pragma warning restore 0649

			/// <summary>
			/// Raises Handler with the slider as sender, or does nothing when no handler is
			/// attached.
			/// </summary>
			public void OnPositionChanged (global::IO.Taltenix.Widget.MultiSlider.Thumb p0, int p1)
			{
				// Copying to a local first means that a handler removed between the check and the
				// call cannot leave a null delegate to invoke.
				EventHandler<ThumbPosChangeEventArgs> __h = Handler;
				if (__h != null)
					__h (sender, new ThumbPosChangeEventArgs (p0, p1));
			}
			
			/// <summary>
			/// Called by EventHelper after a removal to decide whether to uninstall the listener.
			/// </summary>
			internal static bool __IsEmpty (IOnThumbPosChangeListenerImplementor value)
			{
				// True only when no position handler remains.
				return value.Handler == null;
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='io.taltenix.widget']/class[@name='MultiSlider.Thumb']"
		[global::Android.Runtime.Register ("io/taltenix/widget/MultiSlider$Thumb", DoNotGenerateAcw=true)]
		public class Thumb : global::Java.Lang.Object {
			// Metadata.xml XPath constructor reference: path="/api/package[@name='io.taltenix.widget']/class[@name='MultiSlider.Thumb']/constructor[@name='MultiSlider.Thumb' and count(parameter)=1 and parameter[1][@type='io.taltenix.widget.MultiSlider']]"
			[Register (".ctor", "(Lio/taltenix/widget/MultiSlider;)V", "")]
			public unsafe Thumb (global::IO.Taltenix.Widget.MultiSlider __self) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// A nonzero handle means the Java thumb already exists, so construction stops
				// here.
				if (Handle != IntPtr.Zero)
					return;

				// The owning slider is the only Java argument of this constructor.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (__self);
				// KeptThumb and other C# subclasses take this branch. The signature is built from
				// the Java name of the declaring type; for KeptThumb that is MultiSlider, giving
				// (Lio/taltenix/widget/MultiSlider;)V.
				if (GetType () != typeof (Thumb)) {
					// Allocates the subclass's Java object and attaches it before construction.
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(L" + global::Android.Runtime.JNIEnv.GetJniName (GetType ().DeclaringType) + ";)V", __args),
						JniHandleOwnership.TransferLocalRef);
					// Runs the matching Java constructor with the slider argument.
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(L" + global::Android.Runtime.JNIEnv.GetJniName (GetType ().DeclaringType) + ";)V", __args);
					return;
				}

				// Looks up the Thumb constructor once against the MultiSlider$Thumb class.
				if (id_ctor_Lio_taltenix_widget_MultiSlider_ == IntPtr.Zero)
					id_ctor_Lio_taltenix_widget_MultiSlider_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lio/taltenix/widget/MultiSlider;)V");
				// Allocates a Thumb Java object and takes its local reference.
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Lio_taltenix_widget_MultiSlider_, __args),
						JniHandleOwnership.TransferLocalRef);
				// Runs the constructor with the slider.
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lio_taltenix_widget_MultiSlider_, __args);
			}

			/// <summary>
			/// Cached ID of the Thumb constructor.
			/// </summary>
			static IntPtr id_ctor_Lio_taltenix_widget_MultiSlider_;

			/// <summary>
			/// Cached delegate for Java calls to getDrawableValue on a C# subclass of Thumb.
			/// </summary>
			static Delegate cb_getDrawableValue;
#pragma warning disable 0169
			/// <summary>
			/// Creates the delegate once.
			/// </summary>
			static Delegate GetGetDrawableValueHandler ()
			{
				// Func returning int for ()I.
				if (cb_getDrawableValue == null)
					cb_getDrawableValue = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetDrawableValue);
				return cb_getDrawableValue;
			}

			/// <summary>
			/// Java-facing entry point for DrawableValue.
			/// </summary>
			static int n_GetDrawableValue (IntPtr jnienv, IntPtr native__this)
			{
				// Finds the managed thumb for the Java object without taking ownership.
				global::IO.Taltenix.Widget.MultiSlider.Thumb __this = global::Java.Lang.Object.GetObject<global::IO.Taltenix.Widget.MultiSlider.Thumb> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Reads the virtual property, so an override answers.
				return __this.DrawableValue;
			}
#pragma warning restore 0169

			/// <summary>
			/// Method ID for Java getDrawableValue.
			/// </summary>
			static IntPtr id_getDrawableValue;
			// Metadata.xml XPath method reference: path="/api/package[@name='io.taltenix.widget']/class[@name='MultiSlider.Thumb']/method[@name='getDrawableValue' and count(parameter)=0]"
			public virtual global::System.Int32 DrawableValue {
				// Read-only int accessor with signature ()I.
				[global::Android.Runtime.Register ("getDrawableValue", "()I", "GetGetDrawableValueHandler")]
				get {
					// Resolved once against the Thumb class.
					if (id_getDrawableValue == IntPtr.Zero)
						id_getDrawableValue = JNIEnv.GetMethodID (class_ref, "getDrawableValue", "()I");
					// Virtual for an exact Thumb; nonvirtual on MultiSlider$Thumb for subclasses
					// such as KeptThumb, which does not override this property.
					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod  (Handle, id_getDrawableValue);
					else
						return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getDrawableValue", "()I"));
				}
			}

			/// <summary>
			/// Cached delegate for Java calls to isInvisibleThumb.
			/// </summary>
			static Delegate cb_isInvisibleThumb;
#pragma warning disable 0169
			/// <summary>
			/// Creates the delegate lazily.
			/// </summary>
			static Delegate GetIsInvisibleThumbHandler ()
			{
				// Func returning bool.
				if (cb_isInvisibleThumb == null)
					cb_isInvisibleThumb = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsInvisibleThumb);
				return cb_isInvisibleThumb;
			}

			/// <summary>
			/// Java entry point for the boolean getter.
			/// </summary>
			static bool n_IsInvisibleThumb (IntPtr jnienv, IntPtr native__this)
			{
				// Resolves the managed thumb.
				global::IO.Taltenix.Widget.MultiSlider.Thumb __this = global::Java.Lang.Object.GetObject<global::IO.Taltenix.Widget.MultiSlider.Thumb> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Reads the virtual property.
				return __this.InvisibleThumb;
			}
#pragma warning restore 0169

			/// <summary>
			/// Cached delegate for Java calls to setInvisibleThumb.
			/// </summary>
			static Delegate cb_setInvisibleThumb_Z;
#pragma warning disable 0169
			/// <summary>
			/// Creates the Action delegate once.
			/// </summary>
			static Delegate GetSetInvisibleThumb_ZHandler ()
			{
				// Action taking the boolean.
				if (cb_setInvisibleThumb_Z == null)
					cb_setInvisibleThumb_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetInvisibleThumb_Z);
				return cb_setInvisibleThumb_Z;
			}

			/// <summary>
			/// Receives the boolean from Java.
			/// </summary>
			static void n_SetInvisibleThumb_Z (IntPtr jnienv, IntPtr native__this, bool p0)
			{
				// Finds the managed thumb.
				global::IO.Taltenix.Widget.MultiSlider.Thumb __this = global::Java.Lang.Object.GetObject<global::IO.Taltenix.Widget.MultiSlider.Thumb> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Writes through the virtual property.
				__this.InvisibleThumb = p0;
			}
#pragma warning restore 0169

			/// <summary>
			/// Method ID for Java isInvisibleThumb.
			/// </summary>
			static IntPtr id_isInvisibleThumb;
			/// <summary>
			/// Method ID for Java setInvisibleThumb.
			/// </summary>
			static IntPtr id_setInvisibleThumb_Z;
			// Metadata.xml XPath method reference: path="/api/package[@name='io.taltenix.widget']/class[@name='MultiSlider.Thumb']/method[@name='isInvisibleThumb' and count(parameter)=0]"
			public virtual unsafe global::System.Boolean InvisibleThumb {
				// Getter bound to ()Z.
				[global::Android.Runtime.Register ("isInvisibleThumb", "()Z", "GetIsInvisibleThumbHandler")]
				get {
					// Looked up once from the Thumb class.
					if (id_isInvisibleThumb == IntPtr.Zero)
						id_isInvisibleThumb = JNIEnv.GetMethodID (class_ref, "isInvisibleThumb", "()Z");
					// An exact Thumb calls Java virtually; subclasses call Thumb's Java
					// implementation nonvirtually.
					if (GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod  (Handle, id_isInvisibleThumb);
					else
						return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isInvisibleThumb", "()Z"));
				}
				// Setter bound to (Z)V.
				[global::Android.Runtime.Register ("setInvisibleThumb", "(Z)V", "GetSetInvisibleThumb_ZHandler")]
				set {
					// Looked up on the first set.
					if (id_setInvisibleThumb_Z == IntPtr.Zero)
						id_setInvisibleThumb_Z = JNIEnv.GetMethodID (class_ref, "setInvisibleThumb", "(Z)V");
					// One stack slot for the boolean.
					JValue* __args = stackalloc JValue [1];
					// Encoded as a JNI boolean.
					__args [0] = new JValue (value);
					// Same dispatch rule as the getter.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setInvisibleThumb_Z, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setInvisibleThumb", "(Z)V"), __args);
				}
			}

			/// <summary>
			/// Cached delegate for Java calls to getLeft.
			/// </summary>
			static Delegate cb_getLeft;
#pragma warning disable 0169
			/// <summary>
			/// Creates the delegate once.
			/// </summary>
			static Delegate GetGetLeftHandler ()
			{
				// Func returning int.
				if (cb_getLeft == null)
					cb_getLeft = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetLeft);
				return cb_getLeft;
			}

			/// <summary>
			/// Java entry point for Left.
			/// </summary>
			static int n_GetLeft (IntPtr jnienv, IntPtr native__this)
			{
				// Resolves the managed thumb.
				global::IO.Taltenix.Widget.MultiSlider.Thumb __this = global::Java.Lang.Object.GetObject<global::IO.Taltenix.Widget.MultiSlider.Thumb> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Reads the virtual property.
				return __this.Left;
			}
#pragma warning restore 0169

			/// <summary>
			/// Cached delegate for Java calls to setLeft.
			/// </summary>
			static Delegate cb_setLeft_I;
#pragma warning disable 0169
			/// <summary>
			/// Creates the Action delegate once.
			/// </summary>
			static Delegate GetSetLeft_IHandler ()
			{
				// Action taking the int.
				if (cb_setLeft_I == null)
					cb_setLeft_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetLeft_I);
				return cb_setLeft_I;
			}

			/// <summary>
			/// Receives the int from Java.
			/// </summary>
			static void n_SetLeft_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				// Finds the managed thumb.
				global::IO.Taltenix.Widget.MultiSlider.Thumb __this = global::Java.Lang.Object.GetObject<global::IO.Taltenix.Widget.MultiSlider.Thumb> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Writes through the virtual property.
				__this.Left = p0;
			}
#pragma warning restore 0169

			/// <summary>
			/// Method ID for Java getLeft.
			/// </summary>
			static IntPtr id_getLeft;
			/// <summary>
			/// Method ID for Java setLeft.
			/// </summary>
			static IntPtr id_setLeft_I;
			// Metadata.xml XPath method reference: path="/api/package[@name='io.taltenix.widget']/class[@name='MultiSlider.Thumb']/method[@name='getLeft' and count(parameter)=0]"
			public virtual unsafe global::System.Int32 Left {
				// Getter bound to ()I.
				[global::Android.Runtime.Register ("getLeft", "()I", "GetGetLeftHandler")]
				get {
					// Resolved on the first read.
					if (id_getLeft == IntPtr.Zero)
						id_getLeft = JNIEnv.GetMethodID (class_ref, "getLeft", "()I");
					// Virtual for an exact Thumb, nonvirtual for C# subclasses.
					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod  (Handle, id_getLeft);
					else
						return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getLeft", "()I"));
				}
				// Setter bound to (I)V.
				[global::Android.Runtime.Register ("setLeft", "(I)V", "GetSetLeft_IHandler")]
				set {
					// Resolved on the first write.
					if (id_setLeft_I == IntPtr.Zero)
						id_setLeft_I = JNIEnv.GetMethodID (class_ref, "setLeft", "(I)V");
					// One slot for the int.
					JValue* __args = stackalloc JValue [1];
					// Passed to Java unchanged.
					__args [0] = new JValue (value);
					// Same dispatch rule as the getter.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setLeft_I, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setLeft", "(I)V"), __args);
				}
			}

			/// <summary>
			/// Cached delegate for Java calls to the thumb's getMax.
			/// </summary>
			static Delegate cb_getMax;
#pragma warning disable 0169
			/// <summary>
			/// Creates the delegate once.
			/// </summary>
			static Delegate GetGetMaxHandler ()
			{
				// Func returning int.
				if (cb_getMax == null)
					cb_getMax = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetMax);
				return cb_getMax;
			}

			/// <summary>
			/// Java entry point for Max.
			/// </summary>
			static int n_GetMax (IntPtr jnienv, IntPtr native__this)
			{
				// Resolves the managed thumb.
				global::IO.Taltenix.Widget.MultiSlider.Thumb __this = global::Java.Lang.Object.GetObject<global::IO.Taltenix.Widget.MultiSlider.Thumb> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Reads the virtual property.
				return __this.Max;
			}
#pragma warning restore 0169

			/// <summary>
			/// Method ID for the thumb's Java getMax. It is a read-only accessor; the thumb's
			/// maximum is set through SetMax, which returns the thumb.
			/// </summary>
			static IntPtr id_getMax;
			// Metadata.xml XPath method reference: path="/api/package[@name='io.taltenix.widget']/class[@name='MultiSlider.Thumb']/method[@name='getMax' and count(parameter)=0]"
			public virtual global::System.Int32 Max {
				// Bound to ()I.
				[global::Android.Runtime.Register ("getMax", "()I", "GetGetMaxHandler")]
				get {
					// Looked up once.
					if (id_getMax == IntPtr.Zero)
						id_getMax = JNIEnv.GetMethodID (class_ref, "getMax", "()I");
					// KeptThumb does not override Max, so for a kept thumb this reads the value
					// from its Java object through the nonvirtual branch.
					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod  (Handle, id_getMax);
					else
						return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getMax", "()I"));
				}
			}

			/// <summary>
			/// Cached delegate for Java calls to the thumb's getMin.
			/// </summary>
			static Delegate cb_getMin;
#pragma warning disable 0169
			/// <summary>
			/// Creates the delegate once.
			/// </summary>
			static Delegate GetGetMinHandler ()
			{
				// Func returning int.
				if (cb_getMin == null)
					cb_getMin = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetMin);
				return cb_getMin;
			}

			/// <summary>
			/// Java entry point for Min.
			/// </summary>
			static int n_GetMin (IntPtr jnienv, IntPtr native__this)
			{
				// Resolves the managed thumb.
				global::IO.Taltenix.Widget.MultiSlider.Thumb __this = global::Java.Lang.Object.GetObject<global::IO.Taltenix.Widget.MultiSlider.Thumb> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Reads the virtual property.
				return __this.Min;
			}
#pragma warning restore 0169

			/// <summary>
			/// Method ID for the thumb's Java getMin.
			/// </summary>
			static IntPtr id_getMin;
			// Metadata.xml XPath method reference: path="/api/package[@name='io.taltenix.widget']/class[@name='MultiSlider.Thumb']/method[@name='getMin' and count(parameter)=0]"
			public virtual global::System.Int32 Min {
				// Bound to ()I.
				[global::Android.Runtime.Register ("getMin", "()I", "GetGetMinHandler")]
				get {
					// Looked up once.
					if (id_getMin == IntPtr.Zero)
						id_getMin = JNIEnv.GetMethodID (class_ref, "getMin", "()I");
					// Virtual for an exact Thumb, nonvirtual for subclasses.
					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod  (Handle, id_getMin);
					else
						return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getMin", "()I"));
				}
			}

			/// <summary>
			/// Cached delegate for Java calls to getPossibleMax.
			/// </summary>
			static Delegate cb_getPossibleMax;
#pragma warning disable 0169
			/// <summary>
			/// Creates the delegate once.
			/// </summary>
			static Delegate GetGetPossibleMaxHandler ()
			{
				// Func returning int.
				if (cb_getPossibleMax == null)
					cb_getPossibleMax = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetPossibleMax);
				return cb_getPossibleMax;
			}

			/// <summary>
			/// Java entry point for PossibleMax.
			/// </summary>
			static int n_GetPossibleMax (IntPtr jnienv, IntPtr native__this)
			{
				// Resolves the managed thumb.
				global::IO.Taltenix.Widget.MultiSlider.Thumb __this = global::Java.Lang.Object.GetObject<global::IO.Taltenix.Widget.MultiSlider.Thumb> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Reads the virtual property.
				return __this.PossibleMax;
			}
#pragma warning restore 0169

			/// <summary>
			/// Method ID for Java getPossibleMax, a read-only int.
			/// </summary>
			static IntPtr id_getPossibleMax;
			// Metadata.xml XPath method reference: path="/api/package[@name='io.taltenix.widget']/class[@name='MultiSlider.Thumb']/method[@name='getPossibleMax' and count(parameter)=0]"
			public virtual global::System.Int32 PossibleMax {
				// Bound to ()I.
				[global::Android.Runtime.Register ("getPossibleMax", "()I", "GetGetPossibleMaxHandler")]
				get {
					// Looked up on the first read.
					if (id_getPossibleMax == IntPtr.Zero)
						id_getPossibleMax = JNIEnv.GetMethodID (class_ref, "getPossibleMax", "()I");
					// Virtual or nonvirtual dispatch depending on the runtime type.
					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod  (Handle, id_getPossibleMax);
					else
						return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getPossibleMax", "()I"));
				}
			}

			/// <summary>
			/// Cached delegate for Java calls to getPossibleMin.
			/// </summary>
			static Delegate cb_getPossibleMin;
#pragma warning disable 0169
			/// <summary>
			/// Creates the delegate once.
			/// </summary>
			static Delegate GetGetPossibleMinHandler ()
			{
				// Func returning int.
				if (cb_getPossibleMin == null)
					cb_getPossibleMin = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetPossibleMin);
				return cb_getPossibleMin;
			}

			/// <summary>
			/// Java entry point for PossibleMin.
			/// </summary>
			static int n_GetPossibleMin (IntPtr jnienv, IntPtr native__this)
			{
				// Resolves the managed thumb.
				global::IO.Taltenix.Widget.MultiSlider.Thumb __this = global::Java.Lang.Object.GetObject<global::IO.Taltenix.Widget.MultiSlider.Thumb> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Reads the virtual property.
				return __this.PossibleMin;
			}
#pragma warning restore 0169

			/// <summary>
			/// Method ID for Java getPossibleMin, a read-only int.
			/// </summary>
			static IntPtr id_getPossibleMin;
			// Metadata.xml XPath method reference: path="/api/package[@name='io.taltenix.widget']/class[@name='MultiSlider.Thumb']/method[@name='getPossibleMin' and count(parameter)=0]"
			public virtual global::System.Int32 PossibleMin {
				// Bound to ()I.
				[global::Android.Runtime.Register ("getPossibleMin", "()I", "GetGetPossibleMinHandler")]
				get {
					// Looked up on the first read.
					if (id_getPossibleMin == IntPtr.Zero)
						id_getPossibleMin = JNIEnv.GetMethodID (class_ref, "getPossibleMin", "()I");
					// Same dispatch split as the other thumb accessors.
					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod  (Handle, id_getPossibleMin);
					else
						return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getPossibleMin", "()I"));
				}
			}

			/// <summary>
			/// Cached delegate for Java calls to getRange.
			/// </summary>
			static Delegate cb_getRange;
#pragma warning disable 0169
			/// <summary>
			/// Creates the delegate once.
			/// </summary>
			static Delegate GetGetRangeHandler ()
			{
				// Func returning an object handle.
				if (cb_getRange == null)
					cb_getRange = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetRange);
				return cb_getRange;
			}

			/// <summary>
			/// Java entry point for Range.
			/// </summary>
			static IntPtr n_GetRange (IntPtr jnienv, IntPtr native__this)
			{
				// Resolves the managed thumb.
				global::IO.Taltenix.Widget.MultiSlider.Thumb __this = global::Java.Lang.Object.GetObject<global::IO.Taltenix.Widget.MultiSlider.Thumb> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Returns a new local reference to the drawable, or a null handle; for a kept
				// thumb this is the drawable stored by SetRange.
				return JNIEnv.ToLocalJniHandle (__this.Range);
			}
#pragma warning restore 0169

			/// <summary>
			/// Method ID for Java getRange.
			/// </summary>
			static IntPtr id_getRange;
			// Metadata.xml XPath method reference: path="/api/package[@name='io.taltenix.widget']/class[@name='MultiSlider.Thumb']/method[@name='getRange' and count(parameter)=0]"
			public virtual global::Android.Graphics.Drawables.Drawable Range {
				// Bound to ()Landroid/graphics/drawable/Drawable;.
				[global::Android.Runtime.Register ("getRange", "()Landroid/graphics/drawable/Drawable;", "GetGetRangeHandler")]
				get {
					// Looked up on the first read.
					if (id_getRange == IntPtr.Zero)
						id_getRange = JNIEnv.GetMethodID (class_ref, "getRange", "()Landroid/graphics/drawable/Drawable;");
					// Takes ownership of the returned local reference and wraps it as a Drawable;
					// a null result gives null.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Android.Graphics.Drawables.Drawable> (JNIEnv.CallObjectMethod  (Handle, id_getRange), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Android.Graphics.Drawables.Drawable> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getRange", "()Landroid/graphics/drawable/Drawable;")), JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Cached delegate for Java calls to getThumbOffset.
			/// </summary>
			static Delegate cb_getThumbOffset;
#pragma warning disable 0169
			/// <summary>
			/// Creates the delegate once.
			/// </summary>
			static Delegate GetGetThumbOffsetHandler ()
			{
				// Func returning int.
				if (cb_getThumbOffset == null)
					cb_getThumbOffset = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetThumbOffset);
				return cb_getThumbOffset;
			}

			/// <summary>
			/// Java entry point for ThumbOffset.
			/// </summary>
			static int n_GetThumbOffset (IntPtr jnienv, IntPtr native__this)
			{
				// Resolves the managed thumb.
				global::IO.Taltenix.Widget.MultiSlider.Thumb __this = global::Java.Lang.Object.GetObject<global::IO.Taltenix.Widget.MultiSlider.Thumb> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Reads the virtual property.
				return __this.ThumbOffset;
			}
#pragma warning restore 0169

			/// <summary>
			/// Method ID for Java getThumbOffset, read-only here; it is changed through
			/// SetThumbOffset.
			/// </summary>
			static IntPtr id_getThumbOffset;
			// Metadata.xml XPath method reference: path="/api/package[@name='io.taltenix.widget']/class[@name='MultiSlider.Thumb']/method[@name='getThumbOffset' and count(parameter)=0]"
			public virtual global::System.Int32 ThumbOffset {
				// Bound to ()I.
				[global::Android.Runtime.Register ("getThumbOffset", "()I", "GetGetThumbOffsetHandler")]
				get {
					// Looked up once.
					if (id_getThumbOffset == IntPtr.Zero)
						id_getThumbOffset = JNIEnv.GetMethodID (class_ref, "getThumbOffset", "()I");
					// Virtual or nonvirtual dispatch by runtime type.
					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod  (Handle, id_getThumbOffset);
					else
						return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getThumbOffset", "()I"));
				}
			}

			/// <summary>
			/// Cached delegate for Java calls to getValue.
			/// </summary>
			static Delegate cb_getValue;
#pragma warning disable 0169
			/// <summary>
			/// Creates the delegate once.
			/// </summary>
			static Delegate GetGetValueHandler ()
			{
				// Func returning int.
				if (cb_getValue == null)
					cb_getValue = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetValue);
				return cb_getValue;
			}

			/// <summary>
			/// Java entry point for Value.
			/// </summary>
			static int n_GetValue (IntPtr jnienv, IntPtr native__this)
			{
				// Resolves the managed thumb.
				global::IO.Taltenix.Widget.MultiSlider.Thumb __this = global::Java.Lang.Object.GetObject<global::IO.Taltenix.Widget.MultiSlider.Thumb> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Reads the virtual property; for a kept thumb that is its stored field.
				return __this.Value;
			}
#pragma warning restore 0169

			/// <summary>
			/// Method ID for Java getValue.
			/// </summary>
			static IntPtr id_getValue;
			// Metadata.xml XPath method reference: path="/api/package[@name='io.taltenix.widget']/class[@name='MultiSlider.Thumb']/method[@name='getValue' and count(parameter)=0]"
			public virtual global::System.Int32 Value {
				// Bound to ()I.
				[global::Android.Runtime.Register ("getValue", "()I", "GetGetValueHandler")]
				get {
					// Looked up once.
					if (id_getValue == IntPtr.Zero)
						id_getValue = JNIEnv.GetMethodID (class_ref, "getValue", "()I");
					// An exact Thumb reads Java virtually; subclasses that do not override Value
					// read Thumb's Java implementation.
					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod  (Handle, id_getValue);
					else
						return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getValue", "()I"));
				}
			}

			/// <summary>
			/// Cached delegate for Java calls to the thumb's getThumb, which returns a drawable.
			/// </summary>
			static Delegate cb_getThumb;
#pragma warning disable 0169
			/// <summary>
			/// Creates the delegate once.
			/// </summary>
			static Delegate GetGetThumbHandler ()
			{
				// Func returning an object handle.
				if (cb_getThumb == null)
					cb_getThumb = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetThumb);
				return cb_getThumb;
			}

			/// <summary>
			/// Java entry point for GetThumb.
			/// </summary>
			static IntPtr n_GetThumb (IntPtr jnienv, IntPtr native__this)
			{
				// Resolves the managed thumb.
				global::IO.Taltenix.Widget.MultiSlider.Thumb __this = global::Java.Lang.Object.GetObject<global::IO.Taltenix.Widget.MultiSlider.Thumb> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Hands Java a local reference to the drawable; a kept thumb supplies its stored
				// drawable.
				return JNIEnv.ToLocalJniHandle (__this.GetThumb ());
			}
#pragma warning restore 0169

			/// <summary>
			/// Method ID for the thumb's Java getThumb.
			/// </summary>
			static IntPtr id_getThumb;
			// Metadata.xml XPath method reference: path="/api/package[@name='io.taltenix.widget']/class[@name='MultiSlider.Thumb']/method[@name='getThumb' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getThumb", "()Landroid/graphics/drawable/Drawable;", "GetGetThumbHandler")]
			public virtual unsafe global::Android.Graphics.Drawables.Drawable GetThumb ()
			{
				// Looked up once against MultiSlider$Thumb.
				if (id_getThumb == IntPtr.Zero)
					id_getThumb = JNIEnv.GetMethodID (class_ref, "getThumb", "()Landroid/graphics/drawable/Drawable;");
				// Takes ownership of the returned reference and wraps it as a Drawable.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Android.Graphics.Drawables.Drawable> (JNIEnv.CallObjectMethod  (Handle, id_getThumb), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Android.Graphics.Drawables.Drawable> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getThumb", "()Landroid/graphics/drawable/Drawable;")), JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Cached delegate for Java calls to the thumb's setMax. Unlike the slider's setter,
			/// this returns a thumb, so the delegate is a Func.
			/// </summary>
			static Delegate cb_setMax_I;
#pragma warning disable 0169
			/// <summary>
			/// Creates the delegate once.
			/// </summary>
			static Delegate GetSetMax_IHandler ()
			{
				// Func returning IntPtr for the returned thumb.
				if (cb_setMax_I == null)
					cb_setMax_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_SetMax_I);
				return cb_setMax_I;
			}

			/// <summary>
			/// Java entry point for the chaining setMax.
			/// </summary>
			static IntPtr n_SetMax_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				// Resolves the managed thumb.
				global::IO.Taltenix.Widget.MultiSlider.Thumb __this = global::Java.Lang.Object.GetObject<global::IO.Taltenix.Widget.MultiSlider.Thumb> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Converts the returned thumb to a new local reference for Java.
				return JNIEnv.ToLocalJniHandle (__this.SetMax (p0));
			}
#pragma warning restore 0169

			/// <summary>
			/// Method ID for the thumb's Java setMax, signature
			/// (I)Lio/taltenix/widget/MultiSlider$Thumb;.
			/// </summary>
			static IntPtr id_setMax_I;
			// Metadata.xml XPath method reference: path="/api/package[@name='io.taltenix.widget']/class[@name='MultiSlider.Thumb']/method[@name='setMax' and count(parameter)=1 and parameter[1][@type='int']]"
			[global::Android.Runtime.Register ("setMax", "(I)Lio/taltenix/widget/MultiSlider$Thumb;", "GetSetMax_IHandler")]
			public virtual unsafe global::IO.Taltenix.Widget.MultiSlider.Thumb SetMax (int p0)
			{
				// Looked up once.
				if (id_setMax_I == IntPtr.Zero)
					id_setMax_I = JNIEnv.GetMethodID (class_ref, "setMax", "(I)Lio/taltenix/widget/MultiSlider$Thumb;");
				// One slot for the int.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// Returns the thumb Java hands back, wrapped or found as a managed peer.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::IO.Taltenix.Widget.MultiSlider.Thumb> (JNIEnv.CallObjectMethod  (Handle, id_setMax_I, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::IO.Taltenix.Widget.MultiSlider.Thumb> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setMax", "(I)Lio/taltenix/widget/MultiSlider$Thumb;"), __args), JniHandleOwnership.TransferLocalRef);
			}


			/// <summary>
			/// Cached delegate for Java calls to the thumb's setMin.
			/// </summary>
			static Delegate cb_setMin_I;
#pragma warning disable 0169
			/// <summary>
			/// Creates the delegate once.
			/// </summary>
			static Delegate GetSetMin_IHandler ()
			{
				// Func returning the thumb handle.
				if (cb_setMin_I == null)
					cb_setMin_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_SetMin_I);
				return cb_setMin_I;
			}

			/// <summary>
			/// Java entry point for the chaining setMin.
			/// </summary>
			static IntPtr n_SetMin_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				// Resolves the managed thumb.
				global::IO.Taltenix.Widget.MultiSlider.Thumb __this = global::Java.Lang.Object.GetObject<global::IO.Taltenix.Widget.MultiSlider.Thumb> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Returns a local reference to the thumb SetMin produced.
				return JNIEnv.ToLocalJniHandle (__this.SetMin (p0));
			}
#pragma warning restore 0169

			/// <summary>
			/// Method ID for the thumb's Java setMin returning a thumb.
			/// </summary>
			static IntPtr id_setMin_I;
			// Metadata.xml XPath method reference: path="/api/package[@name='io.taltenix.widget']/class[@name='MultiSlider.Thumb']/method[@name='setMin' and count(parameter)=1 and parameter[1][@type='int']]"
			[global::Android.Runtime.Register ("setMin", "(I)Lio/taltenix/widget/MultiSlider$Thumb;", "GetSetMin_IHandler")]
			public virtual unsafe global::IO.Taltenix.Widget.MultiSlider.Thumb SetMin (int p0)
			{
				// Looked up once.
				if (id_setMin_I == IntPtr.Zero)
					id_setMin_I = JNIEnv.GetMethodID (class_ref, "setMin", "(I)Lio/taltenix/widget/MultiSlider$Thumb;");
				// One slot for the int.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// Wraps the returned thumb; virtual or nonvirtual by runtime type.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::IO.Taltenix.Widget.MultiSlider.Thumb> (JNIEnv.CallObjectMethod  (Handle, id_setMin_I, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::IO.Taltenix.Widget.MultiSlider.Thumb> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setMin", "(I)Lio/taltenix/widget/MultiSlider$Thumb;"), __args), JniHandleOwnership.TransferLocalRef);
			}


			/// <summary>
			/// Cached delegate for Java calls to setRange.
			/// </summary>
			static Delegate cb_setRange_Landroid_graphics_drawable_Drawable_;
#pragma warning disable 0169
			/// <summary>
			/// Creates the delegate once.
			/// </summary>
			static Delegate GetSetRange_Landroid_graphics_drawable_Drawable_Handler ()
			{
				// Func taking a drawable handle and returning a thumb handle.
				if (cb_setRange_Landroid_graphics_drawable_Drawable_ == null)
					cb_setRange_Landroid_graphics_drawable_Drawable_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetRange_Landroid_graphics_drawable_Drawable_);
				return cb_setRange_Landroid_graphics_drawable_Drawable_;
			}

			/// <summary>
			/// Java entry point for setRange.
			/// </summary>
			static IntPtr n_SetRange_Landroid_graphics_drawable_Drawable_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				// Resolves the managed thumb.
				global::IO.Taltenix.Widget.MultiSlider.Thumb __this = global::Java.Lang.Object.GetObject<global::IO.Taltenix.Widget.MultiSlider.Thumb> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Maps the drawable handle to a managed Drawable without taking ownership.
				global::Android.Graphics.Drawables.Drawable p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Drawables.Drawable> (native_p0, JniHandleOwnership.DoNotTransfer);
				// Returns a local reference to the resulting thumb; for a kept thumb, that is the
				// kept thumb itself.
				return JNIEnv.ToLocalJniHandle (__this.SetRange (p0));
			}
#pragma warning restore 0169

			/// <summary>
			/// Method ID for Java setRange.
			/// </summary>
			static IntPtr id_setRange_Landroid_graphics_drawable_Drawable_;
			// Metadata.xml XPath method reference: path="/api/package[@name='io.taltenix.widget']/class[@name='MultiSlider.Thumb']/method[@name='setRange' and count(parameter)=1 and parameter[1][@type='android.graphics.drawable.Drawable']]"
			[global::Android.Runtime.Register ("setRange", "(Landroid/graphics/drawable/Drawable;)Lio/taltenix/widget/MultiSlider$Thumb;", "GetSetRange_Landroid_graphics_drawable_Drawable_Handler")]
			public virtual unsafe global::IO.Taltenix.Widget.MultiSlider.Thumb SetRange (global::Android.Graphics.Drawables.Drawable p0)
			{
				// Looked up once.
				if (id_setRange_Landroid_graphics_drawable_Drawable_ == IntPtr.Zero)
					id_setRange_Landroid_graphics_drawable_Drawable_ = JNIEnv.GetMethodID (class_ref, "setRange", "(Landroid/graphics/drawable/Drawable;)Lio/taltenix/widget/MultiSlider$Thumb;");
				// One slot for the drawable.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// Holds the wrapped result from whichever branch runs.
				global::IO.Taltenix.Widget.MultiSlider.Thumb __ret;
				// Virtual for an exact Thumb, nonvirtual for subclasses.
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::IO.Taltenix.Widget.MultiSlider.Thumb> (JNIEnv.CallObjectMethod  (Handle, id_setRange_Landroid_graphics_drawable_Drawable_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::IO.Taltenix.Widget.MultiSlider.Thumb> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setRange", "(Landroid/graphics/drawable/Drawable;)Lio/taltenix/widget/MultiSlider$Thumb;"), __args), JniHandleOwnership.TransferLocalRef);
				// Whatever thumb Java returned, as a managed object.
				return __ret;
			}


			/// <summary>
			/// Cached delegate for Java calls to setThumb.
			/// </summary>
			static Delegate cb_setThumb_Landroid_graphics_drawable_Drawable_;
#pragma warning disable 0169
			/// <summary>
			/// Creates the delegate once.
			/// </summary>
			static Delegate GetSetThumb_Landroid_graphics_drawable_Drawable_Handler ()
			{
				// Func taking a drawable handle and returning a thumb handle.
				if (cb_setThumb_Landroid_graphics_drawable_Drawable_ == null)
					cb_setThumb_Landroid_graphics_drawable_Drawable_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetThumb_Landroid_graphics_drawable_Drawable_);
				return cb_setThumb_Landroid_graphics_drawable_Drawable_;
			}

			/// <summary>
			/// Java entry point for setThumb.
			/// </summary>
			static IntPtr n_SetThumb_Landroid_graphics_drawable_Drawable_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				// Resolves the managed thumb.
				global::IO.Taltenix.Widget.MultiSlider.Thumb __this = global::Java.Lang.Object.GetObject<global::IO.Taltenix.Widget.MultiSlider.Thumb> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Maps the drawable handle without taking ownership.
				global::Android.Graphics.Drawables.Drawable p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Drawables.Drawable> (native_p0, JniHandleOwnership.DoNotTransfer);
				// Returns a local reference to the thumb SetThumb produced.
				return JNIEnv.ToLocalJniHandle (__this.SetThumb (p0));
			}
#pragma warning restore 0169

			/// <summary>
			/// Method ID for Java setThumb.
			/// </summary>
			static IntPtr id_setThumb_Landroid_graphics_drawable_Drawable_;
			// Metadata.xml XPath method reference: path="/api/package[@name='io.taltenix.widget']/class[@name='MultiSlider.Thumb']/method[@name='setThumb' and count(parameter)=1 and parameter[1][@type='android.graphics.drawable.Drawable']]"
			[global::Android.Runtime.Register ("setThumb", "(Landroid/graphics/drawable/Drawable;)Lio/taltenix/widget/MultiSlider$Thumb;", "GetSetThumb_Landroid_graphics_drawable_Drawable_Handler")]
			public virtual unsafe global::IO.Taltenix.Widget.MultiSlider.Thumb SetThumb (global::Android.Graphics.Drawables.Drawable p0)
			{
				// Looked up once.
				if (id_setThumb_Landroid_graphics_drawable_Drawable_ == IntPtr.Zero)
					id_setThumb_Landroid_graphics_drawable_Drawable_ = JNIEnv.GetMethodID (class_ref, "setThumb", "(Landroid/graphics/drawable/Drawable;)Lio/taltenix/widget/MultiSlider$Thumb;");
				// One slot for the drawable.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// Receives the wrapped result from either branch.
				global::IO.Taltenix.Widget.MultiSlider.Thumb __ret;
				// Dispatch by runtime type, as in the other thumb members.
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::IO.Taltenix.Widget.MultiSlider.Thumb> (JNIEnv.CallObjectMethod  (Handle, id_setThumb_Landroid_graphics_drawable_Drawable_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::IO.Taltenix.Widget.MultiSlider.Thumb> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setThumb", "(Landroid/graphics/drawable/Drawable;)Lio/taltenix/widget/MultiSlider$Thumb;"), __args), JniHandleOwnership.TransferLocalRef);
				// The thumb Java returned.
				return __ret;
			}


			/// <summary>
			/// Cached delegate for Java calls to the thumb's setThumbOffset.
			/// </summary>
			static Delegate cb_setThumbOffset_I;
#pragma warning disable 0169
			/// <summary>
			/// Creates the delegate once.
			/// </summary>
			static Delegate GetSetThumbOffset_IHandler ()
			{
				// Func returning the thumb handle.
				if (cb_setThumbOffset_I == null)
					cb_setThumbOffset_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_SetThumbOffset_I);
				return cb_setThumbOffset_I;
			}

			/// <summary>
			/// Java entry point for the chaining setThumbOffset.
			/// </summary>
			static IntPtr n_SetThumbOffset_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				// Resolves the managed thumb.
				global::IO.Taltenix.Widget.MultiSlider.Thumb __this = global::Java.Lang.Object.GetObject<global::IO.Taltenix.Widget.MultiSlider.Thumb> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Returns a local reference to the resulting thumb.
				return JNIEnv.ToLocalJniHandle (__this.SetThumbOffset (p0));
			}
#pragma warning restore 0169

			/// <summary>
			/// Method ID for the thumb's Java setThumbOffset.
			/// </summary>
			static IntPtr id_setThumbOffset_I;
			// Metadata.xml XPath method reference: path="/api/package[@name='io.taltenix.widget']/class[@name='MultiSlider.Thumb']/method[@name='setThumbOffset' and count(parameter)=1 and parameter[1][@type='int']]"
			[global::Android.Runtime.Register ("setThumbOffset", "(I)Lio/taltenix/widget/MultiSlider$Thumb;", "GetSetThumbOffset_IHandler")]
			public virtual unsafe global::IO.Taltenix.Widget.MultiSlider.Thumb SetThumbOffset (int p0)
			{
				// Looked up once.
				if (id_setThumbOffset_I == IntPtr.Zero)
					id_setThumbOffset_I = JNIEnv.GetMethodID (class_ref, "setThumbOffset", "(I)Lio/taltenix/widget/MultiSlider$Thumb;");
				// One slot for the int offset.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// Wraps the returned thumb after a virtual or nonvirtual call.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::IO.Taltenix.Widget.MultiSlider.Thumb> (JNIEnv.CallObjectMethod  (Handle, id_setThumbOffset_I, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::IO.Taltenix.Widget.MultiSlider.Thumb> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setThumbOffset", "(I)Lio/taltenix/widget/MultiSlider$Thumb;"), __args), JniHandleOwnership.TransferLocalRef);
			}


			/// <summary>
			/// Cached delegate for Java calls to setValue on a C# Thumb subclass.
			/// </summary>
			static Delegate cb_setValue_I;
#pragma warning disable 0169
			/// <summary>
			/// Creates the delegate once.
			/// </summary>
			static Delegate GetSetValue_IHandler ()
			{
				// Func returning the thumb handle.
				if (cb_setValue_I == null)
					cb_setValue_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_SetValue_I);
				return cb_setValue_I;
			}

			/// <summary>
			/// Java entry point for setValue.
			/// </summary>
			static IntPtr n_SetValue_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				// Resolves the managed thumb.
				global::IO.Taltenix.Widget.MultiSlider.Thumb __this = global::Java.Lang.Object.GetObject<global::IO.Taltenix.Widget.MultiSlider.Thumb> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// For a kept thumb this runs its override, which also notifies the slider's stored
				// listeners.
				return JNIEnv.ToLocalJniHandle (__this.SetValue (p0));
			}
#pragma warning restore 0169

			/// <summary>
			/// Method ID for Java setValue.
			/// </summary>
			static IntPtr id_setValue_I;
			// Metadata.xml XPath method reference: path="/api/package[@name='io.taltenix.widget']/class[@name='MultiSlider.Thumb']/method[@name='setValue' and count(parameter)=1 and parameter[1][@type='int']]"
			[global::Android.Runtime.Register ("setValue", "(I)Lio/taltenix/widget/MultiSlider$Thumb;", "GetSetValue_IHandler")]
			public virtual unsafe global::IO.Taltenix.Widget.MultiSlider.Thumb SetValue (int p0)
			{
				// Looked up once.
				if (id_setValue_I == IntPtr.Zero)
					id_setValue_I = JNIEnv.GetMethodID (class_ref, "setValue", "(I)Lio/taltenix/widget/MultiSlider$Thumb;");
				// One slot for the int value.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// Wraps the returned thumb; virtual or nonvirtual by runtime type.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::IO.Taltenix.Widget.MultiSlider.Thumb> (JNIEnv.CallObjectMethod  (Handle, id_setValue_I, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::IO.Taltenix.Widget.MultiSlider.Thumb> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setValue", "(I)Lio/taltenix/widget/MultiSlider$Thumb;"), __args), JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Global reference to the MultiSlider$Thumb class, filled on first use.
			/// </summary>
			static IntPtr java_class_handle;
			/// <summary>
			/// Declared new so that inside Thumb the name class_ref means the MultiSlider$Thumb
			/// class, and every Thumb method ID is looked up against it.
			/// </summary>
			internal new static IntPtr class_ref {
				get {
					// Resolves the nested Java class by its $ name once and returns the cached
					// handle afterwards.
					return JNIEnv.FindClass ("io/taltenix/widget/MultiSlider$Thumb", ref java_class_handle);
				}
			}

			/// <summary>
			/// Class used for nonvirtual calls from C# subclasses of Thumb.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			/// <summary>
			/// Compared with GetType() in each Thumb member; a KeptThumb never matches, so it takes
			/// the nonvirtual branch.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return typeof (Thumb); }
			}

			/// <summary>
			/// Wraps an existing Java thumb; used when Java returns a thumb that has no managed
			/// peer yet.
			/// </summary>
			protected Thumb (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}

		/// <summary>
		/// Carries the onStartTrackingTouch arguments unchanged: the slider, the thumb and the int.
		/// </summary>
		public class StartTrackingTouchEventArgs : global::System.EventArgs {
			
			/// <summary>
			/// Stores all three arguments as given.
			/// </summary>
			public StartTrackingTouchEventArgs (global::IO.Taltenix.Widget.MultiSlider p0, global::IO.Taltenix.Widget.MultiSlider.Thumb p1, int p2)
			{
				this.p0 = p0;
				this.p1 = p1;
				this.p2 = p2;
			}
			
			/// <summary>
			/// Backing field for P0, the slider.
			/// </summary>
			global::IO.Taltenix.Widget.MultiSlider p0;
			/// <summary>
			/// The slider reported by the callback.
			/// </summary>
			public global::IO.Taltenix.Widget.MultiSlider P0 {
				get { return p0; }
			}
			
			/// <summary>
			/// Backing field for P1, the thumb.
			/// </summary>
			global::IO.Taltenix.Widget.MultiSlider.Thumb p1;
			/// <summary>
			/// The thumb reported by the callback.
			/// </summary>
			public global::IO.Taltenix.Widget.MultiSlider.Thumb P1 {
				get { return p1; }
			}
			
			/// <summary>
			/// Backing field for P2.
			/// </summary>
			int p2;
			/// <summary>
			/// The int reported with the thumb.
			/// </summary>
			public int P2 {
				get { return p2; }
			}
		}

		/// <summary>
		/// Carries the onStopTrackingTouch arguments unchanged, in the same order as the start
		/// event.
		/// </summary>
		public class StopTrackingTouchEventArgs : global::System.EventArgs {
			
			/// <summary>
			/// Stores all three arguments as given.
			/// </summary>
			public StopTrackingTouchEventArgs (global::IO.Taltenix.Widget.MultiSlider p0, global::IO.Taltenix.Widget.MultiSlider.Thumb p1, int p2)
			{
				this.p0 = p0;
				this.p1 = p1;
				this.p2 = p2;
			}
			
			/// <summary>
			/// Backing field for P0, the slider.
			/// </summary>
			global::IO.Taltenix.Widget.MultiSlider p0;
			/// <summary>
			/// The slider reported by the callback.
			/// </summary>
			public global::IO.Taltenix.Widget.MultiSlider P0 {
				get { return p0; }
			}
			
			/// <summary>
			/// Backing field for P1, the thumb.
			/// </summary>
			global::IO.Taltenix.Widget.MultiSlider.Thumb p1;
			/// <summary>
			/// The thumb reported by the callback.
			/// </summary>
			public global::IO.Taltenix.Widget.MultiSlider.Thumb P1 {
				get { return p1; }
			}
			
			/// <summary>
			/// Backing field for P2.
			/// </summary>
			int p2;
			/// <summary>
			/// The int reported with the thumb.
			/// </summary>
			public int P2 {
				get { return p2; }
			}
		}

		/// <summary>
		/// Carries the four onValueChanged arguments. For a kept thumb these are the slider, the
		/// thumb, its index and the new value, as SetValue passes them.
		/// </summary>
		public class ValueChangedEventArgs : global::System.EventArgs {
			
			/// <summary>
			/// Stores all four arguments as given.
			/// </summary>
			public ValueChangedEventArgs (global::IO.Taltenix.Widget.MultiSlider p0, global::IO.Taltenix.Widget.MultiSlider.Thumb p1, int p2, int p3)
			{
				this.p0 = p0;
				this.p1 = p1;
				this.p2 = p2;
				this.p3 = p3;
			}
			
			/// <summary>
			/// Backing field for P0, the slider.
			/// </summary>
			global::IO.Taltenix.Widget.MultiSlider p0;
			/// <summary>
			/// The slider reported by the callback.
			/// </summary>
			public global::IO.Taltenix.Widget.MultiSlider P0 {
				get { return p0; }
			}
			
			/// <summary>
			/// Backing field for P1, the thumb.
			/// </summary>
			global::IO.Taltenix.Widget.MultiSlider.Thumb p1;
			/// <summary>
			/// The thumb reported by the callback.
			/// </summary>
			public global::IO.Taltenix.Widget.MultiSlider.Thumb P1 {
				get { return p1; }
			}
			
			/// <summary>
			/// Backing field for P2; for a kept thumb, its index.
			/// </summary>
			int p2;
			/// <summary>
			/// The first int argument.
			/// </summary>
			public int P2 {
				get { return p2; }
			}
			
			/// <summary>
			/// Backing field for P3; for a kept thumb, the new value.
			/// </summary>
			int p3;
			/// <summary>
			/// The second int argument.
			/// </summary>
			public int P3 {
				get { return p3; }
			}
		}

		/// <summary>
		/// Java class under the mono/ package through which the three value-listener events reach
		/// C# handlers.
		/// </summary>
		[global::Android.Runtime.Register ("mono/io/taltenix/widget/MultiSlider_OnThumbValueChangeListenerImplementor")]
		internal sealed class IOnThumbValueChangeListenerImplementor : global::Java.Lang.Object, IOnThumbValueChangeListener {
			
			/// <summary>
			/// Sender passed to each raised event; the slider when created by the factory.
			/// </summary>
			object sender;

			/// <summary>
			/// Allocates the Java peer with its no-argument constructor.
			/// </summary>
			public IOnThumbValueChangeListenerImplementor (object sender) : 
					base (
						global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/io/taltenix/widget/MultiSlider_OnThumbValueChangeListenerImplementor", "()V"),
						JniHandleOwnership.TransferLocalRef)
			{
				// Finishes construction before sender is stored.
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
				// Kept for the three events.
				this.sender = sender;
			}
			
			#pragma warning disable 0649
			/// <summary>
			/// Built up by the StartTrackingTouch accessors.
			/// </summary>
			public EventHandler<StartTrackingTouchEventArgs> OnStartTrackingTouchHandler;
			/// <summary>
			/// Built up by the StopTrackingTouch accessors.
			/// </summary>
			public EventHandler<StopTrackingTouchEventArgs> OnStopTrackingTouchHandler;
			/// <summary>
			/// Built up by the ValueChanged accessors.
			/// </summary>
			public EventHandler<ValueChangedEventArgs> OnValueChangedHandler;
			#pragma warning restore 0649

			/// <summary>
			/// Raises the start event if any handler is attached.
			/// </summary>
			public void OnStartTrackingTouch (global::IO.Taltenix.Widget.MultiSlider p0, global::IO.Taltenix.Widget.MultiSlider.Thumb p1, int p2)
			{
				// The local copy guards against a handler being removed between the null check and
				// the call.
				EventHandler<StartTrackingTouchEventArgs> __h = OnStartTrackingTouchHandler;
				if (__h != null)
					__h (sender, new StartTrackingTouchEventArgs (p0, p1, p2));
			}

			/// <summary>
			/// Raises the stop event if any handler is attached.
			/// </summary>
			public void OnStopTrackingTouch (global::IO.Taltenix.Widget.MultiSlider p0, global::IO.Taltenix.Widget.MultiSlider.Thumb p1, int p2)
			{
				// The same local-copy guard as above.
				EventHandler<StopTrackingTouchEventArgs> __h = OnStopTrackingTouchHandler;
				if (__h != null)
					__h (sender, new StopTrackingTouchEventArgs (p0, p1, p2));
			}

			/// <summary>
			/// Raises ValueChanged; kept thumbs reach this through valueListener as well as Java.
			/// </summary>
			public void OnValueChanged (global::IO.Taltenix.Widget.MultiSlider p0, global::IO.Taltenix.Widget.MultiSlider.Thumb p1, int p2, int p3)
			{
				// The same local-copy guard as above.
				EventHandler<ValueChangedEventArgs> __h = OnValueChangedHandler;
				if (__h != null)
					__h (sender, new ValueChangedEventArgs (p0, p1, p2, p3));
			}
			
			/// <summary>
			/// Called after each removal from any of the three events.
			/// </summary>
			internal static bool __IsEmpty (IOnThumbValueChangeListenerImplementor value)
			{
				// True only when all three handlers are null. Example: with ValueChanged and
				// StopTrackingTouch subscribed, removing ValueChanged leaves the listener
				// installed because StopTrackingTouch still has a handler.
				return value.OnStartTrackingTouchHandler == null && value.OnStopTrackingTouchHandler == null && value.OnValueChangedHandler == null;
			}
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='io.taltenix.widget']/interface[@name='MultiSlider.OnThumbValueChangeListener']"
		[Register ("io/taltenix/widget/MultiSlider$OnThumbValueChangeListener", "", "IO.Taltenix.Widget.MultiSlider/IOnThumbValueChangeListenerInvoker")]
		public interface IOnThumbValueChangeListener : IJavaObject {
			
			// Metadata.xml XPath method reference: path="/api/package[@name='io.taltenix.widget']/interface[@name='MultiSlider.OnThumbValueChangeListener']/method[@name='onStartTrackingTouch' and count(parameter)=3 and parameter[1][@type='io.taltenix.widget.MultiSlider'] and parameter[2][@type='io.taltenix.widget.MultiSlider.Thumb'] and parameter[3][@type='int']]"
			[Register ("onStartTrackingTouch", "(Lio/taltenix/widget/MultiSlider;Lio/taltenix/widget/MultiSlider$Thumb;I)V", "GetOnStartTrackingTouch_Lio_taltenix_widget_MultiSlider_Lio_taltenix_widget_MultiSlider_Thumb_IHandler:IO.Taltenix.Widget.MultiSlider/IOnThumbValueChangeListenerInvoker, MultiSliderAndroid")]
			void OnStartTrackingTouch (global::IO.Taltenix.Widget.MultiSlider p0, global::IO.Taltenix.Widget.MultiSlider.Thumb p1, int p2);
			
			// Metadata.xml XPath method reference: path="/api/package[@name='io.taltenix.widget']/interface[@name='MultiSlider.OnThumbValueChangeListener']/method[@name='onStopTrackingTouch' and count(parameter)=3 and parameter[1][@type='io.taltenix.widget.MultiSlider'] and parameter[2][@type='io.taltenix.widget.MultiSlider.Thumb'] and parameter[3][@type='int']]"
			[Register ("onStopTrackingTouch", "(Lio/taltenix/widget/MultiSlider;Lio/taltenix/widget/MultiSlider$Thumb;I)V", "GetOnStopTrackingTouch_Lio_taltenix_widget_MultiSlider_Lio_taltenix_widget_MultiSlider_Thumb_IHandler:IO.Taltenix.Widget.MultiSlider/IOnThumbValueChangeListenerInvoker, MultiSliderAndroid")]
			void OnStopTrackingTouch (global::IO.Taltenix.Widget.MultiSlider p0, global::IO.Taltenix.Widget.MultiSlider.Thumb p1, int p2);
			
			// Metadata.xml XPath method reference: path="/api/package[@name='io.taltenix.widget']/interface[@name='MultiSlider.OnThumbValueChangeListener']/method[@name='onValueChanged' and count(parameter)=4 and parameter[1][@type='io.taltenix.widget.MultiSlider'] and parameter[2][@type='io.taltenix.widget.MultiSlider.Thumb'] and parameter[3][@type='int'] and parameter[4][@type='int']]"
			[Register ("onValueChanged", "(Lio/taltenix/widget/MultiSlider;Lio/taltenix/widget/MultiSlider$Thumb;II)V", "GetOnValueChanged_Lio_taltenix_widget_MultiSlider_Lio_taltenix_widget_MultiSlider_Thumb_IIHandler:IO.Taltenix.Widget.MultiSlider/IOnThumbValueChangeListenerInvoker, MultiSliderAndroid")]
			void OnValueChanged (global::IO.Taltenix.Widget.MultiSlider p0, global::IO.Taltenix.Widget.MultiSlider.Thumb p1, int p2, int p3);
			
		}

		/// <summary>
		/// Managed wrapper for a Java object that implements OnThumbValueChangeListener without a
		/// C# class of its own.
		/// </summary>
		[global::Android.Runtime.Register ("io/taltenix/widget/MultiSlider$OnThumbValueChangeListener", DoNotGenerateAcw=true)]
		internal class IOnThumbValueChangeListenerInvoker : global::Java.Lang.Object, IOnThumbValueChangeListener {

			/// <summary>
			/// Per-instance global reference to the wrapped object's own class.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// Exposes the per-instance class to the base object machinery.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			/// <summary>
			/// Reports the invoker type.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return typeof (IOnThumbValueChangeListenerInvoker); }
			}

			/// <summary>
			/// Returns the managed peer for a handle, creating an invoker when needed.
			/// </summary>
			public static IOnThumbValueChangeListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IOnThumbValueChangeListener> (handle, transfer);
			}

			/// <summary>
			/// Runs before the base constructor, so a handle of the wrong Java type throws instead
			/// of becoming a wrapper.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "io.taltenix.widget.MultiSlider.OnThumbValueChangeListener"));
				// Passes a valid handle through unchanged.
				return handle;
			}

			/// <summary>
			/// Releases the global class reference before the base disposes the object.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				// The check and the reset that follows make a repeated Dispose harmless.
				if (class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (class_ref);
				class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// Validation runs in the base call, before the class lookup.
			/// </summary>
			public IOnThumbValueChangeListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// Promotes the object's class to a global reference and drops the temporary local
				// one at once.
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Cached delegate for Java calling onStartTrackingTouch on a C# implementation.
			/// </summary>
			static Delegate cb_onStartTrackingTouch_Lio_taltenix_widget_MultiSlider_Lio_taltenix_widget_MultiSlider_Thumb_I;
#pragma warning disable 0169
			/// <summary>
			/// Creates the delegate once.
			/// </summary>
			static Delegate GetOnStartTrackingTouch_Lio_taltenix_widget_MultiSlider_Lio_taltenix_widget_MultiSlider_Thumb_IHandler ()
			{
				// Action over the environment, the listener, the slider handle, the thumb handle
				// and the int.
				if (cb_onStartTrackingTouch_Lio_taltenix_widget_MultiSlider_Lio_taltenix_widget_MultiSlider_Thumb_I == null)
					cb_onStartTrackingTouch_Lio_taltenix_widget_MultiSlider_Lio_taltenix_widget_MultiSlider_Thumb_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, int>) n_OnStartTrackingTouch_Lio_taltenix_widget_MultiSlider_Lio_taltenix_widget_MultiSlider_Thumb_I);
				return cb_onStartTrackingTouch_Lio_taltenix_widget_MultiSlider_Lio_taltenix_widget_MultiSlider_Thumb_I;
			}

			/// <summary>
			/// Java passes the slider and the thumb as handles.
			/// </summary>
			static void n_OnStartTrackingTouch_Lio_taltenix_widget_MultiSlider_Lio_taltenix_widget_MultiSlider_Thumb_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, int p2)
			{
				// Finds the managed listener.
				global::IO.Taltenix.Widget.MultiSlider.IOnThumbValueChangeListener __this = global::Java.Lang.Object.GetObject<global::IO.Taltenix.Widget.MultiSlider.IOnThumbValueChangeListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Maps the slider handle without taking ownership.
				global::IO.Taltenix.Widget.MultiSlider p0 = global::Java.Lang.Object.GetObject<global::IO.Taltenix.Widget.MultiSlider> (native_p0, JniHandleOwnership.DoNotTransfer);
				// Maps the thumb handle without taking ownership.
				global::IO.Taltenix.Widget.MultiSlider.Thumb p1 = global::Java.Lang.Object.GetObject<global::IO.Taltenix.Widget.MultiSlider.Thumb> (native_p1, JniHandleOwnership.DoNotTransfer);
				// Calls the interface method on the managed listener.
				__this.OnStartTrackingTouch (p0, p1, p2);
			}
#pragma warning restore 0169

			/// <summary>
			/// Per-instance ID, because each invoker's class may differ.
			/// </summary>
			IntPtr id_onStartTrackingTouch_Lio_taltenix_widget_MultiSlider_Lio_taltenix_widget_MultiSlider_Thumb_I;
			/// <summary>
			/// Forwards a managed call to the wrapped Java listener.
			/// </summary>
			public unsafe void OnStartTrackingTouch (global::IO.Taltenix.Widget.MultiSlider p0, global::IO.Taltenix.Widget.MultiSlider.Thumb p1, int p2)
			{
				// Looked up against this instance's class on its first call.
				if (id_onStartTrackingTouch_Lio_taltenix_widget_MultiSlider_Lio_taltenix_widget_MultiSlider_Thumb_I == IntPtr.Zero)
					id_onStartTrackingTouch_Lio_taltenix_widget_MultiSlider_Lio_taltenix_widget_MultiSlider_Thumb_I = JNIEnv.GetMethodID (class_ref, "onStartTrackingTouch", "(Lio/taltenix/widget/MultiSlider;Lio/taltenix/widget/MultiSlider$Thumb;I)V");
				// Three slots: slider, thumb, int.
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				// A plain virtual call; the invoker has no subclasses to guard against.
				JNIEnv.CallVoidMethod (Handle, id_onStartTrackingTouch_Lio_taltenix_widget_MultiSlider_Lio_taltenix_widget_MultiSlider_Thumb_I, __args);
			}

			/// <summary>
			/// Cached delegate for Java calling onStopTrackingTouch.
			/// </summary>
			static Delegate cb_onStopTrackingTouch_Lio_taltenix_widget_MultiSlider_Lio_taltenix_widget_MultiSlider_Thumb_I;
#pragma warning disable 0169
			/// <summary>
			/// Creates the delegate once.
			/// </summary>
			static Delegate GetOnStopTrackingTouch_Lio_taltenix_widget_MultiSlider_Lio_taltenix_widget_MultiSlider_Thumb_IHandler ()
			{
				// Action with the same shape as the start callback.
				if (cb_onStopTrackingTouch_Lio_taltenix_widget_MultiSlider_Lio_taltenix_widget_MultiSlider_Thumb_I == null)
					cb_onStopTrackingTouch_Lio_taltenix_widget_MultiSlider_Lio_taltenix_widget_MultiSlider_Thumb_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, int>) n_OnStopTrackingTouch_Lio_taltenix_widget_MultiSlider_Lio_taltenix_widget_MultiSlider_Thumb_I);
				return cb_onStopTrackingTouch_Lio_taltenix_widget_MultiSlider_Lio_taltenix_widget_MultiSlider_Thumb_I;
			}

			/// <summary>
			/// Java passes the slider and the thumb as handles.
			/// </summary>
			static void n_OnStopTrackingTouch_Lio_taltenix_widget_MultiSlider_Lio_taltenix_widget_MultiSlider_Thumb_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, int p2)
			{
				// Finds the managed listener.
				global::IO.Taltenix.Widget.MultiSlider.IOnThumbValueChangeListener __this = global::Java.Lang.Object.GetObject<global::IO.Taltenix.Widget.MultiSlider.IOnThumbValueChangeListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Maps the slider handle.
				global::IO.Taltenix.Widget.MultiSlider p0 = global::Java.Lang.Object.GetObject<global::IO.Taltenix.Widget.MultiSlider> (native_p0, JniHandleOwnership.DoNotTransfer);
				// Maps the thumb handle.
				global::IO.Taltenix.Widget.MultiSlider.Thumb p1 = global::Java.Lang.Object.GetObject<global::IO.Taltenix.Widget.MultiSlider.Thumb> (native_p1, JniHandleOwnership.DoNotTransfer);
				// Calls the interface method.
				__this.OnStopTrackingTouch (p0, p1, p2);
			}
#pragma warning restore 0169

			/// <summary>
			/// Per-instance method ID.
			/// </summary>
			IntPtr id_onStopTrackingTouch_Lio_taltenix_widget_MultiSlider_Lio_taltenix_widget_MultiSlider_Thumb_I;
			/// <summary>
			/// Forwards to the wrapped Java listener.
			/// </summary>
			public unsafe void OnStopTrackingTouch (global::IO.Taltenix.Widget.MultiSlider p0, global::IO.Taltenix.Widget.MultiSlider.Thumb p1, int p2)
			{
				// Looked up on the first call.
				if (id_onStopTrackingTouch_Lio_taltenix_widget_MultiSlider_Lio_taltenix_widget_MultiSlider_Thumb_I == IntPtr.Zero)
					id_onStopTrackingTouch_Lio_taltenix_widget_MultiSlider_Lio_taltenix_widget_MultiSlider_Thumb_I = JNIEnv.GetMethodID (class_ref, "onStopTrackingTouch", "(Lio/taltenix/widget/MultiSlider;Lio/taltenix/widget/MultiSlider$Thumb;I)V");
				// Three slots in Java order.
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				// A plain virtual call.
				JNIEnv.CallVoidMethod (Handle, id_onStopTrackingTouch_Lio_taltenix_widget_MultiSlider_Lio_taltenix_widget_MultiSlider_Thumb_I, __args);
			}

			/// <summary>
			/// Cached delegate for Java calling onValueChanged.
			/// </summary>
			static Delegate cb_onValueChanged_Lio_taltenix_widget_MultiSlider_Lio_taltenix_widget_MultiSlider_Thumb_II;
#pragma warning disable 0169
			/// <summary>
			/// Creates the delegate once.
			/// </summary>
			static Delegate GetOnValueChanged_Lio_taltenix_widget_MultiSlider_Lio_taltenix_widget_MultiSlider_Thumb_IIHandler ()
			{
				// Action with two trailing ints, matching the II in the signature.
				if (cb_onValueChanged_Lio_taltenix_widget_MultiSlider_Lio_taltenix_widget_MultiSlider_Thumb_II == null)
					cb_onValueChanged_Lio_taltenix_widget_MultiSlider_Lio_taltenix_widget_MultiSlider_Thumb_II = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, int, int>) n_OnValueChanged_Lio_taltenix_widget_MultiSlider_Lio_taltenix_widget_MultiSlider_Thumb_II);
				return cb_onValueChanged_Lio_taltenix_widget_MultiSlider_Lio_taltenix_widget_MultiSlider_Thumb_II;
			}

			/// <summary>
			/// Java passes the slider and the thumb as handles and the two ints directly.
			/// </summary>
			static void n_OnValueChanged_Lio_taltenix_widget_MultiSlider_Lio_taltenix_widget_MultiSlider_Thumb_II (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, int p2, int p3)
			{
				// Finds the managed listener.
				global::IO.Taltenix.Widget.MultiSlider.IOnThumbValueChangeListener __this = global::Java.Lang.Object.GetObject<global::IO.Taltenix.Widget.MultiSlider.IOnThumbValueChangeListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Maps the slider handle.
				global::IO.Taltenix.Widget.MultiSlider p0 = global::Java.Lang.Object.GetObject<global::IO.Taltenix.Widget.MultiSlider> (native_p0, JniHandleOwnership.DoNotTransfer);
				// Maps the thumb handle.
				global::IO.Taltenix.Widget.MultiSlider.Thumb p1 = global::Java.Lang.Object.GetObject<global::IO.Taltenix.Widget.MultiSlider.Thumb> (native_p1, JniHandleOwnership.DoNotTransfer);
				// Calls the interface method with all four values.
				__this.OnValueChanged (p0, p1, p2, p3);
			}
#pragma warning restore 0169

			/// <summary>
			/// Per-instance method ID.
			/// </summary>
			IntPtr id_onValueChanged_Lio_taltenix_widget_MultiSlider_Lio_taltenix_widget_MultiSlider_Thumb_II;
			/// <summary>
			/// Forwards to the wrapped Java listener.
			/// </summary>
			public unsafe void OnValueChanged (global::IO.Taltenix.Widget.MultiSlider p0, global::IO.Taltenix.Widget.MultiSlider.Thumb p1, int p2, int p3)
			{
				// Looked up on the first call.
				if (id_onValueChanged_Lio_taltenix_widget_MultiSlider_Lio_taltenix_widget_MultiSlider_Thumb_II == IntPtr.Zero)
					id_onValueChanged_Lio_taltenix_widget_MultiSlider_Lio_taltenix_widget_MultiSlider_Thumb_II = JNIEnv.GetMethodID (class_ref, "onValueChanged", "(Lio/taltenix/widget/MultiSlider;Lio/taltenix/widget/MultiSlider$Thumb;II)V");
				// Four slots: slider, thumb, then the two ints.
				JValue* __args = stackalloc JValue [4];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				__args [3] = new JValue (p3);
				// A plain virtual call.
				JNIEnv.CallVoidMethod (Handle, id_onValueChanged_Lio_taltenix_widget_MultiSlider_Lio_taltenix_widget_MultiSlider_Thumb_II, __args);
			}

			/// <summary>
			/// Interface class resolved during type initialisation, used by Validate.
			/// </summary>
			static IntPtr java_class_ref = JNIEnv.FindClass ("io/taltenix/widget/MultiSlider$OnThumbValueChangeListener");
		}
		
		// Metadata.xml XPath class reference: path="/api/package[@name='io.taltenix.widget']/class[@name='MultiSlider.SimpleOnThumbValueChangeListener']"
		[global::Android.Runtime.Register ("io/taltenix/widget/MultiSlider$SimpleOnThumbValueChangeListener", DoNotGenerateAcw=true)]
		public class SimpleOnThumbValueChangeListener : global::Java.Lang.Object, IOnThumbValueChangeListener {
			// Metadata.xml XPath constructor reference: path="/api/package[@name='io.taltenix.widget']/class[@name='MultiSlider.SimpleOnThumbValueChangeListener']/constructor[@name='MultiSlider.SimpleOnThumbValueChangeListener' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			public SimpleOnThumbValueChangeListener () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Java class implementing all three value callbacks; a C# subclass overrides the
				// ones it needs. Construction stops here when a Java object is already attached.
				if (Handle != IntPtr.Zero)
					return;

				// A subclass gets a Java object of its own Java type through the no-argument
				// constructor, so Java can call its overrides.
				if (GetType () != typeof (SimpleOnThumbValueChangeListener)) {
					// Attaches the allocated object before its constructor runs.
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
						JniHandleOwnership.TransferLocalRef);
					// Runs the no-argument Java constructor.
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				// Looks up the adapter's <init> once.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				// Allocates the adapter's Java object and takes its local reference.
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				// Completes construction.
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			}

			/// <summary>
			/// Cached ID of the adapter's constructor.
			/// </summary>
			static IntPtr id_ctor;

			/// <summary>
			/// Cached delegate for Java calling onStartTrackingTouch on a C# subclass of the
			/// adapter.
			/// </summary>
			static Delegate cb_onStartTrackingTouch_Lio_taltenix_widget_MultiSlider_Lio_taltenix_widget_MultiSlider_Thumb_I;
#pragma warning disable 0169
			/// <summary>
			/// Creates the delegate once.
			/// </summary>
			static Delegate GetOnStartTrackingTouch_Lio_taltenix_widget_MultiSlider_Lio_taltenix_widget_MultiSlider_Thumb_IHandler ()
			{
				// Action over the environment, the adapter, the slider handle, the thumb handle
				// and the int.
				if (cb_onStartTrackingTouch_Lio_taltenix_widget_MultiSlider_Lio_taltenix_widget_MultiSlider_Thumb_I == null)
					cb_onStartTrackingTouch_Lio_taltenix_widget_MultiSlider_Lio_taltenix_widget_MultiSlider_Thumb_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, int>) n_OnStartTrackingTouch_Lio_taltenix_widget_MultiSlider_Lio_taltenix_widget_MultiSlider_Thumb_I);
				return cb_onStartTrackingTouch_Lio_taltenix_widget_MultiSlider_Lio_taltenix_widget_MultiSlider_Thumb_I;
			}

			/// <summary>
			/// Java entry point for the start callback.
			/// </summary>
			static void n_OnStartTrackingTouch_Lio_taltenix_widget_MultiSlider_Lio_taltenix_widget_MultiSlider_Thumb_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, int p2)
			{
				// Finds the managed adapter without taking ownership.
				global::IO.Taltenix.Widget.MultiSlider.SimpleOnThumbValueChangeListener __this = global::Java.Lang.Object.GetObject<global::IO.Taltenix.Widget.MultiSlider.SimpleOnThumbValueChangeListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Maps the slider handle.
				global::IO.Taltenix.Widget.MultiSlider p0 = global::Java.Lang.Object.GetObject<global::IO.Taltenix.Widget.MultiSlider> (native_p0, JniHandleOwnership.DoNotTransfer);
				// Maps the thumb handle.
				global::IO.Taltenix.Widget.MultiSlider.Thumb p1 = global::Java.Lang.Object.GetObject<global::IO.Taltenix.Widget.MultiSlider.Thumb> (native_p1, JniHandleOwnership.DoNotTransfer);
				// Calls the virtual method, so a subclass override runs.
				__this.OnStartTrackingTouch (p0, p1, p2);
			}
#pragma warning restore 0169

			/// <summary>
			/// Method ID for the adapter's Java onStartTrackingTouch.
			/// </summary>
			static IntPtr id_onStartTrackingTouch_Lio_taltenix_widget_MultiSlider_Lio_taltenix_widget_MultiSlider_Thumb_I;
			// Metadata.xml XPath method reference: path="/api/package[@name='io.taltenix.widget']/class[@name='MultiSlider.SimpleOnThumbValueChangeListener']/method[@name='onStartTrackingTouch' and count(parameter)=3 and parameter[1][@type='io.taltenix.widget.MultiSlider'] and parameter[2][@type='io.taltenix.widget.MultiSlider.Thumb'] and parameter[3][@type='int']]"
			[Register ("onStartTrackingTouch", "(Lio/taltenix/widget/MultiSlider;Lio/taltenix/widget/MultiSlider$Thumb;I)V", "GetOnStartTrackingTouch_Lio_taltenix_widget_MultiSlider_Lio_taltenix_widget_MultiSlider_Thumb_IHandler")]
			public virtual unsafe void OnStartTrackingTouch (global::IO.Taltenix.Widget.MultiSlider p0, global::IO.Taltenix.Widget.MultiSlider.Thumb p1, int p2)
			{
				// Looked up once against the adapter class.
				if (id_onStartTrackingTouch_Lio_taltenix_widget_MultiSlider_Lio_taltenix_widget_MultiSlider_Thumb_I == IntPtr.Zero)
					id_onStartTrackingTouch_Lio_taltenix_widget_MultiSlider_Lio_taltenix_widget_MultiSlider_Thumb_I = JNIEnv.GetMethodID (class_ref, "onStartTrackingTouch", "(Lio/taltenix/widget/MultiSlider;Lio/taltenix/widget/MultiSlider$Thumb;I)V");
				// Three slots: slider, thumb, int.
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				// An exact adapter calls Java virtually. A subclass override that calls base
				// reaches the adapter's Java implementation nonvirtually and is not entered again.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_onStartTrackingTouch_Lio_taltenix_widget_MultiSlider_Lio_taltenix_widget_MultiSlider_Thumb_I, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onStartTrackingTouch", "(Lio/taltenix/widget/MultiSlider;Lio/taltenix/widget/MultiSlider$Thumb;I)V"), __args);
			}

			/// <summary>
			/// Cached delegate for Java calling onStopTrackingTouch on a subclass.
			/// </summary>
			static Delegate cb_onStopTrackingTouch_Lio_taltenix_widget_MultiSlider_Lio_taltenix_widget_MultiSlider_Thumb_I;
#pragma warning disable 0169
			/// <summary>
			/// Creates the delegate once.
			/// </summary>
			static Delegate GetOnStopTrackingTouch_Lio_taltenix_widget_MultiSlider_Lio_taltenix_widget_MultiSlider_Thumb_IHandler ()
			{
				// Action with the same shape as the start callback.
				if (cb_onStopTrackingTouch_Lio_taltenix_widget_MultiSlider_Lio_taltenix_widget_MultiSlider_Thumb_I == null)
					cb_onStopTrackingTouch_Lio_taltenix_widget_MultiSlider_Lio_taltenix_widget_MultiSlider_Thumb_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, int>) n_OnStopTrackingTouch_Lio_taltenix_widget_MultiSlider_Lio_taltenix_widget_MultiSlider_Thumb_I);
				return cb_onStopTrackingTouch_Lio_taltenix_widget_MultiSlider_Lio_taltenix_widget_MultiSlider_Thumb_I;
			}

			/// <summary>
			/// Java entry point for the stop callback.
			/// </summary>
			static void n_OnStopTrackingTouch_Lio_taltenix_widget_MultiSlider_Lio_taltenix_widget_MultiSlider_Thumb_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, int p2)
			{
				// Finds the managed adapter.
				global::IO.Taltenix.Widget.MultiSlider.SimpleOnThumbValueChangeListener __this = global::Java.Lang.Object.GetObject<global::IO.Taltenix.Widget.MultiSlider.SimpleOnThumbValueChangeListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Maps the slider handle.
				global::IO.Taltenix.Widget.MultiSlider p0 = global::Java.Lang.Object.GetObject<global::IO.Taltenix.Widget.MultiSlider> (native_p0, JniHandleOwnership.DoNotTransfer);
				// Maps the thumb handle.
				global::IO.Taltenix.Widget.MultiSlider.Thumb p1 = global::Java.Lang.Object.GetObject<global::IO.Taltenix.Widget.MultiSlider.Thumb> (native_p1, JniHandleOwnership.DoNotTransfer);
				// Calls the virtual method.
				__this.OnStopTrackingTouch (p0, p1, p2);
			}
#pragma warning restore 0169

			/// <summary>
			/// Method ID for the adapter's Java onStopTrackingTouch.
			/// </summary>
			static IntPtr id_onStopTrackingTouch_Lio_taltenix_widget_MultiSlider_Lio_taltenix_widget_MultiSlider_Thumb_I;
			// Metadata.xml XPath method reference: path="/api/package[@name='io.taltenix.widget']/class[@name='MultiSlider.SimpleOnThumbValueChangeListener']/method[@name='onStopTrackingTouch' and count(parameter)=3 and parameter[1][@type='io.taltenix.widget.MultiSlider'] and parameter[2][@type='io.taltenix.widget.MultiSlider.Thumb'] and parameter[3][@type='int']]"
			[Register ("onStopTrackingTouch", "(Lio/taltenix/widget/MultiSlider;Lio/taltenix/widget/MultiSlider$Thumb;I)V", "GetOnStopTrackingTouch_Lio_taltenix_widget_MultiSlider_Lio_taltenix_widget_MultiSlider_Thumb_IHandler")]
			public virtual unsafe void OnStopTrackingTouch (global::IO.Taltenix.Widget.MultiSlider p0, global::IO.Taltenix.Widget.MultiSlider.Thumb p1, int p2)
			{
				// Looked up once.
				if (id_onStopTrackingTouch_Lio_taltenix_widget_MultiSlider_Lio_taltenix_widget_MultiSlider_Thumb_I == IntPtr.Zero)
					id_onStopTrackingTouch_Lio_taltenix_widget_MultiSlider_Lio_taltenix_widget_MultiSlider_Thumb_I = JNIEnv.GetMethodID (class_ref, "onStopTrackingTouch", "(Lio/taltenix/widget/MultiSlider;Lio/taltenix/widget/MultiSlider$Thumb;I)V");
				// Three slots in Java order.
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				// Virtual for the exact adapter, nonvirtual for subclasses.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_onStopTrackingTouch_Lio_taltenix_widget_MultiSlider_Lio_taltenix_widget_MultiSlider_Thumb_I, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onStopTrackingTouch", "(Lio/taltenix/widget/MultiSlider;Lio/taltenix/widget/MultiSlider$Thumb;I)V"), __args);
			}

			/// <summary>
			/// Cached delegate for Java calling onValueChanged on a subclass.
			/// </summary>
			static Delegate cb_onValueChanged_Lio_taltenix_widget_MultiSlider_Lio_taltenix_widget_MultiSlider_Thumb_II;
#pragma warning disable 0169
			/// <summary>
			/// Creates the delegate once.
			/// </summary>
			static Delegate GetOnValueChanged_Lio_taltenix_widget_MultiSlider_Lio_taltenix_widget_MultiSlider_Thumb_IIHandler ()
			{
				// Action ending in two ints.
				if (cb_onValueChanged_Lio_taltenix_widget_MultiSlider_Lio_taltenix_widget_MultiSlider_Thumb_II == null)
					cb_onValueChanged_Lio_taltenix_widget_MultiSlider_Lio_taltenix_widget_MultiSlider_Thumb_II = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, int, int>) n_OnValueChanged_Lio_taltenix_widget_MultiSlider_Lio_taltenix_widget_MultiSlider_Thumb_II);
				return cb_onValueChanged_Lio_taltenix_widget_MultiSlider_Lio_taltenix_widget_MultiSlider_Thumb_II;
			}

			/// <summary>
			/// Java entry point for the value callback.
			/// </summary>
			static void n_OnValueChanged_Lio_taltenix_widget_MultiSlider_Lio_taltenix_widget_MultiSlider_Thumb_II (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, int p2, int p3)
			{
				// Finds the managed adapter.
				global::IO.Taltenix.Widget.MultiSlider.SimpleOnThumbValueChangeListener __this = global::Java.Lang.Object.GetObject<global::IO.Taltenix.Widget.MultiSlider.SimpleOnThumbValueChangeListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Maps the slider handle.
				global::IO.Taltenix.Widget.MultiSlider p0 = global::Java.Lang.Object.GetObject<global::IO.Taltenix.Widget.MultiSlider> (native_p0, JniHandleOwnership.DoNotTransfer);
				// Maps the thumb handle.
				global::IO.Taltenix.Widget.MultiSlider.Thumb p1 = global::Java.Lang.Object.GetObject<global::IO.Taltenix.Widget.MultiSlider.Thumb> (native_p1, JniHandleOwnership.DoNotTransfer);
				// Calls the virtual method with all four values.
				__this.OnValueChanged (p0, p1, p2, p3);
			}
#pragma warning restore 0169

			/// <summary>
			/// Method ID for the adapter's Java onValueChanged.
			/// </summary>
			static IntPtr id_onValueChanged_Lio_taltenix_widget_MultiSlider_Lio_taltenix_widget_MultiSlider_Thumb_II;
			// Metadata.xml XPath method reference: path="/api/package[@name='io.taltenix.widget']/class[@name='MultiSlider.SimpleOnThumbValueChangeListener']/method[@name='onValueChanged' and count(parameter)=4 and parameter[1][@type='io.taltenix.widget.MultiSlider'] and parameter[2][@type='io.taltenix.widget.MultiSlider.Thumb'] and parameter[3][@type='int'] and parameter[4][@type='int']]"
			[Register ("onValueChanged", "(Lio/taltenix/widget/MultiSlider;Lio/taltenix/widget/MultiSlider$Thumb;II)V", "GetOnValueChanged_Lio_taltenix_widget_MultiSlider_Lio_taltenix_widget_MultiSlider_Thumb_IIHandler")]
			public virtual unsafe void OnValueChanged (global::IO.Taltenix.Widget.MultiSlider p0, global::IO.Taltenix.Widget.MultiSlider.Thumb p1, int p2, int p3)
			{
				// Looked up once.
				if (id_onValueChanged_Lio_taltenix_widget_MultiSlider_Lio_taltenix_widget_MultiSlider_Thumb_II == IntPtr.Zero)
					id_onValueChanged_Lio_taltenix_widget_MultiSlider_Lio_taltenix_widget_MultiSlider_Thumb_II = JNIEnv.GetMethodID (class_ref, "onValueChanged", "(Lio/taltenix/widget/MultiSlider;Lio/taltenix/widget/MultiSlider$Thumb;II)V");
				// Four slots: slider, thumb and the two ints.
				JValue* __args = stackalloc JValue [4];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				__args [3] = new JValue (p3);
				// Virtual for the exact adapter, nonvirtual for subclasses.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_onValueChanged_Lio_taltenix_widget_MultiSlider_Lio_taltenix_widget_MultiSlider_Thumb_II, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onValueChanged", "(Lio/taltenix/widget/MultiSlider;Lio/taltenix/widget/MultiSlider$Thumb;II)V"), __args);
			}

			/// <summary>
			/// Global reference to the adapter's Java class, filled on first use.
			/// </summary>
			static IntPtr java_class_handle;
			/// <summary>
			/// Declared new so that inside the adapter class_ref means
			/// MultiSlider$SimpleOnThumbValueChangeListener.
			/// </summary>
			internal new static IntPtr class_ref {
				get {
					// Resolves the adapter class once and returns the cached handle afterwards.
					return JNIEnv.FindClass ("io/taltenix/widget/MultiSlider$SimpleOnThumbValueChangeListener", ref java_class_handle);
				}
			}

			/// <summary>
			/// Class used by the nonvirtual branch for subclasses.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			/// <summary>
			/// Compared with GetType() in each adapter method.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return typeof (SimpleOnThumbValueChangeListener); }
			}

			/// <summary>
			/// Wraps an existing Java adapter object that has no managed peer yet.
			/// </summary>
			protected SimpleOnThumbValueChangeListener (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}

	}
}

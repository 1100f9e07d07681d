/*
 * Wraps a Java drawing class so .NET code can call its static methods through JNI. Each method
 * looks up its JNI method ID once and caches it in a static field. It then packs its arguments, in
 * descriptor order, into a stack-allocated JValue array and calls the static Java method on the
 * class that class_ref resolves. String arguments become Java local references that are deleted in
 * a finally block, and managed wrapper arguments are kept alive until the call returns. The nested
 * ResizingBehavior wraps a Java enum; its constants are passed to the overloads that take a target
 * frame and to ResizingBehaviorApply.
 */
using System;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Util;
using Android.Graphics;
using Java.IO;
using Java.Util;

namespace Com.Cylera.Amazingviews
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.cylera.amazingviews']/class[@name='AmazingScoreChart']"
    [global::Android.Runtime.Register("com/cylera/amazingviews/AmazingScoreChart", DoNotGenerateAcw=true)]
    public class AmazingScoreChart : global::Java.Lang.Object
    {
        /// <summary>
        /// Holds the outer Java class reference once JNIEnv.FindClass has resolved it; the outer
        /// class's members reach it through class_ref rather than reading it directly.
        /// </summary>
        internal static IntPtr java_class_handle;
        internal static IntPtr class_ref {
            get {
                // The cache field is passed by reference, so the looked-up class is stored there
                // and reused by every later access from any member of this class.
                return JNIEnv.FindClass ("com/cylera/amazingviews/AmazingScoreChart", ref java_class_handle);
            }
        }

        /// <summary>
        /// Tells the Java.Lang.Object base which Java class this wrapper stands for; it must match
        /// the class name used in class_ref.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        /// <summary>
        /// The managed type paired with ThresholdClass; it names AmazingScoreChart even when the
        /// instance is a subclass.
        /// </summary>
        protected override global::System.Type ThresholdType {
            get { return typeof (AmazingScoreChart); }
        }

		/// <summary>
		/// Used to wrap a Java object that already exists instead of creating one; transfer says
		/// whether the wrapper takes over the reference it is given.
		/// </summary>
		protected AmazingScoreChart (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
		
		/// <summary>
		/// Cached JNI ID of the no-argument Java constructor; IntPtr.Zero means it has not been
		/// looked up yet.
		/// </summary>
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.cylera.amazingviews']/class[@name='AmazingScoreChart']/constructor[@name='AmazingScoreChart' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
        public AmazingScoreChart () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A non-zero handle means the Java instance already exists for this wrapper, so
            // creating another would leave two Java objects behind one managed object.
            if (Handle != IntPtr.Zero)
                return;
            
            try {
                // A managed subclass is created from its own runtime type with the "()V"
                // signature, so the Java object matches the subclass rather than plain
                // AmazingScoreChart.
                if (GetType () != typeof (AmazingScoreChart)) {
                    SetHandle (
                        JNIEnv.StartCreateInstance (GetType (), "()V"), 
                        JniHandleOwnership.TransferLocalRef);
                    // StartCreateInstance only allocates the Java object, and this call runs its
                    // constructor; the return keeps the subclass path from also running the
                    // base-class path below.
                    JNIEnv.FinishCreateInstance (Handle, "()V");
                    return;
                }
                // The ID is resolved on the first direct construction only and reused afterwards.
                if (id_ctor == IntPtr.Zero)
                    id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
                // TransferLocalRef hands the new local reference to the wrapper, which then owns
                // it.
                SetHandle (
                    JNIEnv.StartCreateInstance (class_ref, id_ctor), 
                    JniHandleOwnership.TransferLocalRef);
                // Runs the Java constructor on the instance that StartCreateInstance allocated,
                // completing the two-step creation.
                JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
        	} finally {
        	}
        }
        
		/// <summary>
		/// JNI method IDs are tied to one exact signature, so each overload keeps its own cache
		/// field; this one serves the 13-parameter form with a frame and resizing mode.
		/// </summary>
		static IntPtr id_drawIcCircleText_Landroid_graphics_Canvas_Landroid_content_Context_Landroid_graphics_RectF_Lcom_cylera_amazingviews_AmazingScoreChart_ResizingBehavior_Ljava_lang_String_FFFFFFFF;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.cylera.amazingviews']/class[@name='AmazingScoreChart']/method[@name='drawIcCircleText' and count(parameter)=13 and parameter[1][@type='android.graphics.Canvas'] and parameter[2][@type='android.content.Context'] and parameter[3][@type='android.graphics.RectF'] and parameter[4][@type='com.cylera.amazingviews.AmazingScoreChart.ResizingBehavior'] and parameter[5][@type='java.lang.String'] and parameter[6][@type='float'] and parameter[7][@type='float'] and parameter[8][@type='float'] and parameter[9][@type='float'] and parameter[10][@type='float'] and parameter[11][@type='float'] and parameter[12][@type='float'] and parameter[13][@type='float']]"
		[Register ("drawIcCircleText", "(Landroid/graphics/Canvas;Landroid/content/Context;Landroid/graphics/RectF;Lcom/cylera/amazingviews/AmazingScoreChart$ResizingBehavior;Ljava/lang/String;FFFFFFFF)V", "")]
        public static unsafe void DrawIcCircleText (global::Android.Graphics.Canvas canvas, global::Android.Content.Context context, global::Android.Graphics.RectF targetFrame, global::Com.Cylera.Amazingviews.AmazingScoreChart.ResizingBehavior resizing, string circleText, float circleColorR, float circleColorG, float circleColorB, float circleColorA, float circleTextColorR, float circleTextColorG, float circleTextColorB, float circleTextColorA)
        {
            // Zero means unresolved. The descriptor string must match the Register attribute above
            // character for character, or the lookup finds no method.
            if (id_drawIcCircleText_Landroid_graphics_Canvas_Landroid_content_Context_Landroid_graphics_RectF_Lcom_cylera_amazingviews_AmazingScoreChart_ResizingBehavior_Ljava_lang_String_FFFFFFFF == IntPtr.Zero)
                id_drawIcCircleText_Landroid_graphics_Canvas_Landroid_content_Context_Landroid_graphics_RectF_Lcom_cylera_amazingviews_AmazingScoreChart_ResizingBehavior_Ljava_lang_String_FFFFFFFF = JNIEnv.GetStaticMethodID (class_ref, "drawIcCircleText", "(Landroid/graphics/Canvas;Landroid/content/Context;Landroid/graphics/RectF;Lcom/cylera/amazingviews/AmazingScoreChart$ResizingBehavior;Ljava/lang/String;FFFFFFFF)V");
            // circleText becomes a Java string local reference before the try block, so the
            // finally block can always release it, even when the call throws.
            IntPtr native_circleText = JNIEnv.NewString (circleText);
            try {
                // The array has one slot per Java parameter, in the descriptor's order. Slots 0 to
                // 3 hold Canvas, Context, RectF and ResizingBehavior, slot 4 holds the string,
                // slots 5 to 8 hold the circle colour R, G, B, A, and slots 9 to 12 hold the text
                // colour R, G, B, A.
                JValue* __args = stackalloc JValue [13];
                __args [0] = new JValue (canvas);
                __args [1] = new JValue (context);
                __args [2] = new JValue (targetFrame);
                // The enum constant is passed as its Java object reference, like the Canvas and
                // RectF before it.
                __args [3] = new JValue (resizing);
                __args [4] = new JValue (native_circleText);
                __args [5] = new JValue (circleColorR);
                __args [6] = new JValue (circleColorG);
                __args [7] = new JValue (circleColorB);
                __args [8] = new JValue (circleColorA);
                __args [9] = new JValue (circleTextColorR);
                __args [10] = new JValue (circleTextColorG);
                __args [11] = new JValue (circleTextColorB);
                __args [12] = new JValue (circleTextColorA);
                // The method returns void, so there is no result reference to wrap or release.
                JNIEnv.CallStaticVoidMethod  (class_ref, id_drawIcCircleText_Landroid_graphics_Canvas_Landroid_content_Context_Landroid_graphics_RectF_Lcom_cylera_amazingviews_AmazingScoreChart_ResizingBehavior_Ljava_lang_String_FFFFFFFF, __args);
            } finally {
                // Local references are a limited per-thread resource, so the string reference is
                // freed here whether or not the call succeeded.
                JNIEnv.DeleteLocalRef (native_circleText);
                // Keeps the managed wrappers reachable until after the call, so collection cannot
                // release their Java handles while Java is still using them. The string and floats
                // need no KeepAlive because they are passed as copies or as a new reference.
                GC.KeepAlive (canvas);
                GC.KeepAlive (context);
                GC.KeepAlive (targetFrame);
                GC.KeepAlive (resizing);
            }
        }

		/// <summary>
		/// Cache for the shorter overload, which takes no target frame and no resizing mode.
		/// </summary>
		static IntPtr id_drawIcCircleText_Landroid_graphics_Canvas_Landroid_content_Context_Ljava_lang_String_FFFFFFFF;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.cylera.amazingviews']/class[@name='AmazingScoreChart']/method[@name='drawIcCircleText' and count(parameter)=10 and parameter[1][@type='android.graphics.Canvas'] and parameter[2][@type='android.content.Context'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='float'] and parameter[5][@type='float'] and parameter[6][@type='float'] and parameter[7][@type='float'] and parameter[8][@type='float'] and parameter[9][@type='float'] and parameter[10][@type='float']]"
		[Register ("drawIcCircleText", "(Landroid/graphics/Canvas;Landroid/content/Context;Ljava/lang/String;FFFFFFFF)V", "")]
        public static unsafe void DrawIcCircleText (global::Android.Graphics.Canvas canvas, global::Android.Content.Context context, string circleText, float circleColorR, float circleColorG, float circleColorB, float circleColorA, float circleTextColorR, float circleTextColorG, float circleTextColorB, float circleTextColorA)
        {
            // This signature lacks the RectF and ResizingBehavior entries, so it resolves to a
            // different method ID from the 13-parameter form.
            if (id_drawIcCircleText_Landroid_graphics_Canvas_Landroid_content_Context_Ljava_lang_String_FFFFFFFF == IntPtr.Zero)
                id_drawIcCircleText_Landroid_graphics_Canvas_Landroid_content_Context_Ljava_lang_String_FFFFFFFF = JNIEnv.GetStaticMethodID (class_ref, "drawIcCircleText", "(Landroid/graphics/Canvas;Landroid/content/Context;Ljava/lang/String;FFFFFFFF)V");
            // Same string handling as the longer overload: create the reference before the try
            // block and delete it in the finally block.
            IntPtr native_circleText = JNIEnv.NewString (circleText);
            try {
                // Dropping the frame and resizing mode shifts every slot down by two. The string
                // is at 2, the circle colour RGBA at 3 to 6, and the text colour RGBA at 7 to 10.
                JValue* __args = stackalloc JValue [11];
                __args [0] = new JValue (canvas);
                __args [1] = new JValue (context);
                __args [2] = new JValue (native_circleText);
                __args [3] = new JValue (circleColorR);
                __args [4] = new JValue (circleColorG);
                __args [5] = new JValue (circleColorB);
                __args [6] = new JValue (circleColorA);
                __args [7] = new JValue (circleTextColorR);
                __args [8] = new JValue (circleTextColorG);
                __args [9] = new JValue (circleTextColorB);
                __args [10] = new JValue (circleTextColorA);
                JNIEnv.CallStaticVoidMethod  (class_ref, id_drawIcCircleText_Landroid_graphics_Canvas_Landroid_content_Context_Ljava_lang_String_FFFFFFFF, __args);
            } finally {
                // The string reference is released first, then only the two object wrappers this
                // overload receives are kept alive.
                JNIEnv.DeleteLocalRef (native_circleText);
                GC.KeepAlive (canvas);
                GC.KeepAlive (context);
            }
        }
        

		/// <summary>
		/// Cache for the 12-parameter stats overload, which draws into a target frame with a
		/// resizing mode.
		/// </summary>
		static IntPtr id_drawStatsCanvas_Landroid_graphics_Canvas_Landroid_graphics_RectF_Lcom_cylera_amazingviews_AmazingScoreChart_ResizingBehavior_FFFFFFFFF;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.cylera.amazingviews']/class[@name='AmazingScoreChart']/method[@name='drawStatsCanvas' and count(parameter)=11 and parameter[1][@type='android.graphics.Canvas'] and parameter[2][@type='android.graphics.RectF'] and parameter[3][@type='com.cylera.amazingviews.AmazingScoreChart.ResizingBehavior'] and parameter[4][@type='float'] and parameter[5][@type='float'] and parameter[6][@type='float'] and parameter[7][@type='float'] and parameter[8][@type='float'] and parameter[9][@type='float'] and parameter[10][@type='float'] and parameter[11][@type='float']]"
		[Register ("drawStatsCanvas", "(Landroid/graphics/Canvas;Landroid/graphics/RectF;Lcom/cylera/amazingviews/AmazingScoreChart$ResizingBehavior;FFFFFFFFF)V", "")]
        public static unsafe void DrawStatsCanvas (global::Android.Graphics.Canvas canvas, global::Android.Graphics.RectF targetFrame, global::Com.Cylera.Amazingviews.AmazingScoreChart.ResizingBehavior resizing, float anim, float percOther, float percDouble, float percBogey, float percPar, float percBirdie, float percEagle, float animationRotationAngleFrom, float startAngle)
        {
            // The nine F entries in the descriptor match the nine float parameters; adding or
            // removing a float would need both this string and the Register attribute changed.
            if (id_drawStatsCanvas_Landroid_graphics_Canvas_Landroid_graphics_RectF_Lcom_cylera_amazingviews_AmazingScoreChart_ResizingBehavior_FFFFFFFFF == IntPtr.Zero)
                id_drawStatsCanvas_Landroid_graphics_Canvas_Landroid_graphics_RectF_Lcom_cylera_amazingviews_AmazingScoreChart_ResizingBehavior_FFFFFFFFF = JNIEnv.GetStaticMethodID (class_ref, "drawStatsCanvas", "(Landroid/graphics/Canvas;Landroid/graphics/RectF;Lcom/cylera/amazingviews/AmazingScoreChart$ResizingBehavior;FFFFFFFFF)V");
            try {
                // Slots 0 to 2 hold canvas, frame and resizing mode. Slots 3 to 11 hold the floats
                // in declared order: anim, then percOther, percDouble, percBogey, percPar,
                // percBirdie, percEagle, then animationRotationAngleFrom and startAngle.
                JValue* __args = stackalloc JValue [12];
                __args [0] = new JValue (canvas);
                __args [1] = new JValue (targetFrame);
                __args [2] = new JValue (resizing);
                __args [3] = new JValue (anim);
                __args [4] = new JValue (percOther);
                __args [5] = new JValue (percDouble);
                __args [6] = new JValue (percBogey);
                __args [7] = new JValue (percPar);
                __args [8] = new JValue (percBirdie);
                __args [9] = new JValue (percEagle);
                __args [10] = new JValue (animationRotationAngleFrom);
                __args [11] = new JValue (startAngle);
                // Both the class and the method ID are passed, because static methods are invoked
                // on the class rather than on an instance.
                JNIEnv.CallStaticVoidMethod  (class_ref, id_drawStatsCanvas_Landroid_graphics_Canvas_Landroid_graphics_RectF_Lcom_cylera_amazingviews_AmazingScoreChart_ResizingBehavior_FFFFFFFFF, __args);
            } finally {
                // No string argument is involved, so there is no local reference to delete; only
                // the three object wrappers are kept alive.
                GC.KeepAlive (canvas);
                GC.KeepAlive (targetFrame);
                GC.KeepAlive (resizing);
            }
        }

		/// <summary>
		/// Cache for the stats overload that takes only a canvas and the nine floats.
		/// </summary>
		static IntPtr id_drawStatsCanvas_Landroid_graphics_Canvas_FFFFFFFFF;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.cylera.amazingviews']/class[@name='AmazingScoreChart']/method[@name='drawStatsCanvas' and count(parameter)=10 and parameter[1][@type='android.graphics.Canvas'] and parameter[2][@type='float'] and parameter[3][@type='float'] and parameter[4][@type='float'] and parameter[5][@type='float'] and parameter[6][@type='float'] and parameter[7][@type='float'] and parameter[8][@type='float'] and parameter[9][@type='float'] and parameter[10][@type='float']]"
		[Register ("drawStatsCanvas", "(Landroid/graphics/Canvas;FFFFFFFFF)V", "")]
        public static unsafe void DrawStatsCanvas (global::Android.Graphics.Canvas canvas, float anim, float percOther, float percDouble, float percBogey, float percPar, float percBirdie, float percEagle, float animationRotationAngleFrom, float startAngle)
        {
            // The descriptor is the canvas followed by the same nine floats as the longer
            // overload.
            if (id_drawStatsCanvas_Landroid_graphics_Canvas_FFFFFFFFF == IntPtr.Zero)
                id_drawStatsCanvas_Landroid_graphics_Canvas_FFFFFFFFF = JNIEnv.GetStaticMethodID (class_ref, "drawStatsCanvas", "(Landroid/graphics/Canvas;FFFFFFFFF)V");
            try {
                // The canvas is at slot 0 and the nine floats occupy slots 1 to 9, in the same
                // relative order as the frame-taking overload.
                JValue* __args = stackalloc JValue [10];
                __args [0] = new JValue (canvas);
                __args [1] = new JValue (anim);
                __args [2] = new JValue (percOther);
                __args [3] = new JValue (percDouble);
                __args [4] = new JValue (percBogey);
                __args [5] = new JValue (percPar);
                __args [6] = new JValue (percBirdie);
                __args [7] = new JValue (percEagle);
                __args [8] = new JValue (animationRotationAngleFrom);
                __args [9] = new JValue (startAngle);
                JNIEnv.CallStaticVoidMethod  (class_ref, id_drawStatsCanvas_Landroid_graphics_Canvas_FFFFFFFFF, __args);
            } finally {
                // Only the canvas is an object wrapper here, so it is the one argument kept alive.
                GC.KeepAlive (canvas);
            }
        }
        

		/// <summary>
		/// Cache for the individual-stats overload with a frame and resizing mode; its descriptor
		/// mixes int (I), five floats and a boolean (Z).
		/// </summary>
		static IntPtr id_drawStatsIndividualCanvas_Landroid_graphics_Canvas_Landroid_content_Context_Landroid_graphics_RectF_Lcom_cylera_amazingviews_AmazingScoreChart_ResizingBehavior_IFFFFFZ;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.cylera.amazingviews']/class[@name='AmazingScoreChart']/method[@name='drawStatsIndividualCanvas' and count(parameter)=11 and parameter[1][@type='android.graphics.Canvas'] and parameter[2][@type='android.content.Context'] and parameter[3][@type='android.graphics.RectF'] and parameter[4][@type='com.cylera.amazingviews.AmazingScoreChart.ResizingBehavior'] and parameter[5][@type='int'] and parameter[6][@type='float'] and parameter[7][@type='float'] and parameter[8][@type='float'] and parameter[9][@type='float'] and parameter[10][@type='float'] and parameter[11][@type='boolean']]"
		[Register ("drawStatsIndividualCanvas", "(Landroid/graphics/Canvas;Landroid/content/Context;Landroid/graphics/RectF;Lcom/cylera/amazingviews/AmazingScoreChart$ResizingBehavior;IFFFFFZ)V", "")]
        public static unsafe void DrawStatsIndividualCanvas (global::Android.Graphics.Canvas canvas, global::Android.Content.Context context, global::Android.Graphics.RectF targetFrame, global::Com.Cylera.Amazingviews.AmazingScoreChart.ResizingBehavior resizing, int graphColor, float anim, float percIndividual, float animationRotationAngleFrom, float startAngle, float endAngle, bool percLabelVisible)
        {
            if (id_drawStatsIndividualCanvas_Landroid_graphics_Canvas_Landroid_content_Context_Landroid_graphics_RectF_Lcom_cylera_amazingviews_AmazingScoreChart_ResizingBehavior_IFFFFFZ == IntPtr.Zero)
                id_drawStatsIndividualCanvas_Landroid_graphics_Canvas_Landroid_content_Context_Landroid_graphics_RectF_Lcom_cylera_amazingviews_AmazingScoreChart_ResizingBehavior_IFFFFFZ = JNIEnv.GetStaticMethodID (class_ref, "drawStatsIndividualCanvas", "(Landroid/graphics/Canvas;Landroid/content/Context;Landroid/graphics/RectF;Lcom/cylera/amazingviews/AmazingScoreChart$ResizingBehavior;IFFFFFZ)V");
            try {
                // graphColor goes in slot 4 as an int and percLabelVisible in slot 10 as a
                // boolean. The JValue constructor chosen follows the C# type, so changing a
                // parameter's type also means changing the descriptor.
                JValue* __args = stackalloc JValue [11];
                __args [0] = new JValue (canvas);
                __args [1] = new JValue (context);
                __args [2] = new JValue (targetFrame);
                __args [3] = new JValue (resizing);
                __args [4] = new JValue (graphColor);
                __args [5] = new JValue (anim);
                __args [6] = new JValue (percIndividual);
                __args [7] = new JValue (animationRotationAngleFrom);
                __args [8] = new JValue (startAngle);
                __args [9] = new JValue (endAngle);
                __args [10] = new JValue (percLabelVisible);
                // The Java method returns void; its results are left on the canvas.
                JNIEnv.CallStaticVoidMethod  (class_ref, id_drawStatsIndividualCanvas_Landroid_graphics_Canvas_Landroid_content_Context_Landroid_graphics_RectF_Lcom_cylera_amazingviews_AmazingScoreChart_ResizingBehavior_IFFFFFZ, __args);
            } finally {
                // Four object wrappers are kept alive; the int, floats and bool are copied into
                // the array.
                GC.KeepAlive (canvas);
                GC.KeepAlive (context);
                GC.KeepAlive (targetFrame);
                GC.KeepAlive (resizing);
            }
        }

		/// <summary>
		/// Cache for the nine-parameter form, which omits the frame and resizing mode.
		/// </summary>
		static IntPtr id_drawStatsIndividualCanvas_Landroid_graphics_Canvas_Landroid_content_Context_IFFFFFZ;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.cylera.amazingviews']/class[@name='AmazingScoreChart']/method[@name='drawStatsIndividualCanvas' and count(parameter)=9 and parameter[1][@type='android.graphics.Canvas'] and parameter[2][@type='android.content.Context'] and parameter[3][@type='int'] and parameter[4][@type='float'] and parameter[5][@type='float'] and parameter[6][@type='float'] and parameter[7][@type='float'] and parameter[8][@type='float'] and parameter[9][@type='boolean']]"
		[Register ("drawStatsIndividualCanvas", "(Landroid/graphics/Canvas;Landroid/content/Context;IFFFFFZ)V", "")]
        public static unsafe void DrawStatsIndividualCanvas (global::Android.Graphics.Canvas canvas, global::Android.Content.Context context, int graphColor, float anim, float percIndividual, float animationRotationAngleFrom, float startAngle, float endAngle, bool percLabelVisible)
        {
            // This descriptor is the longer one without the RectF and ResizingBehavior entries.
            if (id_drawStatsIndividualCanvas_Landroid_graphics_Canvas_Landroid_content_Context_IFFFFFZ == IntPtr.Zero)
                id_drawStatsIndividualCanvas_Landroid_graphics_Canvas_Landroid_content_Context_IFFFFFZ = JNIEnv.GetStaticMethodID (class_ref, "drawStatsIndividualCanvas", "(Landroid/graphics/Canvas;Landroid/content/Context;IFFFFFZ)V");
            try {
                // graphColor is in slot 2 and percLabelVisible in slot 8; the five floats fill
                // slots 3 to 7.
                JValue* __args = stackalloc JValue [9];
                __args [0] = new JValue (canvas);
                __args [1] = new JValue (context);
                __args [2] = new JValue (graphColor);
                __args [3] = new JValue (anim);
                __args [4] = new JValue (percIndividual);
                __args [5] = new JValue (animationRotationAngleFrom);
                __args [6] = new JValue (startAngle);
                __args [7] = new JValue (endAngle);
                __args [8] = new JValue (percLabelVisible);
                JNIEnv.CallStaticVoidMethod  (class_ref, id_drawStatsIndividualCanvas_Landroid_graphics_Canvas_Landroid_content_Context_IFFFFFZ, __args);
            } finally {
                // Only canvas and context need to stay reachable through the call.
                GC.KeepAlive (canvas);
                GC.KeepAlive (context);
            }
        }
        

		/// <summary>
		/// Cache for the one method in this class that returns a Java object; its descriptor ends
		/// in a Bitmap return type.
		/// </summary>
		static IntPtr id_imageOfIcCircleText_Landroid_content_Context_Ljava_lang_String_FFFFFFFF;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.cylera.amazingviews']/class[@name='AmazingScoreChart']/method[@name='imageOfIcCircleText' and count(parameter)=10 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='float'] and parameter[4][@type='float'] and parameter[5][@type='float'] and parameter[6][@type='float'] and parameter[7][@type='float'] and parameter[8][@type='float'] and parameter[9][@type='float'] and parameter[10][@type='float']]"
		[Register ("imageOfIcCircleText", "(Landroid/content/Context;Ljava/lang/String;FFFFFFFF)Landroid/graphics/Bitmap;", "")]
        public static unsafe global::Android.Graphics.Bitmap ImageOfIcCircleText (global::Android.Content.Context context, string circleText, float circleColorR, float circleColorG, float circleColorB, float circleColorA, float circleTextColorR, float circleTextColorG, float circleTextColorB, float circleTextColorA)
        {
            // The method ID is resolved lazily, like in the drawing methods.
            if (id_imageOfIcCircleText_Landroid_content_Context_Ljava_lang_String_FFFFFFFF == IntPtr.Zero)
                id_imageOfIcCircleText_Landroid_content_Context_Ljava_lang_String_FFFFFFFF = JNIEnv.GetStaticMethodID (class_ref, "imageOfIcCircleText", "(Landroid/content/Context;Ljava/lang/String;FFFFFFFF)Landroid/graphics/Bitmap;");
            // The string reference is created before the try block so the finally block can
            // release it.
            IntPtr native_circleText = JNIEnv.NewString (circleText);
            // Declared outside the try block so the wrapped result can be returned after the
            // finally block has run.
            global::Android.Graphics.Bitmap __ret;
            try {
                // Ten slots: context, the string reference, then the circle colour RGBA and the
                // text colour RGBA.
                JValue* __args = stackalloc JValue [10];
                __args [0] = new JValue (context);
                __args [1] = new JValue (native_circleText);
                __args [2] = new JValue (circleColorR);
                __args [3] = new JValue (circleColorG);
                __args [4] = new JValue (circleColorB);
                __args [5] = new JValue (circleColorA);
                __args [6] = new JValue (circleTextColorR);
                __args [7] = new JValue (circleTextColorG);
                __args [8] = new JValue (circleTextColorB);
                __args [9] = new JValue (circleTextColorA);
                // CallStaticObjectMethod yields a local reference. GetObject with TransferLocalRef
                // wraps it as a Bitmap and takes ownership, so the code never deletes it itself.
                __ret = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (JNIEnv.CallStaticObjectMethod  (class_ref, id_imageOfIcCircleText_Landroid_content_Context_Ljava_lang_String_FFFFFFFF, __args), JniHandleOwnership.TransferLocalRef);
            } finally {
                // Only the argument string is released; the returned reference now belongs to
                // __ret.
                JNIEnv.DeleteLocalRef (native_circleText);
            }
            // Keeps context reachable until the call has completed, which happens before the
            // method returns the bitmap.
            GC.KeepAlive (context);
            return __ret;
        }
        

		/// <summary>
		/// Cache for the resizing helper; its four arguments are all Java objects.
		/// </summary>
		static IntPtr id_resizingBehaviorApply_Lcom_cylera_amazingviews_AmazingScoreChart_ResizingBehavior_Landroid_graphics_RectF_Landroid_graphics_RectF_Landroid_graphics_RectF_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.cylera.amazingviews']/class[@name='AmazingScoreChart']/method[@name='resizingBehaviorApply' and count(parameter)=4 and parameter[1][@type='com.cylera.amazingviews.AmazingScoreChart.ResizingBehavior'] and parameter[2][@type='android.graphics.RectF'] and parameter[3][@type='android.graphics.RectF'] and parameter[4][@type='android.graphics.RectF']]"
		[Register ("resizingBehaviorApply", "(Lcom/cylera/amazingviews/AmazingScoreChart$ResizingBehavior;Landroid/graphics/RectF;Landroid/graphics/RectF;Landroid/graphics/RectF;)V", "")]
        public static unsafe void ResizingBehaviorApply (global::Com.Cylera.Amazingviews.AmazingScoreChart.ResizingBehavior behavior, global::Android.Graphics.RectF rect, global::Android.Graphics.RectF target, global::Android.Graphics.RectF result)
        {
            // The descriptor lists the enum type and then three RectF values, in parameter order.
            if (id_resizingBehaviorApply_Lcom_cylera_amazingviews_AmazingScoreChart_ResizingBehavior_Landroid_graphics_RectF_Landroid_graphics_RectF_Landroid_graphics_RectF_ == IntPtr.Zero)
                id_resizingBehaviorApply_Lcom_cylera_amazingviews_AmazingScoreChart_ResizingBehavior_Landroid_graphics_RectF_Landroid_graphics_RectF_Landroid_graphics_RectF_ = JNIEnv.GetStaticMethodID (class_ref, "resizingBehaviorApply", "(Lcom/cylera/amazingviews/AmazingScoreChart$ResizingBehavior;Landroid/graphics/RectF;Landroid/graphics/RectF;Landroid/graphics/RectF;)V");
            try {
                // The slots hold behavior, rect, target and result, in that order.
                JValue* __args = stackalloc JValue [4];
                __args [0] = new JValue (behavior);
                __args [1] = new JValue (rect);
                __args [2] = new JValue (target);
                __args [3] = new JValue (result);
                // The Java method returns nothing, so any output it produces has to come back
                // through the RectF objects passed in.
                JNIEnv.CallStaticVoidMethod  (class_ref, id_resizingBehaviorApply_Lcom_cylera_amazingviews_AmazingScoreChart_ResizingBehavior_Landroid_graphics_RectF_Landroid_graphics_RectF_Landroid_graphics_RectF_, __args);
            } finally {
                // Every argument is an object wrapper, so all four are kept alive until after the
                // call.
                GC.KeepAlive (behavior);
                GC.KeepAlive (rect);
                GC.KeepAlive (target);
                GC.KeepAlive (result);
            }
        }
        
		// Metadata.xml XPath class reference: path="/api/package[@name='com.cylera.amazingviews']/class[@name='AmazingScoreChart.ResizingBehavior']"
        [global::Android.Runtime.Register ("com/cylera/amazingviews/AmazingScoreChart$ResizingBehavior", DoNotGenerateAcw=true)]
        public sealed class ResizingBehavior : global::Java.Lang.Enum {
			// Metadata.xml XPath field reference: path="/api/package[@name='com.cylera.amazingviews']/class[@name='AmazingScoreChart.ResizingBehavior']/field[@name='AspectFill']"
            [Register ("AspectFill")]
            public static global::Com.Cylera.Amazingviews.AmazingScoreChart.ResizingBehavior AspectFill {
                // Resolves the field ID once, then reads the static Java field on every access and
                // wraps the reference it gets back.
                get {
                    // Inside the nested class, class_ref is the nested property, which hides the
                    // outer one, so the field is looked up on the enum class.
                    if (AspectFill_jfieldId == IntPtr.Zero)
                        AspectFill_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "AspectFill", "Lcom/cylera/amazingviews/AmazingScoreChart$ResizingBehavior;");
                    // GetStaticObjectField returns a local reference, which the next line hands to
                    // the wrapper.
                    IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, AspectFill_jfieldId);
                    return global::Java.Lang.Object.GetObject<global::Com.Cylera.Amazingviews.AmazingScoreChart.ResizingBehavior> (__ret, JniHandleOwnership.TransferLocalRef);
                }
            }
            /// <summary>
            /// Cached ID of the Java field behind AspectFill; zero until the property is first
            /// read.
            /// </summary>
            static IntPtr AspectFill_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.cylera.amazingviews']/class[@name='AmazingScoreChart.ResizingBehavior']/field[@name='AspectFit']"
            [Register ("AspectFit")]
            public static global::Com.Cylera.Amazingviews.AmazingScoreChart.ResizingBehavior AspectFit {
                // Same lookup-and-wrap pattern as AspectFill, reading the AspectFit field.
                get {
                    if (AspectFit_jfieldId == IntPtr.Zero)
                        AspectFit_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "AspectFit", "Lcom/cylera/amazingviews/AmazingScoreChart$ResizingBehavior;");
                    IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, AspectFit_jfieldId);
                    return global::Java.Lang.Object.GetObject<global::Com.Cylera.Amazingviews.AmazingScoreChart.ResizingBehavior> (__ret, JniHandleOwnership.TransferLocalRef);
                }
            }
            /// <summary>
            /// Cached ID of the Java field behind AspectFit.
            /// </summary>
            static IntPtr AspectFit_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.cylera.amazingviews']/class[@name='AmazingScoreChart.ResizingBehavior']/field[@name='Center']"
            [Register ("Center")]
            public static global::Com.Cylera.Amazingviews.AmazingScoreChart.ResizingBehavior Center {
                // Reads the Center constant using the same cached-field-ID approach.
                get {
                    if (Center_jfieldId == IntPtr.Zero)
                        Center_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Center", "Lcom/cylera/amazingviews/AmazingScoreChart$ResizingBehavior;");
                    IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, Center_jfieldId);
                    return global::Java.Lang.Object.GetObject<global::Com.Cylera.Amazingviews.AmazingScoreChart.ResizingBehavior> (__ret, JniHandleOwnership.TransferLocalRef);
                }
            }
            /// <summary>
            /// Cached ID of the Java field behind Center.
            /// </summary>
            static IntPtr Center_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.cylera.amazingviews']/class[@name='AmazingScoreChart.ResizingBehavior']/field[@name='Stretch']"
            [Register ("Stretch")]
            public static global::Com.Cylera.Amazingviews.AmazingScoreChart.ResizingBehavior Stretch {
                // Reads the Stretch constant the same way as the other three constants.
                get {
                    if (Stretch_jfieldId == IntPtr.Zero)
                        Stretch_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Stretch", "Lcom/cylera/amazingviews/AmazingScoreChart$ResizingBehavior;");
                    IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, Stretch_jfieldId);
                    return global::Java.Lang.Object.GetObject<global::Com.Cylera.Amazingviews.AmazingScoreChart.ResizingBehavior> (__ret, JniHandleOwnership.TransferLocalRef);
                }
            }
            /// <summary>
            /// Cached ID of the Java field behind Stretch.
            /// </summary>
            static IntPtr Stretch_jfieldId;

            /// <summary>
            /// The enum class has its own handle cache, separate from the outer class's, because
            /// the two are distinct Java classes.
            /// </summary>
            internal static IntPtr java_class_handle;
            internal static IntPtr class_ref {
                get {
                    // The $ separator is how JNI names a nested class; a dot here would name a
                    // different class.
                    return JNIEnv.FindClass ("com/cylera/amazingviews/AmazingScoreChart$ResizingBehavior", ref java_class_handle);
                }
            }

            /// <summary>
            /// Reports the enum class, not the outer class, as this wrapper's Java type.
            /// </summary>
            protected override IntPtr ThresholdClass {
                get { return class_ref; }
            }

            /// <summary>
            /// The managed type paired with the enum's ThresholdClass.
            /// </summary>
            protected override global::System.Type ThresholdType {
                get { return typeof (ResizingBehavior); }
            }

            /// <summary>
            /// Internal, so code outside this assembly obtains instances only through the static
            /// constants, ValueOf and Values.
            /// </summary>
            internal ResizingBehavior (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
            {
            }

            /// <summary>
            /// Cached ID of the Java enum's valueOf method.
            /// </summary>
            static IntPtr id_valueOf_Ljava_lang_String_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cylera.amazingviews']/class[@name='AmazingScoreChart.ResizingBehavior']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
            [Register ("valueOf", "(Ljava/lang/String;)Lcom/cylera/amazingviews/AmazingScoreChart$ResizingBehavior;", "")]
            public static unsafe global::Com.Cylera.Amazingviews.AmazingScoreChart.ResizingBehavior ValueOf (string name)
            {
                // Resolved on the first call and reused afterwards.
                if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
                    id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/cylera/amazingviews/AmazingScoreChart$ResizingBehavior;");
                // The name is passed to Java as a string local reference.
                IntPtr native_name = JNIEnv.NewString (name);
                try {
                    JValue* __args = stackalloc JValue [1];
                    __args [0] = new JValue (native_name);
                    // The result is returned from inside the try block; the finally block still
                    // runs and deletes the name reference.
                    global::Com.Cylera.Amazingviews.AmazingScoreChart.ResizingBehavior __ret = global::Java.Lang.Object.GetObject<global::Com.Cylera.Amazingviews.AmazingScoreChart.ResizingBehavior> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
                    return __ret;
                } finally {
                    JNIEnv.DeleteLocalRef (native_name);
                }
            }

            /// <summary>
            /// Cached ID of the Java enum's values method.
            /// </summary>
            static IntPtr id_values;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cylera.amazingviews']/class[@name='AmazingScoreChart.ResizingBehavior']/method[@name='values' and count(parameter)=0]"
            [Register ("values", "()[Lcom/cylera/amazingviews/AmazingScoreChart$ResizingBehavior;", "")]
            public static global::Com.Cylera.Amazingviews.AmazingScoreChart.ResizingBehavior[] Values ()
            {
                // values takes no arguments, so the call below passes no argument array.
                if (id_values == IntPtr.Zero)
                    id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/cylera/amazingviews/AmazingScoreChart$ResizingBehavior;");
                try {
                    // GetArray turns the returned Java array reference into a managed array of
                    // ResizingBehavior wrappers and takes over that array reference.
                    return (global::Com.Cylera.Amazingviews.AmazingScoreChart.ResizingBehavior[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Cylera.Amazingviews.AmazingScoreChart.ResizingBehavior));
                } finally {
                }
            }

        }
    }
}

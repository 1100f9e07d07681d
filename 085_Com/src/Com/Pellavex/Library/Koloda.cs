/*
 * Wraps a Java card-deck view class as a .NET FrameLayout, forwarding every constructor, property
 * and method to the Java object through JNI calls looked up in one shared peer-members table.
 * Calls pack arguments into stack-allocated JniArgumentValue arrays, invoke the Java method by its
 * name-plus-signature key, and keep managed arguments alive until the call returns. The ten card
 * events share one listener implementor, held through a weak reference, which is installed through
 * the KolodaListener setter on the first subscription. It is cleared again once no handlers
 * remain. The nested Companion type only wraps an existing Java object of the companion class.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Java.Interop;
using System;

namespace Com.Pellavex.Library
{
	/// <summary>
	/// Maps this type to the existing Java class of that name, so no Java-side wrapper class is
	/// made for it; sealed means every Java call below can be made non-virtually.
	/// </summary>
	[Register ("com/pellavex/library/Koloda", DoNotGenerateAcw = true)]
	public sealed class Koloda : FrameLayout, CardLayout.ICardParams
	{
	    /// <summary>
	    /// One table per Java class; every method, constructor and property lookup in this type
	    /// goes through it by a "name.(signature)" key, so a typo in a key string fails only at
	    /// call time.
	    /// </summary>
	    internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/pellavex/library/Koloda", typeof (Koloda));

	    /// <summary>
	    /// Shared by all ten events, so one implementor object carries every handler; being weak,
	    /// it does not by itself keep that implementor alive on the managed side.
	    /// </summary>
	    WeakReference weak_implementor___SetKolodaListener;

	    /// <summary>
	    /// JNI class handle for the Java class, taken from the same peer-members table.
	    /// </summary>
	    internal static IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;

	    public override JniPeerMembers JniPeerMembers => _members;

	    /// <summary>
	    /// Together with ThresholdType, reports this class to the Java.Lang.Object base so peer
	    /// lookups resolve to this exact Java class and managed type.
	    /// </summary>
	    protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

	    protected override Type ThresholdType => _members.ManagedPeerType;

	    /// <summary>
	    /// Used to wrap a Java object that already exists; the transfer flag tells the base whether
	    /// this wrapper takes over the JNI reference.
	    /// </summary>
	    internal Koloda (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
	    {
	    }

	    [Register (".ctor", "(Landroid/content/Context;)V", "")]
	    public unsafe Koloda (Context context) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
	    {
	        const string signature = "(Landroid/content/Context;)V";
	        // A handle can already be set when the object is being created from the Java side or
	        // by a subclass path, and building a second Java instance then would leave two peers
	        // for one wrapper.
	        if (Handle != IntPtr.Zero)
	            return;

	        // Stack space for the single JNI argument; a null context is passed as a zero handle
	        // rather than throwing here.
	        JniArgumentValue* args = stackalloc JniArgumentValue [1];
	        args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : context.Handle);
	        // Creation is split into Start and Finish: the first allocates the Java object,
	        // SetHandle then binds it to this wrapper, and only then does the Java constructor
	        // run, so callbacks made during construction can find this managed peer.
	        var reference = _members.InstanceMethods.StartCreateInstance (signature, GetType (), args);
	        // TransferLocalRef hands ownership of the local reference to the wrapper, which holds
	        // it from here on.
	        SetHandle (reference.Handle, JniHandleOwnership.TransferLocalRef);
	        _members.InstanceMethods.FinishCreateInstance (signature, this, args);
	        // Keeps the managed context reachable until after the JNI call, so its handle is still
	        // valid while Java uses it.
	        GC.KeepAlive (context);
	    }

	    [Register (".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;)V", "")]
	    public unsafe Koloda (Context context, IAttributeSet attrs) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
	    {
	        const string signature = "(Landroid/content/Context;Landroid/util/AttributeSet;)V";
	        if (Handle != IntPtr.Zero)
	            return;

	        JniArgumentValue* args = stackalloc JniArgumentValue [2];
	        args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : context.Handle);
	        // The attribute set is an interface type, so it is cast to Java.Lang.Object to reach
	        // its JNI handle; a cast failure would throw for an implementation that is not a Java
	        // peer.
	        args [1] = new JniArgumentValue (attrs == null ? IntPtr.Zero : ((Java.Lang.Object) attrs).Handle);
	        var reference = _members.InstanceMethods.StartCreateInstance (signature, GetType (), args);
	        SetHandle (reference.Handle, JniHandleOwnership.TransferLocalRef);
	        _members.InstanceMethods.FinishCreateInstance (signature, this, args);
	        GC.KeepAlive (context);
	        GC.KeepAlive (attrs);
	    }

	    [Register (".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;I)V", "")]
	    public unsafe Koloda (Context context, IAttributeSet attrs, int defStyleAttr) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
	    {
	        const string signature = "(Landroid/content/Context;Landroid/util/AttributeSet;I)V";
	        if (Handle != IntPtr.Zero)
	            return;

	        JniArgumentValue* args = stackalloc JniArgumentValue [3];
	        args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : context.Handle);
	        args [1] = new JniArgumentValue (attrs == null ? IntPtr.Zero : ((Java.Lang.Object) attrs).Handle);
	        // A plain int is passed by value, so unlike the two reference arguments it needs no
	        // KeepAlive below.
	        args [2] = new JniArgumentValue (defStyleAttr);
	        var reference = _members.InstanceMethods.StartCreateInstance (signature, GetType (), args);
	        SetHandle (reference.Handle, JniHandleOwnership.TransferLocalRef);
	        _members.InstanceMethods.FinishCreateInstance (signature, this, args);
	        GC.KeepAlive (context);
	        GC.KeepAlive (attrs);
	    }

	    public unsafe IAdapter Adapter {
	        [Register ("getAdapter", "()Landroid/widget/Adapter;", "GetGetAdapterHandler")]
	        get {
	            // The getter returns a JNI local reference; GetObject wraps it as an IAdapter and
	            // takes ownership of that reference, and a zero handle comes back as null.
	            var result = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getAdapter.()Landroid/widget/Adapter;", this, null);
	            return Java.Lang.Object.GetObject<IAdapter> (result.Handle, JniHandleOwnership.TransferLocalRef);
	        }
	        [Register ("setAdapter", "(Landroid/widget/Adapter;)V", "GetSetAdapter_Landroid_widget_Adapter_Handler")]
	        set {
	            JniArgumentValue* args = stackalloc JniArgumentValue [1];
	            // Passing null sends a zero handle, which clears the adapter on the Java side if
	            // the Java setter accepts null.
	            args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((Java.Lang.Object) value).Handle);
	            _members.InstanceMethods.InvokeNonvirtualVoidMethod ("setAdapter.(Landroid/widget/Adapter;)V", this, args);
	            GC.KeepAlive (value);
	        }
	    }

	    /// <summary>
	    /// The four card size and position properties are plain int round-trips to the Java getters
	    /// and setters; no range checks are made here, so any limits are those of the Java side.
	    /// </summary>
	    public unsafe int CardHeight {
	        [Register ("getCardHeight", "()I", "GetGetCardHeightHandler")]
	        get => _members.InstanceMethods.InvokeNonvirtualInt32Method ("getCardHeight.()I", this, null);
	        [Register ("setCardHeight", "(I)V", "GetSetCardHeight_IHandler")]
	        set {
	            JniArgumentValue* args = stackalloc JniArgumentValue [1];
	            args [0] = new JniArgumentValue (value);
	            _members.InstanceMethods.InvokeNonvirtualVoidMethod ("setCardHeight.(I)V", this, args);
	        }
	    }

	    public unsafe int CardWidth {
	        [Register ("getCardWidth", "()I", "GetGetCardWidthHandler")]
	        get => _members.InstanceMethods.InvokeNonvirtualInt32Method ("getCardWidth.()I", this, null);
	        [Register ("setCardWidth", "(I)V", "GetSetCardWidth_IHandler")]
	        set {
	            JniArgumentValue* args = stackalloc JniArgumentValue [1];
	            args [0] = new JniArgumentValue (value);
	            _members.InstanceMethods.InvokeNonvirtualVoidMethod ("setCardWidth.(I)V", this, args);
	        }
	    }

	    public unsafe int CardXPos {
	        [Register ("getCardXPos", "()I", "GetGetCardXPosHandler")]
	        get => _members.InstanceMethods.InvokeNonvirtualInt32Method ("getCardXPos.()I", this, null);
	        [Register ("setCardXPos", "(I)V", "GetSetCardXPos_IHandler")]
	        set {
	            JniArgumentValue* args = stackalloc JniArgumentValue [1];
	            args [0] = new JniArgumentValue (value);
	            _members.InstanceMethods.InvokeNonvirtualVoidMethod ("setCardXPos.(I)V", this, args);
	        }
	    }

	    public unsafe int CardYPos {
	        [Register ("getCardYPos", "()I", "GetGetCardYPosHandler")]
	        get => _members.InstanceMethods.InvokeNonvirtualInt32Method ("getCardYPos.()I", this, null);
	        [Register ("setCardYPos", "(I)V", "GetSetCardYPos_IHandler")]
	        set {
	            JniArgumentValue* args = stackalloc JniArgumentValue [1];
	            args [0] = new JniArgumentValue (value);
	            _members.InstanceMethods.InvokeNonvirtualVoidMethod ("setCardYPos.(I)V", this, args);
	        }
	    }

	    public unsafe IKolodaListener KolodaListener {
	        [Register ("getKolodaListener", "()Lcom/pellavex/library/KolodaListener;", "GetGetKolodaListenerHandler")]
	        get {
	            var result = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getKolodaListener.()Lcom/pellavex/library/KolodaListener;", this, null);
	            return Java.Lang.Object.GetObject<IKolodaListener> (result.Handle, JniHandleOwnership.TransferLocalRef);
	        }
	        [Register ("setKolodaListener", "(Lcom/pellavex/library/KolodaListener;)V", "GetSetKolodaListener_Lcom_pellavex_library_KolodaListener_Handler")]
	        set {
	            JniArgumentValue* args = stackalloc JniArgumentValue [1];
	            args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((Java.Lang.Object) value).Handle);
	            _members.InstanceMethods.InvokeNonvirtualVoidMethod ("setKolodaListener.(Lcom/pellavex/library/KolodaListener;)V", this, args);
	            GC.KeepAlive (value);
	        }
	    }

	    /// <summary>
	    /// A boxed Java Integer rather than int, so null is a distinct value that can be read and
	    /// written; reading wraps a new local reference each time.
	    /// </summary>
	    public unsafe Java.Lang.Integer LeftOverlay {
	        [Register ("getLeftOverlay", "()Ljava/lang/Integer;", "GetGetLeftOverlayHandler")]
	        get {
	            var result = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getLeftOverlay.()Ljava/lang/Integer;", this, null);
	            return Java.Lang.Object.GetObject<Java.Lang.Integer> (result.Handle, JniHandleOwnership.TransferLocalRef);
	        }
	        [Register ("setLeftOverlay", "(Ljava/lang/Integer;)V", "GetSetLeftOverlay_Ljava_lang_Integer_Handler")]
	        set {
	            JniArgumentValue* args = stackalloc JniArgumentValue [1];
	            // A null overlay is sent as a zero handle, the same null convention the
	            // object-typed setters above use.
	            args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : value.Handle);
	            _members.InstanceMethods.InvokeNonvirtualVoidMethod ("setLeftOverlay.(Ljava/lang/Integer;)V", this, args);
	            GC.KeepAlive (value);
	        }
	    }

	    /// <summary>
	    /// Maps to the Java getter "isNeedCircleLoading" rather than a "get" name, as the lookup
	    /// key shows.
	    /// </summary>
	    public unsafe bool NeedCircleLoading {
	        [Register ("isNeedCircleLoading", "()Z", "GetIsNeedCircleLoadingHandler")]
	        get => _members.InstanceMethods.InvokeNonvirtualBooleanMethod ("isNeedCircleLoading.()Z", this, null);
	        [Register ("setNeedCircleLoading", "(Z)V", "GetSetNeedCircleLoading_ZHandler")]
	        set {
	            JniArgumentValue* args = stackalloc JniArgumentValue [1];
	            args [0] = new JniArgumentValue (value);
	            _members.InstanceMethods.InvokeNonvirtualVoidMethod ("setNeedCircleLoading.(Z)V", this, args);
	        }
	    }

	    public unsafe Java.Lang.Integer RightOverlay {
	        [Register ("getRightOverlay", "()Ljava/lang/Integer;", "GetGetRightOverlayHandler")]
	        get {
	            var result = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getRightOverlay.()Ljava/lang/Integer;", this, null);
	            return Java.Lang.Object.GetObject<Java.Lang.Integer> (result.Handle, JniHandleOwnership.TransferLocalRef);
	        }
	        [Register ("setRightOverlay", "(Ljava/lang/Integer;)V", "GetSetRightOverlay_Ljava_lang_Integer_Handler")]
	        set {
	            JniArgumentValue* args = stackalloc JniArgumentValue [1];
	            args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : value.Handle);
	            _members.InstanceMethods.InvokeNonvirtualVoidMethod ("setRightOverlay.(Ljava/lang/Integer;)V", this, args);
	            GC.KeepAlive (value);
	        }
	    }

	    /// <summary>
	    /// Asks the Java view whether the given card view may be swiped; the result is stored
	    /// before KeepAlive so the card stays reachable for the whole call.
	    /// </summary>
	    [Register ("canSwipe", "(Landroid/view/View;)Z", "")]
	    public unsafe bool CanSwipe (View card)
	    {
	        JniArgumentValue* args = stackalloc JniArgumentValue [1];
	        args [0] = new JniArgumentValue (card == null ? IntPtr.Zero : card.Handle);
	        bool result = _members.InstanceMethods.InvokeNonvirtualBooleanMethod ("canSwipe.(Landroid/view/View;)Z", this, args);
	        GC.KeepAlive (card);
	        return result;
	    }

	    /// <summary>
	    /// Returns a Java float computed on the Java side for the given card view; null is passed
	    /// as a zero handle.
	    /// </summary>
	    [Register ("getMaxCardWidth", "(Landroid/view/View;)F", "")]
	    public unsafe float GetMaxCardWidth (View cardView)
	    {
	        JniArgumentValue* args = stackalloc JniArgumentValue [1];
	        args [0] = new JniArgumentValue (cardView == null ? IntPtr.Zero : cardView.Handle);
	        float result = _members.InstanceMethods.InvokeNonvirtualSingleMethod ("getMaxCardWidth.(Landroid/view/View;)F", this, args);
	        GC.KeepAlive (cardView);
	        return result;
	    }

	    /// <summary>
	    /// A true argument asks for the top card to be swiped to the right and false for the left,
	    /// per the parameter name; the outcome is decided by the Java method.
	    /// </summary>
	    [Register ("onButtonClick", "(Z)V", "")]
	    public unsafe void OnButtonClick (bool isSwipeCardToRight)
	    {
	        JniArgumentValue* args = stackalloc JniArgumentValue [1];
	        args [0] = new JniArgumentValue (isSwipeCardToRight);
	        _members.InstanceMethods.InvokeNonvirtualVoidMethod ("onButtonClick.(Z)V", this, args);
	    }

	    /// <summary>
	    /// Takes no arguments, so a null argument pointer is passed to the JNI call.
	    /// </summary>
	    [Register ("onClickLeft", "()V", "")]
	    public unsafe void OnClickLeft ()
	    {
	        _members.InstanceMethods.InvokeNonvirtualVoidMethod ("onClickLeft.()V", this, null);
	    }

	    [Register ("onClickRight", "()V", "")]
	    public unsafe void OnClickRight ()
	    {
	        _members.InstanceMethods.InvokeNonvirtualVoidMethod ("onClickRight.()V", this, null);
	    }

	    [Register ("onParamsMeasure", "(Landroid/widget/FrameLayout$LayoutParams;)V", "")]
	    public unsafe void OnParamsMeasure (FrameLayout.LayoutParams layoutParamsCardView)
	    {
	        JniArgumentValue* args = stackalloc JniArgumentValue [1];
	        args [0] = new JniArgumentValue (layoutParamsCardView == null ? IntPtr.Zero : layoutParamsCardView.Handle);
	        _members.InstanceMethods.InvokeAbstractVoidMethod ("onParamsMeasure.(Landroid/widget/FrameLayout$LayoutParams;)V", this, args);
	        GC.KeepAlive (layoutParamsCardView);
	    }

	    /// <summary>
	    /// Forwards to the Java method with no arguments; any redraw or adapter re-read happens
	    /// there, not in this wrapper.
	    /// </summary>
	    [Register ("reloadAdapterData", "()V", "")]
	    public unsafe void ReloadAdapterData ()
	    {
	        _members.InstanceMethods.InvokeNonvirtualVoidMethod ("reloadAdapterData.()V", this, null);
	    }

	    [Register ("reloadPreviousCard", "()V", "")]
	    public unsafe void ReloadPreviousCard ()
	    {
	        _members.InstanceMethods.InvokeNonvirtualVoidMethod ("reloadPreviousCard.()V", this, null);
	    }

	    /// <summary>
	    /// On add, the helper reuses the implementor in the weak field or makes one with
	    /// __CreateIKolodaListenerImplementor, installs it through the KolodaListener setter, then
	    /// attaches the handler. On remove, it detaches the handler and, once __IsEmpty reports no
	    /// handlers left, sets KolodaListener to null. Assigning KolodaListener by hand uses the
	    /// same Java setter as these events.
	    /// </summary>
	    public event EventHandler<CardDoubleTapEventArgs> CardDoubleTap
	    {
	        add => EventHelper.AddEventHandler<IKolodaListener, IKolodaListenerImplementor>(ref weak_implementor___SetKolodaListener,
		        __CreateIKolodaListenerImplementor,
		        h => KolodaListener = h,
		        h => h.OnCardDoubleTapHandler += value);

	        remove => EventHelper.RemoveEventHandler<IKolodaListener, IKolodaListenerImplementor>(ref weak_implementor___SetKolodaListener,
		        IKolodaListenerImplementor.__IsEmpty,
		        _ => KolodaListener = null,
		        h => h.OnCardDoubleTapHandler -= value);
	    }

	    /// <summary>
	    /// Same shared implementor as CardDoubleTap; only the handler field on it differs, so
	    /// dropping the last handler of this event clears the Java listener only if all other
	    /// events are also empty.
	    /// </summary>
	    public event EventHandler<CardDragEventArgs> CardDrag {
	        add {
	        	EventHelper.AddEventHandler<IKolodaListener, IKolodaListenerImplementor>(ref weak_implementor___SetKolodaListener,
	        		__CreateIKolodaListenerImplementor,
	        		h => KolodaListener = h,
	        		h => h.OnCardDragHandler += value);
	        }
	        remove {
	        	EventHelper.RemoveEventHandler<IKolodaListener, IKolodaListenerImplementor>(ref weak_implementor___SetKolodaListener,
	        		IKolodaListenerImplementor.__IsEmpty,
	        		_ => KolodaListener = null,
	        		h => h.OnCardDragHandler -= value);
	        }
	    }

	    public event EventHandler<CardLongPressEventArgs> CardLongPress {
	        add {
	        	EventHelper.AddEventHandler<IKolodaListener, IKolodaListenerImplementor>(ref weak_implementor___SetKolodaListener,
	        		__CreateIKolodaListenerImplementor,
	        		h => KolodaListener = h,
	        		h => h.OnCardLongPressHandler += value);
	        }
	        remove {
	        	EventHelper.RemoveEventHandler<IKolodaListener, IKolodaListenerImplementor>(ref weak_implementor___SetKolodaListener,
	        		IKolodaListenerImplementor.__IsEmpty,
	        		_ => KolodaListener = null,
	        		h => h.OnCardLongPressHandler -= value);
	        }
	    }

	    public event EventHandler<CardSingleTapEventArgs> CardSingleTap {
	        add {
	        	EventHelper.AddEventHandler<IKolodaListener, IKolodaListenerImplementor>(ref weak_implementor___SetKolodaListener,
	        		__CreateIKolodaListenerImplementor,
	        		h => KolodaListener = h,
	        		h => h.OnCardSingleTapHandler += value);
	        }
	        remove {
	        	EventHelper.RemoveEventHandler<IKolodaListener, IKolodaListenerImplementor>(ref weak_implementor___SetKolodaListener,
	        		IKolodaListenerImplementor.__IsEmpty,
	        		_ => KolodaListener = null,
	        		h => h.OnCardSingleTapHandler -= value);
	        }
	    }

	    public event EventHandler<CardSwipedLeftEventArgs> CardSwipedLeft {
	        add {
	        	EventHelper.AddEventHandler<IKolodaListener, IKolodaListenerImplementor>(ref weak_implementor___SetKolodaListener,
	        		__CreateIKolodaListenerImplementor,
	        		h => KolodaListener = h,
	        		h => h.OnCardSwipedLeftHandler += value);
	        }
	        remove {
	        	EventHelper.RemoveEventHandler<IKolodaListener, IKolodaListenerImplementor>(ref weak_implementor___SetKolodaListener,
	        		IKolodaListenerImplementor.__IsEmpty,
	        		_ => KolodaListener = null,
	        		h => h.OnCardSwipedLeftHandler -= value);
	        }
	    }

	    public event EventHandler<CardSwipedRightEventArgs> CardSwipedRight {
	        add {
	        	EventHelper.AddEventHandler<IKolodaListener, IKolodaListenerImplementor>(ref weak_implementor___SetKolodaListener,
	        		__CreateIKolodaListenerImplementor,
	        		h => KolodaListener = h,
	        		h => h.OnCardSwipedRightHandler += value);
	        }
	        remove {
	        	EventHelper.RemoveEventHandler<IKolodaListener, IKolodaListenerImplementor>(ref weak_implementor___SetKolodaListener,
	        		IKolodaListenerImplementor.__IsEmpty,
	        		_ => KolodaListener = null,
	        		h => h.OnCardSwipedRightHandler -= value);
	        }
	    }

	    public event EventHandler<ClickLeftEventArgs> ClickLeft {
	        add {
	        	EventHelper.AddEventHandler<IKolodaListener, IKolodaListenerImplementor>(ref weak_implementor___SetKolodaListener,
	        		__CreateIKolodaListenerImplementor,
	        		h => KolodaListener = h,
	        		h => h.OnClickLeftHandler += value);
	        }
	        remove {
	        	EventHelper.RemoveEventHandler<IKolodaListener, IKolodaListenerImplementor>(ref weak_implementor___SetKolodaListener,
	        		IKolodaListenerImplementor.__IsEmpty,
	        		_ => KolodaListener = null,
	        		h => h.OnClickLeftHandler -= value);
	        }
	    }

	    public event EventHandler<ClickRightEventArgs> ClickRight {
	        add {
	        	EventHelper.AddEventHandler<IKolodaListener, IKolodaListenerImplementor>(ref weak_implementor___SetKolodaListener,
	        		__CreateIKolodaListenerImplementor,
	        		h => KolodaListener = h,
	        		h => h.OnClickRightHandler += value);
	        }
	        remove {
	        	EventHelper.RemoveEventHandler<IKolodaListener, IKolodaListenerImplementor>(ref weak_implementor___SetKolodaListener,
	        		IKolodaListenerImplementor.__IsEmpty,
	        		_ => KolodaListener = null,
	        		h => h.OnClickRightHandler -= value);
	        }
	    }

	    /// <summary>
	    /// Uses the non-generic EventHandler, so subscribers receive plain EventArgs rather than a
	    /// typed payload.
	    /// </summary>
	    public event EventHandler EmptyDeck {
	        add {
	        	EventHelper.AddEventHandler<IKolodaListener, IKolodaListenerImplementor>(ref weak_implementor___SetKolodaListener,
	        		__CreateIKolodaListenerImplementor,
	        		h => KolodaListener = h,
	        		h => h.OnEmptyDeckHandler += value);
	        }
	        remove {
	        	EventHelper.RemoveEventHandler<IKolodaListener, IKolodaListenerImplementor>(ref weak_implementor___SetKolodaListener,
	        		IKolodaListenerImplementor.__IsEmpty,
	        		_ => KolodaListener = null,
	        		h => h.OnEmptyDeckHandler -= value);
	        }
	    }

	    /// <summary>
	    /// Last of the events on the shared listener; adding a new Java callback means giving the
	    /// implementor a new handler field and wiring it here in the same add/remove pattern.
	    /// </summary>
	    public event EventHandler<NewTopCardEventArgs> NewTopCard {
	        add {
	        	EventHelper.AddEventHandler<IKolodaListener, IKolodaListenerImplementor>(ref weak_implementor___SetKolodaListener,
	        		__CreateIKolodaListenerImplementor,
	        		h => KolodaListener = h,
	        		h => h.OnNewTopCardHandler += value);
	        }
	        remove {
	        	EventHelper.RemoveEventHandler<IKolodaListener, IKolodaListenerImplementor>(ref weak_implementor___SetKolodaListener,
	        		IKolodaListenerImplementor.__IsEmpty,
	        		_ => KolodaListener = null,
	        		h => h.OnNewTopCardHandler -= value);
	        }
	    }
	    /// <summary>
	    /// Factory the add accessors pass to the helper; the implementor is built with this view as
	    /// its sender, so handlers receive this Koloda.
	    /// </summary>
	    private IKolodaListenerImplementor __CreateIKolodaListenerImplementor() => new IKolodaListenerImplementor (this);

	    /// <summary>
	    /// Wraps the nested Java companion class; it exposes no members, only the constructor for
	    /// wrapping an existing Java instance, and has its own peer-members table separate from the
	    /// outer class.
	    /// </summary>
	    [Register ("com/pellavex/library/Koloda$Companion", DoNotGenerateAcw = true)]
	    public sealed class Companion : Java.Lang.Object
	    {
	        internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/pellavex/library/Koloda$Companion", typeof (Companion));

	        internal static IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;

	        public override JniPeerMembers JniPeerMembers => _members;

	        protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

	        protected override Type ThresholdType => _members.ManagedPeerType;

	        /// <summary>
	        /// Called with a JNI reference to an existing companion object; the transfer flag
	        /// decides whether this wrapper owns that reference.
	        /// </summary>
	        internal Companion (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
	        {
	        }
	    }
	}
}

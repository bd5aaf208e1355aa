/*
 * Exposes a Java dialog-description class and two of its nested Java classes to C#. Each C# member
 * forwards through JNI to the Java object the wrapper holds, and each wrapper type keeps one
 * static JniPeerMembers table that caches class and member lookups by their JNI signature strings.
 * ActionDialog carries a title, a message, up to three ActionButton objects and a notification
 * flag, and ActionButton carries a label and an action string. Besides its constructor, Factory
 * offers only static methods that return ActionDialog instances built on the Java side.
 * Constructors create the Java object before binding the wrapper to it, and the getters that name
 * a handler also have a reverse path, where Java calls static n_ methods that read the same C#
 * property so that a managed override is honoured.
 */
using System;
using Android.Runtime;

namespace Com.Ixbetia.Xgen.Core.Drm.Licensing
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.ixbetia.xgen.core.drm.licensing']/class[@name='ActionDialog']"
    [global::Android.Runtime.Register("com/ixbetia/xgen/core/drm/licensing/ActionDialog", DoNotGenerateAcw=true)]
    public partial class ActionDialog : global::Java.Lang.Object
    {

        // Metadata.xml XPath field reference: path="/api/package[@name='com.ixbetia.xgen.core.drm.licensing']/class[@name='ActionDialog']/field[@name='TAG']"
        [global::Android.Runtime.Register ("TAG")]
        public static string Tag {
            get {
                // Reads the Java static field TAG on every access; nothing is cached here.
                // GetString converts the returned reference to a C# string and, because ownership
                // is TransferLocalRef, also deletes that local reference, so repeated reads do not
                // pile up local references.
                return global::Android.Runtime.JNIEnv.GetString (_members.StaticFields.GetObjectValue ("TAG.Ljava/lang/String;").Handle, Android.Runtime.JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// The JNI class handle of the Java ActionDialog class, taken from the shared _members
        /// table. It is the same value ThresholdClass returns, exposed internally for other code in
        /// this assembly.
        /// </summary>
        internal static new IntPtr class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// Hands the runtime the member table for this exact type, so any method or field lookup
        /// made through a Java.Lang.Object base member resolves against the ActionDialog Java class
        /// and its cached method IDs.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:Calling members annotated with 'RequiresUnreferencedCodeAttribute'", Justification = "XA1001. Peer members' use of RUC attributes is intentional.")]
        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        /// <summary>
        /// Reports the Java class this wrapper corresponds to. The base Java.Lang.Object compares
        /// it with the object's real class, so it must stay in step with _members and the Register
        /// attribute on the class.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
        protected override IntPtr ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        /// <summary>
        /// The managed counterpart of ThresholdClass: the C# type _members was built for, which is
        /// ActionDialog itself.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// One lookup table shared by every ActionDialog wrapper and every static call. The JNI
        /// name here must match the Register attribute exactly, since each __id string below is
        /// resolved against this class and cached by signature on first use.
        /// </summary>
        static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/ixbetia/xgen/core/drm/licensing/ActionDialog", typeof (ActionDialog));

        /// <summary>
        /// Wraps a Java object that already exists instead of creating one. GetObject uses it when
        /// Java hands back an ActionDialog, and transfer decides whether the wrapper takes over the
        /// incoming reference or makes its own.
        /// </summary>
        protected ActionDialog (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

        // Metadata.xml XPath constructor reference: path="/api/package[@name='com.ixbetia.xgen.core.drm.licensing']/class[@name='ActionDialog']/constructor[@name='ActionDialog' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
        [global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;)V", "")]
        public unsafe ActionDialog (string title, string message) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A nonzero Handle means a Java object is already attached to this wrapper before this
            // body runs, so creating and attaching a second one is skipped.
            if (Handle != global::System.IntPtr.Zero)
                return;

            // Both strings become new local JNI references. They only need to live for the
            // constructor call, which is why the finally block deletes them.
            IntPtr native_title = global::Android.Runtime.JNIEnv.NewString (title);
            IntPtr native_message = global::Android.Runtime.JNIEnv.NewString (message);
            // This signature selects the two-String Java constructor; it must match the Java
            // parameter list exactly or the lookup made from it fails.
            const string __id = "(Ljava/lang/String;Ljava/lang/String;)V";
            try {
                // Arguments sit on the stack in Java parameter order: title at index 0, message at
                // index 1.
                var __args = stackalloc global::Java.Interop.JniArgumentValue [2];
                __args [0] = new global::Java.Interop.JniArgumentValue (native_title);
                __args [1] = new global::Java.Interop.JniArgumentValue (native_message);
                // Allocates the Java object. Passing GetType() rather than a fixed type lets a
                // managed subclass have its own Java type instantiated.
                var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
                // Binds this wrapper to the new Java object. TransferLocalRef lets the wrapper
                // take over the local reference, and this must happen before FinishCreateInstance,
                // which needs a live Handle to run the constructor on.
                SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
                // Runs the Java constructor selected by __id on the object just attached, with the
                // same argument array.
                _members.InstanceMethods.FinishCreateInstance (__id, this, __args);
            } finally {
                // Runs on success and on failure alike, so a throwing constructor still releases
                // both string references; the Java object keeps whatever it stored from them.
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_title);
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_message);
            }
        }

        // Metadata.xml XPath constructor reference: path="/api/package[@name='com.ixbetia.xgen.core.drm.licensing']/class[@name='ActionDialog']/constructor[@name='ActionDialog' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='com.ixbetia.xgen.core.drm.licensing.ActionDialog.ActionButton']]"
        [global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;Lcom/ixbetia/xgen/core/drm/licensing/ActionDialog$ActionButton;)V", "")]
        public unsafe ActionDialog (string title, string message, global::Com.Ixbetia.Xgen.Core.Drm.Licensing.ActionDialog.ActionButton posActionButton) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Same early exit as the two-argument constructor: a wrapper that already holds a Java
            // object is left as it is.
            if (Handle != global::System.IntPtr.Zero)
                return;

            IntPtr native_title = global::Android.Runtime.JNIEnv.NewString (title);
            IntPtr native_message = global::Android.Runtime.JNIEnv.NewString (message);
            // Three-parameter Java constructor: title, message, then one ActionButton, which the
            // parameter name treats as the positive button.
            const string __id = "(Ljava/lang/String;Ljava/lang/String;Lcom/ixbetia/xgen/core/drm/licensing/ActionDialog$ActionButton;)V";
            try {
                var __args = stackalloc global::Java.Interop.JniArgumentValue [3];
                __args [0] = new global::Java.Interop.JniArgumentValue (native_title);
                __args [1] = new global::Java.Interop.JniArgumentValue (native_message);
                // A null button is sent as a zero handle, which reaches Java as null; otherwise
                // the wrapper's existing Java handle is passed, with no new local reference
                // created for it.
                __args [2] = new global::Java.Interop.JniArgumentValue ((posActionButton == null) ? IntPtr.Zero : ((global::Java.Lang.Object) posActionButton).Handle);
                var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
                SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance (__id, this, __args);
            } finally {
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_title);
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_message);
                // Keeps the button wrapper reachable until the Java call has returned. Without it,
                // the collector could finalize the wrapper and release the Java reference whose
                // handle is sitting in __args.
                global::System.GC.KeepAlive (posActionButton);
            }
        }

        // Metadata.xml XPath constructor reference: path="/api/package[@name='com.ixbetia.xgen.core.drm.licensing']/class[@name='ActionDialog']/constructor[@name='ActionDialog' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='com.ixbetia.xgen.core.drm.licensing.ActionDialog.ActionButton'] and parameter[4][@type='com.ixbetia.xgen.core.drm.licensing.ActionDialog.ActionButton']]"
        [global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;Lcom/ixbetia/xgen/core/drm/licensing/ActionDialog$ActionButton;Lcom/ixbetia/xgen/core/drm/licensing/ActionDialog$ActionButton;)V", "")]
        public unsafe ActionDialog (string title, string message, global::Com.Ixbetia.Xgen.Core.Drm.Licensing.ActionDialog.ActionButton posActionButton, global::Com.Ixbetia.Xgen.Core.Drm.Licensing.ActionDialog.ActionButton negActionButton) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Same guard as the other constructors, so the four-parameter form also attaches at
            // most one Java object.
            if (Handle != global::System.IntPtr.Zero)
                return;

            IntPtr native_title = global::Android.Runtime.JNIEnv.NewString (title);
            IntPtr native_message = global::Android.Runtime.JNIEnv.NewString (message);
            const string __id = "(Ljava/lang/String;Ljava/lang/String;Lcom/ixbetia/xgen/core/drm/licensing/ActionDialog$ActionButton;Lcom/ixbetia/xgen/core/drm/licensing/ActionDialog$ActionButton;)V";
            try {
                // Four slots in signature order: title, message, positive button, negative button.
                var __args = stackalloc global::Java.Interop.JniArgumentValue [4];
                __args [0] = new global::Java.Interop.JniArgumentValue (native_title);
                __args [1] = new global::Java.Interop.JniArgumentValue (native_message);
                // Each button is optional on its own. For example, passing null for the positive
                // button and a real wrapper for the negative one sends zero in slot 2 and a live
                // handle in slot 3.
                __args [2] = new global::Java.Interop.JniArgumentValue ((posActionButton == null) ? IntPtr.Zero : ((global::Java.Lang.Object) posActionButton).Handle);
                __args [3] = new global::Java.Interop.JniArgumentValue ((negActionButton == null) ? IntPtr.Zero : ((global::Java.Lang.Object) negActionButton).Handle);
                var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
                SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance (__id, this, __args);
            } finally {
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_title);
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_message);
                // Both button wrappers are kept alive through the call, because their raw handles
                // were copied into __args and nothing else anchors them.
                global::System.GC.KeepAlive (posActionButton);
                global::System.GC.KeepAlive (negActionButton);
            }
        }

        // Metadata.xml XPath constructor reference: path="/api/package[@name='com.ixbetia.xgen.core.drm.licensing']/class[@name='ActionDialog']/constructor[@name='ActionDialog' and count(parameter)=5 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='com.ixbetia.xgen.core.drm.licensing.ActionDialog.ActionButton'] and parameter[4][@type='com.ixbetia.xgen.core.drm.licensing.ActionDialog.ActionButton'] and parameter[5][@type='com.ixbetia.xgen.core.drm.licensing.ActionDialog.ActionButton']]"
        [global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;Lcom/ixbetia/xgen/core/drm/licensing/ActionDialog$ActionButton;Lcom/ixbetia/xgen/core/drm/licensing/ActionDialog$ActionButton;Lcom/ixbetia/xgen/core/drm/licensing/ActionDialog$ActionButton;)V", "")]
        public unsafe ActionDialog (string title, string message, global::Com.Ixbetia.Xgen.Core.Drm.Licensing.ActionDialog.ActionButton posActionButton, global::Com.Ixbetia.Xgen.Core.Drm.Licensing.ActionDialog.ActionButton negActionButton, global::Com.Ixbetia.Xgen.Core.Drm.Licensing.ActionDialog.ActionButton neuActionButton) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // The five-parameter form takes a third button; the guard behaves as in every other
            // constructor here.
            if (Handle != global::System.IntPtr.Zero)
                return;

            IntPtr native_title = global::Android.Runtime.JNIEnv.NewString (title);
            IntPtr native_message = global::Android.Runtime.JNIEnv.NewString (message);
            const string __id = "(Ljava/lang/String;Ljava/lang/String;Lcom/ixbetia/xgen/core/drm/licensing/ActionDialog$ActionButton;Lcom/ixbetia/xgen/core/drm/licensing/ActionDialog$ActionButton;Lcom/ixbetia/xgen/core/drm/licensing/ActionDialog$ActionButton;)V";
            try {
                // Five slots in signature order: title, message, positive, negative and neutral
                // button.
                var __args = stackalloc global::Java.Interop.JniArgumentValue [5];
                __args [0] = new global::Java.Interop.JniArgumentValue (native_title);
                __args [1] = new global::Java.Interop.JniArgumentValue (native_message);
                __args [2] = new global::Java.Interop.JniArgumentValue ((posActionButton == null) ? IntPtr.Zero : ((global::Java.Lang.Object) posActionButton).Handle);
                __args [3] = new global::Java.Interop.JniArgumentValue ((negActionButton == null) ? IntPtr.Zero : ((global::Java.Lang.Object) negActionButton).Handle);
                // The neutral button follows the same null-to-zero mapping as the other two.
                __args [4] = new global::Java.Interop.JniArgumentValue ((neuActionButton == null) ? IntPtr.Zero : ((global::Java.Lang.Object) neuActionButton).Handle);
                var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
                SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance (__id, this, __args);
            } finally {
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_title);
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_message);
                // All three button wrappers stay reachable until the Java constructor has
                // finished.
                global::System.GC.KeepAlive (posActionButton);
                global::System.GC.KeepAlive (negActionButton);
                global::System.GC.KeepAlive (neuActionButton);
            }
        }

#pragma warning disable 0169
        /// <summary>
        /// Cached delegate for the Java-to-C# path of getMessage. It starts null and is filled on
        /// first request.
        /// </summary>
        static global::System.Delegate? cb_getMessage;
#pragma warning restore 0169

        /// <summary>
        /// Named by the third argument of the Register attribute on the Message getter; the runtime
        /// asks for it when Java must be able to call a managed override of Message. The first call
        /// wraps n_GetMessage and stores it, and later calls reuse that delegate.
        /// </summary>
        static global::System.Delegate? GetGetMessageHandler ()
        {
            if (cb_getMessage == null)
                cb_getMessage = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetMessage);
            return cb_getMessage;
        }

        /// <summary>
        /// Entry point Java calls. It finds the C# wrapper for native__this without taking over
        /// that reference, reads the virtual Message property so an override runs, and returns a
        /// new local string reference for Java to own.
        /// </summary>
        static global::System.IntPtr n_GetMessage (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Ixbetia.Xgen.Core.Drm.Licensing.ActionDialog __this = global::Java.Lang.Object.GetObject<global::Com.Ixbetia.Xgen.Core.Drm.Licensing.ActionDialog> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
            return global::Android.Runtime.JNIEnv.NewString (__this.Message);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.ixbetia.xgen.core.drm.licensing']/class[@name='ActionDialog']/method[@name='getMessage' and count(parameter)=0]"
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:Calling members annotated with 'RequiresUnreferencedCodeAttribute'", Justification = "XA1001. Peer members' use of RUC attributes is intentional.")]
        public virtual unsafe string Message {
            // Ties the Java method getMessage and its signature to GetGetMessageHandler, which is
            // how the reverse path above is found.
            [global::Android.Runtime.Register ("getMessage", "()Ljava/lang/String;", "GetGetMessageHandler")]
            get {
                const string __id = "getMessage.()Ljava/lang/String;";
                // Calls the Java getMessage virtually, so a Java subclass override also takes
                // effect.
                global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
                // Converts the returned reference to a C# string and deletes the local reference.
                // The null-forgiving mark only silences nullability warnings; a null from Java
                // still comes back as null.
                return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
            }
        }

#pragma warning disable 0169
        /// <summary>
        /// Cached delegate for the reverse path of getNegActionButton, created lazily like
        /// cb_getMessage.
        /// </summary>
        static global::System.Delegate? cb_getNegActionButton;
#pragma warning restore 0169

        /// <summary>
        /// Builds the delegate for n_GetNegActionButton once and hands back the cached copy
        /// afterwards.
        /// </summary>
        static global::System.Delegate? GetGetNegActionButtonHandler ()
        {
            if (cb_getNegActionButton == null)
                cb_getNegActionButton = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetNegActionButton);
            return cb_getNegActionButton;
        }

        /// <summary>
        /// Java-to-C# entry for getNegActionButton: it resolves the wrapper, reads NegActionButton
        /// through the virtual property, and returns the result as a local reference for Java.
        /// </summary>
        static global::System.IntPtr n_GetNegActionButton (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Ixbetia.Xgen.Core.Drm.Licensing.ActionDialog __this = global::Java.Lang.Object.GetObject<global::Com.Ixbetia.Xgen.Core.Drm.Licensing.ActionDialog> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
            // ToLocalJniHandle creates a fresh local reference to the button's Java object, which
            // Java then owns; a null button gives a zero handle.
            return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.NegActionButton);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.ixbetia.xgen.core.drm.licensing']/class[@name='ActionDialog']/method[@name='getNegActionButton' and count(parameter)=0]"
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:Calling members annotated with 'RequiresUnreferencedCodeAttribute'", Justification = "XA1001. Peer members' use of RUC attributes is intentional.")]
        public virtual unsafe global::Com.Ixbetia.Xgen.Core.Drm.Licensing.ActionDialog.ActionButton NegActionButton {
            [global::Android.Runtime.Register ("getNegActionButton", "()Lcom/ixbetia/xgen/core/drm/licensing/ActionDialog$ActionButton;", "GetGetNegActionButtonHandler")]
            get {
                const string __id = "getNegActionButton.()Lcom/ixbetia/xgen/core/drm/licensing/ActionDialog$ActionButton;";
                // Calls the Java getter, which returns a local reference to the stored button, or
                // a null one if none was set.
                global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
                // GetObject reuses the C# wrapper already registered for that Java object, or
                // builds one through ActionButton's protected constructor, and takes over the
                // local reference either way.
                return global::Java.Lang.Object.GetObject<global::Com.Ixbetia.Xgen.Core.Drm.Licensing.ActionDialog.ActionButton> (__rm.Handle, Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
            }
        }

#pragma warning disable 0169
        /// <summary>
        /// Cached delegate for the reverse path of getNeuActionButton, filled on first use.
        /// </summary>
        static global::System.Delegate? cb_getNeuActionButton;
#pragma warning restore 0169

        /// <summary>
        /// Lazily creates and caches the delegate that lets Java reach n_GetNeuActionButton.
        /// </summary>
        static global::System.Delegate? GetGetNeuActionButtonHandler ()
        {
            if (cb_getNeuActionButton == null)
                cb_getNeuActionButton = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetNeuActionButton);
            return cb_getNeuActionButton;
        }

        /// <summary>
        /// Java-to-C# entry for the neutral button, following the same steps as
        /// n_GetNegActionButton.
        /// </summary>
        static global::System.IntPtr n_GetNeuActionButton (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Ixbetia.Xgen.Core.Drm.Licensing.ActionDialog __this = global::Java.Lang.Object.GetObject<global::Com.Ixbetia.Xgen.Core.Drm.Licensing.ActionDialog> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
            return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.NeuActionButton);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.ixbetia.xgen.core.drm.licensing']/class[@name='ActionDialog']/method[@name='getNeuActionButton' and count(parameter)=0]"
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:Calling members annotated with 'RequiresUnreferencedCodeAttribute'", Justification = "XA1001. Peer members' use of RUC attributes is intentional.")]
        public virtual unsafe global::Com.Ixbetia.Xgen.Core.Drm.Licensing.ActionDialog.ActionButton NeuActionButton {
            [global::Android.Runtime.Register ("getNeuActionButton", "()Lcom/ixbetia/xgen/core/drm/licensing/ActionDialog$ActionButton;", "GetGetNeuActionButtonHandler")]
            get {
                const string __id = "getNeuActionButton.()Lcom/ixbetia/xgen/core/drm/licensing/ActionDialog$ActionButton;";
                // Virtual Java call to getNeuActionButton; the result is a local reference that
                // the next line takes over.
                global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
                // Turns the neutral button reference into its C# wrapper, reusing an existing
                // wrapper for the same Java object where there is one.
                return global::Java.Lang.Object.GetObject<global::Com.Ixbetia.Xgen.Core.Drm.Licensing.ActionDialog.ActionButton> (__rm.Handle, Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
            }
        }

#pragma warning disable 0169
        /// <summary>
        /// Cached delegate for the reverse path of getPosActionButton.
        /// </summary>
        static global::System.Delegate? cb_getPosActionButton;
#pragma warning restore 0169

        /// <summary>
        /// Creates the delegate for n_GetPosActionButton once, then returns the cached copy.
        /// </summary>
        static global::System.Delegate? GetGetPosActionButtonHandler ()
        {
            if (cb_getPosActionButton == null)
                cb_getPosActionButton = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetPosActionButton);
            return cb_getPosActionButton;
        }

        /// <summary>
        /// Java-to-C# entry for the positive button: it reads PosActionButton on the resolved
        /// wrapper and returns a new local reference.
        /// </summary>
        static global::System.IntPtr n_GetPosActionButton (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Ixbetia.Xgen.Core.Drm.Licensing.ActionDialog __this = global::Java.Lang.Object.GetObject<global::Com.Ixbetia.Xgen.Core.Drm.Licensing.ActionDialog> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
            return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.PosActionButton);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.ixbetia.xgen.core.drm.licensing']/class[@name='ActionDialog']/method[@name='getPosActionButton' and count(parameter)=0]"
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:Calling members annotated with 'RequiresUnreferencedCodeAttribute'", Justification = "XA1001. Peer members' use of RUC attributes is intentional.")]
        public virtual unsafe global::Com.Ixbetia.Xgen.Core.Drm.Licensing.ActionDialog.ActionButton PosActionButton {
            [global::Android.Runtime.Register ("getPosActionButton", "()Lcom/ixbetia/xgen/core/drm/licensing/ActionDialog$ActionButton;", "GetGetPosActionButtonHandler")]
            get {
                const string __id = "getPosActionButton.()Lcom/ixbetia/xgen/core/drm/licensing/ActionDialog$ActionButton;";
                // Forwards to the Java getPosActionButton on this object.
                global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
                // Wraps the returned reference as an ActionButton and takes over the local
                // reference.
                return global::Java.Lang.Object.GetObject<global::Com.Ixbetia.Xgen.Core.Drm.Licensing.ActionDialog.ActionButton> (__rm.Handle, Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
            }
        }

#pragma warning disable 0169
        /// <summary>
        /// Cached delegate for the reverse path of the boolean getter isShouldShowNotification.
        /// </summary>
        static global::System.Delegate? cb_isShouldShowNotification;
#pragma warning restore 0169

        /// <summary>
        /// Uses the boolean-returning marshal shape, unlike the object getters above, because the
        /// Java method returns a primitive.
        /// </summary>
        static global::System.Delegate? GetIsShouldShowNotificationHandler ()
        {
            if (cb_isShouldShowNotification == null)
                cb_isShouldShowNotification = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsShouldShowNotification);
            return cb_isShouldShowNotification;
        }

        /// <summary>
        /// Java calls this to read the flag. A primitive bool is returned directly, so no JNI
        /// reference has to be created or released.
        /// </summary>
        static bool n_IsShouldShowNotification (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Ixbetia.Xgen.Core.Drm.Licensing.ActionDialog __this = global::Java.Lang.Object.GetObject<global::Com.Ixbetia.Xgen.Core.Drm.Licensing.ActionDialog> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
            return __this.ShouldShowNotification;
        }

#pragma warning disable 0169
        /// <summary>
        /// Cached delegate for the reverse path of setShouldShowNotification; the _Z suffix matches
        /// the single boolean parameter.
        /// </summary>
        static global::System.Delegate? cb_setShouldShowNotification_Z;
#pragma warning restore 0169

        /// <summary>
        /// Wraps n_SetShouldShowNotification_Z in a delegate whose shape takes one bool and returns
        /// nothing.
        /// </summary>
        static global::System.Delegate? GetSetShouldShowNotification_ZHandler ()
        {
            if (cb_setShouldShowNotification_Z == null)
                cb_setShouldShowNotification_Z = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetShouldShowNotification_Z);
            return cb_setShouldShowNotification_Z;
        }

        /// <summary>
        /// Java calls this to set the flag; it writes through the virtual C# setter so a managed
        /// override sees the new value.
        /// </summary>
        static void n_SetShouldShowNotification_Z (IntPtr jnienv, IntPtr native__this, bool shouldShowNotification)
        {
            global::Com.Ixbetia.Xgen.Core.Drm.Licensing.ActionDialog __this = global::Java.Lang.Object.GetObject<global::Com.Ixbetia.Xgen.Core.Drm.Licensing.ActionDialog> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
            __this.ShouldShowNotification = shouldShowNotification;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.ixbetia.xgen.core.drm.licensing']/class[@name='ActionDialog']/method[@name='isShouldShowNotification' and count(parameter)=0]"
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:Calling members annotated with 'RequiresUnreferencedCodeAttribute'", Justification = "XA1001. Peer members' use of RUC attributes is intentional.")]
        public virtual unsafe bool ShouldShowNotification {
            // The getter and setter carry separate Register attributes because they map to two
            // distinct Java methods, isShouldShowNotification and setShouldShowNotification.
            [global::Android.Runtime.Register ("isShouldShowNotification", "()Z", "GetIsShouldShowNotificationHandler")]
            get {
                const string __id = "isShouldShowNotification.()Z";
                // Reads the flag through a virtual Java boolean call.
                return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
            }
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:Calling members annotated with 'RequiresUnreferencedCodeAttribute'", Justification = "XA1001. Peer members' use of RUC attributes is intentional.")]
            [global::Android.Runtime.Register ("setShouldShowNotification", "(Z)V", "GetSetShouldShowNotification_ZHandler")]
            set {
                // One stack slot holds the boolean argument for the Java setter.
                var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
                __args [0] = new global::Java.Interop.JniArgumentValue (value);
                const string __id = "setShouldShowNotification.(Z)V";
                // Virtual Java call with no result; whatever the Java setter does with the value
                // is its own concern.
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            }
        }

#pragma warning disable 0169
        /// <summary>
        /// Cached delegate for the reverse path of getTitle.
        /// </summary>
        static global::System.Delegate? cb_getTitle;
#pragma warning restore 0169

        /// <summary>
        /// Lazily creates and caches the delegate for n_GetTitle.
        /// </summary>
        static global::System.Delegate? GetGetTitleHandler ()
        {
            if (cb_getTitle == null)
                cb_getTitle = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetTitle);
            return cb_getTitle;
        }

        /// <summary>
        /// Java-to-C# entry for getTitle: it reads the virtual Title property and returns it as a
        /// new local Java string.
        /// </summary>
        static global::System.IntPtr n_GetTitle (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Ixbetia.Xgen.Core.Drm.Licensing.ActionDialog __this = global::Java.Lang.Object.GetObject<global::Com.Ixbetia.Xgen.Core.Drm.Licensing.ActionDialog> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
            return global::Android.Runtime.JNIEnv.NewString (__this.Title);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.ixbetia.xgen.core.drm.licensing']/class[@name='ActionDialog']/method[@name='getTitle' and count(parameter)=0]"
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:Calling members annotated with 'RequiresUnreferencedCodeAttribute'", Justification = "XA1001. Peer members' use of RUC attributes is intentional.")]
        public virtual unsafe string Title {
            [global::Android.Runtime.Register ("getTitle", "()Ljava/lang/String;", "GetGetTitleHandler")]
            get {
                const string __id = "getTitle.()Ljava/lang/String;";
                // Forwards to the Java getTitle on this object.
                global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
                // Converts the returned Java string and frees its local reference in the same
                // step.
                return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.ixbetia.xgen.core.drm.licensing']/class[@name='ActionDialog']/method[@name='buildActionButton' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:Calling members annotated with 'RequiresUnreferencedCodeAttribute'", Justification = "XA1001. Peer members' use of RUC attributes is intentional.")]
        [global::Android.Runtime.Register ("buildActionButton", "(Ljava/lang/String;)Lcom/ixbetia/xgen/core/drm/licensing/ActionDialog$ActionButton;", "")]
        public unsafe static global::Com.Ixbetia.Xgen.Core.Drm.Licensing.ActionDialog.ActionButton? BuildActionButton (string jsonString)
        {
            // The input string becomes a local reference, which the finally block deletes whether
            // the static call succeeds or throws.
            IntPtr native_jsonString = global::Android.Runtime.JNIEnv.NewString (jsonString);
            const string __id = "buildActionButton.(Ljava/lang/String;)Lcom/ixbetia/xgen/core/drm/licensing/ActionDialog$ActionButton;";
            try {
                var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
                __args [0] = new global::Java.Interop.JniArgumentValue (native_jsonString);
                // Calls the static Java buildActionButton, which needs no ActionDialog instance,
                // with the string as its only argument.
                var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
                // The result may be null, as the nullable return type allows; a zero handle yields
                // null rather than a wrapper.
                return global::Java.Lang.Object.GetObject<global::Com.Ixbetia.Xgen.Core.Drm.Licensing.ActionDialog.ActionButton> (__rm.Handle, Android.Runtime.JniHandleOwnership.TransferLocalRef);
            } finally {
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_jsonString);
            }
        }

        [global::Android.Runtime.Register ("com/ixbetia/xgen/core/drm/licensing/ActionDialog$ActionButton", DoNotGenerateAcw=true)]
        public partial class ActionButton : global::Java.Lang.Object
        {
            /// <summary>
            /// JNI class handle for the nested Java class; the $ in its JNI name is how a nested
            /// Java class is addressed.
            /// </summary>
            internal static new IntPtr class_ref {
                get {
                    return _members.JniPeerType.PeerReference.Handle;
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:Calling members annotated with 'RequiresUnreferencedCodeAttribute'", Justification = "XA1001. Peer members' use of RUC attributes is intentional.")]
            [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
            public override global::Java.Interop.JniPeerMembers JniPeerMembers {
                // ActionButton has its own member table, so its method lookups never go through
                // ActionDialog's table.
                get { return _members; }
            }

            [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
            protected override IntPtr ThresholdClass {
                // Reports the nested Java class for the base class's type comparisons, the same
                // handle class_ref returns.
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
            protected override global::System.Type ThresholdType {
                // The managed type paired with the nested Java class.
                get { return _members.ManagedPeerType; }
            }

            /// <summary>
            /// Member table for ActionButton. Its JNI name and typeof must both name the nested
            /// class, otherwise getAction and getLabel would be resolved on the wrong class.
            /// </summary>
            static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/ixbetia/xgen/core/drm/licensing/ActionDialog$ActionButton", typeof (ActionDialog.ActionButton));

            /// <summary>
            /// Wraps an existing Java ActionButton; GetObject calls it when ActionDialog getters or
            /// BuildActionButton return one.
            /// </summary>
            protected ActionButton (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

            // Metadata.xml XPath constructor reference: path="/api/package[@name='com.ixbetia.xgen.core.drm.licensing']/class[@name='ActionDialog.ActionButton']/constructor[@name='ActionDialog.ActionButton' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
            [global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;)V", "")]
            public unsafe ActionButton (string label, string action) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
                // Skips creation when this wrapper already has a Java object attached.
                if (Handle != global::System.IntPtr.Zero)
                    return;

                // Label and action become local string references that live only for the
                // constructor call.
                IntPtr native_label = global::Android.Runtime.JNIEnv.NewString (label);
                IntPtr native_action = global::Android.Runtime.JNIEnv.NewString (action);
                // Selects the Java constructor taking two Strings, label first and action second.
                const string __id = "(Ljava/lang/String;Ljava/lang/String;)V";
                try {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue [2];
                    __args [0] = new global::Java.Interop.JniArgumentValue (native_label);
                    __args [1] = new global::Java.Interop.JniArgumentValue (native_action);
                    // Creates the Java ActionButton, or a Java type for a managed subclass, since
                    // GetType() is passed.
                    var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
                    // Attaches the new object to this wrapper before the constructor runs, as
                    // FinishCreateInstance needs the Handle.
                    SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
                    _members.InstanceMethods.FinishCreateInstance (__id, this, __args);
                } finally {
                    // Both string references are released even if construction throws.
                    global::Android.Runtime.JNIEnv.DeleteLocalRef (native_label);
                    global::Android.Runtime.JNIEnv.DeleteLocalRef (native_action);
                }
            }

#pragma warning disable 0169
            /// <summary>
            /// Cached delegate for the reverse path of getAction.
            /// </summary>
            static global::System.Delegate? cb_getAction;
#pragma warning restore 0169

            /// <summary>
            /// Creates the delegate for n_GetAction on first request and reuses it afterwards.
            /// </summary>
            static global::System.Delegate? GetGetActionHandler ()
            {
                if (cb_getAction == null)
                    cb_getAction = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetAction);
                return cb_getAction;
            }

            /// <summary>
            /// Java-to-C# entry for getAction: it resolves the ActionButton wrapper without taking
            /// over the reference and returns its Action as a new Java string.
            /// </summary>
            static global::System.IntPtr n_GetAction (IntPtr jnienv, IntPtr native__this)
            {
                global::Com.Ixbetia.Xgen.Core.Drm.Licensing.ActionDialog.ActionButton __this = global::Java.Lang.Object.GetObject<global::Com.Ixbetia.Xgen.Core.Drm.Licensing.ActionDialog.ActionButton> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
                return global::Android.Runtime.JNIEnv.NewString (__this.Action);
            }

            // Metadata.xml XPath method reference: path="/api/package[@name='com.ixbetia.xgen.core.drm.licensing']/class[@name='ActionDialog.ActionButton']/method[@name='getAction' and count(parameter)=0]"
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:Calling members annotated with 'RequiresUnreferencedCodeAttribute'", Justification = "XA1001. Peer members' use of RUC attributes is intentional.")]
            public virtual unsafe string Action {
                [global::Android.Runtime.Register ("getAction", "()Ljava/lang/String;", "GetGetActionHandler")]
                get {
                    const string __id = "getAction.()Ljava/lang/String;";
                    // Virtual Java call to getAction on this button.
                    global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
                    // Converts the Java string and deletes the local reference in one step.
                    return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
                }
            }

#pragma warning disable 0169
            /// <summary>
            /// Cached delegate for the reverse path of getLabel.
            /// </summary>
            static global::System.Delegate? cb_getLabel;
#pragma warning restore 0169

            /// <summary>
            /// Lazily creates the delegate that lets Java reach n_GetLabel.
            /// </summary>
            static global::System.Delegate? GetGetLabelHandler ()
            {
                if (cb_getLabel == null)
                    cb_getLabel = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetLabel);
                return cb_getLabel;
            }

            /// <summary>
            /// Java-to-C# entry for getLabel, following the same steps as n_GetAction.
            /// </summary>
            static global::System.IntPtr n_GetLabel (IntPtr jnienv, IntPtr native__this)
            {
                global::Com.Ixbetia.Xgen.Core.Drm.Licensing.ActionDialog.ActionButton __this = global::Java.Lang.Object.GetObject<global::Com.Ixbetia.Xgen.Core.Drm.Licensing.ActionDialog.ActionButton> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
                return global::Android.Runtime.JNIEnv.NewString (__this.Label);
            }

            // Metadata.xml XPath method reference: path="/api/package[@name='com.ixbetia.xgen.core.drm.licensing']/class[@name='ActionDialog.ActionButton']/method[@name='getLabel' and count(parameter)=0]"
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:Calling members annotated with 'RequiresUnreferencedCodeAttribute'", Justification = "XA1001. Peer members' use of RUC attributes is intentional.")]
            public virtual unsafe string Label {
                [global::Android.Runtime.Register ("getLabel", "()Ljava/lang/String;", "GetGetLabelHandler")]
                get {
                    const string __id = "getLabel.()Ljava/lang/String;";
                    // Virtual Java call to getLabel on this button.
                    global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
                    // Returns the label as a C# string and releases the local reference.
                    return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
                }
            }

        }

        [global::Android.Runtime.Register ("com/ixbetia/xgen/core/drm/licensing/ActionDialog$Factory", DoNotGenerateAcw=true)]
        public partial class Factory : global::Java.Lang.Object
        {
            /// <summary>
            /// JNI class handle for the nested Factory class.
            /// </summary>
            internal static new IntPtr class_ref {
                get {
                    return _members.JniPeerType.PeerReference.Handle;
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:Calling members annotated with 'RequiresUnreferencedCodeAttribute'", Justification = "XA1001. Peer members' use of RUC attributes is intentional.")]
            [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
            public override global::Java.Interop.JniPeerMembers JniPeerMembers {
                // Factory's own member table, used by its constructor and all of its static
                // methods.
                get { return _members; }
            }

            [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
            protected override IntPtr ThresholdClass {
                // Reports the Java Factory class to the base class.
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
            protected override global::System.Type ThresholdType {
                // Managed type paired with the Java Factory class.
                get { return _members.ManagedPeerType; }
            }

            /// <summary>
            /// Member table for Factory. Every static method below resolves through it, so none of
            /// them needs a Factory instance.
            /// </summary>
            static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/ixbetia/xgen/core/drm/licensing/ActionDialog$Factory", typeof (ActionDialog.Factory));

            /// <summary>
            /// Wraps an existing Java Factory object handed in from Java.
            /// </summary>
            protected Factory (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

            // Metadata.xml XPath constructor reference: path="/api/package[@name='com.ixbetia.xgen.core.drm.licensing']/class[@name='ActionDialog.Factory']/constructor[@name='ActionDialog.Factory' and count(parameter)=0]"
            [global::Android.Runtime.Register (".ctor", "()V", "")]
            public unsafe Factory () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
                // Skips creation when a Java object is already attached.
                if (Handle != global::System.IntPtr.Zero)
                    return;

                // The no-argument constructor needs no argument array, so null is passed and
                // nothing has to be released afterwards.
                const string __id = "()V";
                var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
                // Binds the new Java Factory to this wrapper before its constructor runs.
                SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance (__id, this, null);
            }

            // Metadata.xml XPath method reference: path="/api/package[@name='com.ixbetia.xgen.core.drm.licensing']/class[@name='ActionDialog.Factory']/method[@name='createActionDialog' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:Calling members annotated with 'RequiresUnreferencedCodeAttribute'", Justification = "XA1001. Peer members' use of RUC attributes is intentional.")]
            [global::Android.Runtime.Register ("createActionDialog", "(Ljava/lang/String;)Lcom/ixbetia/xgen/core/drm/licensing/ActionDialog;", "")]
            public unsafe static global::Com.Ixbetia.Xgen.Core.Drm.Licensing.ActionDialog? CreateActionDialog (string jsonString)
            {
                // The input string becomes a local reference that the finally block deletes
                // whatever the call does.
                IntPtr native_jsonString = global::Android.Runtime.JNIEnv.NewString (jsonString);
                const string __id = "createActionDialog.(Ljava/lang/String;)Lcom/ixbetia/xgen/core/drm/licensing/ActionDialog;";
                try {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
                    __args [0] = new global::Java.Interop.JniArgumentValue (native_jsonString);
                    // Static Java call to createActionDialog; what it does with the string happens
                    // entirely on the Java side.
                    var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
                    // A null Java result comes back as null; otherwise the reference is wrapped as
                    // an ActionDialog, reusing an existing wrapper for the same object.
                    return global::Java.Lang.Object.GetObject<global::Com.Ixbetia.Xgen.Core.Drm.Licensing.ActionDialog> (__rm.Handle, Android.Runtime.JniHandleOwnership.TransferLocalRef);
                } finally {
                    global::Android.Runtime.JNIEnv.DeleteLocalRef (native_jsonString);
                }
            }

            // Metadata.xml XPath method reference: path="/api/package[@name='com.ixbetia.xgen.core.drm.licensing']/class[@name='ActionDialog.Factory']/method[@name='createAssetsNotFoundActionDialog' and count(parameter)=0]"
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:Calling members annotated with 'RequiresUnreferencedCodeAttribute'", Justification = "XA1001. Peer members' use of RUC attributes is intentional.")]
            [global::Android.Runtime.Register ("createAssetsNotFoundActionDialog", "()Lcom/ixbetia/xgen/core/drm/licensing/ActionDialog;", "")]
            public unsafe static global::Com.Ixbetia.Xgen.Core.Drm.Licensing.ActionDialog? CreateAssetsNotFoundActionDialog ()
            {
                // Static call with no arguments, so there is no array to build and no finally
                // block.
                const string __id = "createAssetsNotFoundActionDialog.()Lcom/ixbetia/xgen/core/drm/licensing/ActionDialog;";
                var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
                // Wraps the returned dialog, or gives null, and takes over the local reference.
                return global::Java.Lang.Object.GetObject<global::Com.Ixbetia.Xgen.Core.Drm.Licensing.ActionDialog> (__rm.Handle, Android.Runtime.JniHandleOwnership.TransferLocalRef);
            }

            // Metadata.xml XPath method reference: path="/api/package[@name='com.ixbetia.xgen.core.drm.licensing']/class[@name='ActionDialog.Factory']/method[@name='createServiceConnectionErrorActionDialog' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:Calling members annotated with 'RequiresUnreferencedCodeAttribute'", Justification = "XA1001. Peer members' use of RUC attributes is intentional.")]
            [global::Android.Runtime.Register ("createServiceConnectionErrorActionDialog", "(Landroid/content/Context;)Lcom/ixbetia/xgen/core/drm/licensing/ActionDialog;", "")]
            public unsafe static global::Com.Ixbetia.Xgen.Core.Drm.Licensing.ActionDialog? CreateServiceConnectionErrorActionDialog (global::Android.Content.Context? context)
            {
                // Takes a Context but creates no local references, so the finally block only has
                // to keep the context wrapper reachable.
                const string __id = "createServiceConnectionErrorActionDialog.(Landroid/content/Context;)Lcom/ixbetia/xgen/core/drm/licensing/ActionDialog;";
                try {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
                    // A null context is sent as a zero handle, which Java receives as null; how
                    // the Java method handles that is up to it.
                    __args [0] = new global::Java.Interop.JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
                    var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
                    return global::Java.Lang.Object.GetObject<global::Com.Ixbetia.Xgen.Core.Drm.Licensing.ActionDialog> (__rm.Handle, Android.Runtime.JniHandleOwnership.TransferLocalRef);
                } finally {
                    // Keeps the context wrapper alive until the Java call returns, since only its
                    // raw handle was placed in __args.
                    global::System.GC.KeepAlive (context);
                }
            }

            // Metadata.xml XPath method reference: path="/api/package[@name='com.ixbetia.xgen.core.drm.licensing']/class[@name='ActionDialog.Factory']/method[@name='createStorefrontNotFoundActionDialog' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:Calling members annotated with 'RequiresUnreferencedCodeAttribute'", Justification = "XA1001. Peer members' use of RUC attributes is intentional.")]
            [global::Android.Runtime.Register ("createStorefrontNotFoundActionDialog", "(Landroid/content/Context;)Lcom/ixbetia/xgen/core/drm/licensing/ActionDialog;", "")]
            public unsafe static global::Com.Ixbetia.Xgen.Core.Drm.Licensing.ActionDialog? CreateStorefrontNotFoundActionDialog (global::Android.Content.Context? context)
            {
                // Same call shape as CreateServiceConnectionErrorActionDialog, only naming another
                // static Java method.
                const string __id = "createStorefrontNotFoundActionDialog.(Landroid/content/Context;)Lcom/ixbetia/xgen/core/drm/licensing/ActionDialog;";
                try {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
                    __args [0] = new global::Java.Interop.JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
                    // Static Java call with the context as its only argument.
                    var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
                    return global::Java.Lang.Object.GetObject<global::Com.Ixbetia.Xgen.Core.Drm.Licensing.ActionDialog> (__rm.Handle, Android.Runtime.JniHandleOwnership.TransferLocalRef);
                } finally {
                    // Anchors the context wrapper for the duration of the call.
                    global::System.GC.KeepAlive (context);
                }
            }

            // Metadata.xml XPath method reference: path="/api/package[@name='com.ixbetia.xgen.core.drm.licensing']/class[@name='ActionDialog.Factory']/method[@name='createStorefrontNotSecureActionDialog' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:Calling members annotated with 'RequiresUnreferencedCodeAttribute'", Justification = "XA1001. Peer members' use of RUC attributes is intentional.")]
            [global::Android.Runtime.Register ("createStorefrontNotSecureActionDialog", "(Landroid/content/Context;)Lcom/ixbetia/xgen/core/drm/licensing/ActionDialog;", "")]
            public unsafe static global::Com.Ixbetia.Xgen.Core.Drm.Licensing.ActionDialog? CreateStorefrontNotSecureActionDialog (global::Android.Content.Context? context)
            {
                // Same shape again: context in, a nullable ActionDialog out.
                const string __id = "createStorefrontNotSecureActionDialog.(Landroid/content/Context;)Lcom/ixbetia/xgen/core/drm/licensing/ActionDialog;";
                try {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
                    __args [0] = new global::Java.Interop.JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
                    // Forwards to the static Java createStorefrontNotSecureActionDialog.
                    var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
                    return global::Java.Lang.Object.GetObject<global::Com.Ixbetia.Xgen.Core.Drm.Licensing.ActionDialog> (__rm.Handle, Android.Runtime.JniHandleOwnership.TransferLocalRef);
                } finally {
                    // Keeps the context reachable until the Java call has finished.
                    global::System.GC.KeepAlive (context);
                }
            }

            // Metadata.xml XPath method reference: path="/api/package[@name='com.ixbetia.xgen.core.drm.licensing']/class[@name='ActionDialog.Factory']/method[@name='getDefaultActionDialog' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:Calling members annotated with 'RequiresUnreferencedCodeAttribute'", Justification = "XA1001. Peer members' use of RUC attributes is intentional.")]
            [global::Android.Runtime.Register ("getDefaultActionDialog", "(Landroid/content/Context;)Lcom/ixbetia/xgen/core/drm/licensing/ActionDialog;", "")]
            public unsafe static global::Com.Ixbetia.Xgen.Core.Drm.Licensing.ActionDialog? GetDefaultActionDialog (global::Android.Content.Context? context)
            {
                // The last of the context-taking static methods; it also returns null when the
                // Java side returns null.
                const string __id = "getDefaultActionDialog.(Landroid/content/Context;)Lcom/ixbetia/xgen/core/drm/licensing/ActionDialog;";
                try {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
                    __args [0] = new global::Java.Interop.JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
                    // Static Java call to getDefaultActionDialog with the context argument.
                    var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
                    return global::Java.Lang.Object.GetObject<global::Com.Ixbetia.Xgen.Core.Drm.Licensing.ActionDialog> (__rm.Handle, Android.Runtime.JniHandleOwnership.TransferLocalRef);
                } finally {
                    // Keeps the context wrapper alive through the call, as in the other
                    // context-taking methods.
                    global::System.GC.KeepAlive (context);
                }
            }

        }

    }
}

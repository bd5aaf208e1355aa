/*
 * Lets managed code use the Java class com.ixbetia.drm.ExitDialog: it can read the TAG field, get
 * the object returned by the static getInstance method and call ShowExitDialog. All Java access
 * goes through the shared _members table, which finds the class, field and methods by JNI name and
 * signature. Calls go both ways. ShowExitDialog passes managed arguments to Java as JNI handles.
 * The n_ callback, reached through the delegate that the Get...Handler method caches, turns Java
 * handles back into managed objects when Java calls the method on an instance whose managed type
 * overrides it. There is no public constructor; instances come from Instance or from the runtime
 * through the protected handle constructor.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace Com.Ixbetia.Drm {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.ixbetia.drm']/class[@name='ExitDialog']"
	[global::Android.Runtime.Register ("com/ixbetia/drm/ExitDialog", DoNotGenerateAcw=true)]
	public partial class ExitDialog : global::Java.Lang.Object {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.ixbetia.drm']/class[@name='ExitDialog']/field[@name='TAG']"
		[Register ("TAG")]
		public static string Tag {
			// Each read is a JNI call that fetches the Java static field again; nothing is cached
			// on the managed side.
			get {
				// TransferLocalRef lets the string conversion free the local reference returned by
				// the field read, so repeated reads do not build up local references.
				return JNIEnv.GetString (_members.StaticFields.GetObjectValue ("TAG.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Raw JNI handle of the Java class held by _members, internal so other code in this
		/// assembly can use it without going through an instance.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Prevent collision with previous field name.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Design", "CA1044:Properties should not be write only.", Justification = "Prevent collision with previous field name.")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Returns the one static table, so every ExitDialog wrapper shares the same cached
			// class, field and method lookups.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			// The threshold class and type name the Java class and managed type this member table
			// belongs to; the runtime compares them with an instance's actual type when it picks
			// virtual or nonvirtual dispatch.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Prevent collision with previous field name.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Design", "CA1044:Properties should not be write only.", Justification = "Prevent collision with previous field name.")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The runtime uses this constructor to wrap an existing Java object; transfer says whether
		/// the wrapper takes over the reference it is given.
		/// </summary>
		protected ExitDialog (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Starts as null and is filled on first request, then reused, so the delegate handed to
		/// native code stays referenced and cannot be collected while Java can still call it.
		/// </summary>
		static Delegate? cb_ShowExitDialog_Landroid_app_Activity_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lcom_ixbetia_xgen_core_drm_licensing_ActionDialog_;
#pragma warning disable 0169
		/// <summary>
		/// The Register attribute on ShowExitDialog names this connector; the runtime calls it to
		/// get the native implementation when a managed subclass overrides the method.
		/// </summary>
		static Delegate GetShowExitDialog_Landroid_app_Activity_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lcom_ixbetia_xgen_core_drm_licensing_ActionDialog_Handler ()
		{
			if (cb_ShowExitDialog_Landroid_app_Activity_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lcom_ixbetia_xgen_core_drm_licensing_ActionDialog_ == null)
				cb_ShowExitDialog_Landroid_app_Activity_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lcom_ixbetia_xgen_core_drm_licensing_ActionDialog_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLLLL_V) n_ShowExitDialog_Landroid_app_Activity_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lcom_ixbetia_xgen_core_drm_licensing_ActionDialog_);
			return cb_ShowExitDialog_Landroid_app_Activity_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lcom_ixbetia_xgen_core_drm_licensing_ActionDialog_;
		}

		/// <summary>
		/// Java calls this entry point with raw handles: the environment, the receiving object and
		/// the five arguments in declaration order.
		/// </summary>
		static void n_ShowExitDialog_Landroid_app_Activity_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lcom_ixbetia_xgen_core_drm_licensing_ActionDialog_ (IntPtr jnienv, IntPtr native__this, IntPtr native_activity, IntPtr native_defaultTitle, IntPtr native_defaultMsg, IntPtr native_defaultPosText, IntPtr native_responseDialog)
		{
			// DoNotTransfer is used for every handle here because they belong to the Java caller's
			// frame, so the managed wrappers must not free them.
			global::Com.Ixbetia.Drm.ExitDialog __this = global::Java.Lang.Object.GetObject<global::Com.Ixbetia.Drm.ExitDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.App.Activity? activity = global::Java.Lang.Object.GetObject<global::Android.App.Activity> (native_activity, JniHandleOwnership.DoNotTransfer);
			// Each Java string is copied into a managed string; a null Java reference gives null.
			string? defaultTitle = global::Android.Runtime.JNIEnv.GetString (native_defaultTitle, JniHandleOwnership.DoNotTransfer);
			string? defaultMsg = global::Android.Runtime.JNIEnv.GetString (native_defaultMsg, JniHandleOwnership.DoNotTransfer);
			string? defaultPosText = global::Android.Runtime.JNIEnv.GetString (native_defaultPosText, JniHandleOwnership.DoNotTransfer);
			global::Com.Ixbetia.Xgen.Core.Drm.Licensing.ActionDialog? responseDialog = global::Java.Lang.Object.GetObject<global::Com.Ixbetia.Xgen.Core.Drm.Licensing.ActionDialog> (native_responseDialog, JniHandleOwnership.DoNotTransfer);
			// The null-forgiving operators only silence nullable warnings, so a null passed from
			// Java still reaches the managed override as null.
			__this.ShowExitDialog (activity!, defaultTitle!, defaultMsg!, defaultPosText!, responseDialog!);
		}
#pragma warning restore 0169

		/// <summary>
		/// Built once per type and keyed by the JNI class name, so member lookups are resolved on
		/// first use and then reused.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/ixbetia/drm/ExitDialog", typeof (ExitDialog));
		// Metadata.xml XPath method reference: path="/api/package[@name='com.ixbetia.drm']/class[@name='ExitDialog']/method[@name='getInstance' and count(parameter)=0]"
		public static unsafe global::Com.Ixbetia.Drm.ExitDialog? Instance {
			[Register ("getInstance", "()Lcom/ixbetia/drm/ExitDialog;", "")]
			get {
				// The lookup key is the Java method name, a dot, then its JNI signature; it must
				// match the Java declaration exactly.
				const string __id = "getInstance.()Lcom/ixbetia/drm/ExitDialog;";
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// GetObject returns the existing managed wrapper for that Java object if one is
				// registered and creates one otherwise; a null Java result gives null.
				return global::Java.Lang.Object.GetObject<global::Com.Ixbetia.Drm.ExitDialog> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ixbetia.drm']/class[@name='ExitDialog']/method[@name='ShowExitDialog' and count(parameter)=5 and parameter[1]/@type='android.app.Activity' and parameter[2]/@type='java.lang.String' and parameter[3]/@type='java.lang.String' and parameter[4]/@type='java.lang.String' and parameter[5]/@type='com.ixbetia.xgen.core.drm.licensing.ActionDialog']"
		[Register ("ShowExitDialog", "(Landroid/app/Activity;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lcom/ixbetia/xgen/core/drm/licensing/ActionDialog;)V", "GetShowExitDialog_Landroid_app_Activity_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lcom_ixbetia_xgen_core_drm_licensing_ActionDialog_Handler")]
		public virtual unsafe void ShowExitDialog (global::Android.App.Activity activity, string defaultTitle, string defaultMsg, string defaultPosText, global::Com.Ixbetia.Xgen.Core.Drm.Licensing.ActionDialog responseDialog)
		{
			const string __id = "ShowExitDialog.(Landroid/app/Activity;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lcom/ixbetia/xgen/core/drm/licensing/ActionDialog;)V";
			// Each NewString call creates a Java local reference that the finally block must
			// delete; there are three here, one per string argument.
			IntPtr native_defaultTitle = JNIEnv.NewString (defaultTitle);
			IntPtr native_defaultMsg = JNIEnv.NewString (defaultMsg);
			IntPtr native_defaultPosText = JNIEnv.NewString (defaultPosText);
			try {
				// Stack-allocated argument block of five slots, matching the five parameters in
				// the signature; it is valid only for the duration of this call.
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				// A null managed argument becomes a null Java reference instead of throwing on the
				// cast.
				__args [0] = new JniArgumentValue ((activity == null) ? IntPtr.Zero : ((global::Java.Lang.Object) activity).Handle);
				__args [1] = new JniArgumentValue (native_defaultTitle);
				__args [2] = new JniArgumentValue (native_defaultMsg);
				__args [3] = new JniArgumentValue (native_defaultPosText);
				__args [4] = new JniArgumentValue ((responseDialog == null) ? IntPtr.Zero : ((global::Java.Lang.Object) responseDialog).Handle);
				// When this object's type is ExitDialog itself the call dispatches virtually; for
				// a managed subclass that overrides ShowExitDialog and calls base, the call is
				// made nonvirtually so it reaches the Java implementation instead of looping back
				// into the override.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Runs even if the Java call throws, so the local reference table does not grow
				// when this method is called repeatedly.
				JNIEnv.DeleteLocalRef (native_defaultTitle);
				JNIEnv.DeleteLocalRef (native_defaultMsg);
				JNIEnv.DeleteLocalRef (native_defaultPosText);
				// Keeps the managed wrappers reachable until the Java call has returned, so
				// finalization cannot release their handles while Java is still using them.
				GC.KeepAlive (activity);
				GC.KeepAlive (responseDialog);
			}
		}
	}
}

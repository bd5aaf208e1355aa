/*
 * Wraps a Java policy class so managed code can construct it, with or without a boolean flag, and
 * call its three virtual Java methods. Each method works in two directions: the public virtual
 * member calls the Java method through _members, and a static n_ callback, reached through a
 * cached delegate whose getter is named in the Register attribute, carries calls from Java back
 * into managed code. The callbacks look up the managed wrapper for the Java this reference and
 * forward to the virtual member, so a managed override of AllowAccess, ProcessServerResponse or
 * VerifySignature also receives calls made from Java.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace Com.Ixbetia.Xgen.Core.Drm.Licensing {
	[global::Android.Runtime.Register ("com/ixbetia/xgen/core/drm/licensing/StrictPolicy", DoNotGenerateAcw=true)]
	public class StrictPolicy : global::Java.Lang.Object, IPolicy {

		/// <summary>
		/// Per-type lookup table for this class's Java constructors and methods; every invocation
		/// below is resolved through it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/ixbetia/xgen/core/drm/licensing/StrictPolicy", typeof (StrictPolicy));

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
		/// Wraps an existing Java object; transfer tells whether this wrapper takes over the
		/// reference.
		/// </summary>
		protected StrictPolicy (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.ixbetia.xgen.core.drm.licensing']/class[@name='StrictPolicy']/constructor[@name='StrictPolicy' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe StrictPolicy () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skip creation when a Java object is already attached to this wrapper.
			if (Handle != IntPtr.Zero)
				return;

			var __o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.ixbetia.xgen.core.drm.licensing']/class[@name='StrictPolicy']/constructor[@name='StrictPolicy' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register (".ctor", "(Z)V", "")]
		public unsafe StrictPolicy (bool verifySignature) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// The flag goes into a one-slot argument array on the stack, passed to both creation
			// steps under "(Z)V", where Z is the JNI code for boolean.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (verifySignature);
			var __o = _members.InstanceMethods.StartCreateInstance ("(Z)V", GetType (), __args);
			SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(Z)V", this, __args);
		}

		/// <summary>
		/// Cached callback delegate for allowAccess; stays null until GetAllowAccessHandler first
		/// runs.
		/// </summary>
		static Delegate cb_allowAccess;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate through JNINativeWrapper on first use and returns the cached one
		/// after that.
		/// </summary>
		static Delegate GetAllowAccessHandler ()
		{
			if (cb_allowAccess == null)
				cb_allowAccess = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_AllowAccess);
			return cb_allowAccess;
		}

		/// <summary>
		/// Java-side entry point: gets the managed wrapper for the Java this without taking
		/// ownership and calls AllowAccess, so any override runs.
		/// </summary>
		static bool n_AllowAccess (IntPtr jnienv, IntPtr native__this)
		{
			return Java.Lang.Object.GetObject<Com.Ixbetia.Xgen.Core.Drm.Licensing.StrictPolicy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).AllowAccess ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ixbetia.xgen.core.drm.licensing']/class[@name='StrictPolicy']/method[@name='allowAccess' and count(parameter)=0]"
		[Register ("allowAccess", "()Z", "GetAllowAccessHandler")]
		public virtual unsafe bool AllowAccess ()
		{
			// Calls allowAccess virtually on this object's Java peer and returns its boolean
			// result.
			return _members.InstanceMethods.InvokeVirtualBooleanMethod ("allowAccess.()Z", this, null);
		}

		/// <summary>
		/// Cached callback delegate for processServerResponse, filled on first request by the
		/// handler getter below.
		/// </summary>
		static Delegate cb_processServerResponse_ILcom_ixbetia_xgen_core_drm_licensing_ResponseData_Lcom_ixbetia_xgen_core_drm_licensing_ActionDialog_;
#pragma warning disable 0169
		static Delegate GetProcessServerResponse_ILcom_ixbetia_xgen_core_drm_licensing_ResponseData_Lcom_ixbetia_xgen_core_drm_licensing_ActionDialog_Handler ()
		{
			if (cb_processServerResponse_ILcom_ixbetia_xgen_core_drm_licensing_ResponseData_Lcom_ixbetia_xgen_core_drm_licensing_ActionDialog_ == null)
				cb_processServerResponse_ILcom_ixbetia_xgen_core_drm_licensing_ResponseData_Lcom_ixbetia_xgen_core_drm_licensing_ActionDialog_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPILL_V) n_ProcessServerResponse_ILcom_ixbetia_xgen_core_drm_licensing_ResponseData_Lcom_ixbetia_xgen_core_drm_licensing_ActionDialog_);
			return cb_processServerResponse_ILcom_ixbetia_xgen_core_drm_licensing_ResponseData_Lcom_ixbetia_xgen_core_drm_licensing_ActionDialog_;
		}

		/// <summary>
		/// Java passes response as a plain int and the two objects as raw references; each is
		/// wrapped with DoNotTransfer because the references stay owned by the Java caller.
		/// </summary>
		static void n_ProcessServerResponse_ILcom_ixbetia_xgen_core_drm_licensing_ResponseData_Lcom_ixbetia_xgen_core_drm_licensing_ActionDialog_ (IntPtr jnienv, IntPtr native__this, int response, IntPtr native_rawData, IntPtr native_actionDialog)
		{
			Com.Ixbetia.Xgen.Core.Drm.Licensing.StrictPolicy __this = global::Java.Lang.Object.GetObject<Com.Ixbetia.Xgen.Core.Drm.Licensing.StrictPolicy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Ixbetia.Xgen.Core.Drm.Licensing.ResponseData rawData = global::Java.Lang.Object.GetObject<global::Com.Ixbetia.Xgen.Core.Drm.Licensing.ResponseData> (native_rawData, JniHandleOwnership.DoNotTransfer);
			global::Com.Ixbetia.Xgen.Core.Drm.Licensing.ActionDialog actionDialog = global::Java.Lang.Object.GetObject<global::Com.Ixbetia.Xgen.Core.Drm.Licensing.ActionDialog> (native_actionDialog, JniHandleOwnership.DoNotTransfer);
			__this.ProcessServerResponse (response, rawData, actionDialog);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ixbetia.xgen.core.drm.licensing']/class[@name='StrictPolicy']/method[@name='processServerResponse' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='com.ixbetia.xgen.core.drm.licensing.ResponseData'] and parameter[3][@type='com.ixbetia.xgen.core.drm.licensing.ActionDialog']]"
		[Register ("processServerResponse", "(ILcom/ixbetia/xgen/core/drm/licensing/ResponseData;Lcom/ixbetia/xgen/core/drm/licensing/ActionDialog;)V", "GetProcessServerResponse_ILcom_ixbetia_xgen_core_drm_licensing_ResponseData_Lcom_ixbetia_xgen_core_drm_licensing_ActionDialog_Handler")]
		public virtual unsafe void ProcessServerResponse (int response, global::Com.Ixbetia.Xgen.Core.Drm.Licensing.ResponseData rawData, global::Com.Ixbetia.Xgen.Core.Drm.Licensing.ActionDialog actionDialog)
		{
			// A null rawData or actionDialog is sent to Java as a zero handle, which Java sees as
			// null.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (response);
				__args [1] = new JniArgumentValue ((rawData == null) ? IntPtr.Zero : ((global::Java.Lang.Object) rawData).Handle);
				__args [2] = new JniArgumentValue ((actionDialog == null) ? IntPtr.Zero : ((global::Java.Lang.Object) actionDialog).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("processServerResponse.(ILcom/ixbetia/xgen/core/drm/licensing/ResponseData;Lcom/ixbetia/xgen/core/drm/licensing/ActionDialog;)V", this, __args);
			} finally {
				// KeepAlive holds both wrappers reachable until the Java call has returned, so
				// their handles stay valid while Java uses them.
				GC.KeepAlive (rawData);
				GC.KeepAlive (actionDialog);
			}
		}

		/// <summary>
		/// Cached callback delegate for verifySignature, created on first request.
		/// </summary>
		static Delegate cb_verifySignature;
#pragma warning disable 0169
		static Delegate GetVerifySignatureHandler ()
		{
			if (cb_verifySignature == null)
				cb_verifySignature = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_VerifySignature);
			return cb_verifySignature;
		}

		/// <summary>
		/// Same forwarding as n_AllowAccess, ending in VerifySignature so a managed override
		/// handles calls from Java.
		/// </summary>
		static bool n_VerifySignature (IntPtr jnienv, IntPtr native__this)
		{
			return Java.Lang.Object.GetObject<Com.Ixbetia.Xgen.Core.Drm.Licensing.StrictPolicy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).VerifySignature ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ixbetia.xgen.core.drm.licensing']/class[@name='StrictPolicy']/method[@name='verifySignature' and count(parameter)=0]"
		[Register ("verifySignature", "()Z", "GetVerifySignatureHandler")]
		public virtual unsafe bool VerifySignature ()
		{
			// Calls verifySignature virtually on the Java peer and returns its boolean result.
			return _members.InstanceMethods.InvokeVirtualBooleanMethod ("verifySignature.()Z", this, null);
		}

	}
}

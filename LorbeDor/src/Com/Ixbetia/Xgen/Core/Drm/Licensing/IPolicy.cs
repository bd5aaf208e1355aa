/*
 * Binds a Java interface with two no-argument boolean queries, AllowAccess and VerifySignature,
 * and one void method, ProcessServerResponse. That method takes an int code, a ResponseData and an
 * ActionDialog.
 */
using Android;
using Android.Runtime;
using Android.Content;
using Android.Content.PM;
using Android.Provider;
using Java.Interop;
using Android.Telephony;
using Android.Util;
using Java.Lang;

namespace Com.Ixbetia.Xgen.Core.Drm.Licensing
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.ixbetia.xgen.core.drm.licensing']/interface[@name='Policy']"

	[Register("com/ixbetia/xgen/core/drm/licensing/Policy", "", "Com.Ixbetia.Xgen.Core.Drm.Licensing.IPolicyInvoker")]
	public interface IPolicy : IJavaObject
	{

		/// <summary>
		/// The descriptor ()Z means no arguments and a Java boolean result, which is bound to bool.
		/// </summary>
		[Register("allowAccess", "()Z", "GetAllowAccessHandler:Com.Ixbetia.Xgen.Core.Drm.Licensing.IPolicyInvoker, LorbeDor")]
		bool AllowAccess();

		/// <summary>
		/// Takes the same int, ResponseData and ActionDialog parameters as the
		/// ILicenseCheckerCallback methods, and returns nothing.
		/// </summary>
		[Register("processServerResponse", "(ILcom/ixbetia/xgen/core/drm/licensing/ResponseData;Lcom/ixbetia/xgen/core/drm/licensing/ActionDialog;)V", "GetProcessServerResponse_ILcom_ixbetia_xgen_core_drm_licensing_ResponseData_Lcom_ixbetia_xgen_core_drm_licensing_ActionDialog_Handler:Com.Ixbetia.Xgen.Core.Drm.Licensing.IPolicyInvoker, LorbeDor")]
		void ProcessServerResponse(int p0, ResponseData p1, ActionDialog p2);

		/// <summary>
		/// Differs from AllowAccess only in its Java method name and handler; the descriptor is
		/// identical.
		/// </summary>
		[Register("verifySignature", "()Z", "GetVerifySignatureHandler:Com.Ixbetia.Xgen.Core.Drm.Licensing.IPolicyInvoker, LorbeDor")]
		bool VerifySignature();
	}
}

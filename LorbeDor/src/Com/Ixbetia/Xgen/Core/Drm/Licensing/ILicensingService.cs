/*
 * Declares two Android binder interfaces, each extending IInterface, and binds them to Java types
 * through Register attributes so .NET code can call them. CheckLicense takes an
 * ILicenseResultListener as its last argument, whose VerifyLicense method receives an int and
 * three strings.
 */
using Android;
using Android.OS;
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
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.ixbetia.xgen.core.drm.licensing']/interface[@name='ILicenseResultListener']"

	[Register("com/ixbetia/xgen/core/drm/licensing/ILicenseResultListener", "", "Com.Ixbetia.Xgen.Core.Drm.Licensing.ILicenseResultListenerInvoker")]
	public interface ILicenseResultListener : IInterface
	{

		/// <summary>
		/// The JNI descriptor (I, three java/lang/String, V) maps to an int and three strings with
		/// a void return. The connector must name ILicenseResultListenerInvoker in the LorbeDor
		/// assembly for the handler to resolve.
		/// </summary>
		[Register("verifyLicense", "(ILjava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "GetVerifyLicense_ILjava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler:Com.Ixbetia.Xgen.Core.Drm.Licensing.ILicenseResultListenerInvoker, LorbeDor")]
		void VerifyLicense(int p0, string p1, string p2, string p3);
	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.ixbetia.xgen.core.drm.licensing']/interface[@name='ILicensingService']"

	[Register("com/ixbetia/xgen/core/drm/licensing/ILicensingService", "", "Com.Ixbetia.Xgen.Core.Drm.Licensing.ILicensingServiceInvoker")]
	public interface ILicensingService : IInterface
	{

		/// <summary>
		/// The leading J in the descriptor is a Java long, which matches the long p0. The listener
		/// is passed as the bound Java interface type.
		/// </summary>
		[Register("checkLicense", "(JLjava/lang/String;Ljava/lang/String;Lcom/ixbetia/xgen/core/drm/licensing/ILicenseResultListener;)V", "GetCheckLicense_JLjava_lang_String_Ljava_lang_String_Lcom_ixbetia_xgen_core_drm_licensing_ILicenseResultListener_Handler:Com.Ixbetia.Xgen.Core.Drm.Licensing.ILicensingServiceInvoker, LorbeDor")]
		void CheckLicense(long p0, string p1, string p2, ILicenseResultListener p3);
	}
}

/*
 * Binds a Java callback interface with three void methods, Allow, ApplicationError and DontAllow,
 * which share one parameter list: an int, a ResponseData and an ActionDialog. Each method's
 * handler is resolved from its Register connector string in ILicenseCheckerCallbackInvoker.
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
    // Metadata.xml XPath class reference: path="/api/package[@name='com.ixbetia.xgen.core.drm.licensing']/interface[@name='LicenseCheckerCallback']"
    [Register("com/ixbetia/xgen/core/drm/licensing/LicenseCheckerCallback", "", "Com.Ixbetia.Xgen.Core.Drm.Licensing.ILicenseCheckerCallbackInvoker")]
    public interface ILicenseCheckerCallback : IJavaObject
    {

        /// <summary>
        /// The L…; entries in the descriptor name the bound Java classes ResponseData and
        /// ActionDialog. Those managed types must be registered under the same Java paths for the
        /// arguments to marshal.
        /// </summary>
        [Register("allow", "(ILcom/ixbetia/xgen/core/drm/licensing/ResponseData;Lcom/ixbetia/xgen/core/drm/licensing/ActionDialog;)V", "GetAllow_ILcom_ixbetia_xgen_core_drm_licensing_ResponseData_Lcom_ixbetia_xgen_core_drm_licensing_ActionDialog_Handler:Com.Ixbetia.Xgen.Core.Drm.Licensing.ILicenseCheckerCallbackInvoker, LorbeDor")]
        void Allow(int p0, ResponseData p1, ActionDialog p2);

        /// <summary>
        /// Shares the exact parameter layout of Allow and DontAllow. The handler string names the
        /// invoker type and the LorbeDor assembly, which must match the build output.
        /// </summary>
        [Register("applicationError", "(ILcom/ixbetia/xgen/core/drm/licensing/ResponseData;Lcom/ixbetia/xgen/core/drm/licensing/ActionDialog;)V", "GetApplicationError_ILcom_ixbetia_xgen_core_drm_licensing_ResponseData_Lcom_ixbetia_xgen_core_drm_licensing_ActionDialog_Handler:Com.Ixbetia.Xgen.Core.Drm.Licensing.ILicenseCheckerCallbackInvoker, LorbeDor")]
        void ApplicationError(int p0, ResponseData p1, ActionDialog p2);

        /// <summary>
        /// The method is looked up by this Java name and descriptor. If either is changed without a
        /// matching change to the Java interface, the binding breaks.
        /// </summary>
        [Register("dontAllow", "(ILcom/ixbetia/xgen/core/drm/licensing/ResponseData;Lcom/ixbetia/xgen/core/drm/licensing/ActionDialog;)V", "GetDontAllow_ILcom_ixbetia_xgen_core_drm_licensing_ResponseData_Lcom_ixbetia_xgen_core_drm_licensing_ActionDialog_Handler:Com.Ixbetia.Xgen.Core.Drm.Licensing.ILicenseCheckerCallbackInvoker, LorbeDor")]
        void DontAllow(int p0, ResponseData p1, ActionDialog p2);
    }
}

/*
 * Exposes the Java interface com.ixbetia.drm.Validator to managed code as IValidator, with three
 * void checks: one for an activity, one for a service, and one for an app-widget update given a
 * context, a widget manager and an int array. IValidatorInvoker wraps a Java object that
 * implements the interface but has no managed class of its own. Its constructor first checks that
 * the handle is an instance of the interface, then holds a global reference to the object's
 * concrete class, and each method ID is looked up from that class once and cached. The interface's
 * Register attributes point to connector methods on the invoker, which return cached delegates to
 * the n_ callbacks; Java reaches a managed implementation of IValidator through these callbacks.
 * Int arrays are copied across in both directions, so changes made on either side are visible to
 * the caller.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace Com.Ixbetia.Drm {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.ixbetia.drm']/interface[@name='Validator']"
	[global::Android.Runtime.Register ("com/ixbetia/drm/Validator", DoNotGenerateAcw=true)]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Unknown.")]
	public partial interface IValidator : global::Java.Interop.IJavaPeerable {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.ixbetia.drm']/interface[@name='Validator']/method[@name='isValidActivity' and count(parameter)=1 and parameter[1]/@type='android.app.Activity']"
		[global::Android.Runtime.Register ("isValidActivity", "(Landroid/app/Activity;)V", "GetIsValidActivity_Landroid_app_Activity_Handler:Com.Ixbetia.Drm.IValidatorInvoker, LorbeDor, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null")]
		unsafe void IsValidActivity (global::Android.App.Activity? p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ixbetia.drm']/interface[@name='Validator']/method[@name='isValidService' and count(parameter)=1 and parameter[1]/@type='android.app.Service']"
		[global::Android.Runtime.Register ("isValidService", "(Landroid/app/Service;)V", "GetIsValidService_Landroid_app_Service_Handler:Com.Ixbetia.Drm.IValidatorInvoker, LorbeDor, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null")]
		unsafe void IsValidService (global::Android.App.Service? p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ixbetia.drm']/interface[@name='Validator']/method[@name='isValidWidgetUpdate' and count(parameter)=3 and parameter[1]/@type='android.content.Context' and parameter[2]/@type='android.appwidget.AppWidgetManager' and parameter[3]/@type='int[]']"
		[global::Android.Runtime.Register ("isValidWidgetUpdate", "(Landroid/content/Context;Landroid/appwidget/AppWidgetManager;[I)V", "GetIsValidWidgetUpdate_Landroid_content_Context_Landroid_appwidget_AppWidgetManager_arrayIHandler:Com.Ixbetia.Drm.IValidatorInvoker, LorbeDor, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null")]
		unsafe void IsValidWidgetUpdate (global::Android.Content.Context? p0, global::Android.Appwidget.AppWidgetManager? p1, int[] p2);
	}

	[global::Android.Runtime.Register ("com/ixbetia/drm/Validator", DoNotGenerateAcw=true)]
	internal partial class IValidatorInvoker : global::Java.Lang.Object, IValidator {
		/// <summary>
		/// Global reference to the wrapped object's concrete Java class. The constructor sets it,
		/// method-ID lookups and ThresholdClass use it, and Dispose releases it.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Hides the base GetObject so callers get the wrapper typed as IValidator; it returns the
		/// registered wrapper for the handle or creates one.
		/// </summary>
		public static new IValidator? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IValidator> (handle, transfer);
		}

		/// <summary>
		/// Runs as the argument to the base constructor, so a handle of the wrong type is rejected
		/// before any wrapper takes ownership of it.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			// java_class_ref is the interface's class, so any Java class that implements Validator
			// passes this check.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (
						$"Unable to convert instance of type '{JNIEnv.GetClassNameFromInstance (handle)}' " +
						$"to type 'com.ixbetia.drm.Validator'.");
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// The global reference is deleted at most once: after the first Dispose the field is
			// zero and later calls skip the delete before passing on to the base clean-up.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Unknown.")]
#pragma warning disable 0169
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Performance", "CA1823", Justification = "The compiler doesn't know that we're using it in XJavaPeer.")]
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/ixbetia/drm/Validator", typeof (IValidatorInvoker));
#pragma warning restore 0169

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		static IntPtr java_class_ref {
			// Handle of the Validator interface class, used by Validate for the instance-of test.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Prevent collision with previous field name.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Design", "CA1044:Properties should not be write only.", Justification = "Prevent collision with previous field name.")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			// Unlike class wrappers, this returns the concrete class of this particular object,
			// not the interface class.
			get { return class_ref; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Prevent collision with previous field name.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Design", "CA1044:Properties should not be write only.", Justification = "Prevent collision with previous field name.")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Validate runs first; if the handle is not a Validator an InvalidCastException is thrown
		/// that names the actual Java class.
		/// </summary>
		public IValidatorInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference that is valid only in the current JNI
			// frame, so it is promoted to a global reference before the local one is deleted.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Cached delegate for the isValidActivity callback; it stays referenced for as long as
		/// native code may call it.
		/// </summary>
		static Delegate? cb_isValidActivity_Landroid_app_Activity_;
		/// <summary>
		/// The connector that the interface's Register attribute names by method and
		/// assembly-qualified invoker type.
		/// </summary>
		static Delegate GetIsValidActivity_Landroid_app_Activity_Handler ()
		{
			if (cb_isValidActivity_Landroid_app_Activity_ == null)
				cb_isValidActivity_Landroid_app_Activity_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_IsValidActivity_Landroid_app_Activity_);
			return cb_isValidActivity_Landroid_app_Activity_;
		}

		/// <summary>
		/// Java calls this with raw handles when isValidActivity is invoked on a Java object backed
		/// by a managed IValidator implementation.
		/// </summary>
		static void n_IsValidActivity_Landroid_app_Activity_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// The receiver is resolved as IValidator, so whichever managed class implements the
			// interface gets the call.
			global::Com.Ixbetia.Drm.IValidator __this = global::Java.Lang.Object.GetObject<global::Com.Ixbetia.Drm.IValidator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.App.Activity? p0 = global::Java.Lang.Object.GetObject<global::Android.App.Activity> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.IsValidActivity (p0);
		}

		/// <summary>
		/// Method ID cached per invoker instance; zero means it has not been looked up yet.
		/// </summary>
		IntPtr id_isValidActivity_Landroid_app_Activity_;
		public unsafe void IsValidActivity (global::Android.App.Activity? p0)
		{
			// The ID is looked up on class_ref, the object's concrete class, using the exact JNI
			// name and signature.
			if (id_isValidActivity_Landroid_app_Activity_ == IntPtr.Zero)
				id_isValidActivity_Landroid_app_Activity_ = JNIEnv.GetMethodID (class_ref, "isValidActivity", "(Landroid/app/Activity;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// CallVoidMethod dispatches virtually, so the concrete Java class's implementation of
			// isValidActivity runs.
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_isValidActivity_Landroid_app_Activity_, __args);
		}

		static Delegate? cb_isValidService_Landroid_app_Service_;
		static Delegate GetIsValidService_Landroid_app_Service_Handler ()
		{
			if (cb_isValidService_Landroid_app_Service_ == null)
				cb_isValidService_Landroid_app_Service_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_IsValidService_Landroid_app_Service_);
			return cb_isValidService_Landroid_app_Service_;
		}

		/// <summary>
		/// Same flow as the activity callback, with the argument wrapped as a Service.
		/// </summary>
		static void n_IsValidService_Landroid_app_Service_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Ixbetia.Drm.IValidator __this = global::Java.Lang.Object.GetObject<global::Com.Ixbetia.Drm.IValidator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.App.Service? p0 = global::Java.Lang.Object.GetObject<global::Android.App.Service> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.IsValidService (p0);
		}

		IntPtr id_isValidService_Landroid_app_Service_;
		/// <summary>
		/// Same lazy method-ID lookup and virtual call as IsValidActivity, for isValidService.
		/// </summary>
		public unsafe void IsValidService (global::Android.App.Service? p0)
		{
			if (id_isValidService_Landroid_app_Service_ == IntPtr.Zero)
				id_isValidService_Landroid_app_Service_ = JNIEnv.GetMethodID (class_ref, "isValidService", "(Landroid/app/Service;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_isValidService_Landroid_app_Service_, __args);
		}

		static Delegate? cb_isValidWidgetUpdate_Landroid_content_Context_Landroid_appwidget_AppWidgetManager_arrayI;
		static Delegate GetIsValidWidgetUpdate_Landroid_content_Context_Landroid_appwidget_AppWidgetManager_arrayIHandler ()
		{
			if (cb_isValidWidgetUpdate_Landroid_content_Context_Landroid_appwidget_AppWidgetManager_arrayI == null)
				cb_isValidWidgetUpdate_Landroid_content_Context_Landroid_appwidget_AppWidgetManager_arrayI = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_V) n_IsValidWidgetUpdate_Landroid_content_Context_Landroid_appwidget_AppWidgetManager_arrayI);
			return cb_isValidWidgetUpdate_Landroid_content_Context_Landroid_appwidget_AppWidgetManager_arrayI;
		}

		/// <summary>
		/// Java calls this for isValidWidgetUpdate; the int array is copied into managed memory
		/// before the implementation sees it.
		/// </summary>
		static void n_IsValidWidgetUpdate_Landroid_content_Context_Landroid_appwidget_AppWidgetManager_arrayI (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			global::Com.Ixbetia.Drm.IValidator __this = global::Java.Lang.Object.GetObject<global::Com.Ixbetia.Drm.IValidator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Content.Context? p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Android.Appwidget.AppWidgetManager? p1 = global::Java.Lang.Object.GetObject<global::Android.Appwidget.AppWidgetManager> (native_p1, JniHandleOwnership.DoNotTransfer);
			// GetArray copies the Java int array into a new managed array; a null Java array gives
			// null.
			int[]? p2 = (int[]?) global::Android.Runtime.JNIEnv.GetArray (native_p2, JniHandleOwnership.DoNotTransfer, typeof (int));
			__this.IsValidWidgetUpdate (p0, p1, p2);
			// Copies the managed array back into the Java array so changes reach the Java caller;
			// for example, if Java passes {3, 7} and the implementation sets element 0 to 0, Java
			// sees {0, 7}.
			if (p2 != null)
				JNIEnv.CopyArray (p2, native_p2);
		}

		IntPtr id_isValidWidgetUpdate_Landroid_content_Context_Landroid_appwidget_AppWidgetManager_arrayI;
		public unsafe void IsValidWidgetUpdate (global::Android.Content.Context? p0, global::Android.Appwidget.AppWidgetManager? p1, int[] p2)
		{
			if (id_isValidWidgetUpdate_Landroid_content_Context_Landroid_appwidget_AppWidgetManager_arrayI == IntPtr.Zero)
				id_isValidWidgetUpdate_Landroid_content_Context_Landroid_appwidget_AppWidgetManager_arrayI = JNIEnv.GetMethodID (class_ref, "isValidWidgetUpdate", "(Landroid/content/Context;Landroid/appwidget/AppWidgetManager;[I)V");
			// NewArray copies p2 into a new Java int array held as a local reference.
			IntPtr native_p2 = JNIEnv.NewArray (p2);
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (native_p2);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_isValidWidgetUpdate_Landroid_content_Context_Landroid_appwidget_AppWidgetManager_arrayI, __args);
			// After the call the Java array is copied back into p2 and its local reference freed;
			// for example, if p2 is {5, 9} and Java sets index 1 to 0, p2 is {5, 0} on return.
			if (p2 != null) {
				JNIEnv.CopyArray (native_p2, p2);
				JNIEnv.DeleteLocalRef (native_p2);
			}
		}

	}

}

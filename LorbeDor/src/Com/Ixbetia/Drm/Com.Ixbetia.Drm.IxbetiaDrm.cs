/*
 * Lets managed code use the Java class com.ixbetia.drm.IxbetiaDrm through static members. These
 * are a TAG field, a debug-log flag read and written through isDebugLog and setDebugLog, three
 * logging calls that each take one message string, and validation calls for an activity, a service
 * and an app-widget update given either one widget ID or an array of IDs. The class is sealed and
 * its one constructor is internal and takes an existing handle, so managed callers do not create
 * instances. Each static method and the DebugLog property forward to the Java static method with
 * the matching JNI name and signature through the shared _members table. Strings become Java local
 * references that are freed in finally blocks. The array overload copies the Java array back into
 * the managed one after the call.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace Com.Ixbetia.Drm {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.ixbetia.drm']/class[@name='IxbetiaDrm']"
	[global::Android.Runtime.Register ("com/ixbetia/drm/IxbetiaDrm", DoNotGenerateAcw=true)]
	public sealed partial class IxbetiaDrm : global::Java.Lang.Object {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.ixbetia.drm']/class[@name='IxbetiaDrm']/field[@name='TAG']"
		[Register ("TAG")]
		public static string Tag {
			get {
				// Each read is a JNI field fetch; TransferLocalRef frees the local reference once
				// it has been converted to a managed string.
				return JNIEnv.GetString (_members.StaticFields.GetObjectValue ("TAG.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Raw JNI handle of the Java class, internal for use within this assembly.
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
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			// The sealed type means no managed subclass exists, so this threshold always matches
			// the instance type.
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
		/// Internal, so only code in this assembly can wrap an existing Java handle in this type.
		/// </summary>
		internal IxbetiaDrm (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Shared member table; every static call below resolves its method from it by name and
		/// signature.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/ixbetia/drm/IxbetiaDrm", typeof (IxbetiaDrm));
		// Metadata.xml XPath method reference: path="/api/package[@name='com.ixbetia.drm']/class[@name='IxbetiaDrm']/method[@name='isDebugLog' and count(parameter)=0]"
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CustomRules", "CS0618:Type or member is obsolete", Justification = "<Pending>")]
		public static unsafe bool DebugLog {
			[Register ("isDebugLog", "()Z", "")]
			get {
				const string __id = "isDebugLog.()Z";
				// Each read calls Java, so the value always reflects the current Java-side flag;
				// nothing is cached here.
				var __rm = _members.StaticMethods.InvokeBooleanMethod (__id, null);
				return __rm;
			}
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CustomRules", "CS0618:Type or member is obsolete", Justification = "<Pending>")]
			[Register ("setDebugLog", "(Z)V", "")]
			set {
				// Each write calls setDebugLog directly; the boolean is passed as a one-slot
				// argument block.
				const string __id = "setDebugLog.(Z)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ixbetia.drm']/class[@name='IxbetiaDrm']/method[@name='logDebug' and count(parameter)=1 and parameter[1]/@type='java.lang.String']"
		[Register ("logDebug", "(Ljava/lang/String;)V", "")]
		public static unsafe void LogDebug (string msg)
		{
			const string __id = "logDebug.(Ljava/lang/String;)V";
			// The message becomes a Java local reference, which the finally block deletes whether
			// or not the call throws.
			IntPtr native_msg = JNIEnv.NewString (msg);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_msg);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_msg);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ixbetia.drm']/class[@name='IxbetiaDrm']/method[@name='logError' and count(parameter)=1 and parameter[1]/@type='java.lang.String']"
		[Register ("logError", "(Ljava/lang/String;)V", "")]
		public static unsafe void LogError (string msg)
		{
			const string __id = "logError.(Ljava/lang/String;)V";
			// Same string handling as LogDebug, calling logError.
			IntPtr native_msg = JNIEnv.NewString (msg);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_msg);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_msg);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ixbetia.drm']/class[@name='IxbetiaDrm']/method[@name='logWarn' and count(parameter)=1 and parameter[1]/@type='java.lang.String']"
		[Register ("logWarn", "(Ljava/lang/String;)V", "")]
		public static unsafe void LogWarn (string msg)
		{
			const string __id = "logWarn.(Ljava/lang/String;)V";
			// Same string handling as LogDebug, calling logWarn.
			IntPtr native_msg = JNIEnv.NewString (msg);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_msg);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_msg);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ixbetia.drm']/class[@name='IxbetiaDrm']/method[@name='validateActivity' and count(parameter)=1 and parameter[1]/@type='android.app.Activity']"
		[Register ("validateActivity", "(Landroid/app/Activity;)V", "")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CustomRules", "CS0618:Type or member is obsolete", Justification = "<Pending>")]
		public static unsafe void ValidateActivity (global::Android.App.Activity? activity)
		{
			const string __id = "validateActivity.(Landroid/app/Activity;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null activity is passed as a null Java reference; what Java does with it is up
				// to the Java method.
				__args [0] = new JniArgumentValue ((activity == null) ? IntPtr.Zero : ((global::Java.Lang.Object) activity).Handle);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				// Keeps the activity wrapper reachable until Java has returned, so its handle
				// stays valid during the call.
				GC.KeepAlive (activity);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ixbetia.drm']/class[@name='IxbetiaDrm']/method[@name='validateService' and count(parameter)=1 and parameter[1]/@type='android.app.Service']"
		[Register ("validateService", "(Landroid/app/Service;)V", "")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CustomRules", "CS0618:Type or member is obsolete", Justification = "<Pending>")]
		public static unsafe void ValidateService (global::Android.App.Service? service)
		{
			const string __id = "validateService.(Landroid/app/Service;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Same handling as ValidateActivity, passing a Service handle to validateService.
				__args [0] = new JniArgumentValue ((service == null) ? IntPtr.Zero : ((global::Java.Lang.Object) service).Handle);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				GC.KeepAlive (service);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ixbetia.drm']/class[@name='IxbetiaDrm']/method[@name='validateWidgetUpdate' and count(parameter)=3 and parameter[1]/@type='android.content.Context' and parameter[2]/@type='android.appwidget.AppWidgetManager' and parameter[3]/@type='int']"
		[Register ("validateWidgetUpdate", "(Landroid/content/Context;Landroid/appwidget/AppWidgetManager;I)V", "")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CustomRules", "CS0618:Type or member is obsolete", Justification = "<Pending>")]
		public static unsafe void ValidateWidgetUpdate (global::Android.Content.Context? context, global::Android.Appwidget.AppWidgetManager? appWidgetManager, int appWidgetId)
		{
			const string __id = "validateWidgetUpdate.(Landroid/content/Context;Landroid/appwidget/AppWidgetManager;I)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue ((appWidgetManager == null) ? IntPtr.Zero : ((global::Java.Lang.Object) appWidgetManager).Handle);
				__args [2] = new JniArgumentValue (appWidgetId);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				GC.KeepAlive (context);
				GC.KeepAlive (appWidgetManager);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ixbetia.drm']/class[@name='IxbetiaDrm']/method[@name='validateWidgetUpdate' and count(parameter)=3 and parameter[1]/@type='android.content.Context' and parameter[2]/@type='android.appwidget.AppWidgetManager' and parameter[3]/@type='int[]']"
		[Register ("validateWidgetUpdate", "(Landroid/content/Context;Landroid/appwidget/AppWidgetManager;[I)V", "")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CustomRules", "CS0618:Type or member is obsolete", Justification = "<Pending>")]
		public static unsafe void ValidateWidgetUpdate (global::Android.Content.Context? context, global::Android.Appwidget.AppWidgetManager? appWidgetManager, int[] appWidgetIds)
		{
			const string __id = "validateWidgetUpdate.(Landroid/content/Context;Landroid/appwidget/AppWidgetManager;[I)V";
			// NewArray copies the managed IDs into a new Java int array held as a local reference,
			// before the try block so the finally block can use it.
			IntPtr native_appWidgetIds = JNIEnv.NewArray (appWidgetIds);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue ((appWidgetManager == null) ? IntPtr.Zero : ((global::Java.Lang.Object) appWidgetManager).Handle);
				__args [2] = new JniArgumentValue (native_appWidgetIds);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				// Done in finally, so the copy-back and delete also run if Java throws; for
				// example, passing {4, 8} and having Java set index 0 to 1 leaves appWidgetIds as
				// {1, 8}.
				if (appWidgetIds != null) {
					JNIEnv.CopyArray (native_appWidgetIds, appWidgetIds);
					JNIEnv.DeleteLocalRef (native_appWidgetIds);
				}
				GC.KeepAlive (context);
				GC.KeepAlive (appWidgetManager);
				// Keeps the managed array reachable until after the copy-back above has finished.
				GC.KeepAlive (appWidgetIds);
			}
		}

	}
}

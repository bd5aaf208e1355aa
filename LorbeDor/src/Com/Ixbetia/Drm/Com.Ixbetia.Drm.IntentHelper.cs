/*
 * Lets managed code use the Java class com.ixbetia.drm.IntentHelper: a TAG field, a public
 * no-argument constructor and three static methods that each take a Context and a string. Two of
 * the static methods return an android.content.Intent from the Java side, and the third returns
 * nothing. Each static method turns the string into a Java local reference, packs the arguments
 * into a stack-allocated block and calls through the shared _members table. It frees the string in
 * a finally block and wraps any returned intent, handing the local reference over to the wrapper.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace Com.Ixbetia.Drm {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.ixbetia.drm']/class[@name='IntentHelper']"
	[global::Android.Runtime.Register ("com/ixbetia/drm/IntentHelper", DoNotGenerateAcw=true)]
	public partial class IntentHelper : global::Java.Lang.Object {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.ixbetia.drm']/class[@name='IntentHelper']/field[@name='TAG']"
		[Register ("TAG")]
		public static string? Tag {
			// Declared as string? here, so a null TAG value is passed through as null.
			get {
				// Each read fetches the Java static field through JNI; TransferLocalRef frees the
				// returned local reference after conversion.
				return JNIEnv.GetString (_members.StaticFields.GetObjectValue ("TAG.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Raw JNI handle of the Java class from _members, internal for use within this assembly.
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
			// Together with ThresholdType, names the class this member table is bound to, so the
			// runtime can tell a managed subclass apart from IntentHelper itself when dispatching.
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
		/// The runtime uses this constructor to wrap an existing Java object without creating a new
		/// one.
		/// </summary>
		protected IntentHelper (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Shared member table; class, constructor and method lookups are resolved on first use and
		/// reused.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/ixbetia/drm/IntentHelper", typeof (IntentHelper));
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.ixbetia.drm']/class[@name='IntentHelper']/constructor[@name='IntentHelper' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe IntentHelper () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Handle is already set when the runtime builds this managed object for a Java object
			// that already exists; in that case no second Java object is created.
			if (Handle != IntPtr.Zero)
				return;

			const string __id = "()V";
			// Creates the Java object for GetType(), so a managed subclass gets an instance of its
			// own registered Java class rather than plain IntentHelper.
			var __o = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
			// Binds this wrapper to the new object and takes over its local reference; this must
			// happen before FinishCreateInstance, which is given this wrapper.
			SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ixbetia.drm']/class[@name='IntentHelper']/method[@name='getActionViewIntent' and count(parameter)=2 and parameter[1]/@type='android.content.Context' and parameter[2]/@type='java.lang.String']"
		[Register ("getActionViewIntent", "(Landroid/content/Context;Ljava/lang/String;)Landroid/content/Intent;", "")]
		public static unsafe global::Android.Content.Intent? GetActionViewIntent (global::Android.Content.Context context, string url)
		{
			// The key must match the Java method's name and JNI signature exactly or the lookup
			// fails.
			const string __id = "getActionViewIntent.(Landroid/content/Context;Ljava/lang/String;)Landroid/content/Intent;";
			IntPtr native_url = JNIEnv.NewString (url);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null context is passed as a null Java reference instead of throwing on the
				// cast.
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (native_url);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// The returned local reference is handed to the wrapper; a null result from Java
				// gives null.
				return global::Java.Lang.Object.GetObject<global::Android.Content.Intent> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Runs even if the Java call throws, freeing the string's local reference;
				// KeepAlive keeps the context wrapper reachable until the call has returned.
				JNIEnv.DeleteLocalRef (native_url);
				GC.KeepAlive (context);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ixbetia.drm']/class[@name='IntentHelper']/method[@name='getLaunchIntentForPackage' and count(parameter)=2 and parameter[1]/@type='android.content.Context' and parameter[2]/@type='java.lang.String']"
		[Register ("getLaunchIntentForPackage", "(Landroid/content/Context;Ljava/lang/String;)Landroid/content/Intent;", "")]
		public static unsafe global::Android.Content.Intent? GetLaunchIntentForPackage (global::Android.Content.Context context, string pkgName)
		{
			const string __id = "getLaunchIntentForPackage.(Landroid/content/Context;Ljava/lang/String;)Landroid/content/Intent;";
			// Same argument handling as GetActionViewIntent, with the package-name string as the
			// second argument.
			IntPtr native_pkgName = JNIEnv.NewString (pkgName);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (native_pkgName);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// A null result from Java gives null.
				return global::Java.Lang.Object.GetObject<global::Android.Content.Intent> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_pkgName);
				GC.KeepAlive (context);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ixbetia.drm']/class[@name='IntentHelper']/method[@name='startActionViewIntent' and count(parameter)=2 and parameter[1]/@type='android.content.Context' and parameter[2]/@type='java.lang.String']"
		[Register ("startActionViewIntent", "(Landroid/content/Context;Ljava/lang/String;)V", "")]
		public static unsafe void StartActionViewIntent (global::Android.Content.Context context, string url)
		{
			// Same argument handling as the two Intent methods, but calls a void static method, so
			// nothing is wrapped or returned.
			const string __id = "startActionViewIntent.(Landroid/content/Context;Ljava/lang/String;)V";
			IntPtr native_url = JNIEnv.NewString (url);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (native_url);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_url);
				GC.KeepAlive (context);
			}
		}
	}
}

/*
 * Exposes a Java class's static members: a read-only TAG string and two methods that take an
 * Android Context. BuildRequestMap hands back the Java map it receives as a managed string
 * dictionary, and GetJSONRequestMap hands back a string; neither touches managed state, so both
 * work without creating an instance. The public constructor only creates a new Java object with no
 * arguments.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace Com.Ixbetia.Xgen.Core.Drm.Licensing {

	[global::Android.Runtime.Register ("com/ixbetia/xgen/core/drm/licensing/VerifyRequest", DoNotGenerateAcw=true)]
	public class VerifyRequest : global::Java.Lang.Object {

		/// <summary>
		/// Lookup table for the static field and static methods called below.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/ixbetia/xgen/core/drm/licensing/VerifyRequest", typeof (VerifyRequest));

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
		/// Wraps an existing Java object; transfer tells whether the reference is taken over.
		/// </summary>
		protected VerifyRequest (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.ixbetia.xgen.core.drm.licensing']/class[@name='VerifyRequest']/constructor[@name='VerifyRequest' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe VerifyRequest () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skip creation when a Java object is already attached.
			if (Handle != IntPtr.Zero)
				return;

			var __o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ixbetia.xgen.core.drm.licensing']/class[@name='VerifyRequest']/field[@name='TAG']"
		[Register ("TAG")]
		public static string Tag {
			get {
				// The static Java field is read again on every access, and only a getter is
				// exposed.
				return JNIEnv.GetString (_members.StaticFields.GetObjectValue ("TAG.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.ixbetia.xgen.core.drm.licensing']/class[@name='VerifyRequest']/method[@name='buildRequestMap' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("buildRequestMap", "(Landroid/content/Context;)Ljava/util/Map;", "")]
		public static unsafe global::System.Collections.Generic.IDictionary<string, string> BuildRequestMap (global::Android.Content.Context context)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null context is passed to Java as a zero handle, that is, Java null.
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("buildRequestMap.(Landroid/content/Context;)Ljava/util/Map;", __args);
				// FromJniHandle wraps the returned Java map as an IDictionary of strings and takes
				// over its local reference.
				return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// KeepAlive holds the context wrapper until the Java call returns so its handle
				// stays valid.
				GC.KeepAlive (context);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ixbetia.xgen.core.drm.licensing']/class[@name='VerifyRequest']/method[@name='getJSONRequestMap' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("getJSONRequestMap", "(Landroid/content/Context;)Ljava/lang/String;", "")]
		public static unsafe string GetJSONRequestMap (global::Android.Content.Context context)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The same null-to-zero-handle conversion of context as in BuildRequestMap.
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("getJSONRequestMap.(Landroid/content/Context;)Ljava/lang/String;", __args);
				// The returned Java string is converted to a .NET string and its local reference
				// released.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (context);
			}
		}

	}
}

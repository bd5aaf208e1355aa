/*
 * Wraps a Java exception class so managed code can create it, either with no arguments or with a
 * message string, and handle it as a Java.Lang.Exception. Both public constructors create the Java
 * object through the shared _members table unless a Java object is already attached.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace Com.Ixbetia.Xgen.Core.Drm.Licensing {
	[global::Android.Runtime.Register ("com/ixbetia/xgen/core/drm/licensing/ValidationException", DoNotGenerateAcw=true)]
	public class ValidationException : global::Java.Lang.Exception {

		/// <summary>
		/// Lookup table used to find the two Java constructors by their descriptors.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/ixbetia/xgen/core/drm/licensing/ValidationException", typeof (ValidationException));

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
		/// Wraps an existing Java exception object, such as one coming from a Java call.
		/// </summary>
		protected ValidationException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.ixbetia.xgen.core.drm.licensing']/class[@name='ValidationException']/constructor[@name='ValidationException' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe ValidationException () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Returning early keeps an already attached Java object and creates no new one.
			if (Handle != IntPtr.Zero)
				return;

			var __o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.ixbetia.xgen.core.drm.licensing']/class[@name='ValidationException']/constructor[@name='ValidationException' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register (".ctor", "(Ljava/lang/String;)V", "")]
		public unsafe ValidationException (string s) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// The message becomes a temporary Java string, passed as the single argument and
			// deleted in finally whether construction succeeds or throws.
			IntPtr native_s = JNIEnv.NewString (s);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_s);
				// The descriptor "(Ljava/lang/String;)V" selects the Java constructor that takes
				// one String.
				var __o = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;)V", GetType (), __args);
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_s);
			}
		}

	}
}

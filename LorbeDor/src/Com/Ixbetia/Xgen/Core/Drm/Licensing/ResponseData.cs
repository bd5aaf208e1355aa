/*
 * Wraps a Java class through JNI so managed code can read and write its instance fields and call
 * its static parse method. Every member goes through the shared _members table, which finds Java
 * fields and methods by name plus JNI type descriptor, so each descriptor string must match the
 * Java side exactly. String fields cross the boundary as temporary Java strings made from, or
 * turned back into, .NET strings, while int and long fields are read and written directly.
 * Instances come either from the public constructor, which creates a new Java object, or from
 * Parse, which wraps the object Java returns.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace Com.Ixbetia.Xgen.Core.Drm.Licensing {
	[global::Android.Runtime.Register ("com/ixbetia/xgen/core/drm/licensing/ResponseData", DoNotGenerateAcw=true)]
	public class ResponseData : global::Java.Lang.Object {

		/// <summary>
		/// Per-type cache of JNI member lookups keyed by the Java class path; all accessors and
		/// Parse depend on it, so the path must name the real Java class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/ixbetia/xgen/core/drm/licensing/ResponseData", typeof (ResponseData));

		/// <summary>
		/// Raw JNI class handle for this type; `new` hides the base member of the same name.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType report this wrapper's own Java class and managed type,
		/// both taken from _members.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used to wrap an existing Java object; transfer decides whether this wrapper takes over
		/// the given reference or leaves it to the caller.
		/// </summary>
		protected ResponseData (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.ixbetia.xgen.core.drm.licensing']/class[@name='ResponseData']/constructor[@name='ResponseData' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe ResponseData () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle means a Java object is already attached, so returning here avoids
			// creating a second one.
			if (Handle != IntPtr.Zero)
				return;

			// StartCreateInstance creates the Java object for the runtime type from GetType(),
			// SetHandle attaches it and takes over its local reference, and FinishCreateInstance
			// completes construction; the three calls must stay in this order.
			var __o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}
		// Metadata.xml XPath field reference: path="/api/package[@name='com.ixbetia.xgen.core.drm.licensing']/class[@name='ResponseData']/field[@name='extra']"
		[Register ("extra")]
		public string Extra {
			get {
				// The descriptor "extra.Ljava/lang/String;" names the field and its Java type;
				// TransferLocalRef makes GetString release the local reference after converting it
				// to a .NET string.
				return JNIEnv.GetString (_members.InstanceFields.GetObjectValue ("extra.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// A temporary Java string is made from value and stored in the field, and its
				// local reference is deleted in finally so it is released even if SetValue throws.
				IntPtr __value = JNIEnv.NewString (value);
				try { _members.InstanceFields.SetValue ("extra.Ljava/lang/String;", this, new JniObjectReference (__value)); }
				finally {
					JNIEnv.DeleteLocalRef (__value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ixbetia.xgen.core.drm.licensing']/class[@name='ResponseData']/field[@name='nonce']"
		[Register ("nonce")]
		public int Nonce {
			get {
				// "I" is the JNI code for int, so the field is read straight into a C# int.
				return _members.InstanceFields.GetInt32Value ("nonce.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("nonce.I", this, value);
			}
		}



		// Metadata.xml XPath method reference: path="/api/package[@name='com.ixbetia.xgen.core.drm.licensing']/class[@name='ResponseData']/method[@name='parse' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("parse", "(Ljava/lang/String;)Lcom/ixbetia/xgen/core/drm/licensing/ResponseData;", "")]
		public static unsafe ResponseData Parse (string responseData)
		{
			// The argument becomes a temporary Java string whose local reference is deleted in
			// finally once the call has returned or thrown.
			IntPtr native_responseData = JNIEnv.NewString (responseData);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_responseData);
				// Invokes the static Java parse method; GetObject then wraps the returned
				// reference as a ResponseData and takes ownership of it.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("parse.(Ljava/lang/String;)Lcom/ixbetia/xgen/core/drm/licensing/ResponseData;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Ixbetia.Xgen.Core.Drm.Licensing.ResponseData> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_responseData);
			}
		}
		// Metadata.xml XPath field reference: path="/api/package[@name='com.ixbetia.xgen.core.drm.licensing']/class[@name='ResponseData']/field[@name='packageName']"
		[Register ("packageName")]
		public string PackageName {
			get {
				// Same read-and-release pattern as Extra, applied to the packageName field.
				return JNIEnv.GetString (_members.InstanceFields.GetObjectValue ("packageName.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr __value = JNIEnv.NewString (value);
				try { _members.InstanceFields.SetValue ("packageName.Ljava/lang/String;", this, new JniObjectReference (__value)); }
				finally {
					JNIEnv.DeleteLocalRef (__value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ixbetia.xgen.core.drm.licensing']/class[@name='ResponseData']/field[@name='responseCode']"
		[Register ("responseCode")]
		public int ResponseCode {
			get {
				// responseCode is a Java int field, read and written without conversion.
				return _members.InstanceFields.GetInt32Value ("responseCode.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("responseCode.I", this, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ixbetia.xgen.core.drm.licensing']/class[@name='ResponseData']/field[@name='timestamp']"
		[Register ("timestamp")]
		public long Timestamp {
			get {
				// "J" is the JNI code for long, so the field maps to the 64-bit Timestamp.
				return _members.InstanceFields.GetInt64Value ("timestamp.J", this);
			}
			set {
				_members.InstanceFields.SetValue ("timestamp.J", this, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ixbetia.xgen.core.drm.licensing']/class[@name='ResponseData']/field[@name='userId']"
		[Register ("userId")]
		public string UserId {
			get {
				// Same string pattern as Extra, for the userId field.
				return JNIEnv.GetString (_members.InstanceFields.GetObjectValue ("userId.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr __value = JNIEnv.NewString (value);
				try { _members.InstanceFields.SetValue ("userId.Ljava/lang/String;", this, new JniObjectReference (__value)); }
				finally {
					JNIEnv.DeleteLocalRef (__value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ixbetia.xgen.core.drm.licensing']/class[@name='ResponseData']/field[@name='versionCode']"
		[Register ("versionCode")]
		public string VersionCode {
			get {
				// Its descriptor makes versionCode a Java String, not a number, so it is converted
				// like the other string fields.
				return JNIEnv.GetString (_members.InstanceFields.GetObjectValue ("versionCode.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr __value = JNIEnv.NewString (value);
				try { _members.InstanceFields.SetValue ("versionCode.Ljava/lang/String;", this, new JniObjectReference (__value)); }
				finally {
					JNIEnv.DeleteLocalRef (__value);
				}
			}
		}

	}
}

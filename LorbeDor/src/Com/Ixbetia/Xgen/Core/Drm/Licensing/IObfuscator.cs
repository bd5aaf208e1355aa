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
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.ixbetia.xgen.core.drm.licensing']/interface[@name='Obfuscator']"

	[Register("com/ixbetia/xgen/core/drm/licensing/Obfuscator", "", "Com.Ixbetia.Xgen.Core.Drm.Licensing.IObfuscatorInvoker")]
	public interface IObfuscator : IJavaObject
	{

		/// <summary>
		/// Both arguments and the result are java/lang/String in the descriptor, marshalled as .NET
		/// strings.
		/// </summary>
		[Register("obfuscate", "(Ljava/lang/String;Ljava/lang/String;)Ljava/lang/String;", "GetObfuscate_Ljava_lang_String_Ljava_lang_String_Handler:Com.Ixbetia.Xgen.Core.Drm.Licensing.IObfuscatorInvoker, LorbeDor")]
		string Obfuscate(string p0, string p1);

		[Register("unobfuscate", "(Ljava/lang/String;Ljava/lang/String;)Ljava/lang/String;", "GetUnobfuscate_Ljava_lang_String_Ljava_lang_String_Handler:Com.Ixbetia.Xgen.Core.Drm.Licensing.IObfuscatorInvoker, LorbeDor")]
		string Unobfuscate(string p0, string p1);
	}
}

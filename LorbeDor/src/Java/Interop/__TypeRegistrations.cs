/*
 * Registers one Java package with TypeManager, together with a converter that resolves Java class
 * names in that package to managed types. The converter builds its mapping table the first time it
 * is called and then passes the table to Lookup. Lookup resolves each name through
 * TypeManager.LookupTypeMapping and then Type.GetType.
 */
using System;
using Android.Runtime;

namespace Java.Interop {
	/// <summary>Support class to register missing types.</summary>
	/// <remarks>Register missing types. This is a <see cref="T:Java.Interop.TypeManager" />-internal class. This type may change at any time.</remarks>
	class __TypeRegistrations {
		static string[] package_com_ixbetia_xgen_core_drm_licensing_mappings;

		public static void RegisterPackages ()
		{
			TypeManager.RegisterPackages (
					new[]{
					"com/ixbetia/xgen/core/drm/licensing"
				}, new Converter<string, Type>[]{
					lookup_com_ixbetia_xgen_core_drm_licensing_package
				});
		}

		static Type Lookup (string[] mappings, string javaType)
		{
			string assemblyQualifiedTypeName = TypeManager.LookupTypeMapping (mappings, javaType);
			// A Java name with no entry returns null here, so Type.GetType is never called with
			// null.
			if (assemblyQualifiedTypeName == null) {
				return null;
			}
			return Type.GetType (assemblyQualifiedTypeName);
		}
		static Type lookup_com_ixbetia_xgen_core_drm_licensing_package (string klass)
		{
			if (package_com_ixbetia_xgen_core_drm_licensing_mappings == null) {
				// Each entry pairs a Java class name, with $ for a nested type, and a managed type
				// name, separated by a colon.
				package_com_ixbetia_xgen_core_drm_licensing_mappings = new string[] {
					"com/ixbetia/xgen/core/drm/licensing/ILicenseResultListener$Stub:Com.Ixbetia.Xgen.Core.Drm.Licensing.LicenseResultListenerStub",
					"com/ixbetia/xgen/core/drm/licensing/ILicensingService$Stub:Com.Ixbetia.Xgen.Core.Drm.Licensing.LicensingServiceStub"
				};
			}
			return Lookup (package_com_ixbetia_xgen_core_drm_licensing_mappings, klass);
		}
	}
}

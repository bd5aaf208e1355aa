/*
 * Declares a marker attribute that names a platform supported by the assembly, type or member it
 * is applied to.
 */
using System;
using System.Diagnostics;

namespace System.Runtime.Versioning
{

    /// <summary>
    /// Because of Conditional("NEVER"), applications of this attribute are kept in metadata only
    /// where NEVER is defined.
    /// </summary>
    [AttributeUsage(
        AttributeTargets.Assembly |
        AttributeTargets.Class |
        AttributeTargets.Constructor |
        AttributeTargets.Event |
        AttributeTargets.Method |
        AttributeTargets.Module |
        AttributeTargets.Property |
        AttributeTargets.Struct,
        AllowMultiple = true, Inherited = false)]
    [Conditional("NEVER")]
    internal sealed class SupportedOSPlatformAttribute : Attribute
    {
        /// <summary>
        /// The platform name is accepted but not stored.
        /// </summary>
        public SupportedOSPlatformAttribute(string platformName) {}
    }

}

/*
 * Builds a DispatchProxy for any interface whose calls return defaults: zero, false or an empty
 * struct for value types, and null otherwise.
 */
using System;
using System.Reflection;

namespace Quaterio.Tests
{
    /// <summary>Any interface, every member answering its default.</summary>
    public class Fake : DispatchProxy
    {
        public static T Of<T>() where T : class => Create<T, Fake>();

        protected override object Invoke(MethodInfo method, object[] args) =>
            method.ReturnType.IsValueType && method.ReturnType != typeof(void) ? Activator.CreateInstance(method.ReturnType) : null;
    }
}

// Stands in for Mono.Android's Java.Lang, Java.Util and Java.IO types that the app and the DRM binding
// use: the peer base class, Java strings, numbers and exceptions, Locale. There is no Java VM here.
using System;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang
{
    /// <summary>Base of every Java peer. Handles stay zero: no Java object exists behind a peer.</summary>
    public class Object : IJavaObject, IJavaPeerable, IDisposable
    {
        public Object()
        {
        }

        public Object(IntPtr handle, JniHandleOwnership transfer)
        {
            Handle = handle;
        }

        public IntPtr Handle { get; private set; }

        public virtual JniPeerMembers JniPeerMembers => null;

        protected virtual IntPtr ThresholdClass => IntPtr.Zero;

        protected virtual Type ThresholdType => GetType();

        /// <summary>
        /// The transfer argument is ignored here; Mono.Android uses it to decide whether to take a
        /// new global reference or to release the local one it was given.
        /// </summary>
        protected void SetHandle(IntPtr value, JniHandleOwnership transfer)
        {
            Handle = value;
        }

        public void Dispose()
        {
            // This only calls the empty Dispose(bool) here; Mono.Android's Dispose also releases
            // the JNI reference behind the peer.
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class
        {
            // A zero handle gives null, as in Mono.Android, but any other handle throws here
            // instead of returning a peer for the Java object, because there is no Java VM.
            return handle == IntPtr.Zero ? null : throw JNIEnv.NoVm("GetObject");
        }

        public static T GetObject<T>(IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class
        {
            return GetObject<T>(handle, transfer);
        }

        public static implicit operator Object(string value)
        {
            return value == null ? null : new String(value);
        }
    }

    public interface ICharSequence : IJavaObject
    {
        int Length();
        string ToString();
    }

    public sealed class String : Object, ICharSequence
    {
        private readonly string _value;

        public String(string value)
        {
            _value = value ?? "";
        }

        public int Length() => _value.Length;

        public override string ToString() => _value;
    }

    public abstract class Number : Object
    {
        public abstract float FloatValue();
    }

    public sealed class Double : Number
    {
        private readonly double _value;

        public Double(double value)
        {
            _value = value;
        }

        public override float FloatValue() => (float)_value;
    }

    /// <summary>Named by an unused alias of the app only.</summary>
    public sealed class Runnable : Object
    {
    }

    public static class JavaSystem
    {
        public static long CurrentTimeMillis() => DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
    }

    /// <summary>A Java exception seen from .NET (Mono.Android makes Throwable a System.Exception).</summary>
    public class Throwable : System.Exception, IJavaObject, IJavaPeerable
    {
        public Throwable()
        {
        }

        public Throwable(string message) : base(message)
        {
        }

        public Throwable(IntPtr handle, JniHandleOwnership transfer)
        {
            Handle = handle;
        }

        public IntPtr Handle { get; private set; }

        public virtual JniPeerMembers JniPeerMembers => null;

        protected virtual IntPtr ThresholdClass => IntPtr.Zero;

        protected virtual Type ThresholdType => GetType();

        protected void SetHandle(IntPtr value, JniHandleOwnership transfer)
        {
            Handle = value;
        }

        public void Dispose()
        {
        }
    }

    public class Exception : Throwable
    {
        public Exception()
        {
        }

        public Exception(string message) : base(message)
        {
        }

        public Exception(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }
    }

    public class RuntimeException : Exception
    {
        public RuntimeException(string message) : base(message)
        {
        }
    }

    public class IndexOutOfBoundsException : RuntimeException
    {
        public IndexOutOfBoundsException(string message) : base(message)
        {
        }
    }

    /// <summary>Thrown by every call that would need a Java class: none is loaded here.</summary>
    public class NoClassDefFoundError : Throwable
    {
        public NoClassDefFoundError(string message) : base(message)
        {
        }
    }
}

namespace Java.IO
{
    public interface ISerializable : Android.Runtime.IJavaObject
    {
    }
}

namespace Java.Util
{
    public sealed class Locale : Java.Lang.Object, Java.IO.ISerializable
    {
        public static Locale English { get; } = new Locale("en");

        public Locale(string language)
        {
            Language = language;
        }

        public string Language { get; }

        public override string ToString() => Language;
    }
}

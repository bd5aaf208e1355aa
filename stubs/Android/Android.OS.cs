// Stands in for Mono.Android's Android.OS: bundles, build information, the main looper and its handler
// (posting to the host's main queue) and the process.
using System;
using System.Collections.Generic;
using Android.Host;

namespace Android.OS
{
    public sealed class Bundle : Java.Lang.Object
    {
        internal Dictionary<string, object> Values { get; } = new Dictionary<string, object>();

        public void PutString(string key, string value)
        {
            Values[key] = value;
        }

        public string GetString(string key) => Values.TryGetValue(key, out var value) ? value as string : null;
    }

    public enum BuildVersionCodes
    {
        Lollipop = 21,
        O = 26,
        Tiramisu = 33,
    }

    public static class Build
    {
        public static string Manufacturer => "Host";

        public static string Model => "Host Stand-in";

        public static class VERSION
        {
            public static BuildVersionCodes SdkInt => BuildVersionCodes.Tiramisu;

            public static string Release => "13";
        }
    }

    public sealed class Looper : Java.Lang.Object
    {
        private Looper()
        {
        }

        public static Looper MainLooper { get; } = new Looper();
    }

    /// <summary>Posts work to the host's main queue; it runs after the current work returns.</summary>
    public class Handler : Java.Lang.Object
    {
        public Handler(Looper looper)
        {
        }

        public bool Post(Action action)
        {
            AndroidHost.Instance.Post(action);
            return true;
        }
    }

    public static class Process
    {
        public static int MyPid() => Environment.ProcessId;

        /// <summary>Ends the app: the host stops it and reports so.</summary>
        public static void KillProcess(int pid)
        {
            AndroidHost.Instance.Kill();
        }
    }

    public interface IInterface : Android.Runtime.IJavaObject
    {
    }
}

using System;

namespace Quaterio.Shared.Tools
{
    /// <summary>
    /// QUATERIO_SERVER (e.g. http://127.0.0.1:5080) points the app's server addresses at the lesson
    /// server replacement; unset, the written addresses stay in force.
    /// </summary>
    public static class ServerAddress
    {
        /// <summary>
        /// The written address, or "{QUATERIO_SERVER}/{name}/" when the setting is there.
        /// </summary>
        public static string Get(string writtenAddress, string name)
        {
            var server = Environment.GetEnvironmentVariable("QUATERIO_SERVER");
            return string.IsNullOrEmpty(server) ? writtenAddress : server.TrimEnd('/') + "/" + name + "/";
        }
    }
}

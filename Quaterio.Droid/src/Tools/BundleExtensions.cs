/*
 * Stores arbitrary objects in an Android Bundle as JSON strings and reads them back by type.
 */
using Android.OS;
using Newtonsoft.Json;

namespace Quaterio.Droid.Tools
{
    public static class BundleExtensions
    {
        public static void Put(this Bundle bundle, string key, object value)
        {
            // A null key or value leaves the bundle unchanged.
            if (key == null || value == null) return;

            var serializedObject = JsonConvert.SerializeObject(value);

            bundle.PutString(key, serializedObject);
        }

        public static T Get<T>(this Bundle bundle, string key)
        {
            var serializedObject = bundle.GetString(key);

            if (serializedObject == null)
            {
                // A missing key yields default(T), for example null for classes or 0 for int.
                return default(T);
            }

            return JsonConvert.DeserializeObject<T>(serializedObject);
        }
    }
}

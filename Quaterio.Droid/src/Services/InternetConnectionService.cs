/*
 * Reports connectivity by asking Android's ConnectivityManager for the active network.
 * HasInternetAccess queries again on every read, and the constructor discards its result.
 */
using Android.App;
using Android.Net;
using Quaterio.Shared.Services;

namespace Quaterio.Droid.Services
{
    public class InternetConnectionService : IInternetConnectionService
    {
        public InternetConnectionService()
        {
            CheckInternetAccess();
        }

        public bool HasInternetAccess => CheckInternetAccess();


        public bool CheckInternetAccess()
        {
            ConnectivityManager cm = (ConnectivityManager)Android.App.Application.Context.GetSystemService(Android.Content.Context.ConnectivityService);
            var networkInfo = cm.ActiveNetworkInfo;

            // No active network counts as no access.
            if (networkInfo == null) return false;

            return networkInfo.IsConnected;
        }
    }

}

// Stand-in for the Firebase SDK (Firebase.App and Firebase.Analytics). Dependencies are always
// available, and each analytics call is recorded with Debug.Log.
using System.Threading.Tasks;
using UnityEngine;

namespace Firebase
{
    public enum DependencyStatus
    {
        Available
    }

    public static class FirebaseApp
    {
        public static DependencyStatus CheckDependencies() { return DependencyStatus.Available; }

        /// <summary>
        /// Completes at once without touching Google Play services, which the SDK's version checks
        /// and tries to update on Android.
        /// </summary>
        public static Task<DependencyStatus> FixDependenciesAsync() { return Task.FromResult(CheckDependencies()); }
    }
}

namespace Firebase.Analytics
{
    public static class FirebaseAnalytics
    {
        public const string UserPropertySignUpMethod = "sign_up_method";
        public const string EventLogin = "login";

        public static void SetAnalyticsCollectionEnabled(bool enabled) { Debug.Log("[Firebase] SetAnalyticsCollectionEnabled " + enabled); }

        public static void SetUserProperty(string name, string property) { Debug.Log("[Firebase] SetUserProperty " + name + "=" + property); }

        public static void SetUserId(string userId) { Debug.Log("[Firebase] SetUserId " + userId); }

        public static void LogEvent(string name) { Debug.Log("[Firebase] LogEvent " + name); }
    }
}

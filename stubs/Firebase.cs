// Stand-in for the Firebase plug-in: analytics events go to the log.
using UnityEngine;

namespace Firebase.Analytics
{
    public static class FirebaseAnalytics
    {
        public static void LogEvent(string name) => Debug.Log("Analytics event: " + name);
    }
}

public class FirebaseManager : MonoBehaviour
{
    private static FirebaseManager _instance;

    public static FirebaseManager SharedInstance => _instance ??= FindObjectOfType(typeof(FirebaseManager)) as FirebaseManager;

    public void InitialiseFirebase() => Debug.Log("Firebase initialised");
}

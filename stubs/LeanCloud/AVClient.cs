// Stand-in for the LeanCloud backend service: client set-up (region, app keys) and cloud functions.
using System;
using System.Threading.Tasks;
using UnityEngine;

namespace LeanCloud
{
    public static class AVClient
    {
        public enum AVRegion { CN, US }

        public static AVRegion Region { get; private set; } = AVRegion.CN;

        public static void SwitchAVRegion(AVRegion region)
        {
            Region = region;
            Debug.Log("LeanCloud: region " + region);
        }

        internal static void Initialize(string applicationID)
        {
            Debug.Log("LeanCloud: initialized app " + applicationID + " (region " + Region + ")");
        }
    }

    /// <summary>Reads its keys when it starts, so a script may set them in Awake.</summary>
    public class AVInitializeBehaviour : MonoBehaviour
    {
        public string applicationID;
        public string applicationKey;

        void Start() { AVClient.Initialize(applicationID); }
    }

    public static class AVCloud
    {
        public static Task<DateTime> GetServerDateTime() => AVServer.Request(() => DateTime.Now);
    }
}

// Stand-in for the ad plugin's native iOS side: no ad service; each created request is kept as a
// record behind its handle, filled by the bridge's calls and readable by handle.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.iOS
{
    public class NativeRequest
    {
        public readonly List<string> Keywords = new List<string>();
        public readonly List<string> TestDevices = new List<string>();
        public DateTime? Birthday;
        public int? Gender;
        public bool? ChildDirected;
        public readonly Dictionary<string, string> Extras = new Dictionary<string, string>();
        public string RequestAgent;
    }

    public static class Externs
    {
        static readonly List<NativeRequest> requests = new List<NativeRequest>();

        public static NativeRequest Request(IntPtr handle) => requests[(int)handle - 1];

        /// <summary>
        /// No native SDK or ad service is called. Each request is kept in a list, and its 1-based
        /// position is returned as its handle.
        /// </summary>
        public static IntPtr GADUCreateRequest()
        {
            requests.Add(new NativeRequest());
            return new IntPtr(requests.Count);
        }

        public static void GADUAddKeyword(IntPtr request, string keyword) => Request(request).Keywords.Add(keyword);
        public static void GADUAddTestDevice(IntPtr request, string deviceId) => Request(request).TestDevices.Add(deviceId);
        public static void GADUSetBirthday(IntPtr request, int year, int month, int day) => Request(request).Birthday = new DateTime(year, month, day);
        public static void GADUSetGender(IntPtr request, int genderCode) => Request(request).Gender = genderCode;
        public static void GADUTagForChildDirectedTreatment(IntPtr request, bool childDirectedTreatment) => Request(request).ChildDirected = childDirectedTreatment;
        public static void GADUSetExtra(IntPtr request, string key, string value) => Request(request).Extras[key] = value;
        public static void GADUSetRequestAgent(IntPtr request, string requestAgent) => Request(request).RequestAgent = requestAgent;
    }
}

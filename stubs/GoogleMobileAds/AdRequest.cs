// Stand-in for the ad plugin's request: the plain data its callers read.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
    public enum Gender { Unknown, Male, Female }

    public class AdRequest
    {
        public List<string> Keywords { get; set; } = new List<string>();
        public List<string> TestDevices { get; set; } = new List<string>();
        public DateTime? Birthday { get; set; }
        public Gender? Gender { get; set; }
        public bool? TagForChildDirectedTreatment { get; set; }
        public Dictionary<string, string> Extras { get; set; } = new Dictionary<string, string>();
    }
}

/*
 * Turns a managed AdRequest into a native iOS request handle. It creates an empty native request,
 * then copies keywords, test devices and extras with one call each. Birthday, gender and the
 * child-directed flag are forwarded only when they hold a value. Finally it tags the request agent
 * and returns the pointer.
 */
using System;
using System.Collections.Generic;

using GoogleMobileAds.Api;
namespace GoogleMobileAds.iOS
{
    class Utils
    {
        public static IntPtr BuildAdRequest(AdRequest request) {
            IntPtr requestPtr = Externs.GADUCreateRequest();

            foreach (string keyword in request.Keywords)
            {
                Externs.GADUAddKeyword(requestPtr, keyword);
            }
            foreach (string testDevice in request.TestDevices)
            {
                Externs.GADUAddTestDevice(requestPtr, testDevice);
            }
            if (request.Birthday != null)
            {
                // The native side takes the birthday as separate year, month and day numbers, so
                // any time of day is dropped.
                DateTime b = (DateTime)request.Birthday;
                Externs.GADUSetBirthday(requestPtr, b.Year, b.Month, b.Day);
            }
            if (request.Gender != null)
            {
                // Gender is passed as the integer value of its enum.
                Externs.GADUSetGender(requestPtr, (int)request.Gender);
            }
            if (request.TagForChildDirectedTreatment != null)
            {
                Externs.GADUTagForChildDirectedTreatment(requestPtr,
                    (bool)request.TagForChildDirectedTreatment);
            }
            foreach (KeyValuePair<string, string> extra in request.Extras)
            {
                Externs.GADUSetExtra(requestPtr, extra.Key, extra.Value);
            }
            Externs.GADUSetRequestAgent(
                requestPtr,
                "unity-3.0.5");
            return requestPtr;
        }
    }
}

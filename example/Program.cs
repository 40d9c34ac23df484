/*
 * Runs each library once in turn: an update check against the feed URL in the first argument,
 * native logging at info level, the first monitor's bounds, validation of the licence key in the
 * second argument, and creation of a connection controller. Results are written to standard
 * output, by Main itself or by the two callback classes. With fewer than two arguments, args[0] or
 * args[1] throws IndexOutOfRangeException.
 */
using System;
using System.Collections.Generic;
using AirParrotNative;
using SquirrelsWPFObjects;
using Zaltefen;

namespace Example
{
    /// <summary>
    /// The caller's part of both libraries. Arguments: the update feed URL and a licence key.
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            // Both endpoint properties get the same URL, so whichever one the updater reads, it
            // fetches this feed.
            SquirrelsUpdater.UpdateEndpointUrl64 = SquirrelsUpdater.UpdateEndpointUrl32 = args[0];
            SquirrelsUpdater.SendStatsUpdate = true;
            // CheckForUpdates returns true when the feed offers a version newer than the installed
            // one.
            Console.WriteLine("Update found: " + SquirrelsUpdater.CheckForUpdates());

            CLRLogger.EnableConsoleOutput();
            CLRLogger.Start(LogLevel.I);
            CLRLogger.W("Example", "a warning");
            CLRLogger.I("Example", "some information");

            Console.WriteLine("Monitors: " + APDisplayItems.GlobalMonitorCount());
            // Index 0 is the first monitor in Screen.AllScreens order, and an index with no
            // monitor gives 0 for all four edges.
            tagRECT rect = APDisplayItems.RectForMonitorAtIndex(0);
            Console.WriteLine("First monitor: left " + rect.left + ", top " + rect.top + ", right " + rect.right + ", bottom " + rect.bottom);

            new SQLicenseValidation(new LicenseCallback()).Validate(args[1]);

            new AirParrotNative.AirParrotNative(new ControllerCallback());
        }
    }

    class LicenseCallback : ISQLicenseValidationCallback
    {
        public void SQLicensePhoneHomeDidSucceedCallback() { Console.WriteLine("Phone home succeeded"); }
        public void SQLicensePhoneHomeDidFailCallback() { Console.WriteLine("Phone home failed"); }
        /// <summary>
        /// With key abc and blackListed true, this prints Licence abc is valid but blacklisted.
        /// </summary>
        public void SQLicenseValidateDidSucceedCallback(String key, Boolean blackListed) { Console.WriteLine("Licence " + key + " is valid" + (blackListed ? " but blacklisted" : "")); }
        public void SQLicenseValidateDidFailCallback() { Console.WriteLine("Licence validation failed"); }
    }

    /// <summary>
    /// Only the device-list update prints anything; every other callback has an empty body.
    /// </summary>
    class ControllerCallback : IAirParrotNativeCallback
    {
        public void APNativeDidUpdateAvailableDeviceListCallback() { Console.WriteLine("Available device list updated"); }
        public void APNativeDisplayErrorCallback(string message, APNativeControllerErrorType errorType, SQMDNSService device) { }
        public void APNativeDidConnectCallback(SQMDNSService device) { }
        public void APNativeDidDisconnectCallback(SQMDNSService device) { }
        public void APNativeDisplayAd(string imageURL, int imageWidth, int imageHeight, string actionURL, string title) { }
        public void APNativeWantsPasswordCallback(SQMDNSService device) { }
        public void APNativeDidUpdateStatusCallback(Boolean hasPlayPauseStatusValue, Boolean playingValue, Boolean hasMediaDurationAndPositionValue, Double mediaDuration, Double mediaPosition, APMediaPlayState mediaState) { }
        public void APNativeSaveRecentDevicesCallback(List<SQMDNSService> recentDevices) { }
        public void APNativeHasStatsCallback(string stats) { }
        public void APNativeLostContentCallback(string msg) { }
        public void APNativeInvalidateTrial() { }
        public void APNativeLicenseClearErrorMessage() { }
        public void APNativeLicenseForWrongOS() { }
        public void APNativeLicenseForWrongProduct() { }
        public void APNativeLicenseForWrongVersion() { }
        public void APNativeRemoteAuthorization(string remoteName, int remoteId) { }
        public void APNativeRemoteDidConnect(string remoteName, int remoteId) { }
        public void APNativeRemoteDidDisconnect(int remoteId) { }
        public void APNativeRemoteDidReceivedRemoteCommand(string command) { }
        public void APNativeHasStatsCaptureReport(List<object> report) { }
        public void APNativeAudioSquirrelsVADDeviceAddedCallback() { }
        public void APNativeAudioSquirrelsVADDeviceRemovedCallback() { }
    }
}

/*
 * Declares the callbacks an implementing class receives: errors, connection and disconnection for
 * an SQMDNSService device, playback status, device-list and recent-device updates, license and
 * trial notices, remote events, stats, and AudioSquirrels VAD device changes. The interface holds
 * no state and requires no order of calls.
 */
using System;
using Zaltefen;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace AirParrotNative
{
    public interface IAirParrotNativeCallback
    {
        void APNativeDisplayErrorCallback (string message, APNativeControllerErrorType errorType, SQMDNSService device) ;
        void APNativeDidConnectCallback (SQMDNSService device) ;
        void APNativeDidDisconnectCallback (SQMDNSService device) ;
		void APNativeDisplayAd (string imageURL, int imageWidth, int imageHeight, string actionURL, string title);
        void APNativeWantsPasswordCallback (SQMDNSService device) ;
        /// <summary>
        /// Each Boolean parameter carries MarshalAs U1, so across interop it is one byte rather
        /// than the default four-byte Windows BOOL.
        /// </summary>
        void APNativeDidUpdateStatusCallback (
			[MarshalAs( UnmanagedType.U1 )]
            Boolean hasPlayPauseStatusValue,
			[MarshalAs( UnmanagedType.U1 )]
            Boolean playingValue,
			[MarshalAs( UnmanagedType.U1 )]
            Boolean hasMediaDurationAndPositionValue,
            Double mediaDuration,
            Double mediaPosition,
            APMediaPlayState mediaState);
        /// <summary>
        /// The whole recent-device list arrives in one call as a List.
        /// </summary>
        void APNativeSaveRecentDevicesCallback (List<SQMDNSService> recentDevices) ;
        void APNativeDidUpdateAvailableDeviceListCallback () ;
        void APNativeHasStatsCallback (string stats) ;
        void APNativeLostContentCallback (string msg) ;
        void APNativeInvalidateTrial ();
        void APNativeLicenseClearErrorMessage () ;
        void APNativeLicenseForWrongOS () ;
        void APNativeLicenseForWrongProduct () ;
        void APNativeLicenseForWrongVersion () ;
        void APNativeRemoteAuthorization (string remoteName, int remoteId) ;
        void APNativeRemoteDidConnect (string remoteName, int remoteId) ;
        void APNativeRemoteDidDisconnect (int remoteId) ;
        void APNativeRemoteDidReceivedRemoteCommand (string command) ;
        /// <summary>
        /// The report arrives as an untyped List&lt;object&gt;, so implementers must cast each
        /// entry themselves.
        /// </summary>
        void APNativeHasStatsCaptureReport (List<object> report) ;
        void APNativeAudioSquirrelsVADDeviceAddedCallback ( ) ;
        void APNativeAudioSquirrelsVADDeviceRemovedCallback ( ) ;
	}
}

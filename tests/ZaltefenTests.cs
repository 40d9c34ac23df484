/*
 * Exercises the native display, licensing, controller and HLS helpers and the logger through their
 * public calls, each test checking observable results rather than internals. The logger test
 * redirects console and trace output and compares both against one expected transcript. The
 * display test checks answers about monitor 0 against Windows Forms' own screen list, then opens
 * two real windows to test clipping and the exclude list. Each callback stub only records or
 * counts what it hears, so the tests can assert on what the native side called back.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using AirParrotNative;
using Zaltefen;
using Xunit;

namespace Tests
{
    public class ZaltefenTests
    {
        [Fact]
        public void Logger_WritesMessagesAsSevereAsItsLevel()
        {
            // Trace output is collected separately so the test can show that the console and trace
            // sinks get the same lines.
            StringWriter trace = new StringWriter();
            TextWriterTraceListener listener = new TextWriterTraceListener(trace);
            Trace.Listeners.Add(listener);
            // CaptureOutput returns what the action writes, which is compared below with the
            // expected transcript.
            String output = SquirrelsUpdaterTests.CaptureOutput(() =>
            {
                CLRLogger.EnableConsoleOutput();
                CLRLogger.EnableSystemOutput();
                // Logged before Start, so it must not appear in either output.
                CLRLogger.E("Test", "before start");
                // With level W, only E and W pass: "info" and "debug" below are dropped.
                CLRLogger.Start(LogLevel.W);
                CLRLogger.E("Test", "error");
                CLRLogger.W("Test", "warning");
                CLRLogger.I("Test", "info");
                CLRLogger.D("Test", "debug");
                // Lowering the threshold to D lets "debug after update" through, while the V
                // message after it is still filtered out.
                CLRLogger.SetLoggingLevel(LogLevel.D);
                CLRLogger.D("Test", "debug after update");
                CLRLogger.V("Test", "verbose after update");
                // An unknown level logs everything.
                CLRLogger.SetLoggingLevel((LogLevel)99);
                CLRLogger.V("Test", "verbose for unknown level");
            });
            // Removing the listener keeps later tests from writing into this StringWriter.
            Trace.Listeners.Remove(listener);

            String expected = "E/Test: error\nW/Test: warning\nD/Test: debug after update\nV/Test: verbose for unknown level\n";
            // Carriage returns are stripped so the comparison does not depend on the platform's
            // line ending.
            Assert.Equal(expected, output.Replace("\r", ""));
            Assert.Equal(expected, trace.ToString().Replace("\r", ""));
        }

        [Fact]
        public unsafe void DisplayItems_DescribeTheMonitorsAndWindows()
        {
            // Refreshes the native monitor list first, so the counts and rectangles below match
            // the current screens.
            APDisplayItems.UpdateDisplays();
            // Monitor 0 of the native list is expected to be the same as the first Windows Forms
            // screen.
            Rectangle screen = Screen.AllScreens[0].Bounds;
            Assert.Equal(Screen.AllScreens.Length, APDisplayItems.GlobalMonitorCount());
            tagRECT rect = APDisplayItems.RectForMonitorAtIndex(0);
            Assert.Equal(screen, Rectangle.FromLTRB(rect.left, rect.top, rect.right, rect.bottom));
            int width, height;
            APDisplayItems.ResolutionForMonitorAtIndex(0, &width, &height);
            Assert.Equal(screen.Size, new Size(width, height));
            Assert.True(APDisplayItems.HandleForMonitorAtIndex(0) != null);
            // A 10×10 rectangle set 10 pixels inside screen 0's top-left corner must be placed on
            // monitor 0.
            Assert.Equal(0, APDisplayItems.MonitorForRect(new tagRECT { left = screen.Left + 10, top = screen.Top + 10, right = screen.Left + 20, bottom = screen.Top + 20 }));

            // An index outside the list gives the empty answers.
            int count = APDisplayItems.GlobalMonitorCount();
            // Both one past the end and -1 are tried, so both ends of the valid index range are
            // covered.
            Assert.True(APDisplayItems.HandleForMonitorAtIndex(count) == null);
            Assert.Equal(default(tagRECT), APDisplayItems.RectForMonitorAtIndex(-1));
            APDisplayItems.ResolutionForMonitorAtIndex(count, &width, &height);
            Assert.Equal(Size.Empty, new Size(width, height));

            // The first form (200×100 at left+10, top+10) lies wholly on screen 0. The second
            // starts 100 pixels before the right edge but is 200 wide, so half of it runs off the
            // screen.
            using (Form inside = new Form { StartPosition = FormStartPosition.Manual, Bounds = new Rectangle(screen.Left + 10, screen.Top + 10, 200, 100) })
            using (Form selected = new Form { StartPosition = FormStartPosition.Manual, Bounds = new Rectangle(screen.Right - 100, screen.Top + 10, 200, 100) })
            {
                inside.Show();
                selected.Show();
                HWND__* insideWindow = (HWND__*)inside.Handle;
                HWND__* selectedWindow = (HWND__*)selected.Handle;
                Assert.Equal(0, APDisplayItems.MonitorForHWND(insideWindow));
                Assert.False(APDisplayItems.HasClippedContentForWindow(insideWindow));
                // Only the window that runs past the screen edge is reported as having clipped
                // content.
                Assert.True(APDisplayItems.HasClippedContentForWindow(selectedWindow));

                // Four slots give the exclude list room. The count passed in is the buffer's
                // capacity and comes back as the number of entries written.
                void*[] windows = new void*[4];
                fixed (void** list = windows)
                {
                    int listed = windows.Length;
                    // With the last argument 1, the test expects one entry, the other form, and
                    // not the selected window itself.
                    APDisplayItems.GetExcludeList(&listed, list, selectedWindow, 1);
                    Assert.Equal(1, listed);
                    Assert.True(windows[0] == insideWindow);
                    // The count is reset to the capacity before each call because the previous
                    // call overwrote it.
                    listed = windows.Length;
                    APDisplayItems.GetExcludeList(&listed, list, selectedWindow, 0);
                    Assert.Equal(0, listed);
                }
            }

            // Round-trips the extended display flag through its setter and getter.
            APDisplayItems.SetExtendedDisplayRunning(true);
            Assert.True(APDisplayItems.IsExtendedDisplayRunning());
        }

        /// <summary>
        /// Records each validation outcome in call order, so the test can check both the sequence
        /// and the count of callbacks.
        /// </summary>
        private class LicenseCallback : ISQLicenseValidationCallback
        {
            public readonly List<String> Heard = new List<String>();
            public void SQLicensePhoneHomeDidSucceedCallback() { Heard.Add("phone home succeeded"); }
            public void SQLicensePhoneHomeDidFailCallback() { Heard.Add("phone home failed"); }
            public void SQLicenseValidateDidSucceedCallback(String key, Boolean blackListed) { Heard.Add("validate succeeded"); }
            public void SQLicenseValidateDidFailCallback() { Heard.Add("validate failed"); }
        }

        [Fact]
        public void LicenseValidation_IsRefusedWithOrWithoutQAEndpoints()
        {
            LicenseCallback callback = new LicenseCallback();
            SQLicenseValidation validation = new SQLicenseValidation(callback);
            // The assertion right after these calls relies on the callbacks having fired before
            // each call returns.
            validation.Validate("KEY-1");
            validation.PhoneHome("KEY-1");
            validation.SetUseQAEndpoints(true);
            validation.Validate("KEY-1");
            validation.PhoneHome("KEY-1");
            // Switches QA endpoints off again before the assertion.
            validation.SetUseQAEndpoints(false);

            // Both requests fail in both endpoint modes, giving four failures in call order.
            Assert.Equal(new[] { "validate failed", "phone home failed", "validate failed", "phone home failed" }, callback.Heard);
        }

        /// <summary>
        /// Counts device-list updates and ignores every other callback.
        /// </summary>
        private class ControllerCallback : IAirParrotNativeCallback
        {
            public int DeviceListUpdates;
            public void APNativeDidUpdateAvailableDeviceListCallback() { DeviceListUpdates++; }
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

        [Fact]
        public void NativeController_ReportsItsDeviceListToTheCallback()
        {
            ControllerCallback callback = new ControllerCallback();
            // Only constructing the controller is expected to report the device list exactly once.
            new AirParrotNative.AirParrotNative(callback);
            Assert.Equal(1, callback.DeviceListUpdates);
        }

        [Theory]
        [InlineData(1080, 1920, 1280, 1280, 720, 1280)]
        [InlineData(1366, 768, 1000, 1000, 1000, 560)]
        public unsafe void ScaledSize_FitsBothLimitsKeepsAspectAndRoundsDownToFour(int width, int height, int maxWidth, int maxHeight, int scaledWidth, int scaledHeight)
        {
            int w, h;
            // Traced for the first row: the scale is the smaller of 1280/1080 and 1280/1920, so
            // 1280/1920, giving 720×1280, both multiples of four. Second row: 1000/1366 scales 768
            // to about 562.2, which rounds down to 560.
            NativeMethods.APHLSServerGetScaledSize(null, width, height, maxWidth, maxHeight, &w, &h);
            Assert.Equal(new Size(scaledWidth, scaledHeight), new Size(w, h));
        }

        [Theory]
        [InlineData(APNCCastMirroringState.kAPNCCastMirroringStateAudioPaused, _audio_state.kAPNCAudioStateStarted)]
        [InlineData((APNCCastMirroringState)42, _audio_state.kAPNCAudioStateError)]
        internal void MirroringState_MapsPausedToStartedAndUnknownToError(APNCCastMirroringState state, _audio_state expected)
        {
            // AudioPaused is expected to map to Started, and 42, which matches no named state, to
            // Error.
            Assert.Equal(expected, NativeMethods.APNCCastMirroringState2APNCAudioState(state));
        }
    }
}

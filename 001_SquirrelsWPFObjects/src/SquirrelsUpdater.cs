/*
 * Checks for application updates through one Sparkle instance that is built on first use, and can
 * send system stats to the same endpoint. Callers set the endpoint URLs, plus the dispatcher for
 * async use, then call CheckForUpdates or CheckForUpdatesAsync. Both go through DoCheckForUpdates,
 * which runs CheckReady to validate settings, pick the endpoint by OS bitness and create the
 * instance once. PerformCheckForUpdates then asks that instance whether an update is required,
 * shows the prompt on the UI thread when running in the background, and may send stats. All state
 * is static and shared by every call.
 */
using System;
using System.Globalization;
using System.Net;
using System.Reflection;
using System.Windows.Threading;
using AppLimit.NetSparkle;
using SquirrelsWindowsCommon;

namespace SquirrelsWPFObjects
{
    public class SquirrelsUpdater
    {
        /// <summary>
        /// Its signature matches PerformCheckForUpdates so that method can be started on a
        /// background thread with BeginInvoke.
        /// </summary>
        private delegate Boolean CheckForUpdatesAsyncDelegate(Boolean runAsync);

        private static Sparkle     SparkleInstance;
        /// <summary>
        /// These three fields are set by CheckReady and read later by SendUpdateStats, so stats can
        /// only be built after a successful CheckReady.
        /// </summary>
        private static Assembly    CallingAssembly     = null;
        private static String      CallingAssemblyName = null;
        private static Boolean     UpdaterInitialized  = false;
        private static String      UpdateEndpointUrl   = null;

        /// <summary>
        /// Opt-in flag: stats go out only when this is true and PerformCheckForUpdates also allows
        /// them.
        /// </summary>
        public  static Boolean            SendStatsUpdate     = false;
        /// <summary>
        /// Needed only for async checks, where the update prompt has to be marshalled back onto the
        /// UI thread.
        /// </summary>
        public  static Dispatcher         UiThreadDispatcher;
        /// <summary>
        /// Both URLs must be non-empty even though only one is used, or CheckReady throws.
        /// </summary>
        public  static String             UpdateEndpointUrl64 = null;
        public  static String             UpdateEndpointUrl32 = null;

        /// <summary>
        /// Runs on the caller's thread, shows any prompt directly and returns whether an update was
        /// found.
        /// </summary>
        public static Boolean CheckForUpdates()
        {
            return DoCheckForUpdates( false );
        }

        /// <summary>
        /// Returns at once and gives the caller no result.
        /// </summary>
        public static void CheckForUpdatesAsync()
        {
            DoCheckForUpdates( true );
        }

        /// <summary>
        /// Later calls return true at once without revalidating, so changing the endpoint fields
        /// after the first successful check has no effect. Each failed check logs and throws rather
        /// than returning false.
        /// </summary>
        private static Boolean CheckReady( Boolean runAsync )
        {
            if ( UpdaterInitialized ) { return true; }

            CallingAssembly        = Assembly.GetEntryAssembly();
            if ( CallingAssembly.ManifestModule == null )
            {
                String message = "CallingAssembly has no ManifestModule";
                SquirrelsCommonLogger.WriteLine( "[UX] [Updates] " + message, SquirrelsCommonLogger.SquirrelsCommonLoggingLevel.Production );
                throw new Exception( message );
            }

            CallingAssemblyName = CallingAssembly.ManifestModule.Name;
            if ( String.IsNullOrEmpty( CallingAssemblyName ) )
            {
                String message = "CallingAssembly ManifestModule has no name";
                SquirrelsCommonLogger.WriteLine( "[UX] [Updates] " + message, SquirrelsCommonLogger.SquirrelsCommonLoggingLevel.Production );
                throw new Exception( message );
            }

            if ( ( String.IsNullOrEmpty( UpdateEndpointUrl64 ) ) || ( String.IsNullOrEmpty( UpdateEndpointUrl32 ) ) )
            {
                String message = "Update endpoints not set";
                SquirrelsCommonLogger.WriteLine( "[UX] [Updates] " + message, SquirrelsCommonLogger.SquirrelsCommonLoggingLevel.Production );
                throw new Exception( message );
            }

            // Only the background path uses the dispatcher, so synchronous callers may leave it
            // null.
            if ( ( runAsync ) && ( UiThreadDispatcher == null ) )
            {
                String message = "UiThreadDispatcher not set";
                SquirrelsCommonLogger.WriteLine( "[UX] [Updates] " + message, SquirrelsCommonLogger.SquirrelsCommonLoggingLevel.Production );
                throw new Exception( message );
            }

            // On a 64-bit OS, UpdateEndpointUrl64 serves both the Sparkle instance and the stats
            // request.
            if ( SquirrelsWindowsEnvironment.Is64BitOs )
            {
                SparkleInstance = new Sparkle( UpdateEndpointUrl64, CallingAssemblyName );
                UpdateEndpointUrl = UpdateEndpointUrl64;
            }
            else
            {
                SparkleInstance = new Sparkle( UpdateEndpointUrl32, CallingAssemblyName );
                UpdateEndpointUrl = UpdateEndpointUrl32;
            }

            // Set last, so a throw above leaves it false and the next call validates again from
            // scratch.
            UpdaterInitialized = true;

            return true;
        }

        private static void DelegateDidCallback( IAsyncResult obj )
        {
            // it's okay if the user doesn't care about the update
        }

        private static Boolean DoCheckForUpdates( Boolean runAsync )
        {
            if ( !CheckReady( runAsync ) ) { return false; }

            if ( runAsync )
            {
                CheckForUpdatesAsyncDelegate checkForUpdates = new CheckForUpdatesAsyncDelegate( PerformCheckForUpdates );
                // The delegate is passed as the state object. Returning true here only means the
                // check was started, not that an update exists.
                checkForUpdates.BeginInvoke( runAsync, DelegateDidCallback, checkForUpdates );
                return true;
            }

            return PerformCheckForUpdates( runAsync );
        }

        private static Boolean PerformCheckForUpdates( Boolean runAsync )
        {
            SquirrelsCommonLogger.WriteLine( "[UX] [Updates] Performing check for updates" );

            Boolean updateAvailable  = false;
            Boolean canSendStats     = false;

            try
            {
                NetSparkleAppCastItem latestVersion = null;

                SquirrelsCommonLogger.WriteLine( "[UX] [Updates] Checking application configuration", SquirrelsCommonLogger.SquirrelsCommonLoggingLevel.Verbose );

                var appConfig = SparkleInstance.GetApplicationConfig();
                // On a first run, stats are allowed even when no update is found.
                if ( !appConfig.DidRunOnce )
                {
                    // means we can always send stats on first run of release version
                    // okay to send stats even if update not available
                    SquirrelsCommonLogger.WriteLine( "[UX] [Updates] Updater has not previously. Okay to send stats if turned on.", SquirrelsCommonLogger.SquirrelsCommonLoggingLevel.Verbose );
                    canSendStats = true;
                }

                if ( SparkleInstance.IsUpdateRequired( appConfig, out latestVersion ) )
                {
                    SquirrelsCommonLogger.WriteLine( "[UX] [Updates] Update required.  Prompt the user.", SquirrelsCommonLogger.SquirrelsCommonLoggingLevel.Verbose );

                    if ( runAsync )
                    {
                        // Invoke blocks this background thread until the prompt call has run on
                        // the UI thread.
                        UiThreadDispatcher.Invoke( ( Action )( () => { SparkleInstance.ShowUpdateNeededUI( latestVersion ); } ) );
                    }
                    else
                    {
                        SparkleInstance.ShowUpdateNeededUI( latestVersion );
                    }

                    updateAvailable = true;
                    canSendStats    = true;
                }
            }
            catch ( Exception ex )
            {
                // Any exception, including one from the prompt, is reported as no update.
                // canSendStats keeps whatever value it had before the throw, so a first run that
                // fails can still send stats.
                SquirrelsCommonLogger.WriteLine( "[UX] [Updates] ERROR: Unable to check for update. Exception: " + ex.Message );
                updateAvailable = false;
            }

            // Example: on a first run with no update and SendStatsUpdate true, stats are sent and
            // the method returns false.
            if ( canSendStats && SendStatsUpdate )
            {
                SquirrelsCommonLogger.WriteLine( "[UX] [Updates] Sending stats.", SquirrelsCommonLogger.SquirrelsCommonLoggingLevel.Verbose );
                SendUpdateStats();
            }

            return updateAvailable;
        }


        // https://github.com/NetSparkleUpdater/NetSparkle/wiki/Stats-reporting
        // The system profile goes as query parameters of a GET to the update endpoint in use.
        private static void SendUpdateStats()
        {
            // An endpoint with no query string gets "?appName=…", while one that already contains
            // "?" gets "&appName=…", so existing parameters are kept.
            AssemblyName callingAssemblyName = CallingAssembly.GetName();
            String       statsUrl            = UpdateEndpointUrl + ( UpdateEndpointUrl.Contains( "?" ) ? "&" : "?" )
                                             + "appName="    + Uri.EscapeDataString( callingAssemblyName.Name )
                                             + "&appVersion=" + Uri.EscapeDataString( callingAssemblyName.Version.ToString() )
                                             + "&osVersion="  + Uri.EscapeDataString( Environment.OSVersion.VersionString )
                                             + "&cpu64bit="   + ( SquirrelsWindowsEnvironment.Is64BitOs ? "1" : "0" )
                                             + "&lang="       + Uri.EscapeDataString( CultureInfo.CurrentCulture.TwoLetterISOLanguageName );

            try
            {
                // The response body is discarded. Failures are logged and not rethrown, so stats
                // never change the update result.
                using ( WebClient client = new WebClient() )
                {
                    client.DownloadString( statsUrl );
                }
            }
            catch ( Exception ex )
            {
                SquirrelsCommonLogger.WriteLine( "[UX] [Updates] ERROR: Unable to send stats. Exception: " + ex.Message );
            }
        }
    }
}

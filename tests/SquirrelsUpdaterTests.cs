/*
 * Tests SquirrelsUpdater against an appcast served on a local port, one test after another in name
 * order, because the updater's static settings and the run-once marker carry over between tests.
 * FeedServer serves whatever Feed holds and queues each request's query string, and its Received
 * and Open events let a test see that a request came in and hold the reply back. The steps build
 * on each other: missing settings first, then a first check that finds a newer release and sends
 * statistics, a later check that finds nothing, and last the async check with replies held.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Threading;
using SquirrelsWPFObjects;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;

namespace Tests
{
    /// <summary>
    /// Serves the appcast on 127.0.0.1 and records the query of every request it gets.
    /// </summary>
    public sealed class FeedServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        public readonly String Url;
        /// <summary>
        /// Take blocks until the server thread adds the next query, and a request without a query
        /// string adds an empty string.
        /// </summary>
        public readonly BlockingCollection<String> Queries = new BlockingCollection<String>();
        public readonly ManualResetEventSlim Received = new ManualResetEventSlim(false);
        /// <summary>
        /// Open starts set, so replies go out at once; resetting it holds each request after
        /// Received is set.
        /// </summary>
        public readonly ManualResetEventSlim Open = new ManualResetEventSlim(true);
        /// <summary>
        /// Encoding.UTF8.GetBytes throws on null, so SetFeedVersion has to run before any request
        /// is served.
        /// </summary>
        public String Feed;

        public FeedServer()
        {
            // Port 0 lets the system choose a free port, which is read and then released so the
            // HttpListener can bind it.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Url = "http://127.0.0.1:" + port + "/appcast.xml";
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
            // DidRunOnce is kept under the local application data: start from a fresh one.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()));
        }

        public void SetFeedVersion(Version version)
        {
            Feed = "<rss xmlns:sparkle=\"http://www.andymatuschak.org/xml-namespaces/sparkle\"><channel>"
                + "<item><title>Old</title><enclosure url=\"http://127.0.0.1/old.zip\" sparkle:version=\"1.0\" /></item>"
                + "<item><title>Release " + version + "</title><enclosure url=\"http://127.0.0.1/new.zip\" sparkle:version=\"" + version + "\" /></item>"
                + "</channel></rss>";
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context = listener.GetContext();
                // Received is set before waiting on Open, so a test that holds replies back can
                // still see that the request arrived.
                Received.Set();
                Open.Wait();
                // The query is queued only once Open is set, so Queries stays empty while replies
                // are held.
                Queries.Add(context.Request.Url.Query);
                byte[] body = Encoding.UTF8.GetBytes(Feed);
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            listener.Close();
        }
    }

    public class ByNameOrderer : ITestCaseOrderer
    {
        public IEnumerable<T> OrderTestCases<T>(IEnumerable<T> testCases) where T : ITestCase
        {
            // Ordinal order on method names runs Step1 to Step5 as intended; a Step10 would sort
            // before Step2.
            return testCases.OrderBy(testCase => testCase.TestMethod.Method.Name, StringComparer.Ordinal);
        }
    }

    /// <summary>
    /// SquirrelsUpdater sets itself up once a process, so these run in the order of their names.
    /// </summary>
    [TestCaseOrderer("Tests.ByNameOrderer", "Tests")]
    public class SquirrelsUpdaterTests : IClassFixture<FeedServer>
    {
        private readonly FeedServer server;
        private readonly Version installed = Assembly.GetEntryAssembly().GetName().Version;

        public SquirrelsUpdaterTests(FeedServer server)
        {
            this.server = server;
        }

        /// <summary>
        /// Console.Out is put back in the finally block, so a failing assert inside the action
        /// doesn't leave output redirected for later tests.
        /// </summary>
        internal static String CaptureOutput(Action action)
        {
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                action();
            }
            finally
            {
                Console.SetOut(console);
            }
            return output.ToString();
        }

        [Fact]
        public void Step1_CheckForUpdates_WithoutEndpoints_Throws()
        {
            Exception error = Assert.Throws<Exception>(() => SquirrelsUpdater.CheckForUpdates());
            Assert.Equal("Update endpoints not set", error.Message);
        }

        [Fact]
        public void Step2_CheckForUpdatesAsync_WithoutDispatcher_Throws()
        {
            SquirrelsUpdater.UpdateEndpointUrl64 = SquirrelsUpdater.UpdateEndpointUrl32 = server.Url;
            Exception error = Assert.Throws<Exception>(() => SquirrelsUpdater.CheckForUpdatesAsync());
            Assert.Equal("UiThreadDispatcher not set", error.Message);
        }

        [Fact]
        public void Step3_FirstCheck_WithNewerItem_PromptsAndSendsStats()
        {
            SquirrelsUpdater.UpdateEndpointUrl64 = SquirrelsUpdater.UpdateEndpointUrl32 = server.Url;
            SquirrelsUpdater.SendStatsUpdate = true;
            Version newer = new Version(installed.Major + 1, 0, 0, 0);
            server.SetFeedVersion(newer);

            Boolean found = false;
            String output = CaptureOutput(() => found = SquirrelsUpdater.CheckForUpdates());

            Assert.True(found);
            Assert.Contains("Release " + newer + ": testhost", output);
            Assert.Contains(newer + " is available, " + installed + " is installed. Download: http://127.0.0.1/new.zip", output);
            // The first request is the appcast fetch, with no query; the second carries the
            // statistics, and no further request follows.
            Assert.Equal("", server.Queries.Take());
            String stats = server.Queries.Take();
            Assert.StartsWith("?appName=testhost", stats);
            Assert.Contains("&appVersion=" + installed + "&osVersion=", stats);
            Assert.Contains("&cpu64bit=" + (Environment.Is64BitOperatingSystem ? "1" : "0") + "&lang=", stats);
            Assert.Empty(server.Queries);
        }

        [Fact]
        public void Step4_LaterCheck_WithSameVersion_FindsNothingAndSendsNoStats()
        {
            // The feed offers the installed version, which is not newer. Step3 already wrote the
            // run-once marker, and this test expects no statistics request.
            server.SetFeedVersion(installed);

            Boolean found = true;
            String output = CaptureOutput(() => found = SquirrelsUpdater.CheckForUpdates());

            Assert.False(found);
            Assert.DoesNotContain("[NetSparkle]", output);
            Assert.Equal("", server.Queries.Take());
            Assert.Empty(server.Queries);
        }

        [Fact]
        public void Step5_CheckForUpdatesAsync_ChecksOnAPoolThread()
        {
            SquirrelsUpdater.UiThreadDispatcher = Dispatcher.CurrentDispatcher;
            server.SetFeedVersion(installed);
            // Resetting Open holds every reply until the test sets it again below.
            server.Open.Reset();

            String output = CaptureOutput(() =>
            {
                server.Received.Reset();
                SquirrelsUpdater.CheckForUpdatesAsync();
                // The feed is held back until the call has returned, so the check runs elsewhere.
                Assert.True(server.Received.Wait(10000));
                server.Open.Set();
                // Waiting for the query keeps Console.Out redirected until the pool thread has
                // been served, so its log line lands in the captured output.
                Assert.True(server.Queries.TryTake(out String query, 10000));
            });

            Assert.Contains("[UX] [Updates] Performing check for updates", output);
            Assert.DoesNotContain("ERROR", output);
        }
    }
}

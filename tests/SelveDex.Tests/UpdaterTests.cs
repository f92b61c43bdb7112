using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace SelveDex.Tests
{
    /// <summary>
    /// Starts the built updater under the display against a static file server on 127.0.0.1.
    /// </summary>
    public class UpdaterTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own uniquely named
        /// root folder.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "qeupdater-" + Guid.NewGuid().ToString("N"));
        private readonly string _app, _server;
        private readonly int _port;
        private Process _http, _windowManager;

        public UpdaterTests()
        {
            _app = Directory.CreateDirectory(Path.Combine(_root, "app")).FullName;
            _server = Directory.CreateDirectory(Path.Combine(_root, "server")).FullName;
            // Binding to port 0 makes the OS choose a free loopback port. The listener is stopped
            // at once so the Python server can bind that port later.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            _port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            // The updater runs with _app as its working directory, so both executables must be
            // copied next to the manifest it reads.
            foreach (var exe in new[] { "QEUpdater.exe", "SelveDexDesktop.exe" })
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, exe), Path.Combine(_app, exe));
            File.WriteAllText(Path.Combine(_app, "ApplicationManifest.xml"), Manifest("1.0.0.10", ""));
            File.WriteAllText(Path.Combine(_app, "ReadMe.txt"), "old");
            File.SetLastWriteTime(Path.Combine(_app, "ReadMe.txt"), new DateTime(2020, 1, 1));
            Directory.CreateDirectory(Path.Combine(_server, "version 1.0.0.11"));
            File.WriteAllText(Path.Combine(_server, "version 1.0.0.11", "ReadMe.txt"), "new");
        }

        private string Manifest(string version, string rest)
        {
            return "<?xml version=\"1.0\"?>\n<SelveDexDesktop>\n  <contain name=\"version\" info=\"" + version + "\" />\n" +
                   "  <contain name=\"url\" info=\"http://127.0.0.1:" + _port + "/\" />\n" + rest + "</SelveDexDesktop>\n";
        }

        private static string FileEntry(string name, string destination)
        {
            // size="3" matches the three-byte contents "new" and "ttf" that the tests write.
            return "  <contain name=\"file\" info=\"" + name + "\" modifiedDate=\"14-2026-12-1-0-0\" size=\"3\" destination=\"" + destination + "\" Executable=\"false\" />\n";
        }

        /// <summary>
        /// Serves the server folder; without a content length the way a chunked reply comes.
        /// </summary>
        private void ServeVersion(string version, string files = null, bool contentLength = true)
        {
            // When files is null, the manifest lists a single ReadMe.txt entry for App. Passing
            // files replaces that default list entirely.
            File.WriteAllText(Path.Combine(_server, "ServerApplicationManifest.xml"), Manifest(version,
                "  <contain name=\"db\" allow=\"false\" />\n" + (files ?? FileEntry("ReadMe.txt", "App"))));
            string script = Path.Combine(_root, "serve.py");
            // The handler drops the Content-Length header unless the second argument is 'length'.
            // It serves the current directory, which is _server.
            File.WriteAllText(script, "import http.server, sys\n" +
                "class H(http.server.SimpleHTTPRequestHandler):\n" +
                "    def send_header(self, k, v):\n" +
                "        if k != 'Content-Length' or sys.argv[2] == 'length': super().send_header(k, v)\n" +
                "http.server.test(H, port=int(sys.argv[1]), bind='127.0.0.1')\n");
            _http = Process.Start(new ProcessStartInfo("python3", "\"" + script + "\" " + _port + (contentLength ? " length" : " none")) { UseShellExecute = false, WorkingDirectory = _server });
            // The loop polls for up to about 10 seconds (100 tries at 100 ms) until the port
            // accepts a connection. If it never does, it returns without failing.
            for (int i = 0; i < 100; i++)
            {
                try { using (new TcpClient("127.0.0.1", _port)) return; }
                catch (SocketException) { Thread.Sleep(100); }
            }
        }

        /// <summary>
        /// Runs the updater to its end; with answerMessages, Return answers each message box.
        /// </summary>
        private void RunUpdater(bool answerMessages = false)
        {
            // The window manager starts first, with a one-second pause, so the updater's windows
            // have something to run under.
            _windowManager = Process.Start(new ProcessStartInfo("openbox") { UseShellExecute = false, RedirectStandardError = true });
            Thread.Sleep(1000);
            var start = new ProcessStartInfo("mono", "QEUpdater.exe") { UseShellExecute = false, WorkingDirectory = _app };
            // HOME and XDG_CONFIG_HOME point into _root, so backups under config and fonts under
            // .fonts stay inside the temporary folder.
            start.EnvironmentVariables["HOME"] = _root;
            start.EnvironmentVariables["XDG_CONFIG_HOME"] = Path.Combine(_root, "config");
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (var updater = Process.Start(start))
            {
                // Only when answerMessages is set, this sends Return once a second for up to 60
                // seconds while the updater is still running.
                for (int i = 0; answerMessages && i < 60 && !updater.WaitForExit(1000); i++)
                    using (var key = Process.Start(new ProcessStartInfo("xdotool", "key Return") { UseShellExecute = false }))
                        key.WaitForExit();
                // The updater then gets up to 90 more seconds before it is killed and the test
                // fails.
                if (!updater.WaitForExit(90000))
                {
                    updater.Kill();
                    Assert.Fail("the updater did not finish in time");
                }
            }
            // This waits up to about 10 seconds for the marker file, then lets the assertions
            // decide.
            for (int i = 0; i < 100 && !File.Exists(Path.Combine(_app, "SelveDexDesktop.ran")); i++)
                Thread.Sleep(100);
        }

        [Fact]
        public void NewerVersionIsDownloadedPutInPlaceAndDesktopStarted()
        {
            ServeVersion("1.0.0.11");
            RunUpdater();
            Assert.Equal("new", File.ReadAllText(Path.Combine(_app, "ReadMe.txt")));
            // The replaced file is kept under the config folder, in a folder named for the new
            // version, with an old_ prefix.
            Assert.True(File.Exists(Path.Combine(_root, "config", "SelveDex", "version 1.0.0.11", "old_ReadMe.txt")));
            Assert.Contains("info=\"1.0.0.11\"", File.ReadAllText(Path.Combine(_app, "ApplicationManifest.xml")));
            Assert.True(File.Exists(Path.Combine(_app, "SelveDexDesktop.ran")));
        }

        [Fact]
        public void NothingNewerStartsDesktopStraightAway()
        {
            // The served version equals the installed one, so no file should be replaced.
            ServeVersion("1.0.0.10");
            RunUpdater();
            Assert.Equal("old", File.ReadAllText(Path.Combine(_app, "ReadMe.txt")));
            Assert.Contains("info=\"1.0.0.10\"", File.ReadAllText(Path.Combine(_app, "ApplicationManifest.xml")));
            Assert.True(File.Exists(Path.Combine(_app, "SelveDexDesktop.ran")));
        }

        [Fact]
        public void FontIsPutInTheFontsFolder()
        {
            Directory.CreateDirectory(Path.Combine(_server, "version 1.0.0.11", "OS_Fonts"));
            File.WriteAllText(Path.Combine(_server, "version 1.0.0.11", "OS_Fonts", "Quran.ttf"), "ttf");
            // The .fonts folder is created beforehand. An entry whose destination is OS_Fonts must
            // end up there and not in the app folder.
            Directory.CreateDirectory(Path.Combine(_root, ".fonts"));
            ServeVersion("1.0.0.11", FileEntry("Quran.ttf", "OS_Fonts"));
            RunUpdater();
            Assert.Equal("ttf", File.ReadAllText(Path.Combine(_root, ".fonts", "Quran.ttf")));
            Assert.False(File.Exists(Path.Combine(_app, "Quran.ttf")));
            Assert.True(File.Exists(Path.Combine(_app, "SelveDexDesktop.ran")));
        }

        [Fact]
        public void FileSentWithoutContentLengthIsDownloaded()
        {
            ServeVersion("1.0.0.11", null, false);
            RunUpdater();
            Assert.Equal("new", File.ReadAllText(Path.Combine(_app, "ReadMe.txt")));
            Assert.True(File.Exists(Path.Combine(_app, "SelveDexDesktop.ran")));
        }

        [Fact]
        public void FailedDownloadPutsNothingInPlace()
        {
            // Missing.txt does not exist on the server, so its download fails. Even though
            // ReadMe.txt is available, neither it nor the manifest may change.
            ServeVersion("1.0.0.11", FileEntry("ReadMe.txt", "App") + FileEntry("Missing.txt", "App"));
            RunUpdater(true);
            Assert.Equal("old", File.ReadAllText(Path.Combine(_app, "ReadMe.txt")));
            Assert.Contains("info=\"1.0.0.10\"", File.ReadAllText(Path.Combine(_app, "ApplicationManifest.xml")));
        }

        [Fact]
        public void UnreachableServerStartsDesktopStraightAway()
        {
            // ServeVersion is not called, so nothing listens on _port.
            RunUpdater();
            Assert.Equal("old", File.ReadAllText(Path.Combine(_app, "ReadMe.txt")));
            Assert.True(File.Exists(Path.Combine(_app, "SelveDexDesktop.ran")));
        }

        public void Dispose()
        {
            // Only the processes from the last ServeVersion and RunUpdater calls are tracked.
            // Processes that were never started stay null.
            foreach (var p in new[] { _http, _windowManager })
                if (p != null && !p.HasExited) p.Kill();
            // IOException during cleanup is ignored, so a file still in use does not fail the
            // test.
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }
    }
}

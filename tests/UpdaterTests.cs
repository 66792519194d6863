/*
 * Runs the built ElvoVoUpdater.exe under mono as a separate process in a fresh temporary folder
 * and judges it by its log file and the files it leaves behind. SetUp creates that folder and a
 * sibling offer folder holding new_file.txt, then starts the update-server stub serving the offer
 * on port 18732; TearDown kills the server and deletes both folders. RunUpdater writes the
 * recommendation file the server hands out, copies the updater in with its config pointed at the
 * server, and polls the log until a final line appears or the updater exits.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using NUnit.Framework;

namespace ElvoVo.Tests
{
    // ElvoVoUpdater.exe as a process in a temporary folder, against stubs/update-server.
    [TestFixture]
    public class UpdaterTests
    {
        /// <summary>
        /// The same port is passed to the stub and written into the config and the file URL.
        /// </summary>
        const int PORT = 18732;
        static readonly string bin = Path.Combine(ElvoVoFixture.top, "bin");
        string folder, offer;
        Process updateServer;

        [SetUp]
        public void ServeAnOffer()
        {
            // A Guid keeps each test's folder apart from any earlier run.
            folder = Path.Combine(Path.GetTempPath(), "elvovo-updater-" + Guid.NewGuid().ToString("N"));
            offer = folder + "-offer";
            Directory.CreateDirectory(folder);
            Directory.CreateDirectory(offer);
            File.WriteAllText(Path.Combine(offer, "new_file.txt"), "new");
            // The stub gets the offer folder and port as its two arguments.
            updateServer = ElvoVoFixture.StartStub("update-server", offer + " " + PORT, PORT);
        }

        [TearDown]
        public void StopServing()
        {
            updateServer.Kill();
            updateServer.WaitForExit();
            Directory.Delete(folder, true);
            Directory.Delete(offer, true);
        }

        // Runs the updater on the folder until its log is final; returns the log.
        string RunUpdater(string offeredVersion, bool withElvoVo)
        {
            // The recommendation file has three lines: the offered version, 1, and the URL of
            // new_file.txt on the stub.
            File.WriteAllText(Path.Combine(offer, "recommendations.txt"), offeredVersion + "\n1\nhttp://127.0.0.1:" + PORT + "/new_file.txt\n");
            foreach (string file in new[] { "ElvoVoUpdater.exe", "libuser32.so" })
                File.Copy(Path.Combine(bin, file), Path.Combine(folder, file), true);
            // Every value element in the shipped config is replaced by the URL of the
            // recommendation file on the stub.
            File.WriteAllText(Path.Combine(folder, "ElvoVoUpdater.exe.config"), Regex.Replace(File.ReadAllText(Path.Combine(bin, "ElvoVoUpdater.exe.config")),
                "<value>.*</value>", "<value>http://127.0.0.1:" + PORT + "/recommendations.txt</value>"));
            // Leaving ElvoVo.exe out produces the missing-program case.
            if (withElvoVo) File.Copy(Path.Combine(bin, "ElvoVo.exe"), Path.Combine(folder, "ElvoVo.exe"), true);

            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.Combine(folder, "ElvoVoUpdater.exe") + "\"");
            start.UseShellExecute = false;
            // MONO_IOMAP=all lets mono resolve paths case-insensitively and with backslashes.
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            // The ElvoVo.exe that it starts again as "folder\ElvoVo.exe" finds no libuser32.so and ends at once.
            start.RedirectStandardError = start.RedirectStandardOutput = true;
            Process updater = Process.Start(start);
            // Reading both streams asynchronously keeps the pipes drained so the updater does not
            // block on a full buffer.
            updater.BeginErrorReadLine();
            updater.BeginOutputReadLine();

            string log = "", path = Path.Combine(folder, "updates_log.txt");
            // Polls for up to 600 rounds of 100 ms, sixty seconds; an IOException while the
            // updater writes the log is ignored, and any of three final markers ends the wait.
            for (int i = 0; i < 600 && !updater.HasExited; i++)
            {
                Thread.Sleep(100);
                try { log = File.ReadAllText(path); } catch (IOException) { }
                if (log.Contains("------") || log.Contains("doesn't exist") || log.Contains("already installed")) break;
            }
            // A still-running updater is killed before the log is read one last time.
            if (!updater.HasExited) updater.Kill();
            return File.ReadAllText(path);
        }

        [Test]
        public void NewerOfferIsInstalled()
        {
            // An offer of 301 is treated as newer than the installed program.
            string log = RunUpdater("301", true);

            StringAssert.StartsWith("Updating process.", log, "plain text");
            StringAssert.Contains("Updates were installed", log);
            Assert.AreEqual("new", File.ReadAllText(Path.Combine(folder, "new_file.txt")));
            // The temporary updates folder is gone after a successful install.
            Assert.IsFalse(Directory.Exists(Path.Combine(folder, "updates")));
        }

        [Test]
        public void FolderWithoutElvoVoIsAnError()
        {
            StringAssert.Contains("ElvoVo.exe doesn't exist in the updater folder", RunUpdater("301", false));
            // Nothing is downloaded when ElvoVo.exe is absent.
            Assert.IsFalse(File.Exists(Path.Combine(folder, "new_file.txt")));
        }

        [Test]
        public void OfferThatIsNotNewerOrUnreadableInstallsNothing()
        {
            // "3.1" cannot be read as a version, so the updater reports the file as unreadable
            // rather than as already installed.
            string log = RunUpdater("3.1", true);
            StringAssert.Contains("Can't read the recommendation file", log);
            StringAssert.DoesNotContain("already installed", log);
            // An offer of 300 counts as the installed version, so nothing is installed.
            StringAssert.Contains("The latest version of ElvoVo is already installed", RunUpdater("300", true));
            Assert.IsFalse(File.Exists(Path.Combine(folder, "new_file.txt")));
            Assert.IsFalse(Directory.Exists(Path.Combine(folder, "updates")));
        }
    }
}

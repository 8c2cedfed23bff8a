/*
 * Exercises the upload and replay features end to end by driving their forms through TestSupport,
 * with every form call run via TestSupport.OnUi. The upload tests write a small log into
 * TestSupport.LogFolder, point the uploadServer setting at a local FTP address, invoke the upload
 * click handler on a Data form, and check the message captured by DialogAnswerer. One of them runs
 * a real local Python FTP server; the other targets a port with nothing listening. The replay test
 * writes a log, presses play on a LogPlayer and compares TestSupport.SentFrames with the log's
 * frame lines.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Peak.Can.Basic;
using Xunit;

namespace TalraLix.Tests
{
    public class UploadAndReplayTests
    {


        /// <summary>
        /// Binding to port 0 lets the OS choose an unused loopback port, which is read back and
        /// then released so a test can hand it to a server or leave it unused.
        /// </summary>
        static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        [Fact]
        public void UploadSendsTheLogToTheServerAndMarksItUploaded()
        {
            // An 8-hex-character random suffix keeps each run's file names distinct, and the
            // cleanup pattern name + "*" relies on that prefix.
            string name = "upload-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            string log = Path.Combine(TestSupport.LogFolder, name + ".solmedex");
            Directory.CreateDirectory(TestSupport.LogFolder);
            File.WriteAllText(log, ";$FILEVERSION=1.3\n     1)             0 81  Rx    18FFE01A -  8    2F 00 00 00 FF FF 12 FF \n");
            string served = Path.Combine(TestSupport.Home, "ftp-" + name);
            Directory.CreateDirectory(served);
            int port = FreePort();
            // The -w flag grants write access and -d makes the served folder the FTP root, so an
            // uploaded file appears directly in it.
            Process server = Process.Start(new ProcessStartInfo("/usr/bin/python3",
                "-m pyftpdlib -i 127.0.0.1 -p " + port + " -w -d \"" + served + "\" -u \"<ftp-user>\" -P \"<ftp-password>\"")
                { UseShellExecute = false, RedirectStandardError = true });
            try
            {
                // A fixed delay gives the server time to start listening before the upload is
                // attempted.
                Thread.Sleep(1500);
                Properties.Settings.Default["uploadServer"] = "ftp://127.0.0.1:" + port;
                using (TestSupport.DialogAnswerer answers = new TestSupport.DialogAnswerer())
                {
                    Data data = TestSupport.OpenData(name);
                    TestSupport.OnUi(() => TestSupport.Click(data, "buttonUpload_Click"));
                    Assert.Contains("The selected file was uploaded to the SOLMEDEX server.", answers.Messages);
                    TestSupport.OnUi(() => data.Close());
                }
                // Single requires exactly one local file renamed with the " - uploaded_" pattern,
                // and its content must match the copy received by the server.
                Assert.Equal(File.ReadAllText(Path.Combine(served, name + ".solmedex")), File.ReadAllText(Directory.GetFiles(TestSupport.LogFolder, name + " - uploaded_*.solmedex").Single()));
            }
            finally
            {
                // This runs whether or not the assertions pass, stopping the server and removing
                // every file whose name starts with the test's prefix.
                server.Kill();
                foreach (string file in Directory.GetFiles(TestSupport.LogFolder, name + "*"))
                    File.Delete(file);
            }
        }

        [Fact]
        public void UploadWithTheServerDownSaysItFailed()
        {
            string name = "upload-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            string log = Path.Combine(TestSupport.LogFolder, name + ".solmedex");
            File.WriteAllText(log, ";$FILEVERSION=1.3\n");
            // Nothing listens on this fresh free port, so the connection attempt fails.
            Properties.Settings.Default["uploadServer"] = "ftp://127.0.0.1:" + FreePort();
            using (TestSupport.DialogAnswerer answers = new TestSupport.DialogAnswerer())
            {
                Data data = TestSupport.OpenData(name);
                TestSupport.OnUi(() => TestSupport.Click(data, "buttonUpload_Click"));
                Assert.Contains("Unable to upload data file(s). Please check your Internet connection.", answers.Messages);
                TestSupport.OnUi(() => data.Close());
            }
            // After a failed upload, the log must remain under its original name.
            Assert.True(File.Exists(log));
            File.Delete(log);
        }

        [Fact]
        public void ReplaySendsTheLogsFramesInOrder()
        {
            string log = Path.Combine(TestSupport.Home, "replay.solmedex");
            File.WriteAllLines(log, new[]
            {
                ";$FILEVERSION=1.3",
                "     1)             0 81  Rx    18FFE01A -  8    2F 00 00 00 FF FF 12 FF ",
                ";    1)             0 1  CM    a comment",
                "     2)           150 81  Rx    18FEF71A -  8    00 00 38 02 40 02 30 02 ",
                "     3)           300 81  DL    18FFCC1A -  8    01 02 03 04 05 06 07 08 ",
            });
            TestSupport.Bus();
            Main.userInfo = new UserInfo { mAdapterType = CAN_ADAPTER.CAN_ADAPTER_PEAK_USB };
            LogPlayer player = TestSupport.OnUi(() => new LogPlayer());
            TestSupport.OnUi(() => player.Show());
            TestSupport.OnUi(() =>
            {
                TestSupport.Field<TextBox>(player, "textBoxFile").Text = log;
                TestSupport.Click(player, "buttonPlay_Click");
            });
            // Three frames are expected: the line starting with ";" is a comment and is not
            // counted, while both the Rx and DL lines are sent.
            Assert.True(TestSupport.WaitFor(() => TestSupport.Field<Label>(player, "labelStatus").Text == "3 of 3 frames sent."));
            // Each entry is the frame ID followed by its data bytes, in log order, without the
            // timestamp or direction.
            Assert.Equal(new[] {
                "18FFE01A 2F 00 00 00 FF FF 12 FF",
                "18FEF71A 00 00 38 02 40 02 30 02",
                "18FFCC1A 01 02 03 04 05 06 07 08" }, TestSupport.SentFrames());
            TestSupport.OnUi(() => player.Close());
        }
    }
}

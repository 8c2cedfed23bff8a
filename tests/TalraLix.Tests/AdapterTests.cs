/*
 * Drives AdapterMini and Adapter over the simulated PEAK and RP1210 buses, checking the frames
 * they read and the frames they send. xUnit builds a new instance for every test, so the
 * constructor gives each test the same two frames from source 1A: an FFE0 frame, then an FEF7
 * frame. It also empties the sent-frames file that the send checks compare against. The RP1210
 * tests first write INI files naming a STANDIN implementation, and Dispose removes them after
 * every test so that a later test does not find it listed.
 */
using System;
using System.IO;
using System.Linq;
using Peak.Can.Basic;
using Xunit;

namespace TalraLix.Tests
{
    /// <summary>
    /// The adapters over the simulated bus: AdapterMini as the recorder and the scan use it, and
    /// Adapter as the dashboards use it.
    /// </summary>
    public class AdapterTests : IDisposable
    {
        // With MONO_IOMAP=all the Windows folder's INI files are read from the root folder.
        const string RP1210Ini = "/RP121032.ini";
        const string VendorIni = "/STANDIN.ini";

        public AdapterTests()
        {
            TestSupport.Bus(
                "18FFE01A 2F 00 00 00 FF FF 12 FF",
                "18FEF71A 00 00 30 02 40 02 FF FF");
        }

        /// <summary>
        /// File.Delete does not throw for a missing file, so this also runs after the PEAK tests,
        /// which write no INI files.
        /// </summary>
        public void Dispose()
        {
            File.Delete(RP1210Ini);
            File.Delete(VendorIni);
        }

        static void WriteRP1210Ini()
        {
            File.WriteAllText(RP1210Ini, "[RP1210Support]\nAPIImplementations=STANDIN\n");
            File.WriteAllText(VendorIni, "[VendorInformation]\nName=Stand-in Adapters\nVersion=2.1\n");
        }

        /// <summary>
        /// A read that finds no frame gives number 0, as the last read of the third test shows.
        /// After 100 such reads the test fails with an exception instead of hanging.
        /// </summary>
        static J1939Message ReadOne(Func<J1939Message> read)
        {
            for (int i = 0; i < 100; i++)
            {
                J1939Message msg = read();
                if (msg.number != 0)
                    return msg;
            }
            throw new Exception("no frame read");
        }

        [Fact]
        public void AdapterMiniReadsFramesAndSendsTheDataLogRequestOverPeak()
        {
            AdapterMini adapter = new AdapterMini { mAdapterType = CAN_ADAPTER.CAN_ADAPTER_PEAK_USB };
            Assert.Equal(0, adapter.findFirstWorkingAdapter());
            Assert.True(adapter.connectSession());
            Assert.Contains("stand-in", adapter.mVersion);

            // The 29-bit ID 18FFE01A splits into PGN FFE0, its middle two bytes, and source 1A,
            // its low byte. number counts the frames this adapter has read, starting at 1.
            J1939Message first = ReadOne(adapter.readMessage);
            Assert.Equal(1u, first.number);
            Assert.Equal(0x18FFE01Au, first.ID);
            Assert.Equal(0xFFE0u, first.PGN);
            Assert.Equal(0x1A, first.Src);
            Assert.Equal(new byte[] { 0x2F, 0, 0, 0, 0xFF, 0xFF, 0x12, 0xFF }, first.DATA.Take(first.dataLength));

            // The request goes out from source FA with PGN FFC9. Its first byte is the address
            // given second (1A), its second byte is the device ID given first (2F), and the rest
            // are 00 00 00 FF FF FF.
            Assert.True(adapter.sendDeviceDataLogRequest(0x2F, 0x1A));
            Assert.Equal(new[] { "18FFC9FA 1A 2F 00 00 00 FF FF FF" }, TestSupport.SentFrames());
            Assert.True(adapter.disconnectSession());
        }

        [Fact]
        public void AdapterMiniFindsAndUsesTheRP1210Implementation()
        {
            WriteRP1210Ini();
            AdapterMini adapter = new AdapterMini { mAdapterType = CAN_ADAPTER.CAN_ADAPTER_RP1210 };
            Assert.Equal(0, adapter.findFirstWorkingAdapter());
            Assert.Equal("Stand-in Adapters version 2.1", adapter.mVendor);
            Assert.True(adapter.connectSession());

            // The FFE0 frame is read and dropped, so the FEF7 frame is the second one read.
            J1939Message second = ReadOne(adapter.readMessage);
            second = ReadOne(adapter.readMessage);
            Assert.Equal(2u, second.number);
            Assert.Equal(0x18FEF71Au, second.ID);
            Assert.Equal(new byte[] { 0, 0, 0x30, 0x02, 0x40, 0x02, 0xFF, 0xFF }, second.DATA);

            // The same request to address 2B differs only in its first byte.
            Assert.True(adapter.sendDeviceDataLogRequest(0x2F, 0x2B));
            Assert.Equal(new[] { "18FFC9FA 2B 2F 00 00 00 FF FF FF" }, TestSupport.SentFrames());
            adapter.disconnectSession();
        }

        [Fact]
        public void AdapterFeedsTheSessionAndSendsRequestsAndSetPoints()
        {
            Session session = new Session();
            // The leader data-log request below carries this leader ID, 2F, in its second byte.
            session.userInfo.mRegLeaderID = 0x2F;
            // The adapter type is static on Adapter, so it holds for every Adapter instance and
            // stays set for the tests that run after this one.
            Adapter.mAdapterType = CAN_ADAPTER.CAN_ADAPTER_PEAK_USB;
            Adapter adapter = new Adapter { mSession = session };
            string status;
            Assert.True(adapter.connectSession(out status));

            // Each frame read is kept in mMsg, and its PGN, its source and its data are copied
            // into the session. The data is copied as upper-case hex bytes joined by spaces.
            ReadOne(adapter.readMessage);
            J1939Message msg = ReadOne(adapter.readMessage);
            Assert.Equal(2u, msg.number);
            Assert.Same(msg, adapter.mMsg);
            Assert.Equal(0xFEF7u, session.lastMSGPGN);
            Assert.Equal(0x1A, session.lastMSGSourceAddress);
            Assert.Equal("00 00 30 02 40 02 FF FF", session.lastMSGhex);
            // With both frames read, the next read gives number 0.
            Assert.Equal(0u, adapter.readMessage().number);

            TPCANMsg request;
            // The last argument, 26, becomes the source in the ID (18FFC926), and the address 1A
            // becomes the first data byte.
            Assert.True(adapter.sendLeaderDataLogRequest(out request, 0x1A, 0x26));
            Assert.Equal(0x18FFC926u, request.ID);

            VirtualDataLog log = new VirtualDataLog();
            // 28.4 V in 0.05 V steps is 568, or 0x0238. It goes out low byte first as 38 02 in an
            // 18FFD21A frame whose first byte is 1A, and the send is also recorded in the
            // VirtualDataLog.
            Assert.True(adapter.sendSetPointRequest(28.4m, 0x1A, 0x1A, 0x51, 7, 900, log));
            Assert.True(adapter.TXSetpointSent);
            Assert.Equal(new[] { "18FFC926 1A 2F 00 00 00 FF FF FF", "18FFD21A 1A 38 02 FF FF FF FF FF" }, TestSupport.SentFrames());

            // The saved log holds the set-point frame as a Tx line carrying its ID and data.
            string file = Path.Combine(TestSupport.Home, "setpoint.solmedex");
            log.SaveToFile(file);
            Assert.Contains(File.ReadAllLines(file), l => l.Contains(" Tx ") && l.Contains("18FFD21A") && l.Contains("1A 38 02 FF"));
            adapter.disconnectSession();
        }

        [Fact]
        public void AdapterConnectsOverRP1210AndListsTheImplementations()
        {
            WriteRP1210Ini();
            Adapter.listAdapters();
            RP1210AdapterInfo info = Adapter.mRP1210AdapterInfoList.Single();
            Assert.Equal("STANDIN", info.mDLLname);
            Assert.Equal("Stand-in Adapters", info.mVendor);
            Assert.Single(Adapter.mPeakAdapterInfoList);

            Adapter.mAdapterType = CAN_ADAPTER.CAN_ADAPTER_RP1210;
            Adapter adapter = new Adapter { mSession = new Session() };
            string status;
            Assert.True(adapter.connectSession(out status));
            Assert.Equal(0x18FFE01Au, ReadOne(adapter.readMessage).ID);
            // sendCANmsg puts the message on the bus as built, with its ID and all eight bytes.
            TPCANMsg reset = new TPCANMsg { ID = 0x18FFC8FA, LEN = 8, DATA = new byte[] { 0x2B, 1, 2, 3, 4, 0xFF, 0xFF, 0xFF } };
            Assert.True(adapter.sendCANmsg(reset));
            Assert.Equal(new[] { "18FFC8FA 2B 01 02 03 04 FF FF FF" }, TestSupport.SentFrames());
            adapter.disconnectSession();
        }
    }
}

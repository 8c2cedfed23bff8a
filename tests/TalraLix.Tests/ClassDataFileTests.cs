/*
 * Writes a small log in the program's text format and checks what ClassDataFile reads from it: the
 * device at 1A from its FFE0 frame, the session name from the header, and the counts of each kind
 * of line.
 */
using System.IO;
using Xunit;

namespace TalraLix.Tests
{
    public class ClassDataFileTests
    {
        [Fact]
        public void ReadsDeviceAndCountsFromTheLog()
        {
            string file = Path.Combine(TestSupport.Home, "summary.solmedex");
            File.WriteAllLines(file, new[]
            {
                ";$FILEVERSION=1.3",
                ";",
                ";0.3.1.40",
                "; Session: bench",
                "     1)             0 81  Rx    18FFE01A -  8    2F 00 00 00 FF FF 12 FF ",
                "     2)            10 81  Rx    18FEF71A -  8    00 00 30 02 40 02 FF FF ",
                "     3)            20 81  DL    18FFCC1A -  8    01 02 03 04 05 06 07 08 ",
                ";    4)            30 1  CM: hello 0",
            });

            ClassDataFile log = new ClassDataFile(file);

            // The FFE0 frame from 1A gives device ID 2F, which is taken as an N3280, and its byte
            // 0x12 gives software version 1.2.
            Assert.Equal(0x2Fu, log.Device1A_ID);
            Assert.Equal("N3280", log.Device1A_NameIdentified);
            Assert.Equal("1.2", log.Device1A_SoftwareVersion);
            Assert.Equal("bench", log.SessionName);
            // The line starting with ; is counted as neither Rx nor DL, while the Rx and DL lines
            // are counted separately.
            Assert.Equal(2, log.MessageCount_Rx);
            Assert.Equal(1, log.MessageCount_DL);
        }
    }
}

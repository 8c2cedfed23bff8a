using System.Data;
using System.IO;
using System.Linq;
using Xunit;

namespace TalraLix.Tests
{
    /// <summary>
    /// The session decoders that the Data screen's exports run, on small logs.
    /// </summary>
    public class DecoderTests
    {
        static string Log(string name, params string[] lines)
        {
            string file = Path.Combine(TestSupport.Home, name + ".solmedex");
            File.WriteAllLines(file, lines);
            return file;
        }

        [Fact]
        public void AShortOrCutLineIsSkippedAndTheLinesAfterItAreRead()
        {
            // A forced N3250 log holds its PGNs in decimal; a request frame has three bytes.
            string n3250 = Log("n3250", "; Force Device N3250", "1 0 Rx 59904 26 3 00 EE 00", "2 1000 Rx 65271 26 8 00 00 38 02 40 02 30 02");
            Assert.Contains(ClassN3250.TranslateSessionSource(26, n3250).Rows.Cast<DataRow>(), r => r["msgCount"].Equals(2u));

            string c1 = Log("c1", "     1)             0 81  Rx    18FEF71A -  8    00 00 ", "     2)          1000 81  Rx    18FEF71A -  8    00 00 38 02 40 02 30 02 ");
            ClassRegulatorC1 regulator = new ClassRegulatorC1 { SourceID = 26 };
            Assert.Contains(regulator.TranslateSessionSource(c1).Rows.Cast<DataRow>(), r => r["Message_Number"].Equals(2u));
        }

        [Fact]
        public void AC2002KeepsADeviceIdAbove255()
        {
            string c2002 = Log("c2002-id", "     1)             0 81  Rx    18FFE01E -  8    36 01 00 00 FF FF 12 FF ");
            Assert.Equal(0x136u, ClassC2002.TranslateSessionSource(c2002).Rows[0]["Device_ID"]);
        }

        [Fact]
        public void AnImportedEqualizerLogIsDecodedByItsHexPgns()
        {
            // Bytes 6:5 of an FFD9 frame that starts with 05 hold the battery temperature: 762A is
            // 25 C.
            string log = Log("equalizer", "1 0 Rx FFE0 1E 8 36 00 00 00 FF FF 12 FF", "2 60000 Rx FFD9 1E 8 05 00 00 00 00 2A 76 00");
            ClassDataFile file = new ClassDataFile(log);
            using (TestSupport.DialogAnswerer answers = new TestSupport.DialogAnswerer())
            {
                ExportEqualizer.extractSessionData(ref file);
                Assert.Empty(answers.Messages);
            }
            Assert.Contains(file.LogDataTable.Rows.Cast<DataRow>(), r => r["Battery_Temperature_C"].Equals((short)25));
        }
    }
}

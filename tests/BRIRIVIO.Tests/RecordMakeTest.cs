/*
 * Checks RecordMake.ST_W, which turns a file into record lines. A 4500-byte file should give three
 * lines, one per 2000-byte block, with or without a checksum; bad input or output should give
 * result codes 1 to 3 and leave no handle open.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace BRIRIVIO.Tests
{
    /// <summary>
    /// RecordMake: the record lines of a table record and its results.
    /// </summary>
    public class RecordMakeTest
    {
        [Fact]
        public void RecordLinesCarryTheFileIn2000ByteBlocksWithAChecksum()
        {
            string dir = Ui.NewFolder();
            // Bytes 0 to 255 repeating, so the blocks differ; 4500 bytes split into 2000, 2000 and
            // 500.
            byte[] data = Enumerable.Range(0, 4500).Select(i => (byte)i).ToArray();
            File.WriteAllBytes(Path.Combine(dir, "PAT.STP"), data);
            string rec = Path.Combine(dir, "PAT.REC");
            string bare = Path.Combine(dir, "BARE.REC");

            // The second constructor argument adds the checksum; the bare file has the same lines
            // without their last two characters.
            Assert.Equal(0, new RecordMake("W", true).ST_W(dir, "PAT.STP", "0012", rec));
            Assert.Equal(0, new RecordMake("W", false).ST_W(dir, "PAT.STP", "0012", bare));

            string[] lines = File.ReadAllLines(rec);
            string[] sizes = { "07D0", "07D0", "01F4" };
            Assert.Equal(3, lines.Length);
            for (int k = 0; k < 3; k++)
            {
                string line = lines[k];
                // 0012 and W come from the arguments; 00001194 is the file size 4500 in hex, 0003
                // the block count, then the block number from 0001 and its size, where 07D0 is
                // 2000 and 01F4 is 500.
                string head = "<0012W" + "0000" + "504154".PadRight(32, '0') + "000000" + "00001194" + "01" + "0003" + (k + 1).ToString("X4") + sizes[k];
                byte[] block = new byte[2000];
                // The last block is padded with zero bytes to 2000, so every line carries 4000 hex
                // digits of data, whatever its size field says.
                Array.Copy(data, 2000 * k, block, 0, Math.Min(2000, 4500 - 2000 * k));
                byte sum = 0;
                // The checksum adds the characters after the leading < and before the two checksum
                // digits, wrapping at 256; the line ends with the bitwise complement of that byte
                // in hex.
                foreach (char c in line.Substring(1, line.Length - 3)) sum += (byte)c;
                Assert.Equal(head + BitConverter.ToString(block).Replace("-", "") + "0000" + ((byte)~sum).ToString("X2"), line);
                Assert.Equal(line.Substring(0, line.Length - 2), File.ReadAllLines(bare)[k]);
            }
        }

        [Fact]
        public void MissingEmptyOrUnwritableFilesGiveResultsOneToThree()
        {
            string dir = Ui.NewFolder();
            File.WriteAllBytes(Path.Combine(dir, "EMPTY.STP"), new byte[0]);
            File.WriteAllBytes(Path.Combine(dir, "PAT.STP"), new byte[10]);
            RecordMake make = new RecordMake("W", true);

            // 1 for a missing file, 2 for an empty one, 3 when the record file's folder does not
            // exist.
            Assert.Equal(1, make.ST_W(dir, "NONE.STP", "0000", Path.Combine(dir, "NONE.REC")));
            Assert.Equal(2, make.ST_W(dir, "EMPTY.STP", "0000", Path.Combine(dir, "EMPTY.REC")));
            Assert.Equal(3, make.ST_W(dir, "PAT.STP", "0000", Path.Combine(dir, "NOFOLDER", "PAT.REC")));
            File.WriteAllBytes(Path.Combine(dir, "NODOT"), new byte[10]);
            // A file name with no dot also gives 3.
            Assert.Equal(3, make.ST_W(dir, "NODOT", "0000", Path.Combine(dir, "NODOT.REC")));
            // A failed record leaves neither file open.
            File.Open(Path.Combine(dir, "PAT.STP"), FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
            // FileMode.Open throws on a missing file, so this also needs the failed call to have
            // left NODOT.REC in place.
            File.Open(Path.Combine(dir, "NODOT.REC"), FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
        }
    }
}

using System.Text;
using Xunit;

namespace Game.Tests
{
    // The downloader compares a downloaded file with its master checksum through ChecksumHelper.
    public class ChecksumHelperTests
    {
        [Fact]
        public void ChecksumIsLowercaseMd5HexWithTwoDigitsPerByte()
        {
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", ChecksumHelper.Checksum(Encoding.ASCII.GetBytes("abc")));
            // MD5("") starts with byte 0xd4 and holds 0x00 and 0x04 bytes: each is padded to two digits.
            Assert.Equal("d41d8cd98f00b204e9800998ecf8427e", ChecksumHelper.Checksum(new byte[0]));
        }
    }
}

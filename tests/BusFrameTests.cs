/*
 * Checks that a frame built by ASLCmdMsg gets its checksum and line end, and that
 * ValidatedASLCMDLine strips a matching checksum but refuses a wrong one.
 */
using Main;
using Xunit;

namespace Tests
{
    public class BusFrameTests
    {
        [Fact]
        public void FrameGetsItsChecksum()
        {
            Assert.Equal("#VER,1*B6\r\n", new ASLCmdMsg("#VER,1", false, 0, 0).ToString());
        }

        [Fact]
        public void LineWithWrongChecksumIsRefused()
        {
            Assert.Equal("#VER,1", ASLCmdMsg.ValidatedASLCMDLine("#VER,1*B6"));
            Assert.Null(ASLCmdMsg.ValidatedASLCMDLine("#VER,1*B7"));
        }
    }
}

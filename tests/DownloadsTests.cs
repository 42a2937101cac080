using Main;
using Xunit;

namespace Tests
{
    /// <summary>Unit detection rules: the menu title and media line, and the VER and DIR replies.</summary>
    [Collection("App")]
    public class DetectionRuleTests
    {
        public DetectionRuleTests(App app) { }

        [Theory]
        [InlineData("ElsaLix V3.00 Serial number ZENDADOR/16/1001", 16, 1001, "3.0", "Playback Menu")]
        [InlineData("ElsaLixPro V4.10 dev Serial number ZENDADOR/23/7", 23, 7, "4.10", "Playback Menu")]
        [InlineData("ElsaLix Production Programmer V1.03 Base / S/N 57", 17, 57, "1.3", "Menu")]
        [InlineData("ElsaLix V3.00 Serial number 1001 of no product known", 0, 0, null, null)]
        [InlineData("Elsa V3.00 Serial number ZENDADOR/16/1001 of another maker", 0, 0, null, null)]
        public void MenuTitleGivesTheUnit(string title, int pid, int sn, string version, string mode)
        {
            var info = new ASLProductInfo();
            Assert.Equal(version != null, info.SetFromTitle(title));
            Assert.Equal(pid, info.GetProductID());
            Assert.Equal(sn, info.GetASLConfig().GetSerialNumber());
            if (version != null)
            {
                Assert.Equal(version, info.GetASLVersion().ToString());
                Assert.Equal(mode, info.GetElsaLixRunMode().GetAsText());
            }
        }

        [Theory]
        [InlineData("(1,234,567 bytes recorded in 3 sessions, 12% of 2G)", 1234567, 0, 3, 12, 2L << 30, false)]
        [InlineData("(Ch1=1000 Ch2=2000 bytes recorded in 2 sessions, 5% of 512M)", 1000, 2000, 2, 5, 512L << 20, false)]
        [InlineData("(4096 bytes recorded in 1 session, 64M RING of 1G)", 4096, 0, 1, -1, 1L << 30, true)]
        public void MediaLineGivesTheMedia(string line, long ch1, long ch2, int sessions, int used, long capacity, bool ring)
        {
            var menu = new ASLMenu(null);
            menu.AddLine("ElsaLix V3.00 Serial number ZENDADOR/16/1001");
            menu.AddLine(line);
            Assert.True(menu.AddLine("?"));
            var main = new ASLMenu_MAIN(null, menu);
            Assert.True(main.IsValid());
            Assert.Equal(ch1, main.GetMediaCh1());
            Assert.Equal(ch2, main.GetMediaCh2());
            Assert.Equal(sessions, main.GetMediaSessions());
            Assert.Equal(used, main.GetMediaUsedPercent());
            Assert.Equal(capacity, main.GetMediaCapacity());
            Assert.Equal(ring, main.IsRingBuffer());
        }

        [Fact]
        public void MainMenuWithoutMediaLineIsNotTaken()
        {
            var menu = new ASLMenu(null);
            menu.AddLine("ElsaLix V3.00 Serial number ZENDADOR/16/1001");
            Assert.True(menu.AddLine("?"));
            Assert.False(new ASLMenu_MAIN(null, menu).IsValid());
        }

        [Theory]
        [InlineData("#VER,3,ElsaLixPro,V4.10,2024/01/01,1234,MDX,77", 3, 23, 1234, "4.10", 0x23, false, false)]
        [InlineData("#VER,1,ElsaLixPro2,V5.02,2024/01/01,88,M],9,MULTIUNIT", 1, 27, 88, "5.2", 0x09, true, false)]
        [InlineData("#VER,2,AL_BootloaderXM,V3.16,2024/01/01,106", 2, 23, 106, null, 0, false, true)]
        public void VerReplyGivesTheUnit(string reply, int bus, int pid, int sn, string version, int features, bool multi, bool boot)
        {
            var info = new UnitInfo();
            Assert.True(info.SetFromASLCMD(new ASLCmdMsg(reply, false, 0, 0)));
            Assert.Equal(bus, info.GetBusAddress());
            Assert.Equal(pid, info.GetProductID());
            Assert.Equal(sn, info.GetASLConfig().GetSerialNumber());
            if (version != null)
                Assert.Equal(version, info.GetASLVersion().ToString());
            Assert.Equal((uint)features, info.GetASLConfig().GetFeaturesMask());
            Assert.Equal(multi, info.IsMultiUnit());
            Assert.Equal(boot, info.IsRunningBootloader());
        }

        [Theory]
        [InlineData("#DIR,1,2G,R,3,1000,2000,45,Y", 2L << 30, true, 3, 1000, 2000, 45, true)]
        [InlineData("#DIR,1,512M,-,0,0,0,0", 512L << 20, false, 0, 0, 0, 0, false)]
        public void DirReplyGivesTheMedia(string reply, long capacity, bool ring, int sessions, long ch1, long ch2, int used, bool overrun)
        {
            var info = new UnitInfo();
            Assert.True(info.SetFromASLCMD(new ASLCmdMsg(reply, false, 0, 0)));
            Assert.Equal(capacity, info.GetMediaCapacity());
            Assert.Equal(ring, info.IsRingBuffer);
            Assert.Equal(sessions, info.GetNSessions());
            Assert.Equal(ch1, info.GetMediaCh1());
            Assert.Equal(ch2, info.GetMediaCh2());
            Assert.Equal(used, info.GetUsedPercent());
            Assert.Equal(overrun, info.IsBufferOverrun);
        }
    }
}

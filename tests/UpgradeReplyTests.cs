/*
 * Checks how the program reads the upgrade server's plain-text reply: which error the Msg line
 * gives, how one field is taken from its line, and how the guide links and warning kept from one
 * reply are replaced by the next. The last test changes static state, so it ends by storing an
 * empty reply.
 */
using Main;
using Xunit;

namespace Tests
{
    /// <summary>The upgrade server's reply as the program reads it (UserGuides).</summary>
    [Collection("App")]   // the guide links are static state the card's jobs use too
    public class UpgradeReplyTests
    {
        /// <summary>
        /// Msg decides the error: "OK" gives null, any other Msg text is returned as the error
        /// itself, and a reply with no Msg line or no text at all gets a fixed message instead.
        /// </summary>
        [Theory]
        [InlineData("Msg: OK\nVer: 4.12\n", null)]
        [InlineData("Msg: Unknown product ID 99\n", "Unknown product ID 99")]
        [InlineData("Ver: 4.12\n", "No message in server response")]
        [InlineData("", "Blank response from server")]
        public void ServerMessageDecidesTheError(string reply, string error)
        {
            Assert.Equal(error, UserGuides.checkWebDataError(reply));
        }

        /// <summary>
        /// The value is the rest of the field's line, trimmed: "Ver:   4.12  \r" gives "4.12", so
        /// the spaces and the CR of a CRLF line are dropped. Commas stay inside the value, and a
        /// field the reply lacks gives null.
        /// </summary>
        [Theory]
        [InlineData("Msg: OK\r\nVer:   4.12  \r\n", "Ver:", "4.12")]
        [InlineData("Msg: OK\nWarning: a, b", "Warning:", "a, b")]
        [InlineData("Msg: OK\n", "Ver:", null)]
        public void FieldIsTheRestOfItsLine(string reply, string field, string value)
        {
            Assert.Equal(value, UserGuides.getHTMLArg(field, reply));
        }

        [Fact]
        public void GuideLinksComeFromTheLatestReply()
        {
            // The first reply stores links for products 23 and 27 and one warning, which the
            // asserts below read back.
            UserGuides.SetUserGuides("Msg: OK\nUserGuide_23: http://guides.example/elsalix-pro.pdf\nUserGuide_27: http://x.example/a\nWarning: w1\n");
            Assert.Equal("http://guides.example/elsalix-pro.pdf", UserGuides.GetUserGuideURL(23, 5, "2.05", false, "", URLStore.URL_ACCESS.UPGRADE));
            Assert.Null(UserGuides.GetUserGuideURL(27, 5, "2.05", false, "", URLStore.URL_ACCESS.UPGRADE));   // shorter than 28: dropped
            Assert.Null(UserGuides.GetUserGuideURL(22, 5, "2.05", false, "", URLStore.URL_ACCESS.UPGRADE));   // none sent
            Assert.Equal("w1", UserGuides.GetWarning());

            // This reply has only a link for 22, so the link for 23 and the warning are expected
            // to be gone: each reply replaces everything the previous one stored.
            UserGuides.SetUserGuides("Msg: OK\nUserGuide_22: http://guides.example/guide-request.php\n");
            Assert.Null(UserGuides.GetUserGuideURL(23, 5, "2.05", false, "", URLStore.URL_ACCESS.UPGRADE));   // cleared
            Assert.Null(UserGuides.GetWarning());
            // With USER_GUIDE access, the link for 22 is expected back with a query of product 22,
            // serial 5, version 2.05, options "b" and ACC=1, where the link for 23 above came back
            // as sent.
            string url = UserGuides.GetUserGuideURL(22, 5, "2.05", false, "b", URLStore.URL_ACCESS.USER_GUIDE);
            Assert.StartsWith("http://guides.example/guide-request.php?PID=22&SN=5&CURVER=2.05&SINGLE=0&OPTS=b&DB=0&ATPVER=", url);
            Assert.Contains("&ACC=1&VC=", url);
            // Stores an empty reply so the later tests in the App collection find no guide links
            // left over.
            UserGuides.SetUserGuides("");
        }
    }
}

/*
 * Checks how bus command replies are parsed into headed data, how values are formatted for display
 * by their units, how a typed command line is checked, and how the supported-product list behaves.
 * A headings reply (one carrying "HDGS") records column names for its command type, and a later
 * data reply of the same type is read against those names. That is why each parsing test sends the
 * headings line before the data line. The product-list tests reset two private static tables
 * through reflection, so each test starts from a known list.
 */
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using Main;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Rules under the Multiple Unit card: headings and data replies, value scaling, the
    /// supported product list. The headings are static per command type and shared with the card,
    /// so these run in the App collection (one at a time with the card's tests).
    /// </summary>
    [Collection("App")]
    public class BusParsingTests
    {
        /// <summary>
        /// Builds a command message from a raw line, with the other constructor arguments fixed at
        /// false, 0 and 0 as every test here uses them.
        /// </summary>
        static ASLCmdMsg Msg(string line) => new ASLCmdMsg(line, false, 0, 0);

        [Fact]
        public void EmptyHeadingsReplyLeavesNoColumns()
        {
            // This headings reply names no columns, so the data reply that follows has no column
            // for its values 5 and 6.
            new ASLCmdData_REV(Msg("#REV,1,HDGS"));
            var data = new ASLCmdData_REV(Msg("#REV,1,5,6"));
            Assert.Equal(0, data.Size());
            // Asking for a column that does not exist returns an empty string, not an exception.
            Assert.Equal("", data.Get(0));
        }

        [Fact]
        public void HdgsOnlyMarksHeadingsInTheFirstEightArguments()
        {
            // Fields are counted from the command at index 0, so HDGS here sits at index 2 and is
            // found. In the second line HDGS sits at index 8, past the first eight arguments, so
            // it is not taken as a headings marker and the result is -1.
            Assert.Equal(2, Msg("#ERR,1,HDGS,Error Code").GetHDGSIndex());
            Assert.Equal(-1, Msg("#ERR,1,a,b,c,d,e,f,HDGS").GetHDGSIndex());
        }

        [Fact]
        public void QuotedListIsOneValueAndCsvKeywordMatchesAnyItem()
        {
            // The ":csv" suffix marks Flags as a comma list, so IsKeyword can match any single
            // item in it.
            new ASLCmdData_VER(Msg("#VER,1,HDGS,Product,Version,Build Date,S/N,Flags:csv,Build Num"));
            // The quoted "MD,MULTIUNIT" counts as one field despite its comma. Build Num therefore
            // still lands at column 5: Product 0, Version 1, Build Date 2, S/N 3, Flags 4.
            var ver = new ASLCmdData_VER(Msg("#VER,1,ElsaLixPro,v3.01,2024/01/02,101,\"MD,MULTIUNIT\",7"));
            Assert.Equal("MD,MULTIUNIT", ver.Get("Flags"));
            Assert.Equal("7", ver.Get(5));
            // Matching ignores case, so "multiunit" finds MULTIUNIT. On the Product heading, which
            // has no ":csv", a shorter name that only starts the value does not match.
            Assert.True(ver.IsKeyword("Flags", "multiunit"));
            Assert.False(ver.IsKeyword("Product", "ElsaLix"));
            Assert.Equal(23, ver.GetProductID());
        }

        /// <summary>
        /// Each row gives a unit, a raw value and the text shown. "mV" 1234 is divided by 1000 to
        /// give 1.234V. HEX turns decimal 10 into $0A and leaves a value that already starts with $
        /// alone. "pid" 23 becomes a product name, while an unknown 5 stays as it is. A non-numeric
        /// "bytes" value passes through unchanged. Units are case sensitive: "mv" is not "mV", so
        /// 1234 is left as is.
        /// </summary>
        [Theory]
        [InlineData("%", "55", "55%")]
        [InlineData("V", "3.3", "3.3V")]
        [InlineData("mV", "1234", "1.234V")]
        [InlineData("mA", "12", "12mA")]
        [InlineData("A", "2", "2A")]
        [InlineData("HEX", "10", "$0A")]
        [InlineData("HEX", "$1F", "$1F")]
        [InlineData("TempC", "21.5", "21.5°C")]
        [InlineData("hPa", "1013", "1013 hPa")]
        [InlineData("pid", "23", "ElsaLixPro")]
        [InlineData("pid", "5", "5")]
        [InlineData("bytes", "1234567", "1,234,567")]
        [InlineData("bytes", "No Media", "No Media")]
        [InlineData("datetime", "02-Jan-2024 10:11:12.345", "02-Jan-2024 10:11:12")]
        [InlineData("ver", "v3.01", "V3.1")]
        [InlineData("ver", "-", "-")]
        [InlineData("mv", "1234", "1234")]
        [InlineData("", "", "")]
        public void ValuesAreScaledByTheirUnits(string units, string raw, string shown)
        {
            // Grouping and date text follow the thread culture, so the expected strings only hold
            // under the invariant culture. The previous culture is put back in finally so later
            // tests in the collection are not affected.
            var culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                Assert.Equal(shown, new BusGUI_DataScaling(units).Format(new Label(), raw));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void LedColourGoesToTheLabel()
        {
            var label = new Label();
            // For "led" the text is always a filled circle; the value instead sets the label's
            // colour, so "R" gives red.
            Assert.Equal("⬤", new BusGUI_DataScaling("led").Format(label, "R"));
            Assert.Equal(System.Drawing.Color.Red, label.ForeColor);
        }

        [Fact]
        public void ErrorCellIsColouredByItsValue()
        {
            // An ERR cell colours its own background on each SetText: -1 gives light blue, a
            // nonzero code such as 7 gives light pink, and 0 goes back to white.
            var label = new BusGUI_DataLabel(BusGUI_DataLabel.LabelType.ERR, "", "t", "");
            label.SetText("-1");
            Assert.Equal(System.Drawing.Color.LightSkyBlue, label.BackColor);
            label.SetText("7");
            Assert.Equal(System.Drawing.Color.LightPink, label.BackColor);
            label.SetText("0");
            Assert.Equal(System.Drawing.Color.White, label.BackColor);
        }

        /// <summary>
        /// Each row gives the typed text, the expected error (null when the line is accepted) and
        /// the text afterwards. The accepted " ver,3" is trimmed, upper-cased and given a leading
        /// '#', becoming "#VER,3". The refused HDGS line is only trimmed. 99999999999 overflows an
        /// int, so it fails as "not a number" rather than on the 0 to 255 range.
        /// </summary>
        [Theory]
        [InlineData(" ver,3", null, "#VER,3")]
        [InlineData("#VER", "ASL Command should be CMD,busAddress as a minimum.", "#VER")]
        [InlineData("#VERS,1", "ASL Command must start with three characters.", "#VERS,1")]
        [InlineData("#VER,,1", "No bus adress specified.", "#VER,,1")]
        [InlineData("#VER,-1", "Bus address must be a positive number.", "#VER,-1")]
        [InlineData("#VER,256", "Bus address must be in the range 0 to 255.", "#VER,256")]
        [InlineData("#VER,99999999999", "Bus address must be a number.", "#VER,99999999999")]
        [InlineData("#ERR,12, hdgs ", "Commands sent from this multi-unit display command line cannot contain the 'HDGS' keyword.", "#ERR,12, hdgs")]
        public void CommandLineIsCheckedBeforeSending(string typed, string message, string normalised)
        {
            // CheckSendMsg returns the error text or null, and writes the normalised line back
            // through ref.
            Assert.Equal(message, BusGUI.CheckSendMsg(ref typed));
            Assert.Equal(normalised, typed);
        }

        /// <summary>
        /// Both tables are private statics, so they are reset through reflection. The ID table can
        /// be seeded with a given array, and the name table is always cleared so it will be rebuilt
        /// from the ID table.
        /// </summary>
        static void NoListYet(int[] table = null)
        {
            var f = System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic;
            typeof(SupportedProducts).GetField("supportedTable", f).SetValue(null, table);
            typeof(SupportedProducts).GetField("supportedNameTable", f).SetValue(null, null);
        }

        [Fact]
        public void TargetChoiceSendsTheProductTheComboShows()
        {
            NoListYet();
            // The names start with the given placeholder, followed by one name per supported ID in
            // list order; the loop below checks that order.
            string[] names = SupportedProducts.GetNames("Target Product...");
            Assert.Equal(SupportedProducts.Get().Length + 1, names.Length);
            for (int i = 0; i < SupportedProducts.Get().Length; i++)
                Assert.Equal(names[i + 1], ASLConfig.ProductIDToString(SupportedProducts.Get(i)));
            // names.Length is one more than the list length, so this index lies past the end of
            // the list; it still gives product 23.
            Assert.Equal(23, SupportedProducts.Get(names.Length));
        }

        [Fact]
        public void EmptyListShowsTheDefaultNames()
        {
            // An empty but non-null ID table falls back to six default names after the
            // placeholder.
            NoListYet(new int[0]);
            Assert.Equal(new[] { "-", "ElsaLix", "ElsaLix DCARD", "ElsaLixPro", "ElsaLixPro2", "ElsaLixPro DCARD", "ElsaLix GPS RxSim" },
                SupportedProducts.GetNames("-"));
            // Clears the empty table again so it does not carry into later tests.
            NoListYet();
        }

        [Fact]
        public void ListIsTakenWholeOrNotAtAll()
        {
            NoListYet();
            // A quoted list with spaces after the commas is accepted as IDs 27 and 16.
            SupportedProducts.Set("\"27, 16\"");
            Assert.Equal(new[] { 27, 16 }, SupportedProducts.Get());
            // A list with an empty item is refused as a whole, so the earlier list stays in place.
            SupportedProducts.Set("16,,18");
            Assert.Equal(new[] { 27, 16 }, SupportedProducts.Get());
            NoListYet();
        }
    }
}

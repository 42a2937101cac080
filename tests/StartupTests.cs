/*
 * Checks that the main form's navigation controls switch the shown card, using the shared App
 * fixture's Click, Ui and WaitFor helpers. Both tests end with the Terminal card shown.
 */
using Main;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Tests in the "App" collection share one App instance and xUnit runs them one at a time, so
    /// each test starts on the card the previous one left.
    /// </summary>
    [Collection("App")]
    public class StartupTests
    {
        readonly App app;
        public StartupTests(App app) { this.app = app; }

        [Fact]
        public void EverySideMenuButtonOpensItsCard()
        {
            // Terminal comes last, so the loop leaves the Terminal card shown.
            var cards = new (string, AntiTerm.MainCards)[] {
                ("sideMenuButton_TermSettings", AntiTerm.MainCards.CARD_TERMSETTINGS),
                ("sideMenuButton_Macros", AntiTerm.MainCards.CARD_MACROS),
                ("sideMenuButton_Downloads", AntiTerm.MainCards.CARD_DOWNLOADS),
                ("sideMenuButton_Upgrades", AntiTerm.MainCards.CARD_UPGRADES),
                ("sideMenuButton_Logging", AntiTerm.MainCards.CARD_LOGGING),
                ("sideMenuButton_Visualise", AntiTerm.MainCards.CARD_VISUALISE),
                ("sideMenuButton_ZENDADORBus", AntiTerm.MainCards.CARD_MULTIUNIT),
                ("sideMenuButton_Preferences", AntiTerm.MainCards.CARD_PREFERENCES),
                ("sideMenuButton_About", AntiTerm.MainCards.CARD_ABOUT),
                ("sideMenuButton_Terminal", AntiTerm.MainCards.CARD_TERMINAL),
            };
            foreach (var (button, card) in cards)
            {
                app.Click(button);
                Assert.True(App.WaitFor(() => app.Card == card), button + " did not open " + card);
            }
        }

        [Fact]
        public void ComLabelOpensTermSettings()
        {
            // The label is clicked by invoking its protected OnClick through reflection inside
            // app.Ui; Find searches child controls recursively and [0] takes the first match.
            app.Ui(() => app.Form.Controls.Find("statusLineLabel_ComSettings", true)[0].GetType()
                .GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(app.Form.Controls.Find("statusLineLabel_ComSettings", true)[0], new object[] { System.EventArgs.Empty }));
            Assert.True(App.WaitFor(() => app.Card == AntiTerm.MainCards.CARD_TERMSETTINGS));
            app.Click("sideMenuButton_Terminal");
        }
    }
}

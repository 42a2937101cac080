using System.Drawing;
using System.Windows.Forms;
using Main;
using Xunit;

namespace Tests
{
    [Collection("App")]
    public class UpgradesTests
    {
        readonly App app;
        public UpgradesTests(App app) { this.app = app; }

        [Fact]
        public void AboutClickSequenceEntersEngineeringModeAndCyclesServer()
        {
            app.Click("sideMenuButton_About");
            Assert.True(App.WaitFor(() => app.Card == AntiTerm.MainCards.CARD_ABOUT));
            var server = app.Find<Label>("label_aboutServer");
            string before = app.Ui(() => server.Text);

            app.ClickAny("label_aboutServer");
            for (int i = 0; i < 5; i++) app.ClickAny("label_about2");
            for (int i = 0; i < 2; i++) app.ClickAny("label_about1");
            for (int i = 0; i < 3; i++) app.ClickAny("label_about2");
            app.ClickAny("about_pictureBox1");
            Assert.True(EngineeringMode.IsEngineeringMode());
            Assert.True(App.WaitFor(() => app.Ui(() => server.ForeColor) == Color.Red));

            app.ClickAny("label_aboutServer");
            Assert.True(App.WaitFor(() => app.Ui(() => server.Text) != before));
            Assert.Equal("[Upgrade server: " + URLStore.GetUpgradesHostURL() + "]", app.Ui(() => server.Text));

            app.Click("sideMenuButton_Terminal");
            Assert.False(EngineeringMode.IsEngineeringMode());
            // back to the first server for the other tests
            while (URLStore.GetUpgradesHostURL() != "http://www.datarecorder.example")
                URLStore.bumpURLIndex();
        }
    }
}

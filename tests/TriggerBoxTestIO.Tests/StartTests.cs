/*
 * Checks the state MainForm shows right after it appears with no lpt option: the title, the
 * searching label, and every output control disabled or hidden.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace TriggerBoxTestIO.Tests {
    public class StartTests {
        [Fact]
        public void StartsSearchingWithOutputsDisabled() {
            using (FormHost host = new FormHost()) {
                Assert.Equal("TriggerBox Test IO", host.Form.Text);
                Assert.Equal("searching ...", host.Get<Label>("labelConnectionState").Text);
                Assert.All(host.Get<CheckBox[]>("m_OutCheckBoxes"), check => Assert.False(check.Enabled));
                Assert.False(host.Get<Button>("buttonStart").Enabled);
                Assert.False(host.Get<TextBox>("textBoxInterval").Enabled);
                // The test fails if either the LSL check box or the LPT label is visible.
                Assert.False(host.Get<CheckBox>("checkBoxLSL").Visible || host.Get<Label>("labelLPT").Visible);
            }
        }
    }
}

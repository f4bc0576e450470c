/*
 * Drives two dialogs on the shared UI thread that Ui runs: Form4's input box, whose static Show
 * returns the typed text or an empty string on cancel, and Form3, which sends the typed address to
 * the portal named by the RENRIRO_COM setting. Each test sets OnDialog before the call that opens
 * a dialog, so Ui's answering timer fills the box and clicks the button once the dialog is
 * visible. Message boxes are answered with Answer and read back with Saw. Register returns the
 * same Settings object that Form3 writes to, so the tests can check REGISTERED and ID afterwards.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace JalviVik.Tests
{
    /// <summary>
    /// Form4, the input box, and Form3, the registration with the portal.
    /// </summary>
    public class DialogTests : IDisposable
    {
        /// <summary>
        /// The blank form only keeps a message loop alive, so Call has a UI thread on which to open
        /// the modal dialogs.
        /// </summary>
        private readonly Ui host = new Ui(() => new Form());

        public void Dispose()
        {
            // Ui.Dispose asks the host form to close up to twenty times and fails the test if its
            // loop has not ended.
            host.Dispose();
        }

        /// <summary>
        /// Runs from OnDialog, which Ui invokes on the UI thread, so the controls can be touched
        /// directly.
        /// </summary>
        private static void Type(Form dialog, string box, string text, string button)
        {
            Private.Get<TextBox>(dialog, box).Text = text;
            Private.Get<Button>(dialog, button).PerformClick();
        }

        [Fact]
        public void Form4ReturnsWhatWasTypedOrNothingWhenCancelled()
        {
            host.OnDialog = dialog => Type(dialog, "txtInput", "Garden", "butOK");
            // Form4.Show blocks inside host.Call while the answering timer keeps ticking in the
            // modal loop and types into the box.
            Assert.Equal("Garden", host.Call(() => Form4.Show("Please choose a camera name.")));
            host.OnDialog = dialog => Type(dialog, "txtInput", "Garden", "butCancel");
            // The same text typed, then Cancel, must give back the empty string and not "Garden".
            Assert.Equal("", host.Call(() => Form4.Show("Please choose a camera name.")));
        }

        /// <summary>
        /// Shows Form3 with the portal at that host, registers the address and closes it.
        /// </summary>
        private Properties.Settings Register(string portalHost, string email)
        {
            Properties.Settings settings = Setup.Fresh(null);
            // Fresh leaves REGISTERED true, so it is cleared here to show that Form3 is what sets
            // it.
            settings.REGISTERED = false;
            settings["RENRIRO_COM"] = portalHost;
            host.OnDialog = dialog =>
            {
                Type(dialog, "txtEmail", email, "butRegister");
                // Closing after the click ends ShowDialog whatever the button did, so host.Call
                // returns.
                dialog.Close();
            };
            host.Call(() => new Form3().ShowDialog());
            return settings;
        }

        [Fact]
        public void Form3RegistersWithThePortalAndKeepsTheId()
        {
            using (Portal portal = new Portal())
            {
                Properties.Settings settings = Register(portal.Host, "me@example.org");
                Assert.True(settings.REGISTERED);
                // Reload reads the stored settings again, so the id must also have been saved, not
                // only set in memory.
                Assert.Equal("u1000", settings.ID);
                settings.Reload();
                Assert.Equal("u1000", settings.ID);
            }
        }

        [Fact]
        public void Form3SendsNothingForAnEmptyAddress()
        {
            using (Listener portal = new Listener())
            {
                // Listener counts each request it gets, so a blank address must show the prompt
                // and send nothing at all.
                Properties.Settings settings = Register("127.0.0.1:" + portal.Port, "  ");
                Assert.True(host.Saw("Please enter your email address."));
                Assert.Equal(0, portal.Count);
                Assert.False(settings.REGISTERED);
            }
        }

        [Fact]
        public void Form3LeavesTheSettingsWhenRefusedOrWhenThePortalFails()
        {
            using (Portal portal = new Portal())
            {
                Properties.Settings settings = Register(portal.Host, "not-an-address");
                Assert.True(host.Saw("Registration failed: Refused: not an email address"));
                Assert.False(settings.REGISTERED);
                Assert.Equal("u1", settings.ID);
            }
            // FreePort hands back a port that was just released, so nothing listens there and the
            // request fails.
            Properties.Settings unreachable = Register("127.0.0.1:" + Portal.FreePort(), "me@example.org");
            // Only the prefix is checked, since the rest of the text comes from the connection
            // error.
            Assert.True(host.Saw("Registration failed: failed: "));
            Assert.False(unreachable.REGISTERED);
            Assert.Equal("u1", unreachable.ID);
        }
    }
}

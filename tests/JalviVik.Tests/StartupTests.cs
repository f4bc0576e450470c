/*
 * Starts the main window through Ui.Form1 after Setup.Fresh writes the settings for each case,
 * then checks startup: listing and opening the saved camera, closing with a message when there is
 * no camera or no registration, registering on first start, asking for a camera name, opening the
 * registration dialog from the menu, and Program's handler for an unhandled exception. A callback
 * given to Ui.Form1 fills in and submits the registration or input dialog when it opens. Where
 * Setup.Fresh gets null instead of a Portal, the test checks only the closing message and that the
 * program ends.
 */
using System;
using System.Windows.Forms;
using AForge.Controls;
using Xunit;

namespace JalviVik.Tests
{
    /// <summary>
    /// Jobs 1 to 3 and Program's error message: what happens from Program's Form1 to a running
    /// broadcaster.
    /// </summary>
    public class StartupTests
    {
        [Fact]
        public void ListsCamerasStartsTheSavedOneAndShowsLiveVideo()
        {
            using (Portal portal = new Portal())
            {
                // The device names are given separated by ";", and CAM_INDEX 1 selects the second
                // one, Garden.
                Setup.Fresh(portal, "Desk;Garden").CAM_INDEX = 1;
                using (Ui ui = Ui.Form1())
                {
                    ComboBox cameras = Private.Get<ComboBox>(ui.Form, "cboCameras");
                    VideoSourcePlayer player = Private.Get<VideoSourcePlayer>(ui.Form, "camSrc");
                    Assert.True(Ui.Wait(() => player.GetCurrentVideoFrame() != null), "no live video");
                    // Entries are numbered from one, as number, colon, name.
                    Assert.Equal(new object[] { "1 : Desk", "2 : Garden" }, ui.Call(() => new object[] { cameras.Items[0], cameras.Items[1] }));
                    // SelectedIndex matches the saved CAM_INDEX of 1.
                    Assert.Equal(1, ui.Call(() => cameras.SelectedIndex));
                    // A plain webcam: no pan/tilt panel.
                    Assert.False(ui.Call(() => Private.Get<Panel>(ui.Form, "panelPTZ").Visible));
                    Assert.False(Properties.Settings.Default.PTZ);
                }
            }
        }

        [Fact]
        public void WithoutWebcamSaysSoAndCloses()
        {
            // A list of only ";" names no camera. After closing, the saved index is back at 0.
            Setup.Fresh(null, ";").CAM_INDEX = 1;
            using (Ui ui = Ui.Form1())
            {
                Assert.True(ui.Saw("You have no webcam connected the software must now close."));
                Assert.True(ui.Ended());
                Assert.Equal(0, Properties.Settings.Default.CAM_INDEX);
            }
        }

        [Fact]
        public void FirstStartRegistersThenBroadcastsUnderTheNewId()
        {
            using (Portal portal = new Portal())
            {
                Properties.Settings settings = Setup.Fresh(portal);
                // REGISTERED false with ID "unknown" makes startup open the registration dialog,
                // which the callback fills in and submits.
                settings.REGISTERED = false;
                settings.ID = "unknown";
                using (Ui ui = Ui.Form1(dialog =>
                {
                    Private.Get<TextBox>(dialog, "txtEmail").Text = "me@example.org";
                    Private.Get<Button>(dialog, "butRegister").PerformClick();
                }))
                {
                    // Uploads counted under u1000, and not u1, show that the id issued at
                    // registration is in use.
                    Assert.True(Ui.Wait(() => portal.Status("u1000", "images") != "0"), "no image under the new id");
                    Assert.True(settings.REGISTERED);
                    Assert.Equal("u1000", settings.ID);
                }
            }
        }

        [Fact]
        public void UnregisteredSaysSoAndCloses()
        {
            // With no dialog callback nothing registers, so the window shows the message and ends,
            // after a Form3 was opened.
            Setup.Fresh(null).REGISTERED = false;
            using (Ui ui = Ui.Form1())
            {
                Assert.True(ui.Saw("You have not registered therefore the software must close."));
                Assert.True(ui.Ended());
                Assert.True(ui.Opened(d => d is Form3));
            }
        }

        [Fact]
        public void ChangeRegistrationOpensTheRegistrationDialog()
        {
            using (Portal portal = new Portal())
            {
                Setup.Fresh(portal);
                using (Ui ui = Ui.Form1())
                {
                    // BeginInvoke queues the click on the window's thread while the test thread
                    // waits for Form3 to appear.
                    ui.Form.BeginInvoke(new MethodInvoker(Private.Get<ToolStripMenuItem>(ui.Form, "mnuReRegister").PerformClick));
                    Assert.True(Ui.Wait(() => ui.Opened(d => d is Form3)));
                }
            }
        }

        [Fact]
        public void AsksForACameraNameUntilOneIsGiven()
        {
            using (Portal portal = new Portal())
            {
                Setup.Fresh(portal).CAM_NAME = "";
                int asked = 0;
                using (Ui ui = Ui.Form1(dialog =>
                {
                    // The first call submits an empty name and the second a real one. The empty
                    // name brings the warning and the dialog again, so asked ends at 2.
                    Private.Get<TextBox>(dialog, "txtInput").Text = asked++ == 0 ? "" : "Garden Cam";
                    Private.Get<Button>(dialog, "butOK").PerformClick();
                }))
                {
                    Assert.True(ui.Saw("You must enter a camera name."));
                    Assert.True(Ui.Wait(() => Properties.Settings.Default.CAM_NAME == "Garden Cam"));
                    Assert.Equal(2, asked);
                }
            }
        }

        [Fact]
        public void ProgramShowsAnUnhandledExceptionThenExits()
        {
            using (Ui ui = new Ui(() => new Form()))
            {
                // The handler is private and static, so it is called by reflection with a null
                // target, and BeginInvoke runs it on the form's thread.
                ui.Form.BeginInvoke(new MethodInvoker(() => Private.Call(typeof(Program), "CurrentDomain_UnhandledException", null,
                    new UnhandledExceptionEventArgs(new InvalidOperationException("disk full"), true))));
                // The message shows a contact line and the exception's own text, and the program
                // ends after it.
                Assert.True(ui.Saw("Please contact the developers at info@webcam-portal.example"));
                Assert.True(ui.Saw("disk full"));
                Assert.True(ui.Ended());
            }
        }
    }
}

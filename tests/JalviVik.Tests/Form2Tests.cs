/*
 * Opens Form2 in its own Ui loop and checks both ways of its binding to
 * Properties.Settings.Default: the controls start from the settings, and edits are written back as
 * soon as they are made, with no save. The private post builders are called by reflection to check
 * their form-encoded bodies, and Save is clicked to see the Portal server receive them. The
 * constructor gives every test fresh settings aimed at that server, with a description holding
 * spaces and an ampersand so that encoding shows.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace JalviVik.Tests
{
    /// <summary>
    /// Job 15: the Settings dialog.
    /// </summary>
    public class Form2Tests : IDisposable
    {
        private readonly Portal portal = new Portal();
        private readonly Properties.Settings settings;

        public Form2Tests()
        {
            settings = Setup.Fresh(portal);
            settings.REFLECTOR_DOMAIN = "127.0.0.1";
            settings.REFLECTOR_PORT = portal.Port.ToString();
            settings.CAM_DESCRIPTION = "Sea View & Co";
        }

        public void Dispose()
        {
            portal.Dispose();
        }

        /// <summary>
        /// Reads a control field of the form by reflection; callers run it on the UI thread through
        /// Call or Do.
        /// </summary>
        private static T Control<T>(Ui ui, string name)
        {
            return Private.Get<T>(ui.Form, name);
        }

        [Fact]
        public void ShowsTheSettingsAndWritesEditsBack()
        {
            settings.LIVE_LIST = false;
            settings.ARCHIVE_INDEX = 3;
            using (Ui ui = new Ui(() => new Form2()))
            {
                // Porch comes from Fresh, LIVE_LIST and the archive index are set just above, and
                // the thumbnail flag and password come from the settings as Reset leaves them.
                Assert.Equal(new object[] { "Porch", "Sea View & Co", false, true, 3, "admin" }, ui.Call(() => new object[]
                {
                    Control<TextBox>(ui, "txtCamName").Text, Control<TextBox>(ui, "txtDescription").Text, Control<CheckBox>(ui, "chkLiveList").Checked,
                    Control<CheckBox>(ui, "chkLiveThumb").Checked, Control<ComboBox>(ui, "cboArchive").SelectedIndex, Control<TextBox>(ui, "txtPassword").Text
                }));
                // The settings are checked right after these edits with nothing saved, so each
                // control must write its value when it changes.
                ui.Do(() =>
                {
                    Control<TextBox>(ui, "txtCamName").Text = "Harbour";
                    Control<CheckBox>(ui, "chkPassword").Checked = true;
                    Control<CheckBox>(ui, "chkZoom").Checked = false;
                    Control<CheckBox>(ui, "chkArchive").Checked = true;
                    Control<ComboBox>(ui, "cboArchive").SelectedIndex = 5;
                });
                Assert.Equal("Harbour", settings.CAM_NAME);
                // A locked camera shows no live thumbnail.
                Assert.True(settings.CAM_LOCKED && !settings.LIVE_LIST_THUMB);
                Assert.False(settings.ZOOM);
                Assert.True(settings.ARCHIVE);
                Assert.Equal(5, settings.ARCHIVE_INDEX);
            }
        }

        [Fact]
        public void SyncAndDescriptionPostsCarryTrueFalseInLowerCaseAndTextAsTyped()
        {
            settings.CAM_LOCKED = true;
            settings.CAM_PASSWORD = "Ab&c+D";
            using (Ui ui = new Ui(() => new Form2()))
            {
                // Booleans go in lower case and the password is form-encoded, & to %26 and + to
                // %2b.
                Assert.Equal("id=u1&path=webcams&zoom=true&snapshot=true&chat=false&secure=true&password=Ab%26c%2bD&ptz=false&presets=false&archive=false&chatid=x:x",
                    ui.Call(() => Private.Call(ui.Form, "BuildSyncPost")));
                // The description post encodes the space as + and & as %26.
                Assert.Equal("id=u1&desc=Sea+View+%26+Co", ui.Call(() => Private.Call(ui.Form, "BuildUpdatePost")));
            }
        }

        [Fact]
        public void SaveAndSyncReachThePortalAndTheReflector()
        {
            using (Ui ui = new Ui(() => new Form2()))
            {
                ui.Do(() => Control<Button>(ui, "butSave").PerformClick());
                // The server keeps the sync body and the description; the description comes back
                // decoded.
                Assert.True(Ui.Wait(() => portal.Status("u1", "sync").Contains("zoom=true")), "no settings at the reflector");
                Assert.Equal("Sea View & Co", portal.Status("u1", "description"));
                // Waiting for butSave to be enabled again keeps the form open until the save work
                // is done.
                Assert.True(Ui.Wait(() => ui.Call(() => Control<Button>(ui, "butSave").Enabled)));
            }
        }

        [Fact]
        public void SkinAndArchivePagesOpenInTheBrowser()
        {
            settings.SPHERE = true;
            using (Ui ui = new Ui(() => new Form2()))
            {
                // Both buttons sit on tabs that are not shown, where PerformClick does nothing.
                ui.Do(() => Private.Call(ui.Form, "butSkin_Click", null, EventArgs.Empty));
                // SPHERE goes into this URL as sphere=True, and PTZ into the archive URL as
                // ptz=False, both capitalised.
                Setup.Browsed("http://" + portal.Host + "/webcams/admin/index.jsp?id=u1&path=webcams&sphere=True&gads=1&skins=true");
                ui.Do(() => Private.Call(ui.Form, "butArchive_Click", null, EventArgs.Empty));
                Setup.Browsed("http://" + portal.Host + "/webcams/PassRequiredArchive?id=u1&path=webcams&type=42&gads=1&ptz=False&browser=MOZILLA&name=Porch");
            }
        }

        [Fact]
        public void OpenLogOpensTheLogThatForm1Writes()
        {
            // With ";" as the camera list, Form1 finds no camera, ends its own loop within Ended's
            // 20 seconds, and leaves the log line read below.
            Setup.Fresh(null, ";");
            using (Ui form1 = Ui.Form1())
                Assert.True(form1.Ended());
            // The log sits under the local user app data path.
            string log = Path.Combine(Application.LocalUserAppDataPath, "EvlaFen.log");
            Assert.Contains("Number of cameras detected = 0", File.ReadAllText(log));
            using (Ui ui = new Ui(() => new Form2()))
            {
                // Mono has no program to open a file with: it refuses the log it was handed, as
                // it would any file that is there but cannot be run.
                Win32Exception refused = Assert.Throws<Win32Exception>(() => ui.Call(() => Private.Call(ui.Form, "butLog_Click", null, EventArgs.Empty)));
                Assert.Equal("Access denied", refused.Message);
            }
        }
    }
}

using System;
using System.Windows.Forms;
using Xunit;

namespace JalviVik.Tests
{
    /// <summary>
    /// Jobs of the running main window: the Orbit camera kind, the tray, and Exit.
    /// </summary>
    public class WindowTests
    {
        [Fact]
        public void AnOrbitCameraShowsThePanelAndGoesToTheOrbitControl()
        {
            using (Portal portal = new Portal())
            {
                Setup.Fresh(portal, "Logitech QuickCam Orbit");
                using (Ui ui = Ui.Form1())
                {
                    // There is no ActiveX host here, so the wrapper refuses and Form1 says so.
                    Assert.True(ui.Saw("Error connecting to webcam: "));
                    Assert.True(ui.Saw("InvalidActiveXStateException"));
                    Assert.True(ui.Call(() => Private.Get<Panel>(ui.Form, "panelPTZ").Visible));
                    Assert.True(Properties.Settings.Default.PTZ && Properties.Settings.Default.SPHERE);
                }
            }
        }

        [Fact]
        public void TheTrayShowsTheWindowAgainAndExitSavesTheSettings()
        {
            using (Portal portal = new Portal())
            {
                Setup.Fresh(portal);
                using (Ui ui = Ui.Form1())
                {
                    // Form1_Resize hides a minimised window; minimising needs a window manager and
                    // a tray, which the tests do not start, so here the tray brings back a window
                    // hidden as that handler hides it.
                    foreach (string restore in new[] { "notifyIcon1_DoubleClick", "openEvlaFenToolStripMenuItem1_Click" })
                    {
                        ui.Do(ui.Form.Hide);
                        ui.Do(() => Private.Call(ui.Form, restore, null, EventArgs.Empty));
                        Assert.True(Ui.Wait(() => ui.Call(() => ui.Form.Visible)), restore + " did not show the window");
                    }

                    ui.Do(() => Private.Get<CheckBox>(ui.Form, "chkTimeStamp").Checked = false);
                    ui.Form.BeginInvoke(new MethodInvoker(Private.Get<ToolStripMenuItem>(ui.Form, "exitToolStripMenuItem").PerformClick));
                    Assert.True(ui.Ended());
                }
                Properties.Settings.Default.Reload();
                Assert.False(Properties.Settings.Default.STAMP);
            }
        }
    }
}

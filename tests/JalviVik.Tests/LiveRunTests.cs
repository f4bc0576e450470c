/*
 * Runs the main window once for the whole class against a local Portal, then checks what it does
 * while running: repeated image uploads, reflector settings taken from the portal, heartbeat
 * queries, pan moves queued at the portal, the local frame server, and recovery after an exception
 * in a window event handler. LiveRun is the xUnit class fixture. Its constructor blocks until the
 * first image reaches the portal, so every test starts with a broadcast already going. All tests
 * share one window, one portal and the static settings, so each reads counters relative to the
 * value it finds.
 */
using System;
using System.Net;
using System.Windows.Forms;
using AForge.Controls;
using AForge.Video.DirectShow;
using Xunit;

namespace JalviVik.Tests
{
    /// <summary>
    /// One JalviVik started as Program starts it, with a "Creative WebCam Live! Motion" stand-in
    /// camera, against the portal and reflector stand-in.
    /// </summary>
    public sealed class LiveRun : IDisposable
    {
        /// <summary>
        /// Setup.Fresh is given this instance before the window opens, and it is disposed last.
        /// </summary>
        internal readonly Portal Portal = new Portal();
        internal readonly Ui Ui;

        public LiveRun()
        {
            Setup.Fresh(Portal, "Creative WebCam Live! Motion");
            Ui = Ui.Form1();
            // Portal.Status returns text, with "0" until an image for id u1 arrives. A failure
            // here fails every test in the class, since the fixture cannot be built.
            Assert.True(Ui.Wait(() => Portal.Status("u1", "images") != "0"), "no image reached the reflector");
        }

        public void Dispose()
        {
            // The window closes first, so its services are shut down while the portal still
            // answers.
            Ui.Dispose();
            Portal.Dispose();
        }
    }

    /// <summary>
    /// The one shared LiveRun means tests see each other's uploads, moves and the restart below.
    /// </summary>
    public class LiveRunTests : IClassFixture<LiveRun>
    {
        private readonly LiveRun run;

        public LiveRunTests(LiveRun run)
        {
            this.run = run;
        }

        [Fact]
        public void UploadsImageAfterImage()
        {
            int first = int.Parse(run.Portal.Status("u1", "images"));
            // This needs at least three more uploads than at the start. For example, starting from
            // 5, the wait ends at 8, which shows that uploads repeat rather than happen once.
            Assert.True(Ui.Wait(() => int.Parse(run.Portal.Status("u1", "images")) > first + 2));
            // The label is a control of the running window, so it is read inside Ui.Call.
            Assert.StartsWith("Image uploaded at ", run.Ui.Call(() => Private.Get<ToolStripStatusLabel>(run.Ui.Form, "toolStripStatusLabel2").Text));
        }

        [Fact]
        public void TakesTheReflectorFromThePortalAndMakesItsFolder()
        {
            // Settings are static, so the values the running window saved are visible here: the
            // loopback address and the portal's own port.
            Assert.Equal("127.0.0.1", Properties.Settings.Default.REFLECTOR_DOMAIN);
            Assert.Equal(run.Portal.Port.ToString(), Properties.Settings.Default.REFLECTOR_PORT);
            Assert.Equal("webcams", run.Portal.Status("u1", "folder"));
            Assert.Equal("true", run.Portal.Status("u1", "ptz"));
            Assert.Equal("Reflector Started", run.Ui.Call(() => Private.Get<ToolStripStatusLabel>(run.Ui.Form, "toolStripStatusLabel1").Text));
        }

        [Fact]
        public void BeatsToThePortalWithTheQuery()
        {
            // The beat stays empty until the first heartbeat arrives, so the test waits before
            // reading it.
            Assert.True(Ui.Wait(() => run.Portal.Status("u1", "beat") != ""));
            string beat = run.Portal.Status("u1", "beat");
            // Only the start, one middle piece and the end are fixed. The parts between them are
            // not checked, and localport matches the port the frame server test calls.
            Assert.StartsWith("?ip=127.0.0.1&port=" + run.Portal.Port + "&path=webcams&camname=Porch&", beat);
            Assert.Contains("&ptz=1&pass=0&lic=u1&", beat);
            Assert.EndsWith("&localport=8081", beat);
        }

        [Fact]
        public void AQueuedMoveTurnsTheCamera()
        {
            Assert.True(run.Ui.Call(() => Private.Get<Panel>(run.Ui.Form, "panelPTZ").Visible));
            // The player's source is cast to VideoCaptureDevice, so GetPan reads the device
            // directly.
            VideoCaptureDevice camera = (VideoCaptureDevice)Private.Get<VideoSourcePlayer>(run.Ui.Form, "camSrc").VideoSource;
            int pan = camera.GetPan();
            // This queues pan_left at the portal for id u1. The window must fetch the move and
            // turn the camera by one step of 20, for example from 0 to -20.
            run.Portal.Get("/webcams/Move?id=u1&cmd=pan_left");
            Assert.True(Ui.Wait(() => camera.GetPan() == pan - 20), "the camera did not pan left");
        }

        [Fact]
        public void LocalServerAnswersWithTheCurrentFrame()
        {
            using (WebClient client = new WebClient())
            {
                byte[] frame = client.DownloadData("http://127.0.0.1:8081/");
                Assert.Equal("image/jpeg", client.ResponseHeaders["Content-Type"]);
                // 0xFF 0xD8 is the JPEG start-of-image marker, so the body must really begin as a
                // JPEG, not just carry the content type.
                Assert.Equal(new byte[] { 0xFF, 0xD8 }, new[] { frame[0], frame[1] });
            }
        }

        [Fact]
        public void AnExceptionOnTheWindowRestartsTheServices()
        {
            // These references are taken before the fault, so they can be compared by identity
            // afterwards.
            object heartbeat = Private.Get<object>(run.Ui.Form, "heartbeat");
            object server = Private.Get<object>(run.Ui.Form, "localServer");
            bool thrown = false;
            run.Ui.Do(() =>
            {
                // The flag makes only the first Resize throw, so later resizes of the window do
                // not fault again.
                run.Ui.Form.Resize += (s, e) => { if (!thrown) { thrown = true; throw new InvalidOperationException("resize failed"); } };
                // Changing the width inside Ui.Do raises Resize on the window's thread, so the
                // exception comes from a window event handler.
                run.Ui.Form.Width += 2;
            });
            // A different heartbeat object shows that it was created anew, not merely kept
            // running.
            Assert.True(Ui.Wait(() => Private.Get<object>(run.Ui.Form, "heartbeat") != heartbeat), "the heartbeat was not restarted");
            Assert.NotSame(server, Private.Get<object>(run.Ui.Form, "localServer"));
            int images = int.Parse(run.Portal.Status("u1", "images"));
            // Two more uploads after the restart, for example from 10 to 12, show that the new
            // services still reach the portal.
            Assert.True(Ui.Wait(() => int.Parse(run.Portal.Status("u1", "images")) > images + 1), "uploads did not go on");
            Assert.Null(run.Ui.Error);
        }
    }
}

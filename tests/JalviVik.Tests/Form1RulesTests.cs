/*
 * Calls Form1's private methods and reads its fields by reflection, each on the shared UI thread
 * through Ui.Call, against a Form1 that has a handle but was never shown, so its timers and
 * workers stay idle until a test starts them. The constructor aims the settings and the reflector
 * at a Portal server on a loopback port, whose /status lines (images, archive, latest) show what
 * Form1 uploaded. Camera names a camera in JALVIVIK_CAMERAS, starts it through StartCamera and
 * CheckCamera, and waits for a frame, which the upload, archive and local server tests need.
 * Dispose quits and disposes the form on the UI thread before the host and the server go.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Windows.Forms;
using AForge.Controls;
using AForge.Video.DirectShow;
using Xunit;

namespace JalviVik.Tests
{
    /// <summary>
    /// The rules Form1's jobs rest on, called on a Form1 that is made but not shown, so that
    /// nothing starts unless the test starts it.
    /// </summary>
    public class Form1RulesTests : IDisposable
    {
        /// <summary>
        /// Initialised before the constructor runs, which reads its port and host.
        /// </summary>
        private readonly Portal portal = new Portal();
        private readonly Properties.Settings settings;
        private readonly Ui host = new Ui(() => new Form());
        private readonly Form1 form;

        public Form1RulesTests()
        {
            // Pointing REFLECTOR_DOMAIN and REFLECTOR_PORT at the same server makes it receive the
            // image uploads as well as the portal calls.
            settings = Setup.Fresh(portal);
            settings.REFLECTOR_DOMAIN = "127.0.0.1";
            settings.REFLECTOR_PORT = portal.Port.ToString();
            // Unloaded builds the form on the UI thread, so Invoke on it reaches that thread.
            form = host.Unloaded();
        }

        public void Dispose()
        {
            host.Do(() =>
            {
                // Both run on the thread that made the form, as its controls may only be touched
                // there.
                Private.Call(form, "Quit");
                form.Dispose();
            });
            host.Dispose();
            // The server goes last, after the form that talks to it.
            portal.Dispose();
        }

        private object Call(string method, params object[] args)
        {
            // Private.Call and Ui.Call both unwrap TargetInvocationException, so a test sees the
            // exception the form itself threw.
            return host.Call(() => Private.Call(form, method, args));
        }

        private T Field<T>(string name)
        {
            return host.Call(() => Private.Get<T>(form, name));
        }

        /// <summary>
        /// Starts a stand-in camera of that name as Form1 does when it is picked, and waits for a frame.
        /// </summary>
        private VideoCaptureDevice Camera(string name)
        {
            // The variable is set before FilterInfoCollection is built, so that its first device,
            // taken below at index 0, carries this name.
            Environment.SetEnvironmentVariable("JALVIVIK_CAMERAS", name);
            VideoCaptureDevice camera = new VideoCaptureDevice(new FilterInfoCollection(FilterCategory.VideoInputDevice)[0].MonikerString);
            camera.DesiredFrameSize = new Size(320, 240);
            // StartCamera then CheckCamera is the order the test gives to picking a camera;
            // CheckCamera sets the PTZ flags from the name.
            Call("StartCamera", camera);
            Call("CheckCamera", name);
            // GetCurrentVideoFrame stays null until the first frame arrives; Wait polls it every
            // 100 ms for up to 20 seconds.
            Assert.True(Ui.Wait(() => Field<VideoSourcePlayer>("camSrc").GetCurrentVideoFrame() != null), "no frame");
            return camera;
        }

        private void Click(string button)
        {
            // Calling the handler directly, with a null sender, works whether or not the button is
            // shown.
            Call(button + "_Click", null, EventArgs.Empty);
        }

        [Fact]
        public void ParseReflectorTakesHostAndPortFromSevenEntriesElseTheDefault()
        {
            // Four lines are enough to take the host and port from the first two; two lines are
            // not, and the default pair comes back without any message box.
            Call("ParseReflector", "r9.example\r\n8085\r\nname\r\nu1");
            Assert.Equal("r9.example", settings.REFLECTOR_DOMAIN);
            Assert.Equal("8085", settings.REFLECTOR_PORT);

            Call("ParseReflector", "r9.example\r\n8085");
            Assert.Equal("s03.reflector.example", settings.REFLECTOR_DOMAIN);
            Assert.Equal("8080", settings.REFLECTOR_PORT);
            Assert.Empty(host.Messages);

            // Set away from the default first, so the reset that the "failed" reply brings can be
            // seen.
            settings.REFLECTOR_DOMAIN = "r9.example";
            Call("ParseReflector", "failed");
            Assert.True(host.Saw("Failed to get reflector details."));
            Assert.Equal("s03.reflector.example", settings.REFLECTOR_DOMAIN);
        }

        [Fact]
        public void MovesTurnACreativeCameraWithinItsRangeAndHome()
        {
            VideoCaptureDevice camera = Camera("Creative WebCam Live! Motion");
            Assert.True(settings.PTZ);
            Assert.True(Field<bool>("liveMotion"));

            // One pan step is 20 and one tilt step 10: pan_left and tilt_up give -20 and 10, then
            // pan_double_right adds 40 to reach 20 and two tilt_downs take 10 to -10.
            Call("ParseMovementString", "pan_left\ntilt_up");
            Assert.Equal(new[] { -20, 10 }, new[] { camera.GetPan(), camera.GetTilt() });
            Call("ParseMovementString", "pan_double_right\ntilt_down\ntilt_down");
            Assert.Equal(new[] { 20, -10 }, new[] { camera.GetPan(), camera.GetTilt() });
            Call("ParseMovementString", "No Movements");
            Assert.Equal(20, camera.GetPan());

            // The pan range is -100..100 and the tilt range -50..50: moves stop at its ends.
            Call("ParseMovementString", "pan_double_left\npan_double_left\npan_double_left\npan_double_left");
            Call("ParseMovementString", "tilt_down\ntilt_down\ntilt_down\ntilt_down\ntilt_down");
            Assert.Equal(new[] { -100, -50 }, new[] { camera.GetPan(), camera.GetTilt() });
            // From the end stop a single right step still moves, to -80.
            Call("ParseMovementString", "pan_right");
            Assert.Equal(-80, camera.GetPan());

            Call("ParseMovementString", "set_motor_home");
            Assert.Equal(new[] { 0, 0 }, new[] { camera.GetPan(), camera.GetTilt() });

            // The panel's buttons take the same steps.
            Click("butRight");
            Click("butUp");
            Assert.Equal(new[] { 20, 10 }, new[] { camera.GetPan(), camera.GetTilt() });
            Click("butLeft");
            Click("butDown");
            Click("butLeft");
            Assert.Equal(new[] { -20, 0 }, new[] { camera.GetPan(), camera.GetTilt() });
            Click("butHome");
            Assert.Equal(0, camera.GetPan());
        }

        [Fact]
        public void CheckCameraTellsOrbitsAndSpheresFromCreativesFromOthers()
        {
            // An Orbit also sets the pan step pStep to 640.
            Call("CheckCamera", "Logitech QuickCam Orbit");
            Assert.True(settings.PTZ && settings.SPHERE && Field<bool>("sphere"));
            Assert.Equal(640, Field<int>("pStep"));

            // The "(VFW)" suffix makes the Creative name count as neither kind, and every flag the
            // Orbit set just before is cleared, so CheckCamera clears as well as sets.
            Call("CheckCamera", "Creative WebCam Live! Motion (VFW)");
            Assert.False(settings.PTZ || settings.SPHERE || Field<bool>("sphere") || Field<bool>("liveMotion"));

            Call("CheckCamera", "Logitech Sphere");
            Call("CheckCamera", "USB Video Device");
            Assert.False(settings.PTZ || settings.SPHERE || Field<bool>("sphere") || Field<bool>("liveMotion"));
        }

        [Fact]
        public void HeartbeatQueryAndEvlaFenUrlCarryTheSettings()
        {
            settings.REFLECTOR_DOMAIN = "r9.example";
            settings.REFLECTOR_PORT = "8085";
            settings.CAM_NAME = "Big Cam & Co";
            settings.CAM_DESCRIPTION = "sea view";
            settings.ID = "u7";
            settings.PTZ = true;
            settings.CAM_LOCKED = true;
            settings.LIVE_LIST = false;
            settings.LIVE_LIST_THUMB = true;
            settings.ARCHIVE = true;

            // Name and description are form-encoded, space to + and & to %26; booleans go as 1 or
            // 0. thumb is 0 even though LIVE_LIST_THUMB is set, here with LIVE_LIST off and the
            // camera locked. localip depends on the machine, so only both ends are checked.
            string query = (string)Call("BuildHeartbeatQueryString");
            Assert.StartsWith("?ip=r9.example&port=8085&path=webcams&camname=Big+Cam+%26+Co&email=sea+view&type=42"
                + "&reflector=2&ptz=1&pass=1&lic=u7&list=0&thumb=0&archive=1&localip=", query);
            Assert.EndsWith("&localport=8081", query);

            // The same PTZ setting goes here as ptz=true, where the heartbeat query carries 1.
            Assert.Equal("http://r9.example:8085/webcams/index.jsp?id=u7&path=webcams&type=42&gads=1&ptz=true&browser=MOZILLA&name=Big+Cam+%26+Co",
                Call("BuildEvlaFenURL"));
        }

        [Fact]
        public void ArchiveUploadsOnceEveryArcTimesMinutes()
        {
            settings.ARCHIVE_INDEX = 0; // every 10 minutes
            Camera("Stand-in Webcam");
            Call("StartArchive");
            Assert.True(Field<Timer>("tmrArchive").Enabled);
            // Nine ticks are nine minutes, which are not enough; the half-second sleep lets a
            // wrong upload land before the count is read as still "0".
            for (int minute = 1; minute < 10; minute++)
                Call("tmrArchive_Tick", null, EventArgs.Empty);
            System.Threading.Thread.Sleep(500);
            Assert.Equal("0", portal.Status("u1", "archive"));
            Call("tmrArchive_Tick", null, EventArgs.Empty);
            // The tenth tick uploads once, so the archive count becomes 1.
            Assert.True(Ui.Wait(() => portal.Status("u1", "archive") == "1"));

            // Twenty minutes into an hour the interval goes back to ten: the next minute uploads.
            settings.ARCHIVE_INDEX = 2;
            for (int minute = 1; minute <= 20; minute++)
                Call("tmrArchive_Tick", null, EventArgs.Empty);
            settings.ARCHIVE_INDEX = 0;
            Call("tmrArchive_Tick", null, EventArgs.Empty);
            Assert.True(Ui.Wait(() => portal.Status("u1", "archive") == "2"));
        }

        [Fact]
        public void SettingsDialogStartsAndStopsTheArchive()
        {
            // Run on, then off, so the settings dialog is shown both to start the archive and to
            // stop it. Each time, the setting, the timer and the archive field follow the
            // checkbox.
            foreach (bool on in new[] { true, false })
            {
                host.OnDialog = dialog =>
                {
                    Private.Get<CheckBox>(dialog, "chkArchive").Checked = on;
                    dialog.Close();
                };
                Call("settingsToolStripMenuItem_Click", null, EventArgs.Empty);
                Assert.Equal(on, settings.ARCHIVE);
                Assert.Equal(on, Field<Timer>("tmrArchive").Enabled);
                Assert.Equal(on, Field<object>("archive") != null);
            }
        }

        [Fact]
        public void TenCaptureErrorsInARowStopWithAMessage()
        {
            host.Do(() => Private.Set(form, "reflector", new ImageUpload.HTTPPost("127.0.0.1", "1", "/webcams/Reflector", "u1", "webcams")));
            // No camera, no frame: each upload fails, and tmrReflector tries again every second.
            Call("UploadImage");
            Assert.True(host.Saw("The software cannot capture images from your camera."));
            // Ten failures in a row bring exactly one message box, then the timer is stopped and
            // the uploader dropped.
            Assert.Single(host.Messages);
            Assert.Equal(10, Field<int>("total_cap_errors"));
            Assert.False(Field<Timer>("tmrReflector").Enabled);
            Assert.Null(Field<object>("reflector"));
        }

        [Fact]
        public void AFrameTakenEndsARunOfCaptureErrors()
        {
            Camera("Stand-in Webcam");
            // Nine is one short of the stop; a frame taken with a working camera must set the
            // count back to 0.
            host.Do(() => Private.Set(form, "total_cap_errors", 9));
            Call("StartReflector");
            Assert.Equal(0, Field<int>("total_cap_errors"));
            Assert.True(Ui.Wait(() => portal.Status("u1", "images") != "0"));
        }

        [Fact]
        public void ALargeImageIsUploadedOnlyWhenTheUserAgrees()
        {
            settings.JPEG_QUALITY = 100;
            Random random = new Random(1);
            // Seeded random noise in every pixel hardly compresses, so at JPEG quality 100 each
            // frame passes the size limit.
            host.Do(() => Private.Get<VideoSourcePlayer>(form, "camSrc").NewFrame += (object sender, ref Bitmap image) =>
            {
                for (int x = 0; x < image.Width; x++)
                    for (int y = 0; y < image.Height; y++)
                        image.SetPixel(x, y, Color.FromArgb(random.Next()));
            });
            Camera("Stand-in Webcam");

            // No at the size warning uploads nothing and leaves no uploader; Yes uploads the large
            // frame.
            host.Answer = DialogResult.No;
            Call("StartReflector");
            Assert.True(host.Saw("Your captured image is very large (greater than 50KB)"));
            Assert.Null(Field<object>("reflector"));
            Assert.Equal("0", portal.Status("u1", "images"));

            host.Answer = DialogResult.Yes;
            Call("StartReflector");
            Assert.True(Ui.Wait(() => portal.Status("u1", "images") != "0"));
            Assert.True(int.Parse(portal.Status("u1", "latest")) > 52100);
        }

        [Fact]
        public void LocalServerAnswers500WithoutAFrameAnd403WhileLocked()
        {
            // Port 8081 is fixed, which is one reason the assembly runs its tests one at a time.
            host.Do(() => Private.Set(form, "localPort", 8081));
            Call("StartLocalServer");
            // WebClient throws WebException on an error status, and its Response carries the code:
            // 500 before any frame, 403 once a frame exists and the camera is locked.
            WebException error = Assert.Throws<WebException>(() => new WebClient().DownloadData("http://127.0.0.1:8081/"));
            Assert.Equal(HttpStatusCode.InternalServerError, ((HttpWebResponse)error.Response).StatusCode);

            Camera("Stand-in Webcam");
            settings.CAM_LOCKED = true;
            error = Assert.Throws<WebException>(() => new WebClient().DownloadData("http://127.0.0.1:8081/"));
            Assert.Equal(HttpStatusCode.Forbidden, ((HttpWebResponse)error.Response).StatusCode);
        }

        [Fact]
        public void AFailedFolderRegistrationOffersTheBrowser()
        {
            host.Answer = DialogResult.Yes;
            // A "failed" result shows a message; Yes opens the register page in the browser and
            // the uploader still starts.
            Call("backgroundWorker3_RunWorkerCompleted", null, new RunWorkerCompletedEventArgs("failed", null, false));
            Assert.True(host.Saw("Unable to create your folder on the reflector server."));
            Setup.Browsed("http://" + portal.Host + "/webcams/Register?id=u1&path=webcams&ptz=false");
            Assert.NotNull(Field<object>("reflector"));

            // Stopped first so that a null uploader after the refusal shows that No started
            // nothing.
            Call("StopReflector");
            host.Answer = DialogResult.No;
            Call("backgroundWorker3_RunWorkerCompleted", null, new RunWorkerCompletedEventArgs("Folder refused", null, false));
            Assert.Equal(2, host.Messages.Count);
            Assert.Null(Field<object>("reflector"));

            // The success text adds no message and starts the uploader.
            Call("backgroundWorker3_RunWorkerCompleted", null, new RunWorkerCompletedEventArgs("User Registered Successfully.", null, false));
            Assert.Equal(2, host.Messages.Count);
            Assert.NotNull(Field<object>("reflector"));
        }

        [Fact]
        public void TimeStampIsDrawnOnlyWhileTicked()
        {
            // The checkbox writes STAMP at once. A white frame passed to camSrc_NewFrame counts as
            // stamped if any pixel is no longer white.
            foreach (bool stamp in new[] { false, true })
            {
                host.Do(() => Private.Get<CheckBox>(form, "chkTimeStamp").Checked = stamp);
                Assert.Equal(stamp, settings.STAMP);
                Bitmap frame = new Bitmap(120, 30);
                using (Graphics g = Graphics.FromImage(frame))
                    g.Clear(Color.White);
                // The handler takes the image by ref, so the array is handed over as it is.
                object[] args = { null, frame };
                host.Do(() => Private.Call(form, "camSrc_NewFrame", args));
                bool drawn = false;
                for (int x = 0; x < 120; x++)
                    for (int y = 0; y < 30; y++)
                        drawn |= frame.GetPixel(x, y).ToArgb() != Color.White.ToArgb();
                Assert.Equal(stamp, drawn);
            }
        }

        [Fact]
        public void CameraSettingsShowsTheDevicesPropertyPage()
        {
            Camera("Stand-in Webcam");
            Click("butCamSettings");
            // The message checked here names the device with its pan and tilt.
            Assert.True(host.Saw("Stand-in Webcam\npan 0  tilt 0"));
        }

        [Fact]
        public void MenusOpenTheirPagesInTheBrowser()
        {
            // Browsed reads the log that the browser script, put on PATH by Setup, writes each URL
            // to; it waits up to 10 seconds.
            host.Do(() => Private.Get<ToolStripMenuItem>(form, "evlaFenStripMenuItem").PerformClick());
            Setup.Browsed((string)Call("BuildEvlaFenURL"));
            host.Do(() => Private.Get<ToolStripMenuItem>(form, "liveListStripMenuItem").PerformClick());
            Setup.Browsed("http://www.webcam-portal-uk.example/livelist.php");
            host.Do(() => Private.Get<ToolStripMenuItem>(form, "contentsToolStripMenuItem").PerformClick());
            Setup.Browsed("http://www.webcam-portal.example/help/evlafen/broadcaster/");
            host.Do(() => Private.Get<ToolStripMenuItem>(form, "updateStripMenuItem").PerformClick());
            Setup.Browsed("http://www.broadcaster.example/updateEvlaFen.php?version=1.0.0");
        }
    }
}

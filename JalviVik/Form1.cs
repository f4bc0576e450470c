/*
 * Captures frames from a local webcam through a preview control, encodes them as JPEG and posts
 * them to a remote reflector server over and over. It also runs optional timed archive uploads, a
 * heartbeat, a polled queue of pan/tilt commands and a small local HTTP server that returns the
 * latest frame. Startup is a chain: the load handler arms a timer that fetches reflector details
 * on a background worker, whose completion arms a one-second timer that waits for the camera, then
 * starts the heartbeat, the folder check or registration workers and the local server, which end
 * in StartReflector. Uploads form a loop: each upload reply re-arms a one-shot refresh timer that
 * sends the next frame, while failed grabs retry through another timer up to ten times. Every step
 * reads and writes Properties.Settings.Default, and the Stop methods null their fields so teardown
 * can run repeatedly.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using System.Text;
using System.IO;
using System.Net;
using AForge.Video;
using AForge.Video.DirectShow;
using HttpServer;
using System.Web;
using System.Diagnostics;

namespace JalviVik
{
    public partial class Form1 : Form
    {
        #region Member Variables

        /// <summary>
        /// Command names searched for as substrings of each line from the move-check service;
        /// ProcessMovement tests each one separately against every line.
        /// </summary>
        private static readonly string TILT_UP = "tilt_up";
        private static readonly string TILT_DOWN = "tilt_down";
        private static readonly string PAN_LEFT = "pan_left";
        private static readonly string PAN_RIGHT = "pan_right";
        private static readonly string MOVE_HOME = "set_motor_home";
        private static readonly string PAN_LEFT_DOUBLE = "pan_double_left";
        private static readonly string PAN_RIGHT_DOUBLE = "pan_double_right";
        /// <summary>
        /// Scheme prefix put in front of every URL the form builds from a bare domain setting.
        /// </summary>
        private static readonly string HTTP = "http://";

        /// <summary>
        /// Pan amount passed to the orbit control for each left or right move in `sphere` mode;
        /// STEP_Y is the tilt amount. GetCameraSettings copies them into pStep and tStep for that
        /// mode.
        /// </summary>
        private static readonly int STEP_X = 640;
        private static readonly int STEP_Y = 192;

        // Licence code for the orbit control.
        private static readonly int ORBIT_LICENSE_CODE = 0;

        /// <summary>
        /// Archive intervals in minutes, chosen by the ARCHIVE_INDEX setting: tmrArchive ticks
        /// every 60000 ms, so each tick adds one minute to arcCount. Index 0 uploads every 10
        /// minutes and index 6 every 1440 minutes, one day, so ARCHIVE_INDEX must stay within 0..6.
        /// </summary>
        private readonly int[] ARC_TIMES = new int[] { 10, 30, 60, 180, 360, 720, 1440 };

        /// <summary>
        /// Splits the reflector-details reply on CR and on LF separately, so each CRLF yields an
        /// empty entry between them; ParseReflector's count of 7 and its use of entries 0 and 2
        /// depend on that.
        /// </summary>
        private readonly char[] SEP = new char[] { '\r', '\n' };
        /// <summary>
        /// Splits move-check replies on LF only; a trailing CR stays on each line, which the
        /// substring tests in ProcessMovement tolerate.
        /// </summary>
        private readonly char[] SEP2 = new char[] { '\n' };

        private IVideoSource videoSource;
        private FilterInfoCollection videoDevices;
        private VideoCapabilities[] videoCapabilites;
        /// <summary>
        /// Most recent frame grabbed by GetImageBytes; it is disposed and replaced on the next grab
        /// and only touched inside that method's lock.
        /// </summary>
        private Bitmap camImage;

        /// <summary>
        /// Set by StartCamera, cleared by StopCamera or a failed camera switch; tmrStartup waits
        /// for it before starting any network service.
        /// </summary>
        private bool camConnected = false;
        /// <summary>
        /// Set first thing in Quit so LoadImage returns null and UploadImage skips its retry path
        /// while the form shuts down.
        /// </summary>
        private bool quitting = false;
        /// <summary>
        /// Number of capture devices found at load; zero ends the program before any camera is
        /// opened.
        /// </summary>
        private int cameras = 0;

        private Heartbeat.HeartbeatService heartbeat;
        /// <summary>
        /// Reused across heartbeats: BuildHeartbeatQueryString clears and refills it instead of
        /// making a new builder each time.
        /// </summary>
        private StringBuilder heartbeatQuery;

        /// <summary>
        /// Uploader for the continuous image stream; null until StartReflector and after
        /// StopReflector, and UploadImage does nothing while it is null.
        /// </summary>
        private ImageUpload.HTTPPost reflector;
        /// <summary>
        /// Uploader for timed archive images, created by StartArchive and disposed by StopArchive;
        /// UploadArchive returns early while it is null.
        /// </summary>
        private ImageUpload.HTTPPost archive;

        /// <summary>
        /// Per-user data folder that holds the log file.
        /// </summary>
        private string userPath;

        /// <summary>
        /// Minutes since the last archive upload, reset to 0 by StartArchive and after each upload.
        /// </summary>
        private int arcCount;

        /// <summary>
        /// Poller for queued pan/tilt commands, started by StartReflector only when the PTZ setting
        /// is on.
        /// </summary>
        private MoveCheck.MoveCheckService movePoll;

        /// <summary>
        /// `sphere` sends moves to the orbit control and `liveMotion` sends them as pan/tilt calls
        /// on the capture device; CheckCamera sets at most one of the two.
        /// </summary>
        private bool sphere;
        private bool liveMotion;

        /// <summary>
        /// Serves the current frame to local HTTP clients; localIPAddress and localPort are also
        /// reported in the heartbeat query.
        /// </summary>
        private HttpServer.HttpListener localServer;
        private string localIPAddress;
        /// <summary>
        /// Set to 8081 only inside BuildHeartbeatQueryString, so InitHeartbeat must run before
        /// StartLocalServer or the listener is created with the field's default of 0.
        /// </summary>
        private int localPort;

        /// <summary>
        /// Current pan and tilt positions tracked in software for the capture-device path; MoveCam
        /// changes and clamps them before sending them to the device.
        /// </summary>
        private int pan;
        private int tilt;

        /// <summary>
        /// Range, step and home values for pan and tilt, read from the device in liveMotion mode;
        /// MoveCam clamps to the min and max values and MoveHome returns to the defaults.
        /// </summary>
        private int pMax;
        private int pMin;
        private int pStep;
        private int pDefault;
        private int tMax;
        private int tMin;
        private int tStep;
        private int tDefault;
        /// <summary>
        /// Direction codes handed to MoveCam by the buttons and by remote commands; their values
        /// differ per camera mode, as set in GetCameraSettings.
        /// </summary>
        private int down;
        private int left;
        private int right;
        private int up;

        /// <summary>
        /// Consecutive failed frame grabs: ReflectorReset counts them up and gives up at 10, and
        /// each successful grab in UploadImage sets the count back to 0.
        /// </summary>
        private int total_cap_errors;

        #endregion
        #region Delegates

        /// <summary>
        /// Used with Invoke so that ReflectorReset and RestartReflector run on the UI thread, which
        /// owns the timers they arm.
        /// </summary>
        private delegate void ResetReflectorCallback();
        private delegate void RestartReflectorCallback();
        #endregion

        #region Constructor

        public Form1()
        {
            InitializeComponent();
        }

        #endregion
        #region Event Handlers

        private void Form1_Load(object sender, EventArgs e)
        {
            // Registered before anything else so that exceptions on the UI thread from here on
            // reach OnThreadException, which restarts the network services instead of ending the
            // program.
            Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(OnThreadException);

            try
            {
                // LocalUserAppDataPath gives a per-user folder; it is created if missing before
                // the log is opened there.
                this.userPath = Application.LocalUserAppDataPath;

                if (!Directory.Exists(this.userPath))
                    Directory.CreateDirectory(this.userPath);

                this.total_cap_errors = 0;

                string file_path = Path.Combine(this.userPath, "EvlaFen.log");
                // File.Create truncates any existing log, so each run starts a fresh one; with
                // AutoFlush on, every trace line reaches the file at once.
                FileStream fileStream = File.Create(file_path);
                TextWriterTraceListener textListener = new TextWriterTraceListener(fileStream);
                Trace.Listeners.Add(textListener);
                Trace.AutoFlush = true;
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
                MessageBox.Show(ex.Message);
                // Application.Exit only asks the message loop to close and does not stop this
                // method, so the return keeps the rest of the load from running.
                Application.Exit();
                return;
            }

            // Detect cameras
            videoDevices = new FilterInfoCollection(FilterCategory.VideoInputDevice);
            this.cameras = videoDevices.Count;
            
            Trace.WriteLine("Number of cameras detected = " + this.cameras);
            
            // Add Cameras to a drop down box.
            string camName = null;
            // Items are labelled from 1, but their 0-based positions match videoDevices, so
            // SelectedIndex can index videoDevices directly; the first device appears as "1 :
            // name" at index 0.
            for (int i = 1; i <= this.cameras; i++)
            {
                camName = i + " : " + videoDevices[i - 1].Name;
                cboCameras.Items.Add(camName);
            }
            camName = null;

            // No cameras detected auto close.
            if (this.cameras == 0)
            {
                // With no devices, CAM_INDEX is reset and saved so the next run starts from the
                // first device.
                Properties.Settings.Default.CAM_INDEX = 0;

                MessageBox.Show("You have no webcam connected the software must now close.");

                Properties.Settings.Default.Save();

                Application.Exit();

                return;
            }

            // Make sure CAM_INDEX is set correctly.
            if (Properties.Settings.Default.CAM_INDEX >= this.cameras)
                Properties.Settings.Default.CAM_INDEX = 0;

            // Set the webcam drop down to the previous value.
            this.cboCameras.SelectedIndex = Properties.Settings.Default.CAM_INDEX;

            // Set the timestamp value on the check box.
            this.chkTimeStamp.Checked = Properties.Settings.Default.STAMP;

            // Setting SelectedIndex just above fires cboCameras_SelectedIndexChanged, so the
            // camera has already started and CheckCamera has set `sphere` before this registration
            // check runs.
            if (!Properties.Settings.Default.REGISTERED)
            {
                Form3 reg = new Form3();
                // Form3 is shown modally; afterwards only the REGISTERED setting it leaves behind
                // is checked.
                reg.ShowDialog(this);

                if (!Properties.Settings.Default.REGISTERED)
                {
                    MessageBox.Show("You have not registered therefore the software must close.");

                    // The orbit control is released here only when CheckCamera put the camera in
                    // `sphere` mode.
                    if(sphere)
                        orbitControl.Dispose();

                    Properties.Settings.Default.Save();

                    Application.Exit();
                    
                    return;
                }
            }

            // Shown before the name prompt so the main window is on screen behind it.
            Show();

            // Check if the user has entered a camera name.
            if (Properties.Settings.Default.CAM_NAME == String.Empty)
            {
                // The prompt repeats until it returns a non-empty name, which both the heartbeat
                // query and the browser URL carry.
                Properties.Settings.Default.CAM_NAME = Form4.Show("Please choose a camera name.");

                while (Properties.Settings.Default.CAM_NAME == String.Empty)
                {
                    MessageBox.Show("You must enter a camera name.");

                    Properties.Settings.Default.CAM_NAME = Form4.Show("Please choose a camera name.");
                }
            }

           // Starts the startup chain: tmrGetReflector has no Interval set, so it fires after the
           // Timer default delay and then turns itself off.
           this.tmrGetReflector.Enabled = true;

            
        }
        /// <summary>
        /// Application closing event, tidy up and save local settings.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs on every close, including after the Exit menu items have already called Quit;
            // the null checks in the Stop methods keep the second pass from disposing services
            // twice.
            Quit();
        }

        private void Form1_Resize(object sender, EventArgs e)
        {
            // Minimising hides the window from the taskbar; the tray icon's double-click or its
            // context menu brings it back.
            if (WindowState == FormWindowState.Minimized)
            {
                this.Hide();
                this.notifyIcon1.ShowBalloonTip(5000, "JalviVik",
                    "JalviVik can be accessed from this system tray icon.", ToolTipIcon.Info);
            }
        }

        #endregion
        #region Background Workers

        /// <summary>
        /// Runs on a worker thread: fetches reflector details and passes the body on as e.Result,
        /// or "failed" on any exception, the 10-second timeout included;
        /// backgroundWorker1_RunWorkerCompleted parses it on the UI thread.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            Trace.WriteLine("Background Task 1: Getting the reflector server details from www.broadcaster.example.");

            string data = null;

            // ServicePointManager.Expect100Continue is process-wide, so this setting applies to
            // every later HTTP request, not only this one.
            ServicePointManager.Expect100Continue = false;
            HttpWebRequest request = null;
            HttpWebResponse response = null;
            StreamReader reader = null;
            // The settings are joined with no separators, so RENRIRO_REFLECTOR must end with the
            // text that comes right before the ID value.
            string RecordReflector = HTTP + Properties.Settings.Default.RENRIRO_CO_UK + Properties.Settings.Default.RENRIRO_REFLECTOR + Properties.Settings.Default.ID;
            try
            {
                request = (HttpWebRequest)WebRequest.Create(RecordReflector);
                request.Timeout = 10 * 1000;
                response = (HttpWebResponse)request.GetResponse();
                reader = new StreamReader(response.GetResponseStream());
                data = reader.ReadToEnd();
            }
            catch
            {
                // "failed" is the marker the completion handlers compare against; a server body of
                // exactly that text would be handled the same way.
                data = "failed";
            }
            finally
            {
                // Each object is closed only if it was created, so a failure at any step leaves
                // nothing open and the result is still set below.
                if (reader != null)
                {
                    reader.Close();
                    reader = null;
                }
                if (response != null)
                {
                    response.Close();
                    response = null;
                }
                if (request != null)
                {
                    request.Abort();
                    request = null;
                }
            }
            e.Result = data;
        }

        /// <summary>
        /// Asks the reflector whether a folder exists for this ID and PATH_NAME, with the same
        /// timeout and failure marker as the first worker; the completion handler looks for
        /// "Exists: true" in the reply.
        /// </summary>
        private void backgroundWorker2_DoWork(object sender, DoWorkEventArgs e)
        {
            Trace.WriteLine("Background Task 2: Checking if folder exists on the reflector server.");

            string data = null;

            ServicePointManager.Expect100Continue = false;
            HttpWebRequest request = null;
            HttpWebResponse response = null;
            StreamReader reader = null;
            StringBuilder sb = new StringBuilder();
            sb.Append(HTTP);
            sb.Append(Properties.Settings.Default.REFLECTOR_DOMAIN);
            sb.Append(':');
            sb.Append(Properties.Settings.Default.REFLECTOR_PORT);
            sb.Append("/webcams/CheckFolderExists?id=");
            sb.Append(Properties.Settings.Default.ID);
            sb.Append("&path=");
            sb.Append(Properties.Settings.Default.PATH_NAME);
            
            try
            {
                request = (HttpWebRequest)WebRequest.Create(sb.ToString());
                request.Timeout = 10 * 1000;
                response = (HttpWebResponse)request.GetResponse();
                reader = new StreamReader(response.GetResponseStream());
                data = reader.ReadToEnd();
            }
            catch
            {
                data = "failed";
            }
            finally
            {
                if (sb != null)
                    sb = null;
                
                if (reader != null)
                {
                    reader.Close();
                    reader = null;
                }
                if (response != null)
                {
                    response.Close();
                    response = null;
                }
                if (request != null)
                {
                    request.Abort();
                    request = null;
                }
            }
            e.Result = data;
        }

        /// <summary>
        /// Registers the folder on the reflector, adding ptz=true or ptz=false from the PTZ setting
        /// that CheckCamera stored; the completion handler looks for the success text in the reply.
        /// </summary>
        private void backgroundWorker3_DoWork(object sender, DoWorkEventArgs e)
        {
            Trace.WriteLine("Background Task 3: Creating folder on the reflector server.");

            string data = null;

            ServicePointManager.Expect100Continue = false;
            HttpWebRequest request = null;
            HttpWebResponse response = null;
            StreamReader reader = null;
            StringBuilder sb = new StringBuilder();
            sb.Append(HTTP);
            sb.Append(Properties.Settings.Default.REFLECTOR_DOMAIN);
            sb.Append(':');
            sb.Append(Properties.Settings.Default.REFLECTOR_PORT);
            sb.Append("/webcams/Register?id=");
            sb.Append(Properties.Settings.Default.ID);
            sb.Append("&path=");
            sb.Append(Properties.Settings.Default.PATH_NAME);

            if (Properties.Settings.Default.PTZ)
                sb.Append("&ptz=true");
            else
                sb.Append("&ptz=false");

            try
            {
                request = (HttpWebRequest)WebRequest.Create(sb.ToString());
                request.Timeout = 10 * 1000;
                response = (HttpWebResponse)request.GetResponse();
                reader = new StreamReader(response.GetResponseStream());
                data = reader.ReadToEnd();
            }
            catch
            {
                data = "failed";
            }
            finally
            {
                if (sb != null)
                    sb = null;
                
                if (reader != null)
                {
                    reader.Close();
                    reader = null;
                }
                if (response != null)
                {
                    response.Close();
                    response = null;
                }
                if (request != null)
                {
                    request.Abort();
                    request = null;
                }
            }
            e.Result = data;
        }

        /// <summary>
        /// Runs on the UI thread. ParseReflector always leaves a domain and port set, falling back
        /// to defaults on failure, so tmrStartup is armed whatever the fetch returned.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            string data = (string)e.Result;
            Trace.Write(data);
            ParseReflector(data);

            this.Cursor = Cursors.Default;
            toolStripStatusLabel1.Text = "Reflector Stopped";
            // tmrStartup ticks every 1000 ms until the camera is connected.
            this.tmrStartup.Enabled = true;
        }

        private void backgroundWorker2_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            string data = (string)e.Result;
            Trace.Write(data);
            // A transport failure and a negative answer are handled alike: both go on to the
            // registration request.
            if (data.Equals("failed"))
            {
                Trace.WriteLine("Process failed: start registration");
                this.backgroundWorker3.RunWorkerAsync();
                return;
            }
            if (data.IndexOf("Exists: true") == -1)
            {
                Trace.WriteLine("Folder does not exist: start registration");
                this.backgroundWorker3.RunWorkerAsync();
                return;
            }
            Trace.WriteLine("Folder exists: start the reflector");
            // Only a reply containing the positive answer skips registration.
            StartReflector();
        }

        /// <summary>
        /// Three outcomes: transport failure, a reply without the success text, or success. The
        /// first two offer browser registration. Yes opens the browser and starts the reflector at
        /// once without waiting for the browser step; No leaves the reflector unstarted, so no
        /// images are uploaded.
        /// </summary>
        private void backgroundWorker3_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            string data = (string)e.Result;
            Trace.Write(data);
            if (data.Equals("failed"))
            {
                Trace.WriteLine("Process failed: alert");
                DialogResult dr = MessageBox.Show("Unable to create your folder on the reflector server. Would you like to launch a browser window to complete the process.", 
                    "Process failed", MessageBoxButtons.YesNo);
                
                if (dr == DialogResult.Yes)
                {
                    Trace.WriteLine("Lauch browser window to register software.");
                    RegisterWithBrowser();
                    this.StartReflector();
                }
            }
            else if (data.IndexOf("User Registered Successfully.") == -1)
            {
                Trace.WriteLine("Process failed: alert");
                DialogResult dr = MessageBox.Show("Unable to create your folder on the reflector server. Would you like to launch a browser window to complete the process.", 
                    "Process failed", MessageBoxButtons.YesNo);
                
                if (dr == DialogResult.Yes)
                {
                    Trace.WriteLine("Lauch browser window to register software.");
                    RegisterWithBrowser();
                    this.StartReflector();
                }
            }
            else
            {
                Trace.WriteLine("Success: start the reflector");
                StartReflector();
            }
        }

        #endregion
        #region Button Click Events

        private void butCamSettings_Click(object sender, EventArgs e)
        {
            // Casts the player's source to a capture device, as set by
            // cboCameras_SelectedIndexChanged; the device's property dialog is owned by this
            // window.
            VideoCaptureDevice videoSource = (VideoCaptureDevice)camSrc.VideoSource;
            videoSource.DisplayPropertyPage(this.Handle);
        }

        private void butDown_Click(object sender, EventArgs e)
        {
            // Direction codes come from GetCameraSettings; tilts use tStep and pans use pStep.
            MoveCam(this.down, this.tStep);
        }

        private void butHome_Click(object sender, EventArgs e)
        {
            MoveHome();
        }

        private void butLeft_Click(object sender, EventArgs e)
        {
            MoveCam(this.left, this.pStep);
        }

        private void butRight_Click(object sender, EventArgs e)
        {
            MoveCam(this.right, this.pStep);
        }

        private void butUp_Click(object sender, EventArgs e)
        {
            MoveCam(this.up, this.tStep);
        }

        #endregion
        #region User Interface Events

        private void camSrc_NewFrame(object sender, ref Bitmap image)
        {
            // Runs for each frame from the player; when STAMP is on, the local date and time are
            // drawn in black with the form's font at (5, 5) straight onto the bitmap passed by
            // reference.
            if (Properties.Settings.Default.STAMP)
            {
                DateTime now = DateTime.Now;
                Graphics g = Graphics.FromImage(image);
                SolidBrush brush = new SolidBrush(Color.Black);
                g.DrawString(now.ToString(), this.Font, brush, new PointF(5, 5));
                
                brush.Dispose();
                g.Dispose();
            }
        }

        private void cboCameras_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The combo box position matches the index in videoDevices, as set up in
                // Form1_Load.
                VideoCaptureDevice videoSource = new VideoCaptureDevice(videoDevices[cboCameras.SelectedIndex].MonikerString);

                this.videoCapabilites = videoSource.VideoCapabilities;
                // Looks for a 320x240 mode, the player's own size; when one is found, that size
                // and its highest frame rate are requested, and the last matching entry wins.
                // Otherwise no size or rate is requested.
                Size size = new Size(320, 240);
                foreach(VideoCapabilities vc in this.videoCapabilites)
                {
                    Size s = vc.FrameSize;
                    if (s.Equals(size))
                    {
                        videoSource.DesiredFrameRate = vc.MaxFrameRate;
                        videoSource.DesiredFrameSize = size;
                    }
                }

                // StartCamera stops any running source first, so switching cameras does not leave
                // two running.
                StartCamera(videoSource);

                // Remembered so the next start selects the same device; Quit saves it.
                Properties.Settings.Default.CAM_INDEX = cboCameras.SelectedIndex;

                // Must follow StartCamera: in liveMotion mode GetCameraSettings reads the pan/tilt
                // ranges from the player's newly set source.
                CheckCamera(videoDevices[cboCameras.SelectedIndex].Name);

                // The orbit control is connected only for cameras matched as `sphere`, and its
                // licence code is set before Connect.
                if (sphere)
                {
                    this.orbitControl.SetLicenseCode(ORBIT_LICENSE_CODE);
                    this.orbitControl.Connect();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error connecting to webcam: " + ex.Message);
                // Clearing the flag keeps tmrStartup waiting, so no network service starts until a
                // camera switch succeeds.
                camConnected = false;
            }
        }

        private void chkTimeStamp_CheckedChanged(object sender, EventArgs e)
        {
            // camSrc_NewFrame reads the setting on each frame, so the change applies from the next
            // frame; Quit saves it.
            Properties.Settings.Default.STAMP = chkTimeStamp.Checked;
        }

        private void contentsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenURL(Properties.Settings.Default.RENRIRO_HELP);
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Quit tears down the services and saves settings; Application.Exit then closes the
            // form, whose FormClosing runs Quit a second time.
            Quit();
            Application.Exit();
        }

        private void exitToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            Quit();
            Application.Exit();
        }

        private void liveListStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenURL(Properties.Settings.Default.RENRIRO_LIVE_LIST);
        }

        private void mnuReRegister_Click(object sender, EventArgs e)
        {
            // Only shows the registration dialog; nothing is restarted or checked again
            // afterwards.
            Form3 reg = new Form3();
            reg.ShowDialog(this);
        }

        private void evlaFenStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenURL(BuildEvlaFenURL());
        }

        private void notifyIcon1_DoubleClick(object sender, EventArgs e)
        {
            // Show is needed because minimising called Hide; restoring the state and calling
            // Activate bring the window to the front.
            Show();
            if (WindowState == FormWindowState.Minimized)
                WindowState = FormWindowState.Normal;
            Activate();
        }

        /// <summary>
        /// Restores the main window the same way as double-clicking the tray icon.
        /// </summary>
        private void openEvlaFenToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            Show();
            if (WindowState == FormWindowState.Minimized)
                WindowState = FormWindowState.Normal;
            Activate();
        }

        /// <summary>
        /// After the settings dialog closes, the archive is started or stopped to match ARCHIVE;
        /// the Enabled test keeps a second uploader from being made when archiving is already on.
        /// </summary>
        private void settingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form2 form = new Form2();
            form.ShowDialog(this);

            if (Properties.Settings.Default.ARCHIVE)
            {
                if (this.tmrArchive.Enabled == false)
                    StartArchive();
            }
            else
                StopArchive();
        }

        private void tmrArchive_Tick(object sender, EventArgs e)
        {
            // With ARCHIVE_INDEX 1 the limit is 30, so the 30th one-minute tick uploads and sets
            // the count back to 0.
            arcCount++;
            // At or past the interval: a shorter one chosen since the last upload is due at once.
            if (arcCount >= ARC_TIMES[Properties.Settings.Default.ARCHIVE_INDEX])
            {
                arcCount = 0;
                UploadArchive();
            }
        }

        private void tmrGetReflector_Tick(object sender, EventArgs e)
        {
            // Turned off first so the fetch runs only once; the cursor and status label are
            // restored in backgroundWorker1_RunWorkerCompleted.
            this.tmrGetReflector.Enabled = false;
            toolStripStatusLabel1.Text = "Getting Reflector Details...";
            this.Cursor = Cursors.WaitCursor;
            backgroundWorker1.RunWorkerAsync();
        }

        private void tmrReflector_Tick(object sender, EventArgs e)
        {
            Trace.WriteLine("tmrReflector tick called.");
            // One-shot retry armed by ReflectorReset: it is turned off here and armed again only
            // after another failed grab.
            this.tmrReflector.Enabled = false;
            UploadImage();
        }

        private void tmrRefresh_Tick(object sender, EventArgs e)
        {
            // One-shot: RestartReflector arms it after each upload reply, so uploads follow one
            // another and never overlap; with no Interval set it waits the Timer default delay.
            this.tmrRefresh.Enabled = false;
            UploadImage();
        }

        private void tmrStartup_Tick(object sender, EventArgs e)
        {
            // Polls once a second until the camera is up. The heartbeat must start before the
            // local server because BuildHeartbeatQueryString sets localPort, and InitReflector
            // only launches the folder check, which finishes later.
            if (camConnected)
            {
                this.tmrStartup.Enabled = false;
                InitHeartbeat();
                InitReflector();
                StartLocalServer();
            }
        }

        private void updateStripMenuItem_Click(object sender, EventArgs e)
        {
            // The running product version goes to the update page as a query parameter.
            string updateURL = "http://www.broadcaster.example/updateEvlaFen.php?version=" + Application.ProductVersion;
            OpenURL(updateURL);
        }

        #endregion
        #region Heartbeat Event Handler

        public void HasBeatResponse(object sender, Heartbeat.HeartbeatEventArgs e)
        {
            // Rebuilt after every beat so settings changes and the host's current IPv4 address
            // reach the next request; this also resolves the host address again each time.
            this.heartbeat.Query = BuildHeartbeatQueryString();
        }

        #endregion
        #region Image Uploading Event Handler

        public void HasArchiveUploaded(object sender, ImageUpload.ImageUploadEventArgs e)
        {
            // Only unexpected replies are logged; a reply containing "Archive:true" is not.
            if (e.result.IndexOf("Archive:true") == -1)
                Trace.WriteLine("Archive response: " + e.result);
        }

        public void HasImageUploaded(object sender, ImageUpload.ImageUploadEventArgs e)
        {
            // Any reply, success or not, schedules the next upload; a reply without
            // "Reflector:true" is only logged.
            string result = e.result;
            if (result.IndexOf("Reflector:true") != -1)
            {
                this.toolStripStatusLabel2.Text = "Image uploaded at " + DateTime.Now;
            }
            else
            {
                Trace.WriteLine("Reflector response: " + e.result);
            }
            try
            {
                // Invoke runs RestartReflector on the UI thread, which owns tmrRefresh, and blocks
                // until it is done; a failure, such as the window handle being gone, is only
                // logged.
                RestartReflectorCallback ucb = new RestartReflectorCallback(RestartReflector);
                this.Invoke(ucb);
                ucb = null;
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
            }
        }

        #endregion
        #region MoveCheck Event Handler

        public void HasMoveResponse(object sender, MoveCheck.MoveCheckEventArgs e)
        {
            // Passes the polled text on unchanged; ParseMovementString ignores the "No Movements"
            // reply.
            ParseMovementString(e.move);
        }

        #endregion
        #region Local Server Event Handler

        public void OnLocalRequest(object source, RequestEventArgs args)
        {
            // The event source is the client connection, and the response is written back to it.
            IHttpClientContext connection = (IHttpClientContext)source;
            IHttpRequest request = args.Request;
            HttpServer.HttpResponse response = new HttpServer.HttpResponse(connection, request);

            // A locked camera is seen only with its password, through the reflector.
            if (Properties.Settings.Default.CAM_LOCKED)
            {
                response.Status = System.Net.HttpStatusCode.Forbidden;
                response.Send();
                return;
            }

            // Every unlocked request gets the newest frame whatever its path or query; a null from
            // GetImageBytes, meaning no encoder or no frame yet, becomes a 500 reply.
            byte[] data = GetImageBytes();
            if (data != null)
            {
                response.ContentType = "image/jpeg";
                response.ContentLength = data.Length;
                Stream body = response.Body;
                body.Write(data, 0, data.Length);
                body.Flush();
                response.Send();
            }
            else
            {
                response.Status = System.Net.HttpStatusCode.InternalServerError;
                response.Send();
            }
        }

        #endregion
        #region Error Handling

        public void OnThreadException(object sender, ThreadExceptionEventArgs e)
        {
            // Mono raises ThreadException with a null sender; it is always this UI thread.
            Thread currentThread = Thread.CurrentThread;
            // The managed thread id and message go to the log before recovery starts.
            Exception ex = e.Exception;
            string err = "Thread ID: " + currentThread.ManagedThreadId.ToString() + " [ " + ex.Message + " ]";
            Trace.WriteLine(err);

            // Every network service is stopped and restarted, while the camera keeps running.
            // StartReflector itself restarts the archive and move check when ARCHIVE or PTZ is
            // set, and InitHeartbeat comes before StartLocalServer so localPort is set.
            StopArchive();
            StopHeartbeat();
            StopLocalServer();
            StopMoveCheck();
            StopReflector();

            InitHeartbeat();
            StartLocalServer();
            StartReflector();
        }
        #endregion

        #region Reflector

        public void ReflectorReset()
        {
            Trace.WriteLine("Reset the reflector.");

            // Restart reflector after 10 consecutive errors
            this.total_cap_errors++;
            // Example: nine failed grabs in a row each re-arm tmrReflector for another try a
            // second later; the tenth stops every service and shows the message.
            if (this.total_cap_errors < 10)
                this.tmrReflector.Enabled = true;
            else
            {
                StopArchive();
                StopHeartbeat();
                StopLocalServer();
                StopMoveCheck();
                StopReflector();

                MessageBox.Show("The software cannot capture images from your camera. Please contact info@broadcaster.example for support", 
                    "Image errors", MessageBoxButtons.OK);
            }
        }

        #endregion

        #region Helper

        /// <summary>
        /// Build the heartbeat query string.
        /// </summary>
        /// <returns></returns>
        private string BuildHeartbeatQueryString()
        {
            // The builder is cleared and reused rather than made again, since this runs after
            // every heartbeat.
            if (heartbeatQuery == null)
                heartbeatQuery = new StringBuilder();
            else
                heartbeatQuery.Remove(0, heartbeatQuery.Length); // Clears StringBuilder

            // Resolves the host's IPv4 address into localIPAddress and fixes the local port; both
            // go into the query, and StartLocalServer reads localPort.
            GetHostIP();
            this.localPort = 8081;

            int ptz = Properties.Settings.Default.PTZ ? 1 : 0;
            int pass = Properties.Settings.Default.CAM_LOCKED ? 1 : 0;
            int list = Properties.Settings.Default.LIVE_LIST ? 1 : 0;
            // Inverted: thumb is 0 when LIVE_LIST_THUMB is true and 1 when it is false, while the
            // other flags map true to 1.
            int thumb = Properties.Settings.Default.LIVE_LIST_THUMB ? 0 : 1;
            int archive = Properties.Settings.Default.ARCHIVE ? 1 : 0;

            heartbeatQuery.Append("?ip=");
            heartbeatQuery.Append(Properties.Settings.Default.REFLECTOR_DOMAIN);
            heartbeatQuery.Append("&port=");
            heartbeatQuery.Append(Properties.Settings.Default.REFLECTOR_PORT);
            heartbeatQuery.Append("&path=");
            heartbeatQuery.Append(Properties.Settings.Default.PATH_NAME);
            heartbeatQuery.Append("&camname=");
            // Only the camera name and the description, which goes in the email parameter, are
            // URL-encoded; the other values are added raw.
            heartbeatQuery.Append(HttpUtility.UrlEncode(Properties.Settings.Default.CAM_NAME));
            heartbeatQuery.Append("&email=");
            heartbeatQuery.Append(HttpUtility.UrlEncode(Properties.Settings.Default.CAM_DESCRIPTION));
            heartbeatQuery.Append("&type=");
            heartbeatQuery.Append(Properties.Settings.Default.TYPE);
            heartbeatQuery.Append("&reflector=2&ptz=");
            heartbeatQuery.Append(ptz);
            heartbeatQuery.Append("&pass=");
            heartbeatQuery.Append(pass);
            heartbeatQuery.Append("&lic=");
            heartbeatQuery.Append(Properties.Settings.Default.ID);
            heartbeatQuery.Append("&list=");
            heartbeatQuery.Append(list);
            heartbeatQuery.Append("&thumb=");
            heartbeatQuery.Append(thumb);
            heartbeatQuery.Append("&archive=");
            heartbeatQuery.Append(archive);
            heartbeatQuery.Append("&localip=");
            heartbeatQuery.Append(this.localIPAddress);
            heartbeatQuery.Append("&localport=");
            heartbeatQuery.Append(this.localPort);
            
            return heartbeatQuery.ToString();
        }

        /// <summary>
        /// Build the move check query string.
        /// </summary>
        /// <returns></returns>
        private string BuildMoveCheckQueryString()
        {
            // Only the licence ID is sent; MoveCheckService gets the domain, port and URI
            // separately in InitMoveCheck.
            string query = "?id=" + Properties.Settings.Default.ID;
            return query;
        }

        /// <summary>
        /// Build the URL to launch the broadcaster live in a browser.
        /// </summary>
        /// <returns></returns>
        private string BuildEvlaFenURL()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(HTTP);
            sb.Append(Properties.Settings.Default.REFLECTOR_DOMAIN);
            sb.Append(':');
            sb.Append(Properties.Settings.Default.REFLECTOR_PORT);
            // ID is added right after RENRIRO_REF_INDEX with no separator, so that setting must
            // end with the text that introduces the ID value.
            sb.Append(Properties.Settings.Default.RENRIRO_REF_INDEX);
            sb.Append(Properties.Settings.Default.ID);
            sb.Append("&path=");
            sb.Append(Properties.Settings.Default.PATH_NAME);
            sb.Append("&type=");
            sb.Append(Properties.Settings.Default.TYPE);
            sb.Append("&gads=1");

            // The ptz flag follows the PTZ setting from CheckCamera, and the URL-encoded camera
            // name goes last.
            if (Properties.Settings.Default.PTZ)
                sb.Append("&ptz=true&browser=MOZILLA&name=");
            else
                sb.Append("&ptz=false&browser=MOZILLA&name=");
            
            sb.Append(HttpUtility.UrlEncode(Properties.Settings.Default.CAM_NAME));
            return sb.ToString();
        }

        /// <summary>
        /// Check camera supports PTZ functions.
        /// </summary>
        /// <param name="cameraName"></param>
        private void CheckCamera(string cameraName)
        {
            int logitech = -1;
            int orbit = -1;
            int sphere= -1;
            int creative = -1;
            int vfw = -1;
            // Device names are matched by case-sensitive substring; any of these three fragments
            // selects `sphere` mode, which drives the orbit control.
            logitech = cameraName.IndexOf("Logitech QuickCam PTZ");
            orbit = cameraName.IndexOf("Orbit");
            sphere = cameraName.IndexOf("Sphere"); 
            if ((logitech != -1) || (orbit != -1) || (sphere != -1))
            {
                Trace.WriteLine("Logitech Orbit / Sphere detected.");
                Properties.Settings.Default.PTZ = true;
                this.sphere = true;
                this.liveMotion = false;
                this.panelPTZ.Visible = true;
            }
            else
            {
                // This fragment selects liveMotion only when "VFW" is absent, so a name containing
                // both is treated as a standard webcam.
                creative = cameraName.IndexOf("Creative WebCam Live! Motion");
                vfw = cameraName.IndexOf("VFW");
                if ((creative != -1) && (vfw == -1))
                {
                    Trace.WriteLine("Creative Live motion detected.");
                    Properties.Settings.Default.PTZ = true;
                    this.sphere = false;
                    this.liveMotion = true;
                    this.panelPTZ.Visible = true;
                }
                else
                {
                    Trace.WriteLine("Standard webcam detected.");
                    Properties.Settings.Default.PTZ = false;
                    this.sphere = false;
                    this.liveMotion = false;
                }
            }
            // The mode is stored in settings; PTZ also feeds the registration URLs and decides
            // whether StartReflector starts the move check.
            Properties.Settings.Default.SPHERE = this.sphere;
            GetCameraSettings();
        }

        /// <summary>
        /// Get camera pan / tilt settings.
        /// </summary>
        private void GetCameraSettings()
        {
            // Sphere mode uses fixed steps, direction codes left 0, right 1, up 2, down 3, and
            // sets the tracked position back to 0.
            if (this.sphere)
            {
                this.pStep = STEP_X;
                this.tStep = STEP_Y;
                this.pan = 0;
                this.tilt = 0;
                this.down = 3;
                this.left = 0;
                this.right = 1;
                this.up = 2;
            }
            // liveMotion uses up 3 and down 2, which in MoveCam's switch raise and lower tilt. The
            // fields are zeroed, then filled through ref from the player's current source, so the
            // camera must have started first; a standard webcam leaves every field unchanged.
            if (this.liveMotion)
            {
                this.pMin = 0;
                this.pMax = 0;
                this.pStep = 0;
                this.pDefault = 0;
                this.tMin = 0;
                this.tMax = 0;
                this.tStep = 0;
                this.tDefault = 0;
                this.down = 2;
                this.left = 0;
                this.right = 1;
                this.up = 3;

                VideoCaptureDevice videoSource = (VideoCaptureDevice)camSrc.VideoSource;

                videoSource.GetPanRange(ref this.pMin, ref pMax, ref this.pStep, ref this.pDefault);
                videoSource.GetTiltRange(ref this.tMin, ref this.tMax, ref this.tStep, ref this.tDefault);

                this.pan = videoSource.GetPan();
                this.tilt = videoSource.GetTilt();
            }
        }

        /// <summary>
        /// Returns Jpeg codec info
        /// </summary>
        /// <param name="mimeType"></param>
        /// <returns></returns>
        private ImageCodecInfo GetEncoderInfo(String mimeType)
        {
            // Linear search over the installed GDI+ encoders; null if none matches, which
            // GetImageBytes turns into a null result.
            ImageCodecInfo[] encoders = ImageCodecInfo.GetImageEncoders();
            for (int j = 0; j < encoders.Length; j++)
            {
                if (encoders[j].MimeType == mimeType)
                    return encoders[j];
            }
            return null;
        }

        /// <summary>
        /// Get current hosts IPv4 address.
        /// </summary>
        private void GetHostIP()
        {
            // Keeps the last IPv4 entry in the host's address list: with entries [IPv6 link-local,
            // IPv4 A, IPv4 B], localIPAddress ends as B. With no IPv4 entry it keeps its previous
            // value, null on first use.
            string hostName = Dns.GetHostName();
            IPHostEntry hostEntry = Dns.GetHostEntry(hostName);

            IPAddress[] list = hostEntry.AddressList;

            IPAddress address = null;
            for (int i = 0; i < list.Length; i++)
            {
                address = list[i];
                if (!address.IsIPv6LinkLocal && !address.IsIPv6Multicast && !address.IsIPv6SiteLocal)
                {
                    int length = address.GetAddressBytes().Length;
                    if (length == 4)
                        this.localIPAddress = address.ToString();
                }
            }

            address = null;
            list = null;
            hostEntry = null;
            hostName = null;
        }

        /// <summary>
        /// Get the current frame from the camera and return the bytes.
        /// </summary>
        /// <returns></returns>
        private byte[] GetImageBytes()
        {
            // Encoder.Quality takes a long value, hence the cast of the JPEG_QUALITY setting.
            EncoderParameter quality = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)Properties.Settings.Default.JPEG_QUALITY);
            ImageCodecInfo codecInfo = GetEncoderInfo("image/jpeg");

            if (codecInfo == null)
                return null;

            EncoderParameters encoderParams = new EncoderParameters(1);
            encoderParams.Param[0] = quality;

            MemoryStream ms = null;
            byte[] data = null;

            // Locked because the local server handler and the UI timers both grab frames; the
            // previous frame is disposed before the next is fetched, so only one copy is held.
            lock (this)
            {
                try
                {
                    if (camImage != null)
                        camImage.Dispose();
                    // Null until the player has a frame, and then null is returned. Only
                    // IOException is caught, so other exceptions reach the caller.
                    camImage = camSrc.GetCurrentVideoFrame();
                    if (camImage != null)
                    {
                        ms = new MemoryStream();
                        camImage.Save(ms, codecInfo, encoderParams);
                        data = ms.ToArray();
                    }
                }
                catch (IOException ioe)
                {
                    Trace.WriteLine("IOException getting image bytes: " + ioe.Message);
                    data = null;
                }
            }

            return data;
        }

        /// <summary>
        /// Start the heartbeat thread.
        /// </summary>
        private void InitHeartbeat()
        {
            // Built with the current query; HasBeatResponse is attached before Start so every
            // reply, the first included, rebuilds the query.
            this.heartbeat = new Heartbeat.HeartbeatService(Properties.Settings.Default.RENRIRO_CO_UK, Properties.Settings.Default.RENRIRO_HEARTBEAT, BuildHeartbeatQueryString());
            this.heartbeat.NewBeatResponse += new Heartbeat.HeartbeatService.NewBeatResponseHandler(HasBeatResponse);
            this.heartbeat.Start(1000 * 60);
        }

        /// <summary>
        /// Start checking for move commands.
        /// </summary>
        private void InitMoveCheck()
        {
            Trace.WriteLine("InitMoveCheck started: Domain = " + Properties.Settings.Default.REFLECTOR_DOMAIN + ", Port = " + Properties.Settings.Default.REFLECTOR_PORT +
                ", URI = " + Properties.Settings.Default.RENRIRO_REF_MOVES + BuildMoveCheckQueryString());
            // Polls the reflector's move URI with the licence ID; HasMoveResponse receives each
            // reply.
            this.movePoll = new MoveCheck.MoveCheckService(Properties.Settings.Default.REFLECTOR_DOMAIN, Properties.Settings.Default.REFLECTOR_PORT, Properties.Settings.Default.RENRIRO_REF_MOVES, BuildMoveCheckQueryString());
            this.movePoll.NewMoveRespose += new MoveCheck.MoveCheckService.NewMoveResposeHandler(HasMoveResponse);
            this.movePoll.Start(1000 * 5);
            Trace.WriteLine("Move Check started.");
        }

        /// <summary>
        /// Start the chain of events to setup the reflector.
        /// </summary>
        private void InitReflector()
        {
            // Asynchronous: returns at once, and the folder check's completion handler chooses
            // between starting the reflector and registering.
            this.backgroundWorker2.RunWorkerAsync();
        }

        /// <summary>
        /// Load image into Byte Array.
        /// </summary>
        /// <param name="fpath"></param>
        /// <returns></returns>
        private byte[] LoadImage(string fpath)
        {
            // Returns null during shutdown so no file is opened.
            if (this.quitting)
                return null;

            byte[] data = null;
            Stream s = null;
            try
            {
                // A missing file and a read error both give null, and the finally block closes the
                // stream on every path.
                if (File.Exists(fpath))
                {
                    // Read image data from file.
                    s = File.OpenRead(fpath);
                    data = ReadFully(s, s.Length);
                }
                else
                {
                    Trace.WriteLine("Unable to load image data file does not exist.");
                    data = null;
                }
                return data;
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Capture Image Error: " + ex.Message);
                data = null;
            }
            finally
            {
                try
                {
                    if (s != null)
                    {
                        s.Close();
                        s = null;
                    }
                }
                catch (Exception e)
                {
                    Trace.WriteLine(e.Message);
                }
            }

            return data;
        }

        /// <summary>
        /// Move the webcam
        /// </summary>
        /// <param name="direction"></param>
        /// <param name="amount"></param>
        private void MoveCam(int direction, int amount)
        {
            // In `sphere` mode the control gets the direction code and amount as given. Otherwise
            // the tracked position is changed and clamped: with pan 10, pMin 0 and a step of 4,
            // three left moves give 6, 2, then 0 instead of -2. Codes outside 0 to 3 do nothing.
            if (sphere)
            {
                this.orbitControl.MoveCam((short)direction, amount);
            }
            else
            {
                VideoCaptureDevice videoSource = (VideoCaptureDevice)camSrc.VideoSource;

                switch (direction)
                {
                    case 0: // Pan Left
                        this.pan = this.pan - amount;
                        if (this.pan < this.pMin)
                            this.pan = this.pMin;
                        videoSource.SetPan(this.pan);
                        return;
                    case 1: // Pan Right
                        this.pan = this.pan + amount;
                        if (this.pan > this.pMax)
                            this.pan = this.pMax;
                        videoSource.SetPan(this.pan);
                        return;
                    case 2: // Tilt Up
                        this.tilt = this.tilt - amount;
                        if (this.tilt < this.tMin)
                            this.tilt = this.tMin;
                        videoSource.SetTilt(this.tilt);
                        return;
                    case 3: // Tilt Down
                        this.tilt = this.tilt + amount;
                        if (this.tilt > this.tMax)
                            this.tilt = this.tMax;
                        videoSource.SetTilt(this.tilt);
                        return;
                }
            }
        }

        /// <summary>
        /// Send the webcam back to its home position.
        /// </summary>
        private void MoveHome()
        {
            // Sphere mode uses the control's own home move; other cameras return to the device
            // defaults read in GetCameraSettings.
            if (this.sphere)
            {
                this.orbitControl.MoveHome();
            }
            else
            {
                VideoCaptureDevice videoSource = (VideoCaptureDevice)camSrc.VideoSource;
                this.pan = this.pDefault;
                this.tilt = this.tDefault;
                videoSource.SetPan(this.pan);
                videoSource.SetTilt(this.tilt);
            }
        }

        /// <summary>
        /// Open url in users default system browser.
        /// </summary>
        /// <param name="url"></param>
        private void OpenURL(string url)
        {
            try
            {
                // Process.Start with a URL goes through the shell and so opens the default
                // browser; only a Win32Exception leads to the fallback, and other exceptions are
                // dropped without a message.
                Process.Start(url);
            }
            catch (Exception ex)
            {
                if (ex is System.ComponentModel.Win32Exception)
                {
                    // Thrown when your default browser is set to something random or to a non existant app link
                    try
                    {
                        // The fallback starts a fixed browser executable with the URL as its
                        // argument, and the user is told only if that fails too.
                        ProcessStartInfo startInfo = new ProcessStartInfo("IExplore.exe", url);
                        Process.Start(startInfo);
                        startInfo = null;
                    }
                    catch (Exception e)
                    {
                        MessageBox.Show("Unable to open a browser: " + e.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Parse the reflector string passed to ParseReflector method.
        /// </summary>
        /// <param name="data"></param>
        private void ParseReflector(string data)
        {
            string err = null;

            // Every path through this method ends with a domain and port set.
            if (data.Equals("failed"))
            {
                
                err = "Failed to get reflector details.\r\nUsing default reflector server.";
                
                MessageBox.Show(err);

                Properties.Settings.Default.REFLECTOR_DOMAIN = "s03.reflector.example";
                Properties.Settings.Default.REFLECTOR_PORT = "8080";

                return;
            }

            try
            {
                // Example: "host\r\nport\r\nx\r\n" splits into ["host","","port","","x","",""],
                // seven entries, so the domain is entry 0 and the port entry 2. Any other count
                // falls back to the defaults and is only logged.
                string[] arr = data.Split(this.SEP);
                if (arr.Length == 7)
                {
                    Properties.Settings.Default.REFLECTOR_DOMAIN = arr[0];
                    Properties.Settings.Default.REFLECTOR_PORT = arr[2];
                }
                else
                {
                    Trace.WriteLine("Error parsing the reflector details incorrect number of entries in the array.\r\nUsing defaults.");

                    Properties.Settings.Default.REFLECTOR_DOMAIN = "s03.reflector.example";
                    Properties.Settings.Default.REFLECTOR_PORT = "8080";
                }
            }
            catch (Exception e)
            {
                err = "Error: " + e.Message + ".\r\nUsing default reflector server.";
                
                MessageBox.Show(err);

                Properties.Settings.Default.REFLECTOR_DOMAIN = "s03.reflector.example";
                Properties.Settings.Default.REFLECTOR_PORT = "8080";
            }
        }

        /// <summary>
        /// Parse the movement string.
        /// </summary>
        /// <param name="movements"></param>
        private void ParseMovementString(string movements)
        {
            // This exact reply means nothing is queued.
            if (movements.Equals("No Movements"))
                return;

            try
            {
                string[] lines = movements.Split(this.SEP2);
                // Lines run in order, and each one may trigger several moves.
                for (int i = 0; i < lines.Length; i++)
                {
                    ProcessMovement(lines[i]);
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine("Error parsing movements: " + e.Message);
            }
        }

        /// <summary>
        /// Process the given movement command.
        /// </summary>
        /// <param name="movement"></param>
        private void ProcessMovement(string movement)
        {
            if (movement == null)
                return;

            // Each test is separate, so a line naming several commands performs all of them in
            // this fixed order. PAN_LEFT is not a substring of PAN_LEFT_DOUBLE, nor PAN_RIGHT of
            // PAN_RIGHT_DOUBLE, so a double command moves by 2 x pStep only.
            if (movement.IndexOf(TILT_UP) != -1)
                MoveCam(this.up, this.tStep);

            if (movement.IndexOf(TILT_DOWN) != -1)
                MoveCam(this.down, this.tStep);

            if (movement.IndexOf(PAN_LEFT) != -1)
                MoveCam(this.left, this.pStep);

            if (movement.IndexOf(PAN_LEFT_DOUBLE) != -1)
                MoveCam(this.left, this.pStep * 2);

            if (movement.IndexOf(PAN_RIGHT) != -1)
                MoveCam(this.right, this.pStep);

            if (movement.IndexOf(PAN_RIGHT_DOUBLE) != -1)
                MoveCam(this.right, this.pStep * 2);

            if (movement.IndexOf(MOVE_HOME) != -1)
                MoveHome();
        }

        /// <summary>
        /// Read from strem and populate byte array.
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="initialLength"></param>
        /// <returns></returns>
        private byte[] ReadFully(Stream stream, long initialLength)
        {
            byte[] buffer = null;
            try
            {
                // If we've been passed an unhelpful initial length, just
                // use 32K.
                if (initialLength < 1)
                {
                    // Example: an initial length of 0 becomes a 32768-byte buffer; a 40000-byte
                    // stream fills it, the extra byte read shows more data, so the buffer doubles
                    // to 65536 and reading goes on until Read returns 0 at 40000 bytes.
                    initialLength = 32768;
                }

                buffer = new byte[initialLength];
                int read = 0;

                int chunk;
                while ((chunk = stream.Read(buffer, read, buffer.Length - read)) > 0)
                {
                    read += chunk;

                    // If we've reached the end of our buffer, check to see if there's
                    // any more information
                    if (read == buffer.Length)
                    {
                        int nextByte = stream.ReadByte();

                        // End of stream? If so, we're done
                        if (nextByte == -1)
                        {
                            // Exact fit: the buffer already has the right length and is returned
                            // without copying.
                            return buffer;
                        }

                        // Nope. Resize the buffer, put in the byte we've just
                        // read, and continue
                        byte[] newBuffer = new byte[buffer.Length * 2];
                        Array.Copy(buffer, newBuffer, buffer.Length);
                        newBuffer[read] = (byte)nextByte;
                        buffer = newBuffer;
                        read++;
                    }
                }
                // Buffer is now too big. Shrink it.
                byte[] ret = new byte[read];
                Array.Copy(buffer, ret, read);
                buffer = ret;
            }
            catch (Exception e)
            {
                Trace.WriteLine("Error reading image data file: " + e.Message);
                // Any read error gives null, like a missing file in LoadImage.
                buffer = null;
            }
            return buffer;
        }

        /// <summary>
        /// Launch a browser window to complete the reflector registration.
        /// </summary>
        private void RegisterWithBrowser()
        {
            // Builds the same registration URL as backgroundWorker3 but opens it in a browser, so
            // the user can finish the step by hand.
            StringBuilder sb = new StringBuilder();
            sb.Append(HTTP);
            sb.Append(Properties.Settings.Default.REFLECTOR_DOMAIN);
            sb.Append(':');
            sb.Append(Properties.Settings.Default.REFLECTOR_PORT);
            sb.Append("/webcams/Register?id=");
            sb.Append(Properties.Settings.Default.ID);
            sb.Append("&path=");
            sb.Append(Properties.Settings.Default.PATH_NAME);

            if (Properties.Settings.Default.PTZ)
                sb.Append("&ptz=true");
            else
                sb.Append("&ptz=false");

            OpenURL(sb.ToString());
        }

        private void RestartReflector()
        {
            // Only re-arms tmrRefresh; the next upload happens on its tick.
            this.tmrRefresh.Enabled = true;
        }

        /// <summary>
        /// Start the archive timer.
        /// </summary>
        private void StartArchive()
        {
            // Makes a new uploader on each call; the settings handler checks tmrArchive.Enabled
            // first, and recovery paths call StopArchive before StartReflector.
            this.archive = new ImageUpload.HTTPPost(Properties.Settings.Default.REFLECTOR_DOMAIN, Properties.Settings.Default.REFLECTOR_PORT, "/webcams/Archive", Properties.Settings.Default.ID, Properties.Settings.Default.PATH_NAME);
            this.archive.NewUploadResponse += new ImageUpload.HTTPPost.NewUploadResponseHandler(HasArchiveUploaded);
            
            this.arcCount = 0;
            this.tmrArchive.Enabled = true;
        }

        /// <summary>
        /// Start the selected camera.
        /// </summary>
        /// <param name="source"></param>
        private void StartCamera(IVideoSource source)
        {
            // Stops any running source first; camConnected is set only after Start returns.
            this.Cursor = Cursors.WaitCursor;
            StopCamera();

            camSrc.VideoSource = source;
            camSrc.Start(); 

            videoSource = source;
            camConnected = true;
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Start the local web server instance.
        /// </summary>
        private void StartLocalServer()
        {
            // Listens on all interfaces at localPort, which BuildHeartbeatQueryString must already
            // have set.
            this.localServer = HttpServer.HttpListener.Create(System.Net.IPAddress.Any, this.localPort);
            this.localServer.RequestReceived += new EventHandler<RequestEventArgs>(OnLocalRequest);
            this.localServer.Start(5);
        }

        /// <summary>
        /// Do final setup of the reflector.
        /// </summary>
        private void StartReflector()
        {
            // Each call makes a new uploader wired to HasImageUploaded; UploadImage then sends the
            // first frame and so starts the upload loop.
            this.reflector = new ImageUpload.HTTPPost(Properties.Settings.Default.REFLECTOR_DOMAIN,
              Properties.Settings.Default.REFLECTOR_PORT, "/webcams/Reflector", Properties.Settings.Default.ID, Properties.Settings.Default.PATH_NAME);
            this.reflector.NewUploadResponse += new ImageUpload.HTTPPost.NewUploadResponseHandler(HasImageUploaded);
            this.toolStripStatusLabel1.Text = "Reflector Started";
            UploadImage();

            if (Properties.Settings.Default.ARCHIVE)
                StartArchive();

            if (Properties.Settings.Default.PTZ)
                InitMoveCheck();
        }

        /// <summary>
        /// Stop the archive timer.
        /// </summary>
        private void StopArchive()
        {
            // The field is nulled after Dispose, so repeated calls only turn the timer off again.
            this.tmrArchive.Enabled = false;

            if (this.archive != null)
            {
                this.archive.Dispose();
                this.archive = null;
            }
        }

        /// <summary>
        /// Stop the selected camera.
        /// </summary>
        private void StopCamera()
        {
            // Does nothing if the player is not running; otherwise it blocks the UI thread in
            // WaitForStop until capture ends.
            if (camSrc.IsRunning)
            {
                this.Cursor = Cursors.WaitCursor;
                camSrc.SignalToStop();
                camSrc.WaitForStop();
                camConnected = false;
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Stop the heartbeat.
        /// </summary>
        private void StopHeartbeat()
        {
            // As in the other Stop methods, nulling after Dispose makes a repeated call a no-op.
            if(this.heartbeat != null)
            {
                this.heartbeat.Dispose();
                this.heartbeat = null;
            }
        }

        /// <summary>
        /// Stop the local web server.
        /// </summary>
        private void StopLocalServer()
        {
            if (this.localServer != null)
            {
                this.localServer.Stop();
                this.localServer = null;
            }
        }

        /// <summary>
        /// Stop the move check thread.
        /// </summary>
        private void StopMoveCheck()
        {
            if (this.movePoll != null)
            {
                this.movePoll.Dispose();
                this.movePoll = null;
            }
        }

        /// <summary>
        /// Stop the reflector thread.
        /// </summary>
        private void StopReflector()
        {
            if (this.reflector != null)
            {
                this.reflector.Dispose();
                this.reflector = null;
            }
        }
        /// <summary>
        /// Closedown tidly.
        /// </summary>
        private void Quit()
        {
            Trace.WriteLine("Quitting the application.");
            // Set before anything is stopped so an in-flight upload does not start the retry path.
            this.quitting = true;
            StopArchive();
            StopHeartbeat();
            StopLocalServer();
            StopMoveCheck();
            StopReflector();
            StopCamera();
            // Settings are saved after the services stop, so session changes such as CAM_INDEX and
            // STAMP persist.
            Properties.Settings.Default.Save();
            // The orbit control is disposed whatever the camera mode.
            this.orbitControl.Dispose();
        }

        /// <summary>
        /// Grab image bytes and upload them to the archive.
        /// </summary>
        private void UploadArchive()
        {
            // Returns while archiving is stopped; a null frame skips this upload silently until
            // the next interval.
            if (archive == null)
                return;

            byte[] bits = GetImageBytes();
            if (bits != null)
            {
                this.archive.Start(bits);
            }
        }

        /// <summary>
        /// Grab image bytes and check the image doesnt exceed upload limits.
        /// </summary>
        private void UploadImage()
        {
            if (this.reflector == null)
            {
                Trace.WriteLine("The reflector is null. Cannot upload images.");
                return;
            }

            byte[] bits = GetImageBytes();
            if (bits != null)
            {
                // A successful grab ends any run of failures counted by ReflectorReset.
                this.total_cap_errors = 0;

                // Frames over 52100 bytes prompt modally, so the loop pauses until answered. Yes
                // uploads this frame, and the next large frame prompts again; No stops the
                // reflector, plus the archive when ARCHIVE is on and the move check when PTZ is
                // on, which ends the loop.
                if (bits.Length > 52100)
                {
                    DialogResult dr = MessageBox.Show("Your captured image is very large (greater than 50KB) the speed of upload will be ver slow. Do you wish to continue?", "Large image warning", MessageBoxButtons.YesNo);
                    if (dr == DialogResult.No)
                    {
                        this.StopReflector();
                        
                        if (Properties.Settings.Default.ARCHIVE)
                            StopArchive();

                        if (Properties.Settings.Default.PTZ)
                            this.StopMoveCheck();
                    }
                    else
                    {
                        this.reflector.Start(bits);
                    }
                }
                else
                {
                    this.reflector.Start(bits);
                }
            }
            else
            {
                // A failed grab goes to ReflectorReset through Invoke, which also works when
                // already on the UI thread; during shutdown it is skipped.
                if (!this.quitting)
                {
                    Trace.WriteLine("Cannot load image from hard drive. Try again");
                    try
                    {
                        ResetReflectorCallback ucb = new ResetReflectorCallback(ReflectorReset);
                        this.Invoke(ucb);
                        ucb = null;
                    }
                    catch(Exception ex)
                    {
                        Trace.WriteLine(ex.Message);
                    }
                }
            }
        }

        #endregion
    }
}

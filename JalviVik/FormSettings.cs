/*
 * Runs a settings dialog that loads Properties.Settings.Default into three panels on Load, lets
 * the user change broadcaster, archive and camera options, and reports the results to its owner
 * through three events. The camera list lives in three parallel StringCollections shared with the
 * caller and mirrored by listCameras and cboArcCameras. Adding, editing or deleting a camera
 * changes these at one index and persists DEVICES and MONIKERS at once. Broadcaster check boxes
 * write Settings as they change, while the archive on/off state, camera and rate stay in fields
 * until butSave2 copies them out. Two BackgroundWorkers call the archive server over HTTP, one to
 * count stored images and one to clear them, and a finished clear starts a new count.
 */
using System;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.Drawing;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using AForge.Controls;
using AForge.Video.DirectShow;
using AForge.Video;
using System.ComponentModel;
using System.Net;
using System.Text.RegularExpressions;


namespace JalviVik
{

    /// <summary>
    /// Settings dialog with three tabs (broadcaster, archive, cameras) that share one area; only
    /// one panel is visible at a time. The owner must attach RefreshCamList, SaveArcSettings and
    /// SaveNewSettings before showing it, because they are raised without a null check.
    /// </summary>
    public class FormSettings : Form
    {
        /// <summary>
        /// Prefix for the two ArchiveStats URLs; the host and port after it come from the
        /// constructor arguments as given.
        /// </summary>
        private static readonly string HTTP = "http://";

        /// <summary>
        /// Raised after a camera is added, edited or deleted, once the shared collections and
        /// DEVICES have been updated, so the owner can rebuild its own camera list.
        /// </summary>
        public delegate void RefreshCamListHandler(object sender, EventArgs args);
        public event RefreshCamListHandler RefreshCamList;

        /// <summary>
        /// The ArcSettingsEvent carries the archive on/off flag and the chosen camera index; it is
        /// raised only from butSave2, and only when a camera is chosen.
        /// </summary>
        public delegate void SaveArcSettingsHandler(object sender, ArcSettingsEvent args);
        public event SaveArcSettingsHandler SaveArcSettings;

        /// <summary>
        /// Raised by butSave1 after SaveMySettings has copied the broadcaster controls into
        /// Settings, so handlers read the new values.
        /// </summary>
        public delegate void SaveNewSettingsHandler(object sender, EventArgs args);
        public event SaveNewSettingsHandler SaveNewSettings;

        /// <summary>
        /// Host and port of the archive server, used only to build the ArchiveStats request URLs.
        /// </summary>
        private string archiveDomain;
		private string archivePort;
        /// <summary>
        /// Working copy of ARCHIVE, loaded in InitArchiveSettings and flipped by butArcOnOff_Click;
        /// it is written back only by butSave2.
        /// </summary>
        private bool archiveState;
        /// <summary>
        /// Position of the camera chosen for archiving in DEVICES, or -1 when none is chosen.
        /// </summary>
        private int selectedIndex;
        /// <summary>
        /// Holds one of the values in rates, not a combo index.
        /// </summary>
        private int selectedRate;
        /// <summary>
        /// Parallel lists: index i in each collection describes the same camera, and listCameras
        /// shows myDevices in that order. An insert or removal must be made at the same index in
        /// every collection it touches, or names, monikers and PTZ states drift apart.
        /// </summary>
        private StringCollection myDevices;
        private StringCollection myDeviceMonikers;
        private StringCollection myDeviceStates;
        /// <summary>
        /// Read only in FormSettings_Load.
        /// </summary>
        private bool addCam;

        /// <summary>
        /// Minutes between archived images, in the same order as the cboArcRate items, so combo
        /// index i means rates[i]. With the 288-image limit each choice covers 288 * rate minutes:
        /// 5 gives 1440 min (24 hours), 35 gives 10080 min (1 week).
        /// </summary>
        private static int[] rates = new int[5] { 5, 10, 20, 30, 35 };






        /// <summary>
        /// The collections are kept by reference, so adds and removals made here also change the
        /// caller's instances.
        /// </summary>
        public FormSettings(string archiveDomain, string archivePort, StringCollection myDevices, StringCollection myDeviceMonikers, StringCollection myDeviceStates, bool addCam)
        {
            // Builds the controls only; no setting is shown until the Load event runs the three
            // Init methods.
            InitializeComponent();
            this.archiveDomain = archiveDomain;
            this.archivePort = archivePort;
            this.myDevices = myDevices;
            this.myDeviceMonikers = myDeviceMonikers;
            this.myDeviceStates = myDeviceStates;
            this.addCam = addCam;
        }


        private void FormSettings_Load(object sender, EventArgs e)
        {
            InitBroadcasterSettings();
            // Also starts backgroundWorker1, so the archive count request is already running while
            // InitCameraSettings fills the list box.
            InitArchiveSettings();
            InitCameraSettings();

            // Opens straight onto the cameras tab when the dialog was opened to add a camera.
            if (addCam)
            {
                butCams.PerformClick();
            }
        }


        #region Camera Control

        /// <summary>
        /// Appends a network camera from the wizard to both visible lists and to the three shared
        /// collections, so the new camera takes index Count-1 in each of them.
        /// </summary>
        private void addIPWebcamToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // butEditCam_Click uses the same constructor with true and the camera being edited;
            // here nothing is preset.
            WizardIPCam wizardIPCam = new WizardIPCam(false, null);
            wizardIPCam.ShowDialog(this);

            // DialogResult is read after ShowDialog returns; any result other than OK leaves every
            // list unchanged.
            if (wizardIPCam.DialogResult == DialogResult.OK)
            {
                IPCamType newCam = wizardIPCam.GetIPCamType();

                Trace.WriteLine(newCam.CamName);
                Trace.WriteLine(newCam.CamMoniker);

                listCameras.Items.Add(newCam.CamName);
                cboArcCameras.Items.Add(newCam.CamName);
                myDevices.Add(newCam.CamName);
                myDeviceMonikers.Add(newCam.CamMoniker);
                // A network camera has no PTZ state, but keeps its place so the states stay in
                // step with the devices.
                myDeviceStates.Add(string.Empty);

                // DEVICES and MONIKERS are given the shared instances, and Save persists them
                // immediately, whichever save button is clicked later.
                Properties.Settings.Default.DEVICES = myDevices;
                Properties.Settings.Default.MONIKERS = myDeviceMonikers;
                Properties.Settings.Default.Save();

                RefreshCamList(this, new EventArgs());
            }
        }

        /// <summary>
        /// Adds a USB camera like the network case, but also stores the PTZ state the wizard
        /// returns.
        /// </summary>
        private void addUSBToolStripMenuItem_Click(object sender, EventArgs e)
        {
            WizardUSBCam wizardCam = new WizardUSBCam(false, null);
            wizardCam.ShowDialog(this);

            if (wizardCam.DialogResult == DialogResult.OK)
            {
                USBCam newCam = wizardCam.getUSBCam();
                Trace.WriteLine(newCam.CamName);
                Trace.WriteLine(newCam.CamMoniker);
                Trace.WriteLine(newCam.CamIndex);
                Trace.WriteLine(newCam.CamPTZState);

                // A CamIndex of -1 adds nothing, even though the wizard returned OK.
                if (newCam.CamIndex != -1)
                {
                    listCameras.Items.Add(newCam.CamName);
                    cboArcCameras.Items.Add(newCam.CamName);
                    myDevices.Add(newCam.CamName);
                    myDeviceMonikers.Add(newCam.CamMoniker);
                    myDeviceStates.Add(newCam.CamPTZState);


                    Properties.Settings.Default.DEVICES = myDevices;
                    Properties.Settings.Default.MONIKERS = myDeviceMonikers;
                    Properties.Settings.Default.Save();

                    RefreshCamList(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Runs on a worker thread and touches no controls. It builds the IMG_COUNT URL from
        /// archiveDomain, archivePort, FOLDER and SECURE, reads the whole response body as text,
        /// and hands that text on through e.Result.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            string result = null;

            // ServicePointManager is process-wide, so this also applies to every later request in
            // the program.
            System.Net.ServicePointManager.Expect100Continue = false;
            HttpWebRequest request = null;
            HttpWebResponse response = null;
            StreamReader reader = null;
            // SECURE is sent as the literal text "true" or "false".
            string secure = (Properties.Settings.Default.SECURE) ? "true" : "false";
            string source = HTTP + archiveDomain + ":" + archivePort + "/webcams2/ArchiveStats?id=" + Properties.Settings.Default.FOLDER + "&path=webcams&cmd=IMG_COUNT&secure=" + secure;
			Trace.WriteLine(source);
			
            try
            {
                request = (HttpWebRequest)WebRequest.Create(source);
                // 10 seconds; a timeout raises WebException, which ends up as "failed" below.
                request.Timeout = 10000;
                // GetResponse also throws WebException for an error status code, which lands in
                // the catch below like a timeout.
                response = (HttpWebResponse)request.GetResponse();
                reader = new StreamReader(response.GetResponseStream());
                string text = reader.ReadToEnd();
                // The body is passed on unparsed; the completed handler puts it into the label as
                // the count.
                result = text;
                text = null;

            }
            catch
            {
                // Any error becomes the text "failed". The completed handler shows whatever text
                // arrives, so this word appears in the label in place of a count.
                result = "failed";
            }
            finally
            {
                // The reader is closed before the response because it wraps the response stream.
                // Abort runs last and only once a response has been dealt with or the request
                // failed.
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

            // The catch-all above guarantees that DoWork ends normally. Reading e.Result in
            // RunWorkerCompleted would throw if DoWork had thrown.
            e.Result = result;
        }

        /// <summary>
        /// RunWorkerCompleted is raised on the UI thread that started the worker, which is why the
        /// label can be set directly here.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // DoWork always stores a string, either the reply text or "failed".
            string result = (string)e.Result;
            Trace.Write(result);
            // With a reply of 12 the label reads "You have 12 image(s) archived. (Limit 288)".
            lblArchive.Text = "You have " + result + " image(s) archived. (Limit 288)";
        }

        /// <summary>
        /// Follows the same request and cleanup pattern as backgroundWorker1_DoWork, but sends
        /// cmd=CLEAN. The reply text is only traced and is never shown.
        /// </summary>
        private void backgroundWorker2_DoWork(object sender, DoWorkEventArgs e)
        {
            string result = null;

            System.Net.ServicePointManager.Expect100Continue = false;
            HttpWebRequest request = null;
            HttpWebResponse response = null;
            StreamReader reader = null;
            string secure = (Properties.Settings.Default.SECURE) ? "true" : "false";

            string source = HTTP + archiveDomain + ":" + archivePort + "/webcams2/ArchiveStats?id=" + Properties.Settings.Default.FOLDER + "&path=webcams&cmd=CLEAN&secure=" + secure;
            Trace.WriteLine(source);
			
            try
            {
                request = (HttpWebRequest)WebRequest.Create(source);
                // On a timeout the result is "failed", yet the completed handler still starts the
                // recount.
                request.Timeout = 10000;
                response = (HttpWebResponse)request.GetResponse();
                reader = new StreamReader(response.GetResponseStream());
                string text = reader.ReadToEnd();
                result = text;
                text = null;
            }
            catch
            {
                result = "failed";
            }
            finally
            {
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


            e.Result = result;
        }

        /// <summary>
        /// The outcome of the clear, even "failed", is only traced; the user sees its effect
        /// through the count that follows.
        /// </summary>
        private void backgroundWorker2_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            string result = (string)e.Result;
            Trace.Write(result);
            // Fetches the count again so the label reflects the archive after it has been cleared,
            // unless the first fetch is still running.
            if (!backgroundWorker1.IsBusy)
                backgroundWorker1.RunWorkerAsync();
        }

        /// <summary>
        /// Opens the add menu just below the button instead of at the mouse position. The point is
        /// in panel coordinates because the button's Parent is passed as the reference control.
        /// </summary>
        private void butAddCam_Click(object sender, EventArgs e)
        {
            Point p = butAddCam.Location;
            // The offset is from the button's Location in its panel: with the button at (23, 29)
            // the menu opens at (43, 65) of panelCams.
            p.Y += 36;
            p.X += 20;
            contextMenu.Show(butAddCam.Parent, p);
        }

        /// <summary>
        /// Index 1 of imageList4 is the pressed add image; MouseUp restores 0.
        /// </summary>
        private void butAddCam_MouseDown(object sender, MouseEventArgs e)
        {
            butAddCam.ImageIndex = 1;
        }

        private void butAddCam_MouseUp(object sender, MouseEventArgs e)
        {
            butAddCam.ImageIndex = 0;
        }

        /// <summary>
        /// Opens the archive admin page through OpenURL; this process makes no request itself.
        /// </summary>
        private void butArcAdmin_Click(object sender, EventArgs e)
        {
            string secure = (Properties.Settings.Default.SECURE) ? "true" : "false";
            // Query values are concatenated without encoding, the same way as in the ArchiveStats
            // requests.
            OpenURL("http://www.archive-admin.example/arcAdmin.php?id=" + Properties.Settings.Default.FOLDER + "&path=webcams" + "&camID=" + Properties.Settings.Default.CAM_ID + "&secure=" + secure);
        }

        /// <summary>
        /// Indices 2 and 3 of imageList4 are the normal and pressed archive admin images.
        /// </summary>
        private void butArcAdmin_MouseDown(object sender, MouseEventArgs e)
        {
            butArcAdmin.ImageIndex = 3;
        }

        private void butArcAdmin_MouseUp(object sender, MouseEventArgs e)
        {
            butArcAdmin.ImageIndex = 2;
        }

        private void butArchive_Click(object sender, EventArgs e)
        {
            // imageList1 holds down/up pairs: 0/1 broadcaster, 2/3 cameras, 4/5 archive. The
            // active tab gets its "dn" image and the others their "up" image.
            panelBroadcaster.Visible = false;
            panelArchive.Visible = true;
            panelCams.Visible = false;
            butBroadcaster.ImageIndex = 1;
            butArchive.ImageIndex = 4;
            butCams.ImageIndex = 3;
        }

        private void butArcOnOff_Click(object sender, EventArgs e)
        {
            Trace.WriteLine("archive State = " + archiveState);
            // Changes only the local flag and the on/off visuals; ARCHIVE is assigned only when
            // butSave2 is clicked.
            if (archiveState)
            {
                lblArchiveStatus.Text = "off";
                butArcOnOff.ImageIndex = 2;
                picArchive.Image = JalviVik.Properties.Resources.archive_is_off;
                archiveState = false;
            }
            else
            {
                lblArchiveStatus.Text = "on";
                butArcOnOff.ImageIndex = 0;
                picArchive.Image = JalviVik.Properties.Resources.archive_is_on;
                archiveState = true;
            }
        }

        /// <summary>
        /// Both handlers are wired in InitializeComponent but empty, so pressing the on/off button
        /// does not change its image.
        /// </summary>
        private void butArcOnOff_MouseDown(object sender, MouseEventArgs e)
        {

        }
        private void butArcOnOff_MouseUp(object sender, MouseEventArgs e)
        {

        }

        /// <summary>
        /// Shows the broadcaster panel; the image indices follow the pairs listed in
        /// butArchive_Click.
        /// </summary>
        private void butBroadcaster_Click(object sender, EventArgs e)
        {
            panelBroadcaster.Visible = true;
            panelArchive.Visible = false;
            panelCams.Visible = false;
            butBroadcaster.ImageIndex = 0;
            butArchive.ImageIndex = 5;
            butCams.ImageIndex = 3;
        }

        /// <summary>
        /// Also reached from FormSettings_Load through PerformClick when addCam is set.
        /// </summary>
        private void butCams_Click(object sender, EventArgs e)
        {
            panelBroadcaster.Visible = false;
            panelArchive.Visible = false;
            panelCams.Visible = true;
            butBroadcaster.ImageIndex = 1;
            butArchive.ImageIndex = 5;
            butCams.ImageIndex = 2;
        }

        /// <summary>
        /// The clear runs in the background; backgroundWorker2_RunWorkerCompleted then refreshes
        /// the count.
        /// </summary>
        private void butClearArc_Click(object sender, EventArgs e)
        {
            DialogResult result = MessageBox.Show("Are you sure you want to delete all your archived pictures?", "Confirm Clear Archive", MessageBoxButtons.YesNo);
            // A clear that is still running is not started again.
            if (result == DialogResult.Yes && !backgroundWorker2.IsBusy)
            {
                backgroundWorker2.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Indices 4 and 5 of imageList4 are the normal and pressed clear images.
        /// </summary>
        private void butClearArc_MouseDown(object sender, MouseEventArgs e)
        {
            butClearArc.ImageIndex = 5;
        }
        private void butClearArc_MouseUp(object sender, MouseEventArgs e)
        {
            butClearArc.ImageIndex = 4;
        }

        /// <summary>
        /// Removes the selected camera at one index from the three shared collections and both
        /// visible lists. It refuses when that camera is the one picked for archiving.
        /// </summary>
        private void butDeleteCam_Click(object sender, EventArgs e)
        {
            // With nothing selected the click does nothing.
            if (listCameras.SelectedIndex != -1)
            {
                // selectedIndex is a position in DEVICES, and listCameras is filled from DEVICES
                // in the same order, so equal indices mean the same camera.
                if (listCameras.SelectedIndex == selectedIndex)
                {
                    MessageBox.Show("This camera is currently being archived. Please stop the archive before deleting this camera.");
                    return;
                }
                DialogResult result = MessageBox.Show("Are you sure you want to delete this camera.", "Delete Camera?", MessageBoxButtons.YesNo);
                if (result == DialogResult.Yes)
                {
                    // Captured first because removing the list box item changes SelectedIndex. For
                    // the same reason the list box item is removed last, after the
                    // collections.
                    int removedIndex = listCameras.SelectedIndex;
                    myDevices.RemoveAt(listCameras.SelectedIndex);
                    myDeviceMonikers.RemoveAt(listCameras.SelectedIndex);
                    myDeviceStates.RemoveAt(listCameras.SelectedIndex);
                    listCameras.Items.RemoveAt(listCameras.SelectedIndex);
                    // The archive combo lists the same devices; its selection moves up with them.
                    cboArcCameras.Items.RemoveAt(removedIndex);

                    // Only DEVICES and MONIKERS are assigned here; the removal from myDeviceStates
                    // reaches the caller through the shared reference.
                    Properties.Settings.Default.DEVICES = myDevices;
                    Properties.Settings.Default.MONIKERS = myDeviceMonikers;
                    Properties.Settings.Default.Save();

                    this.listCameras.Invalidate();
                    // Removing a row above the archived camera moves it up one place, so
                    // selectedIndex has to follow. With the archived camera at 3, deleting 1
                    // leaves it at 2. Deleting the archived row itself was refused above; deleting
                    // a row below changes nothing.
                    if (removedIndex < selectedIndex)
                    {
                        selectedIndex--;

                        // This is assigned but not saved here; it is persisted by a later
                        // Settings.Save call.
                        Properties.Settings.Default.ARCHIVE_INDEX = selectedIndex;
                        this.cboArcCameras.SelectedIndex = this.selectedIndex;
                    }

                    RefreshCamList(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Indices 0 and 1 of imageList2 are the normal and pressed delete images.
        /// </summary>
        private void butDeleteCam_MouseDown(object sender, MouseEventArgs e)
        {
            butDeleteCam.ImageIndex = 1;
        }

        private void butDeleteCam_MouseUp(object sender, MouseEventArgs e)
        {
            butDeleteCam.ImageIndex = 0;
        }

        /// <summary>
        /// Edits the selected camera in place; the stored moniker decides which wizard opens.
        /// </summary>
        private void butEditCam_Click(object sender, EventArgs e)
        {
            if (listCameras.SelectedIndex != -1)
            {
                // Captured once, so every removal and insert below uses the same position while
                // the list box item is taken out and put back.
                int index = listCameras.SelectedIndex;
                string moniker = myDeviceMonikers[index];
                // A moniker containing "http" marks a network camera; any other moniker is edited
                // as a USB device.
                if (moniker.Contains("http"))
                {
                    // Only the stored name and moniker go into the wizard; on OK the value from
                    // GetIPCamType replaces cam.
                    IPCamType cam = new IPCamType();
                    cam.CamMoniker = myDeviceMonikers[index];
                    cam.CamName = myDevices[index];

                    WizardIPCam wizard = new WizardIPCam(true, cam);
                    wizard.ShowDialog(this);
                    if (wizard.DialogResult == DialogResult.OK)
                    {
                        // The entry is removed and reinserted at the same index, so its position,
                        // and any archive index pointing at it, stays the same.
                        listCameras.Items.RemoveAt(index);
                        myDevices.RemoveAt(index);
                        myDeviceMonikers.RemoveAt(index);


                        cam = wizard.GetIPCamType();
                        Trace.WriteLine(cam.CamName);
                        Trace.WriteLine(cam.CamMoniker);
                        listCameras.Items.Insert(index, cam.CamName);
                        myDevices.Insert(index, cam.CamName);
                        myDeviceMonikers.Insert(index, cam.CamMoniker);


                        Properties.Settings.Default.DEVICES = myDevices;
                        Properties.Settings.Default.MONIKERS = myDeviceMonikers;
                        Properties.Settings.Default.Save();

                        RefreshCamList(this, new EventArgs());
                    }
                }
                else
                {
                    // A USB camera also takes its stored PTZ state into the wizard.
                    USBCam cam = new USBCam();
                    cam.CamMoniker = myDeviceMonikers[index];
                    cam.CamName = myDevices[index];
                    cam.CamPTZState = myDeviceStates[index];

                    WizardUSBCam wizard = new WizardUSBCam(true, cam);
                    wizard.ShowDialog(this);
                    if (wizard.DialogResult == DialogResult.OK)
                    {
                        // Only the name is replaced for a USB camera; myDeviceMonikers and
                        // myDeviceStates keep their entries at this index.
                        listCameras.Items.RemoveAt(index);
                        myDevices.RemoveAt(index);
                        //not going to update moniker after editing

                        cam = wizard.getUSBCam();
                        Trace.WriteLine(cam.CamName);
                        listCameras.Items.Insert(index, cam.CamName);
                        myDevices.Insert(index, cam.CamName);

                        // Only DEVICES is reassigned, because only names change in this branch.
                        Properties.Settings.Default.DEVICES = myDevices;
                        Properties.Settings.Default.Save();

                        RefreshCamList(this, new EventArgs());
                    }
                }
            }
        }

        /// <summary>
        /// Indices 2 and 3 of imageList2 are the normal and pressed edit images.
        /// </summary>
        private void butEditCam_MouseDown(object sender, MouseEventArgs e)
        {
            butEditCam.ImageIndex = 3;
        }

        private void butEditCam_MouseUp(object sender, MouseEventArgs e)
        {
            butEditCam.ImageIndex = 2;
        }

        private void butSave1_Click(object sender, EventArgs e)
        {
            // Values are copied into Settings before SaveNewSettings is raised, so handlers read
            // the new values. Dispose then closes the dialog.
            if (this.IsAlphaNumeric(txtName.Text))
            { 
                // The values are assigned to Settings, but nothing here calls Settings.Save.
                SaveMySettings();
                UpdateMySettings();
                Dispose();
            }
            else
            {
                MessageBox.Show("Your braodcast name contains characters that can affect our system. ");
            }
			
        }

        /// <summary>
        /// Indices 4 and 5 of imageList2 are the normal and pressed save images; butSave2 uses the
        /// same pair.
        /// </summary>
        private void butSave1_MouseDown(object sender, MouseEventArgs e)
        {
            butSave1.ImageIndex = 5;
        }

        private void butSave1_MouseUp(object sender, MouseEventArgs e)
        {
            butSave1.ImageIndex = 4;
        }

        private void butSave2_Click(object sender, EventArgs e)
        {
            // selectedIndex is -1 until a camera is picked in cboArcCameras, unless ARCHIVE_INDEX
            // held a camera at load.
            if (selectedIndex == -1)
            {
                MessageBox.Show("You must choose a camera to archive.");
                return;
            }
            // Assigned in memory only; this handler does not call Settings.Save.
            Properties.Settings.Default.ARCHIVE_RATE = selectedRate;
            Properties.Settings.Default.ARCHIVE = archiveState;
            // The event carries the index into DEVICES; the rate travels only through
            // ARCHIVE_RATE.
            ArcSettingsEvent ase = new ArcSettingsEvent(archiveState, selectedIndex);
            SaveArcSettings(this, ase);
            Dispose();
        }

        private void butSave2_MouseDown(object sender, MouseEventArgs e)
        {
            butSave2.ImageIndex = 5;
        }

        private void butSave2_MouseUp(object sender, MouseEventArgs e)
        {
            butSave2.ImageIndex = 4;
        }

        /// <summary>
        /// Tracks the combo live, so it is -1 whenever the combo has no selection.
        /// </summary>
        private void cboArcCameras_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.selectedIndex = cboArcCameras.SelectedIndex;
        }

        private void cboArcRate_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Relies on cboArcRate holding exactly the five items of rates in the same order.
            this.selectedRate = rates[cboArcRate.SelectedIndex];
        }

        /// <summary>
        /// Writes CATEGORY on every change, including the one made by InitBroadcasterSettings at
        /// load. Closing the dialog without saving does not undo this change in memory.
        /// </summary>
        private void cboCategory_SelectedIndexChanged(object sender, EventArgs e)
        {
            Properties.Settings.Default.CATEGORY = cboCategory.SelectedIndex;
        }

        /// <summary>
        /// LIVE_LIST follows the box as it changes, without calling Settings.Save.
        /// </summary>
        private void chkLiveList_CheckedChanged(object sender, EventArgs e)
        {

            
              Properties.Settings.Default.LIVE_LIST = chkLiveList.Checked;
            
        }

        private void chkPassword_CheckedChanged(object sender, EventArgs e)
        {
           
            // SECURE is assigned before chkThumb is unchecked because chkThumb_CheckedChanged
            // reads it; in this order LIVE_THUMB is cleared as well.
            Properties.Settings.Default.SECURE = chkPassword.Checked;
            if (Properties.Settings.Default.SECURE)
            {
                // STAMP is also cleared directly, because CheckedChanged fires only on a change.
                // If chkStamp is already unchecked, its handler never runs.
                Properties.Settings.Default.STAMP = false;
                chkStamp.Checked = false;
                chkThumb.Checked = false;
            }

        }

        private void chkStamp_CheckedChanged(object sender, EventArgs e)
        {
            Properties.Settings.Default.STAMP = chkStamp.Checked;
        }

        private void chkThumb_CheckedChanged(object sender, EventArgs e)
        {
            // While SECURE is set, the thumbnail cannot be turned on. Resetting Checked re-enters
            // this handler once, and that second call changes nothing, so it stops.
            if (Properties.Settings.Default.SECURE)
            {
                Properties.Settings.Default.LIVE_THUMB = false;
                chkThumb.Checked = false;
            }
            else
            {
                Properties.Settings.Default.LIVE_THUMB = chkThumb.Checked;
            }
        }



        private void linkColour_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The dialog opens on the stored colour, so a cancel stores that colour again.
            diagColour.Color = Properties.Settings.Default.TEXT_COLOUR;
            diagColour.ShowDialog();
            // Color is read whatever the dialog returned; on cancel it is the stored colour.
            Properties.Settings.Default.TEXT_COLOUR = diagColour.Color;
        }

        /// <summary>
        /// Reads CAM_PASSWORD directly from Settings.
        /// </summary>
        private void linkDisplayPass_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string message = "Your visitor password is " + Properties.Settings.Default.CAM_PASSWORD;

            MessageBox.Show(message, "Visitor Password");
        }

        private void linkEditPass_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The text is stored as entered, without the IsAlphaNumeric check applied to the
            // broadcast name.
            string result = FormName.Show("Set your visitor password.");
            // An empty string leaves the stored password as it was.
            if (result != string.Empty)
            {
                Trace.WriteLine("Setting new visitor password.");
                Properties.Settings.Default.CAM_PASSWORD = result;
            }
        }

        #endregion

        #region Init

        /// <summary>
        /// Loads ARCHIVE, ARCHIVE_INDEX and ARCHIVE_RATE into the on/off visuals, the two combos
        /// and the working fields, then starts the count fetch.
        /// </summary>
        private void InitArchiveSettings()
        {
            Trace.WriteLine("Archive = " + Properties.Settings.Default.ARCHIVE);
            // Uses the same visuals as butArcOnOff_Click: the button shows turn_off (0) while
            // archiving is on and turn_on (2) while it is off.
            if (Properties.Settings.Default.ARCHIVE)
            {
                this.lblArchiveStatus.Text = "on";
                this.butArcOnOff.ImageIndex = 0;
                this.picArchive.Image = JalviVik.Properties.Resources.archive_is_on;
            }
            else
            {
                this.lblArchiveStatus.Text = "off";
                this.butArcOnOff.ImageIndex = 2;
                this.picArchive.Image = JalviVik.Properties.Resources.archive_is_off;
            }
            Trace.WriteLine("Archive Index = " + Properties.Settings.Default.ARCHIVE_INDEX);
            this.archiveState = Properties.Settings.Default.ARCHIVE;
            // The stored index must be below the number of DEVICES entries, or assigning
            // SelectedIndex throws. A value of -1 leaves the combo showing its prompt text.
            this.selectedIndex = Properties.Settings.Default.ARCHIVE_INDEX;
            this.selectedRate = Properties.Settings.Default.ARCHIVE_RATE;

            // The combo is filled before its SelectedIndex is set from the stored index.
            StringCollection defaultDev = Properties.Settings.Default.DEVICES;
            foreach (string value in defaultDev)
            {
                cboArcCameras.Items.Add(value);
            }
            if (this.selectedIndex != -1)
            {
                // When this changes the index, it raises cboArcCameras_SelectedIndexChanged, which
                // stores the same index back into selectedIndex.
                cboArcCameras.SelectedIndex = this.selectedIndex;
            }

            // Maps the stored rate back to a combo index. A value not in rates leaves the combo on
            // its prompt, and selectedRate keeps the stored value.
            for (int i = 0; i < FormSettings.rates.Length; i++)
            {
                if (this.selectedRate == FormSettings.rates[i])
                {
                    // With ARCHIVE_RATE 20 the match is at i = 2, which selects "20 mins = 4
                    // days"; the combo handler then sets selectedRate to rates[2], which is 20
                    // again.
                    this.cboArcRate.SelectedIndex = i;
                }
            }

            // The archive count is fetched in the background so the dialog opens without waiting
            // up to the 10 second timeout.
            this.backgroundWorker1.RunWorkerAsync();

        }

        /// <summary>
        /// Each check box assignment raises its CheckedChanged handler when the value differs from
        /// the box, and those handlers write Settings back. If SECURE was stored as true,
        /// chkPassword's handler turns STAMP and LIVE_THUMB off, so both the boxes and Settings end
        /// up off even if they were stored on.
        /// </summary>
        private void InitBroadcasterSettings()
        {
           
                chkLiveList.Checked = Properties.Settings.Default.LIVE_LIST;
           
                chkThumb.Checked = Properties.Settings.Default.LIVE_THUMB;
            
            txtName.Text = Properties.Settings.Default.NAME;
            chkPassword.Checked = Properties.Settings.Default.SECURE;
         
                chkStamp.Checked = Properties.Settings.Default.STAMP;
            
            // CATEGORY must be between -1 and 3, matching the four items of cboCategory, or this
            // assignment throws.
            cboCategory.SelectedIndex = Properties.Settings.Default.CATEGORY;
        }

        private void InitCameraSettings()
        {
            StringCollection defaultDev = Properties.Settings.Default.DEVICES;
            // With no saved list, an empty collection is stored and the list box stays empty.
            if (defaultDev == null)
            {
                defaultDev = new StringCollection();
                Properties.Settings.Default.DEVICES = defaultDev;
                return;
            }
            // Added in DEVICES order, the same order InitArchiveSettings used for cboArcCameras.
            foreach (string value in defaultDev)
            {
                listCameras.Items.Add(value);
            }
        }

        #endregion

        #region Helper Methods

        bool IsAlphaNumeric(String strToCheck)
        {
            // Matches any character outside printable ASCII, space (0x20) through tilde (0x7E). So
            // "My Cam!" passes, while "Café" or a tab fails. An empty string has nothing to match
            // and passes.
            Regex objAlphaNumericPattern = new Regex("[^ -~]");

            return !objAlphaNumericPattern.IsMatch(strToCheck);
        }
        private void OpenURL(string url)
        {

            // Opens the URL with the default handler. On Win32Exception it falls back to
            // IExplore.exe, and a failure there is shown. Other exceptions from the first
            // attempt are ignored.
            try
            {
                // With shell execution, which is the .NET Framework default for Process.Start, a
                // URL opens in the default browser.
                Process.Start(url);
            }
            catch (Exception ex)
            {
                if (ex is System.ComponentModel.Win32Exception)
                {
                    try
                    {
                        System.Diagnostics.ProcessStartInfo sInfo =
                                new System.Diagnostics.ProcessStartInfo("IExplore.exe", url);
                        System.Diagnostics.Process.Start(sInfo);
                    }
                    catch (Exception fallbackEx)
                    {
                        MessageBox.Show("Unable to open a browser: " + fallbackEx.Message);
                        return;
                    }
                }
            }
        }
        /// <summary>
        /// Copies the broadcaster controls into Settings.Default without calling Save, so these
        /// values stay in memory until some Settings.Save runs.
        /// </summary>
        private void SaveMySettings()
        {
            
                Properties.Settings.Default.LIVE_LIST = this.chkLiveList.Checked;
          
                Properties.Settings.Default.LIVE_THUMB = this.chkThumb.Checked;
          
            Properties.Settings.Default.NAME = this.txtName.Text;
            Properties.Settings.Default.SECURE = this.chkPassword.Checked;
          
                Properties.Settings.Default.STAMP = this.chkStamp.Checked;
           
            // The archive camera choice is written here as well, so saving the broadcaster tab
            // also stores the archive combo selection.
            Properties.Settings.Default.ARCHIVE_INDEX = cboArcCameras.SelectedIndex;

            Properties.Settings.Default.CATEGORY = this.cboCategory.SelectedIndex;
            
        }
        /// <summary>
        /// Raises SaveNewSettings with empty EventArgs; handlers see whatever SaveMySettings has
        /// just assigned.
        /// </summary>
        private void UpdateMySettings()
        {
            EventArgs e = new EventArgs();
            this.SaveNewSettings(this, e);
        }

        #endregion
        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds the ImageLists and the context menu created with it. The child
            // controls are disposed by base.Dispose through the form's Controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires the handlers above. The three content panels share one
        /// location and size, and only panelBroadcaster starts visible, which is the state the tab
        /// buttons then switch.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSettings));
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.butCams = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.butArchive = new System.Windows.Forms.Button();
            this.butBroadcaster = new System.Windows.Forms.Button();
            this.panelBroadcaster = new System.Windows.Forms.Panel();
            this.linkColour = new System.Windows.Forms.LinkLabel();
            this.linkEditPass = new System.Windows.Forms.LinkLabel();
            this.linkDisplayPass = new System.Windows.Forms.LinkLabel();
            this.butSave1 = new System.Windows.Forms.Button();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.chkStamp = new System.Windows.Forms.CheckBox();
            this.chkThumb = new System.Windows.Forms.CheckBox();
            this.chkPassword = new System.Windows.Forms.CheckBox();
            this.chkLiveList = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.cboCategory = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panelArchive = new System.Windows.Forms.Panel();
            this.butClearArc = new System.Windows.Forms.Button();
            this.imageList4 = new System.Windows.Forms.ImageList(this.components);
            this.cboArcCameras = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.lblArchiveStatus = new System.Windows.Forms.Label();
            this.picArchive = new System.Windows.Forms.PictureBox();
            this.cboArcRate = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.lblArchive = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.butArcOnOff = new System.Windows.Forms.Button();
            this.imageList3 = new System.Windows.Forms.ImageList(this.components);
            this.butArcAdmin = new System.Windows.Forms.Button();
            this.butSave2 = new System.Windows.Forms.Button();
            this.panelCams = new System.Windows.Forms.Panel();
            this.butAddCam = new System.Windows.Forms.Button();
            this.butDeleteCam = new System.Windows.Forms.Button();
            this.butEditCam = new System.Windows.Forms.Button();
            this.listCameras = new System.Windows.Forms.ListBox();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorker2 = new System.ComponentModel.BackgroundWorker();
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addUSBToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addIPWebcamToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.diagColour = new System.Windows.Forms.ColorDialog();
            this.panel2.SuspendLayout();
            this.panelBroadcaster.SuspendLayout();
            this.panelArchive.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picArchive)).BeginInit();
            this.panelCams.SuspendLayout();
            this.contextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackgroundImage = global::JalviVik.Properties.Resources.settings;
            this.panel1.Location = new System.Drawing.Point(12, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(350, 24);
            this.panel1.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.BackgroundImage = global::JalviVik.Properties.Resources.window_bg_blank;
            this.panel2.Controls.Add(this.butCams);
            this.panel2.Controls.Add(this.butArchive);
            this.panel2.Controls.Add(this.butBroadcaster);
            this.panel2.Controls.Add(this.panelBroadcaster);
            this.panel2.Controls.Add(this.panelArchive);
            this.panel2.Controls.Add(this.panelCams);
            this.panel2.Location = new System.Drawing.Point(13, 36);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(354, 317);
            this.panel2.TabIndex = 1;
            // 
            // butCams
            // 
            this.butCams.BackColor = System.Drawing.Color.Transparent;
            this.butCams.FlatAppearance.BorderSize = 0;
            this.butCams.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.butCams.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.butCams.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.butCams.ImageIndex = 3;
            this.butCams.ImageList = this.imageList1;
            this.butCams.Location = new System.Drawing.Point(227, 23);
            this.butCams.Name = "butCams";
            this.butCams.Size = new System.Drawing.Size(104, 24);
            this.butCams.TabIndex = 3;
            this.butCams.UseVisualStyleBackColor = false;
            this.butCams.Click += new System.EventHandler(this.butCams_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "broadcaster_dn.png");
            this.imageList1.Images.SetKeyName(1, "broadcaster_up.png");
            this.imageList1.Images.SetKeyName(2, "tab_all_cams_dn.png");
            this.imageList1.Images.SetKeyName(3, "tab_all_cams_up.png");
            this.imageList1.Images.SetKeyName(4, "tab_archive_dn.png");
            this.imageList1.Images.SetKeyName(5, "tab_archive_up.png");
            // 
            // butArchive
            // 
            this.butArchive.BackColor = System.Drawing.Color.Transparent;
            this.butArchive.FlatAppearance.BorderSize = 0;
            this.butArchive.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.butArchive.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.butArchive.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.butArchive.ImageIndex = 5;
            this.butArchive.ImageList = this.imageList1;
            this.butArchive.Location = new System.Drawing.Point(123, 23);
            this.butArchive.Name = "butArchive";
            this.butArchive.Size = new System.Drawing.Size(104, 24);
            this.butArchive.TabIndex = 2;
            this.butArchive.UseVisualStyleBackColor = false;
            this.butArchive.Click += new System.EventHandler(this.butArchive_Click);
            // 
            // butBroadcaster
            // 
            this.butBroadcaster.BackColor = System.Drawing.Color.Transparent;
            this.butBroadcaster.FlatAppearance.BorderSize = 0;
            this.butBroadcaster.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.butBroadcaster.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.butBroadcaster.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.butBroadcaster.ImageIndex = 0;
            this.butBroadcaster.ImageList = this.imageList1;
            this.butBroadcaster.Location = new System.Drawing.Point(19, 22);
            this.butBroadcaster.Name = "butBroadcaster";
            this.butBroadcaster.Size = new System.Drawing.Size(104, 24);
            this.butBroadcaster.TabIndex = 1;
            this.butBroadcaster.UseVisualStyleBackColor = false;
            this.butBroadcaster.Click += new System.EventHandler(this.butBroadcaster_Click);
            // 
            // panelBroadcaster
            // 
            this.panelBroadcaster.BackgroundImage = global::JalviVik.Properties.Resources.bg;
            this.panelBroadcaster.Controls.Add(this.linkColour);
            this.panelBroadcaster.Controls.Add(this.linkEditPass);
            this.panelBroadcaster.Controls.Add(this.linkDisplayPass);
            this.panelBroadcaster.Controls.Add(this.butSave1);
            this.panelBroadcaster.Controls.Add(this.chkStamp);
            this.panelBroadcaster.Controls.Add(this.chkThumb);
            this.panelBroadcaster.Controls.Add(this.chkPassword);
            this.panelBroadcaster.Controls.Add(this.chkLiveList);
            this.panelBroadcaster.Controls.Add(this.label2);
            this.panelBroadcaster.Controls.Add(this.txtName);
            this.panelBroadcaster.Controls.Add(this.cboCategory);
            this.panelBroadcaster.Controls.Add(this.label1);
            this.panelBroadcaster.Location = new System.Drawing.Point(20, 46);
            this.panelBroadcaster.Name = "panelBroadcaster";
            this.panelBroadcaster.Size = new System.Drawing.Size(311, 234);
            this.panelBroadcaster.TabIndex = 0;
            // 
            // linkColour
            // 
            this.linkColour.ActiveLinkColor = System.Drawing.Color.White;
            this.linkColour.AutoSize = true;
            this.linkColour.BackColor = System.Drawing.Color.Transparent;
            this.linkColour.LinkColor = System.Drawing.Color.White;
            this.linkColour.Location = new System.Drawing.Point(160, 178);
            this.linkColour.Name = "linkColour";
            this.linkColour.Size = new System.Drawing.Size(61, 13);
            this.linkColour.TabIndex = 12;
            this.linkColour.TabStop = true;
            this.linkColour.Text = "Text Colour";
            this.linkColour.VisitedLinkColor = System.Drawing.Color.White;
            this.linkColour.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkColour_LinkClicked);
            // 
            // linkEditPass
            // 
            this.linkEditPass.ActiveLinkColor = System.Drawing.Color.White;
            this.linkEditPass.AutoSize = true;
            this.linkEditPass.BackColor = System.Drawing.Color.Transparent;
            this.linkEditPass.LinkColor = System.Drawing.Color.White;
            this.linkEditPass.Location = new System.Drawing.Point(160, 129);
            this.linkEditPass.Name = "linkEditPass";
            this.linkEditPass.Size = new System.Drawing.Size(129, 13);
            this.linkEditPass.TabIndex = 11;
            this.linkEditPass.TabStop = true;
            this.linkEditPass.Text = "Setup my visitor password";
            this.linkEditPass.VisitedLinkColor = System.Drawing.Color.White;
            this.linkEditPass.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkEditPass_LinkClicked);
            // 
            // linkDisplayPass
            // 
            this.linkDisplayPass.ActiveLinkColor = System.Drawing.Color.White;
            this.linkDisplayPass.AutoSize = true;
            this.linkDisplayPass.BackColor = System.Drawing.Color.Transparent;
            this.linkDisplayPass.LinkColor = System.Drawing.Color.White;
            this.linkDisplayPass.Location = new System.Drawing.Point(160, 110);
            this.linkDisplayPass.Name = "linkDisplayPass";
            this.linkDisplayPass.Size = new System.Drawing.Size(113, 13);
            this.linkDisplayPass.TabIndex = 10;
            this.linkDisplayPass.TabStop = true;
            this.linkDisplayPass.Text = "What is my password?";
            this.linkDisplayPass.VisitedLinkColor = System.Drawing.Color.White;
            this.linkDisplayPass.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkDisplayPass_LinkClicked);
            // 
            // butSave1
            // 
            this.butSave1.BackColor = System.Drawing.Color.Transparent;
            this.butSave1.FlatAppearance.BorderSize = 0;
            this.butSave1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.butSave1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.butSave1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.butSave1.ImageIndex = 4;
            this.butSave1.ImageList = this.imageList2;
            this.butSave1.Location = new System.Drawing.Point(242, 200);
            this.butSave1.Name = "butSave1";
            this.butSave1.Size = new System.Drawing.Size(58, 24);
            this.butSave1.TabIndex = 0;
            this.butSave1.UseVisualStyleBackColor = false;
            this.butSave1.Click += new System.EventHandler(this.butSave1_Click);
            this.butSave1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.butSave1_MouseDown);
            this.butSave1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.butSave1_MouseUp);
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "delete.png");
            this.imageList2.Images.SetKeyName(1, "delete_dn.png");
            this.imageList2.Images.SetKeyName(2, "edit.png");
            this.imageList2.Images.SetKeyName(3, "edit_dn.png");
            this.imageList2.Images.SetKeyName(4, "save.png");
            this.imageList2.Images.SetKeyName(5, "save_dn.png");
            // 
            // chkStamp
            // 
            this.chkStamp.AutoSize = true;
            this.chkStamp.BackColor = System.Drawing.Color.Transparent;
            this.chkStamp.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkStamp.ForeColor = System.Drawing.Color.White;
            this.chkStamp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.chkStamp.ImageIndex = 0;
            this.chkStamp.Location = new System.Drawing.Point(161, 155);
            this.chkStamp.Name = "chkStamp";
            this.chkStamp.Size = new System.Drawing.Size(143, 20);
            this.chkStamp.TabIndex = 9;
            this.chkStamp.Text = "Display Time && Date";
            this.chkStamp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.chkStamp.UseVisualStyleBackColor = false;
            this.chkStamp.CheckedChanged += new System.EventHandler(this.chkStamp_CheckedChanged);
            // 
            // chkThumb
            // 
            this.chkThumb.AutoSize = true;
            this.chkThumb.BackColor = System.Drawing.Color.Transparent;
            this.chkThumb.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkThumb.ForeColor = System.Drawing.Color.White;
            this.chkThumb.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.chkThumb.ImageIndex = 0;
            this.chkThumb.Location = new System.Drawing.Point(18, 155);
            this.chkThumb.Name = "chkThumb";
            this.chkThumb.Size = new System.Drawing.Size(131, 20);
            this.chkThumb.TabIndex = 8;
            this.chkThumb.Text = "Display Thumbnail";
            this.chkThumb.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.chkThumb.UseVisualStyleBackColor = false;
            this.chkThumb.CheckedChanged += new System.EventHandler(this.chkThumb_CheckedChanged);
            // 
            // chkPassword
            // 
            this.chkPassword.AutoSize = true;
            this.chkPassword.BackColor = System.Drawing.Color.Transparent;
            this.chkPassword.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkPassword.ForeColor = System.Drawing.Color.White;
            this.chkPassword.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.chkPassword.ImageIndex = 0;
            this.chkPassword.Location = new System.Drawing.Point(161, 86);
            this.chkPassword.Name = "chkPassword";
            this.chkPassword.Size = new System.Drawing.Size(126, 20);
            this.chkPassword.TabIndex = 7;
            this.chkPassword.Text = "Password Protect";
            this.chkPassword.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.chkPassword.UseVisualStyleBackColor = false;
            this.chkPassword.CheckedChanged += new System.EventHandler(this.chkPassword_CheckedChanged);
            // 
            // chkLiveList
            // 
            this.chkLiveList.AutoSize = true;
            this.chkLiveList.BackColor = System.Drawing.Color.Transparent;
            this.chkLiveList.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkLiveList.ForeColor = System.Drawing.Color.White;
            this.chkLiveList.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.chkLiveList.ImageIndex = 0;
            this.chkLiveList.Location = new System.Drawing.Point(18, 86);
            this.chkLiveList.Name = "chkLiveList";
            this.chkLiveList.Size = new System.Drawing.Size(122, 20);
            this.chkLiveList.TabIndex = 6;
            this.chkLiveList.Text = "Show in Live List";
            this.chkLiveList.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.chkLiveList.UseVisualStyleBackColor = false;
            this.chkLiveList.CheckedChanged += new System.EventHandler(this.chkLiveList_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(176, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(64, 16);
            this.label2.TabIndex = 5;
            this.label2.Text = "Category:";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(13, 44);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(152, 20);
            this.txtName.TabIndex = 4;
            this.txtName.Text = "EvlaFen";
            // 
            // cboCategory
            // 
            this.cboCategory.FormattingEnabled = true;
            this.cboCategory.Items.AddRange(new object[] {
            "Animals",
            "Places",
            "Business",
            "People"});
            this.cboCategory.Location = new System.Drawing.Point(179, 43);
            this.cboCategory.Name = "cboCategory";
            this.cboCategory.Size = new System.Drawing.Size(121, 21);
            this.cboCategory.TabIndex = 3;
            this.cboCategory.Text = "Choose a category";
            this.cboCategory.SelectedIndexChanged += new System.EventHandler(this.cboCategory_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(10, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(106, 16);
            this.label1.TabIndex = 1;
            this.label1.Text = "Broadcast Name:";
            // 
            // panelArchive
            // 
            this.panelArchive.BackgroundImage = global::JalviVik.Properties.Resources.bg;
            this.panelArchive.Controls.Add(this.butClearArc);
            this.panelArchive.Controls.Add(this.cboArcCameras);
            this.panelArchive.Controls.Add(this.label4);
            this.panelArchive.Controls.Add(this.lblArchiveStatus);
            this.panelArchive.Controls.Add(this.picArchive);
            this.panelArchive.Controls.Add(this.cboArcRate);
            this.panelArchive.Controls.Add(this.label5);
            this.panelArchive.Controls.Add(this.lblArchive);
            this.panelArchive.Controls.Add(this.label3);
            this.panelArchive.Controls.Add(this.butArcOnOff);
            this.panelArchive.Controls.Add(this.butArcAdmin);
            this.panelArchive.Controls.Add(this.butSave2);
            this.panelArchive.Location = new System.Drawing.Point(20, 46);
            this.panelArchive.Name = "panelArchive";
            this.panelArchive.Size = new System.Drawing.Size(311, 234);
            this.panelArchive.TabIndex = 9;
            this.panelArchive.Visible = false;
            // 
            // butClearArc
            // 
            this.butClearArc.BackColor = System.Drawing.Color.Transparent;
            this.butClearArc.FlatAppearance.BorderSize = 0;
            this.butClearArc.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.butClearArc.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.butClearArc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.butClearArc.ForeColor = System.Drawing.Color.White;
            this.butClearArc.ImageIndex = 4;
            this.butClearArc.ImageList = this.imageList4;
            this.butClearArc.Location = new System.Drawing.Point(132, 200);
            this.butClearArc.Name = "butClearArc";
            this.butClearArc.Size = new System.Drawing.Size(94, 24);
            this.butClearArc.TabIndex = 12;
            this.butClearArc.UseVisualStyleBackColor = false;
            this.butClearArc.Click += new System.EventHandler(this.butClearArc_Click);
            this.butClearArc.MouseDown += new System.Windows.Forms.MouseEventHandler(this.butClearArc_MouseDown);
            this.butClearArc.MouseUp += new System.Windows.Forms.MouseEventHandler(this.butClearArc_MouseUp);
            // 
            // imageList4
            // 
            this.imageList4.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList4.ImageStream")));
            this.imageList4.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList4.Images.SetKeyName(0, "add_cam.png");
            this.imageList4.Images.SetKeyName(1, "add_cam_dn.png");
            this.imageList4.Images.SetKeyName(2, "archive_admin.png");
            this.imageList4.Images.SetKeyName(3, "archive_admin_dn.png");
            this.imageList4.Images.SetKeyName(4, "clear_archive_up.png");
            this.imageList4.Images.SetKeyName(5, "clear_archive_dn.png");
            // 
            // cboArcCameras
            // 
            this.cboArcCameras.FormattingEnabled = true;
            this.cboArcCameras.Location = new System.Drawing.Point(164, 118);
            this.cboArcCameras.Name = "cboArcCameras";
            this.cboArcCameras.Size = new System.Drawing.Size(121, 21);
            this.cboArcCameras.TabIndex = 11;
            this.cboArcCameras.Text = "Choose camera ";
            this.cboArcCameras.SelectedIndexChanged += new System.EventHandler(this.cboArcCameras_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(15, 119);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(143, 16);
            this.label4.TabIndex = 10;
            this.label4.Text = "Choose cam to archive:";
            // 
            // lblArchiveStatus
            // 
            this.lblArchiveStatus.AutoSize = true;
            this.lblArchiveStatus.BackColor = System.Drawing.Color.Transparent;
            this.lblArchiveStatus.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblArchiveStatus.ForeColor = System.Drawing.Color.White;
            this.lblArchiveStatus.Location = new System.Drawing.Point(95, 25);
            this.lblArchiveStatus.Name = "lblArchiveStatus";
            this.lblArchiveStatus.Size = new System.Drawing.Size(23, 16);
            this.lblArchiveStatus.TabIndex = 9;
            this.lblArchiveStatus.Text = "off";
            // 
            // picArchive
            // 
            this.picArchive.BackColor = System.Drawing.Color.Transparent;
            this.picArchive.Image = global::JalviVik.Properties.Resources.archive_is_off;
            this.picArchive.Location = new System.Drawing.Point(82, 28);
            this.picArchive.Name = "picArchive";
            this.picArchive.Size = new System.Drawing.Size(13, 13);
            this.picArchive.TabIndex = 8;
            this.picArchive.TabStop = false;
            // 
            // cboArcRate
            // 
            this.cboArcRate.FormattingEnabled = true;
            this.cboArcRate.Items.AddRange(new object[] {
            "5 mins = 24 hours",
            "10 mins = 2 days",
            "20 mins = 4 days",
            "30 mins = 6 days",
            "35 mins = 1 week"});
            this.cboArcRate.Location = new System.Drawing.Point(163, 152);
            this.cboArcRate.Name = "cboArcRate";
            this.cboArcRate.Size = new System.Drawing.Size(122, 21);
            this.cboArcRate.TabIndex = 7;
            this.cboArcRate.Text = "Choose archive rate";
            this.cboArcRate.SelectedIndexChanged += new System.EventHandler(this.cboArcRate_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(15, 153);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(130, 16);
            this.label5.TabIndex = 6;
            this.label5.Text = "Archive Image every:";
            // 
            // lblArchive
            // 
            this.lblArchive.AutoSize = true;
            this.lblArchive.BackColor = System.Drawing.Color.Transparent;
            this.lblArchive.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblArchive.ForeColor = System.Drawing.Color.White;
            this.lblArchive.Location = new System.Drawing.Point(15, 88);
            this.lblArchive.Name = "lblArchive";
            this.lblArchive.Size = new System.Drawing.Size(248, 16);
            this.lblArchive.TabIndex = 5;
            this.lblArchive.Text = "You have 0 image(s) archived. (Limit 288)";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(15, 25);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(68, 16);
            this.label3.TabIndex = 4;
            this.label3.Text = "Archive is:";
            // 
            // butArcOnOff
            // 
            this.butArcOnOff.BackColor = System.Drawing.Color.Transparent;
            this.butArcOnOff.FlatAppearance.BorderSize = 0;
            this.butArcOnOff.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.butArcOnOff.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.butArcOnOff.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.butArcOnOff.ImageIndex = 2;
            this.butArcOnOff.ImageList = this.imageList3;
            this.butArcOnOff.Location = new System.Drawing.Point(18, 44);
            this.butArcOnOff.Name = "butArcOnOff";
            this.butArcOnOff.Size = new System.Drawing.Size(65, 24);
            this.butArcOnOff.TabIndex = 3;
            this.butArcOnOff.UseVisualStyleBackColor = false;
            this.butArcOnOff.Click += new System.EventHandler(this.butArcOnOff_Click);
            this.butArcOnOff.MouseDown += new System.Windows.Forms.MouseEventHandler(this.butArcOnOff_MouseDown);
            this.butArcOnOff.MouseUp += new System.Windows.Forms.MouseEventHandler(this.butArcOnOff_MouseUp);
            // 
            // imageList3
            // 
            this.imageList3.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList3.ImageStream")));
            this.imageList3.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList3.Images.SetKeyName(0, "turn_off.png");
            this.imageList3.Images.SetKeyName(1, "turn_off_dn.png");
            this.imageList3.Images.SetKeyName(2, "turn_on.png");
            this.imageList3.Images.SetKeyName(3, "turn_on_dn.png");
            // 
            // butArcAdmin
            // 
            this.butArcAdmin.BackColor = System.Drawing.Color.Transparent;
            this.butArcAdmin.FlatAppearance.BorderSize = 0;
            this.butArcAdmin.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.butArcAdmin.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.butArcAdmin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.butArcAdmin.ImageIndex = 2;
            this.butArcAdmin.ImageList = this.imageList4;
            this.butArcAdmin.Location = new System.Drawing.Point(18, 200);
            this.butArcAdmin.Name = "butArcAdmin";
            this.butArcAdmin.Size = new System.Drawing.Size(94, 24);
            this.butArcAdmin.TabIndex = 2;
            this.butArcAdmin.UseVisualStyleBackColor = false;
            this.butArcAdmin.Click += new System.EventHandler(this.butArcAdmin_Click);
            this.butArcAdmin.MouseDown += new System.Windows.Forms.MouseEventHandler(this.butArcAdmin_MouseDown);
            this.butArcAdmin.MouseUp += new System.Windows.Forms.MouseEventHandler(this.butArcAdmin_MouseUp);
            // 
            // butSave2
            // 
            this.butSave2.BackColor = System.Drawing.Color.Transparent;
            this.butSave2.FlatAppearance.BorderSize = 0;
            this.butSave2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.butSave2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.butSave2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.butSave2.ImageIndex = 4;
            this.butSave2.ImageList = this.imageList2;
            this.butSave2.Location = new System.Drawing.Point(242, 200);
            this.butSave2.Name = "butSave2";
            this.butSave2.Size = new System.Drawing.Size(58, 24);
            this.butSave2.TabIndex = 1;
            this.butSave2.UseVisualStyleBackColor = false;
            this.butSave2.Click += new System.EventHandler(this.butSave2_Click);
            this.butSave2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.butSave2_MouseDown);
            this.butSave2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.butSave2_MouseUp);
            // 
            // panelCams
            // 
            this.panelCams.BackgroundImage = global::JalviVik.Properties.Resources.bg;
            this.panelCams.Controls.Add(this.butAddCam);
            this.panelCams.Controls.Add(this.butDeleteCam);
            this.panelCams.Controls.Add(this.butEditCam);
            this.panelCams.Controls.Add(this.listCameras);
            this.panelCams.Location = new System.Drawing.Point(20, 46);
            this.panelCams.Name = "panelCams";
            this.panelCams.Size = new System.Drawing.Size(311, 234);
            this.panelCams.TabIndex = 3;
            this.panelCams.Visible = false;
            // 
            // butAddCam
            // 
            this.butAddCam.BackColor = System.Drawing.Color.Transparent;
            this.butAddCam.FlatAppearance.BorderSize = 0;
            this.butAddCam.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.butAddCam.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.butAddCam.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.butAddCam.ImageIndex = 0;
            this.butAddCam.ImageList = this.imageList4;
            this.butAddCam.Location = new System.Drawing.Point(23, 29);
            this.butAddCam.Name = "butAddCam";
            this.butAddCam.Size = new System.Drawing.Size(94, 24);
            this.butAddCam.TabIndex = 5;
            this.butAddCam.UseVisualStyleBackColor = false;
            this.butAddCam.Click += new System.EventHandler(this.butAddCam_Click);
            this.butAddCam.MouseDown += new System.Windows.Forms.MouseEventHandler(this.butAddCam_MouseDown);
            this.butAddCam.MouseUp += new System.Windows.Forms.MouseEventHandler(this.butAddCam_MouseUp);
            // 
            // butDeleteCam
            // 
            this.butDeleteCam.BackColor = System.Drawing.Color.Transparent;
            this.butDeleteCam.FlatAppearance.BorderSize = 0;
            this.butDeleteCam.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.butDeleteCam.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.butDeleteCam.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.butDeleteCam.ImageIndex = 0;
            this.butDeleteCam.ImageList = this.imageList2;
            this.butDeleteCam.Location = new System.Drawing.Point(192, 89);
            this.butDeleteCam.Name = "butDeleteCam";
            this.butDeleteCam.Size = new System.Drawing.Size(58, 24);
            this.butDeleteCam.TabIndex = 4;
            this.butDeleteCam.UseVisualStyleBackColor = false;
            this.butDeleteCam.Click += new System.EventHandler(this.butDeleteCam_Click);
            this.butDeleteCam.MouseDown += new System.Windows.Forms.MouseEventHandler(this.butDeleteCam_MouseDown);
            this.butDeleteCam.MouseUp += new System.Windows.Forms.MouseEventHandler(this.butDeleteCam_MouseUp);
            // 
            // butEditCam
            // 
            this.butEditCam.BackColor = System.Drawing.Color.Transparent;
            this.butEditCam.FlatAppearance.BorderSize = 0;
            this.butEditCam.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.butEditCam.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.butEditCam.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.butEditCam.ImageIndex = 2;
            this.butEditCam.ImageList = this.imageList2;
            this.butEditCam.Location = new System.Drawing.Point(192, 59);
            this.butEditCam.Name = "butEditCam";
            this.butEditCam.Size = new System.Drawing.Size(58, 24);
            this.butEditCam.TabIndex = 3;
            this.butEditCam.UseVisualStyleBackColor = false;
            this.butEditCam.Click += new System.EventHandler(this.butEditCam_Click);
            this.butEditCam.MouseDown += new System.Windows.Forms.MouseEventHandler(this.butEditCam_MouseDown);
            this.butEditCam.MouseUp += new System.Windows.Forms.MouseEventHandler(this.butEditCam_MouseUp);
            // 
            // listCameras
            // 
            this.listCameras.FormattingEnabled = true;
            this.listCameras.Location = new System.Drawing.Point(23, 59);
            this.listCameras.Name = "listCameras";
            this.listCameras.Size = new System.Drawing.Size(163, 147);
            this.listCameras.TabIndex = 2;
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // backgroundWorker2
            // 
            this.backgroundWorker2.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker2_DoWork);
            this.backgroundWorker2.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker2_RunWorkerCompleted);
            // 
            // contextMenu
            // 
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addUSBToolStripMenuItem,
            this.addIPWebcamToolStripMenuItem});
            this.contextMenu.Name = "contextMenu";
            this.contextMenu.Size = new System.Drawing.Size(173, 48);
            // 
            // addUSBToolStripMenuItem
            // 
            this.addUSBToolStripMenuItem.Name = "addUSBToolStripMenuItem";
            this.addUSBToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
            this.addUSBToolStripMenuItem.Text = "Add USB Webcam";
            this.addUSBToolStripMenuItem.Click += new System.EventHandler(this.addUSBToolStripMenuItem_Click);
            // 
            // addIPWebcamToolStripMenuItem
            // 
            this.addIPWebcamToolStripMenuItem.Name = "addIPWebcamToolStripMenuItem";
            this.addIPWebcamToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
            this.addIPWebcamToolStripMenuItem.Text = "Add Network Cam";
            this.addIPWebcamToolStripMenuItem.Click += new System.EventHandler(this.addIPWebcamToolStripMenuItem_Click);
            // 
            // diagColour
            // 
            this.diagColour.SolidColorOnly = true;
            // 
            // FormSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(32)))), ((int)(((byte)(36)))));
            this.ClientSize = new System.Drawing.Size(379, 360);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSettings";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "JalviVik";
            this.Load += new System.EventHandler(this.FormSettings_Load);
            this.panel2.ResumeLayout(false);
            this.panelBroadcaster.ResumeLayout(false);
            this.panelBroadcaster.PerformLayout();
            this.panelArchive.ResumeLayout(false);
            this.panelArchive.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picArchive)).EndInit();
            this.panelCams.ResumeLayout(false);
            this.contextMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Owns the ImageLists and contextMenu; it is disposed in Dispose(bool).
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button butBroadcaster;
        private System.Windows.Forms.Panel panelBroadcaster;
        /// <summary>
        /// Tab images in down/up pairs, as listed in butArchive_Click.
        /// </summary>
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Button butCams;
        private System.Windows.Forms.Button butArchive;
        /// <summary>
        /// Shared by the delete, edit and both save buttons: 0/1 delete, 2/3 edit, 4/5 save, normal
        /// then pressed.
        /// </summary>
        private System.Windows.Forms.ImageList imageList2;
        /// <summary>
        /// 0/1 turn_off and 2/3 turn_on; butArcOnOff shows 0 while archiving is on and 2 while it
        /// is off.
        /// </summary>
        private System.Windows.Forms.ImageList imageList3;
        /// <summary>
        /// Shared by the add, archive admin and clear buttons: 0/1 add, 2/3 admin, 4/5 clear.
        /// </summary>
        private System.Windows.Forms.ImageList imageList4;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.ComboBox cboCategory;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button butSave1;
        private System.Windows.Forms.CheckBox chkLiveList;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox chkStamp;
        private System.Windows.Forms.CheckBox chkThumb;
        private System.Windows.Forms.CheckBox chkPassword;
        private System.Windows.Forms.Panel panelCams;
        private System.Windows.Forms.Button butAddCam;
        private System.Windows.Forms.Button butDeleteCam;
        private System.Windows.Forms.Button butEditCam;
        /// <summary>
        /// Filled from DEVICES; its indices must match myDevices, myDeviceMonikers and
        /// myDeviceStates.
        /// </summary>
        private System.Windows.Forms.ListBox listCameras;
        /// <summary>
        /// Fetches the archive image count at load and again after each clear.
        /// </summary>
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        /// <summary>
        /// Sends the clear command; its completion restarts backgroundWorker1.
        /// </summary>
        private System.ComponentModel.BackgroundWorker backgroundWorker2;
        private System.Windows.Forms.ContextMenuStrip contextMenu;
        private System.Windows.Forms.ToolStripMenuItem addUSBToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addIPWebcamToolStripMenuItem;
        private System.Windows.Forms.Panel panelArchive;
        private System.Windows.Forms.Button butClearArc;
        /// <summary>
        /// Lists the same names as listCameras; its SelectedIndex becomes selectedIndex.
        /// </summary>
        private System.Windows.Forms.ComboBox cboArcCameras;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblArchiveStatus;
        private System.Windows.Forms.PictureBox picArchive;
        /// <summary>
        /// Holds five items that match rates by position.
        /// </summary>
        private System.Windows.Forms.ComboBox cboArcRate;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblArchive;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button butArcOnOff;
        private System.Windows.Forms.Button butArcAdmin;
        private System.Windows.Forms.Button butSave2;
        private System.Windows.Forms.LinkLabel linkEditPass;
        private System.Windows.Forms.LinkLabel linkDisplayPass;
        /// <summary>
        /// Solid-colour-only dialog, reused each time TEXT_COLOUR is edited.
        /// </summary>
        private System.Windows.Forms.ColorDialog diagColour;
        private System.Windows.Forms.LinkLabel linkColour;

        #endregion
    }
}

/*
 * Settings dialog that binds its controls to Properties.Settings.Default, saves them and posts
 * them to a remote server on a background thread; it also opens archive and skin pages in a
 * browser. On load the controls are filled from settings, and each later change writes straight
 * back into settings. Save and Sync saves the settings, disables itself and starts a thread that
 * runs Sync, which posts the description and then the sync data. When the thread finishes,
 * ResetForm is marshalled back to the UI thread and the button is enabled again. The Build methods
 * share strBuilder, and the two Execute methods share the HTTP fields.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Web;

#endregion

namespace JalviVik
{
	public class Form2 : Form
	{
		
		#region Private Constants

		/// <summary>
		/// Every absolute URL built here starts with this prefix; the two post bodies do not.
		/// </summary>
		private static readonly string HTTP = "http://";

		#endregion

		#region Private Members

		/// <summary>
		/// Holds only the most recent sync thread, because Start overwrites it on each save; Stop
		/// aborts it when the form closes.
		/// </summary>
		private Thread syncThread = null;
		private ThreadStart syncThreadStart = null;
		/// <summary>
		/// These four fields are shared by both Execute methods. That works only because Sync calls
		/// them one after the other, and each finally block sets them back to null.
		/// </summary>
		private HttpWebRequest httpWebRequest = null;
		private HttpWebResponse httpWebResponse = null;
		private Stream httpRequest = null;
		private StreamReader httpReader = null;
		/// <summary>
		/// Each Build method clears this builder before using it, so the string it returns is valid
		/// only after ToString has copied it out.
		/// </summary>
		private StringBuilder strBuilder = null;
		/// <summary>
		/// Read once in Form2_Load, so later changes to the ID or PATH_NAME settings are not seen
		/// until the form loads again.
		/// </summary>
		private string id = null;
		private string path = null;

		/// <summary>
		/// Lets the sync thread run ResetForm on the UI thread through Invoke.
		/// </summary>
		private delegate void ResetFormCallback();

		#endregion
		#region Constructor

		public Form2()
		{
			this.InitializeComponent();
		}

		#endregion

		#region Private Methods

		private void Form2_Load(object sender, EventArgs e)
		{
			// BuildSyncURL clears strBuilder without creating it, so the builder must exist before
			// any sync starts.
			strBuilder = new StringBuilder();
			
			id		= Properties.Settings.Default.ID;
			path	= Properties.Settings.Default.PATH_NAME;

			GetSettings();
		}

		private void Form2_FormClosing(object sender, FormClosingEventArgs e)
		{
			Stop();
		}

		/// <summary>
		/// Each assignment raises its control's change handler only when the value actually
		/// changes, and that handler writes the value back into settings. Order matters: with
		/// LIVE_LIST_THUMB true and CAM_LOCKED true, the thumbnail box is ticked first, then
		/// ticking the password box clears it, so LIVE_LIST_THUMB ends up false.
		/// </summary>
		private void GetSettings()
		{
			txtCamName.Text		= Properties.Settings.Default.CAM_NAME;
			txtDescription.Text = Properties.Settings.Default.CAM_DESCRIPTION;
			chkLiveList.Checked	= Properties.Settings.Default.LIVE_LIST;
			chkLiveThumb.Checked = Properties.Settings.Default.LIVE_LIST_THUMB;
			chkPassword.Checked = Properties.Settings.Default.CAM_LOCKED;
			txtPassword.Text	= Properties.Settings.Default.CAM_PASSWORD;
			chkSnapshot.Checked = Properties.Settings.Default.SNAPSHOT;
			chkZoom.Checked		= Properties.Settings.Default.ZOOM;
			chkArchive.Checked	= Properties.Settings.Default.ARCHIVE;
			// ARCHIVE_INDEX must be -1 or 0 to 6 to match the seven combo items; any other value
			// throws ArgumentOutOfRangeException.
			cboArchive.SelectedIndex = Properties.Settings.Default.ARCHIVE_INDEX;
		}

		// The Build methods share strBuilder between the sync thread and the buttons, so they run
		// one at a time.
		[MethodImpl(MethodImplOptions.Synchronized)]
		private string BuildArchiveURL()
		{
			if (strBuilder == null)
			{
				strBuilder = new StringBuilder();
			}
			else
			{
				strBuilder.Remove(0, strBuilder.Length);
			}

			// The id is appended right after the RENRIRO_REF_ARCHIVE setting with no separator, so
			// that setting must supply whatever precedes the id.
			strBuilder.Append(HTTP);
			strBuilder.Append(Properties.Settings.Default.REFLECTOR_DOMAIN);
			strBuilder.Append(':');
			strBuilder.Append(Properties.Settings.Default.REFLECTOR_PORT);
			strBuilder.Append(Properties.Settings.Default.RENRIRO_REF_ARCHIVE);
			strBuilder.Append(id);
			strBuilder.Append("&path=");
			strBuilder.Append(path);
			strBuilder.Append("&type=");
			strBuilder.Append(Properties.Settings.Default.TYPE);
			strBuilder.Append("&gads=1&ptz=");
			// PTZ is appended as ToString gives it, while BuildSyncPost lowercases it, so the same
			// value can differ in case between the two.
			strBuilder.Append(Properties.Settings.Default.PTZ);
			strBuilder.Append("&browser=MOZILLA&name=");
			// Only the camera name is URL-encoded here; id, path and type are appended as they
			// are.
			strBuilder.Append(HttpUtility.UrlEncode(Properties.Settings.Default.CAM_NAME));
			
			return (strBuilder.ToString());
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		private string BuildDescriptionURL()
		{
			if (strBuilder == null)
			{
				strBuilder = new StringBuilder();
			}
			else
			{
				strBuilder.Remove(0, strBuilder.Length);
			}

			strBuilder.Append(HTTP);
			// This URL has no port, unlike the reflector URLs.
			strBuilder.Append(Properties.Settings.Default.RENRIRO_CO_UK);
			strBuilder.Append(Properties.Settings.Default.RENRIRO_DESCRIPTION);

			return (strBuilder.ToString());
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		private string BuildSkinURL()
		{
			if (strBuilder == null)
			{
				strBuilder = new StringBuilder();
			}
			else
			{
				strBuilder.Remove(0, strBuilder.Length);
			}

			strBuilder.Append(HTTP);
			strBuilder.Append(Properties.Settings.Default.REFLECTOR_DOMAIN);
			strBuilder.Append(':');
			strBuilder.Append(Properties.Settings.Default.REFLECTOR_PORT);
			strBuilder.Append(Properties.Settings.Default.RENRIRO_REF_ADMIN);
			strBuilder.Append(id);
			strBuilder.Append("&path=");
			strBuilder.Append(path);
			strBuilder.Append("&sphere=");
			strBuilder.Append(Properties.Settings.Default.SPHERE);
			strBuilder.Append("&gads=1&skins=true");

			return (strBuilder.ToString());
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		private string BuildSyncPost()
		{
			if (strBuilder == null)
			{
				strBuilder = new StringBuilder();
			}
			else
			{
				strBuilder.Remove(0, strBuilder.Length);
			}

			strBuilder.Append("id=");
			strBuilder.Append(id);
			strBuilder.Append("&path=");
			strBuilder.Append(path);
			// true and false go in lower case; the password goes as it was typed.
			strBuilder.Append("&zoom=");
			strBuilder.Append(Properties.Settings.Default.ZOOM.ToString().ToLower());
			strBuilder.Append("&snapshot=");
			strBuilder.Append(Properties.Settings.Default.SNAPSHOT.ToString().ToLower());
			strBuilder.Append("&chat=false&secure=");
			strBuilder.Append(Properties.Settings.Default.CAM_LOCKED.ToString().ToLower());
			strBuilder.Append("&password=");
			// UrlEncode turns a space into '+' and reserved characters into %xx, which matches the
			// form-urlencoded body.
			strBuilder.Append(HttpUtility.UrlEncode(Properties.Settings.Default.CAM_PASSWORD));
			strBuilder.Append("&ptz=");
			strBuilder.Append(Properties.Settings.Default.PTZ.ToString().ToLower());
			strBuilder.Append("&presets=false&archive=");
			strBuilder.Append(Properties.Settings.Default.ARCHIVE.ToString().ToLower());
			strBuilder.Append("&chatid=x:x");

			return (strBuilder.ToString());
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		private string BuildSyncURL()
		{
			// Relies on Form2_Load having created strBuilder.
			strBuilder.Remove(0, strBuilder.Length);

			strBuilder.Append(HTTP);
			strBuilder.Append(Properties.Settings.Default.REFLECTOR_DOMAIN);
			strBuilder.Append(':');
			strBuilder.Append(Properties.Settings.Default.REFLECTOR_PORT);
			strBuilder.Append(Properties.Settings.Default.RENRIRO_REF_SYNC);

			return (strBuilder.ToString());
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		private string BuildUpdatePost()
		{
			if (strBuilder == null)
			{
				strBuilder = new StringBuilder();
			}
			else
			{
				strBuilder.Remove(0, strBuilder.Length);
			}

			strBuilder.Append("id=");
			strBuilder.Append(id);
			strBuilder.Append("&desc=");
			// Line breaks in the multiline description are encoded as %0d%0a.
			strBuilder.Append(HttpUtility.UrlEncode(Properties.Settings.Default.CAM_DESCRIPTION));
			
			return (strBuilder.ToString());
		}

		private void butArchive_Click(object sender, EventArgs e)
		{
			OpenURL(BuildArchiveURL());
		}

		private void butSave_Click(object sender, EventArgs e)
		{
			// Settings are saved before the thread starts, so the stored file matches what is
			// posted. Disabling the button keeps a second sync thread from starting until
			// ResetForm enables it again.
			Properties.Settings.Default.Save();
			butSave.Enabled = false;
			this.Cursor = Cursors.WaitCursor;
			Start();
		}

		private void butSkin_Click(object sender, EventArgs e)
		{
			OpenURL(BuildSkinURL());
		}

		private void cboArchive_SelectedIndexChanged(object sender, EventArgs e)
		{
			// This handler and the ones below change settings in memory only; butSave_Click is
			// what persists them.
			Properties.Settings.Default.ARCHIVE_INDEX = cboArchive.SelectedIndex;
		}

		private void chkArchive_CheckedChanged(object sender, EventArgs e)
		{
			Properties.Settings.Default.ARCHIVE = chkArchive.Checked;
		}

		private void chkLiveList_CheckedChanged(object sender, EventArgs e)
		{
			Properties.Settings.Default.LIVE_LIST = chkLiveList.Checked;
		}

		private void chkLiveThumb_CheckedChanged(object sender, EventArgs e)
		{
			Properties.Settings.Default.LIVE_LIST_THUMB = chkLiveThumb.Checked;
		}

		private void chkPassword_CheckedChanged(object sender, EventArgs e)
		{
			Properties.Settings.Default.CAM_LOCKED = chkPassword.Checked;

			// Locking the camera clears the thumbnail box, which in turn fires
			// chkLiveThumb_CheckedChanged and sets LIVE_LIST_THUMB to false.
			if (chkPassword.Checked == true)
			{
				chkLiveThumb.Checked = false;
			}
		}

		private void chkSnapshot_CheckedChanged(object sender, EventArgs e)
		{
			Properties.Settings.Default.SNAPSHOT = chkSnapshot.Checked;
		}

		private void chkZoom_CheckedChanged(object sender, EventArgs e)
		{
			Properties.Settings.Default.ZOOM = chkZoom.Checked;
		}

		/// <summary>
		/// Returns the response body. Exceptions raised in the try block come back as "failed;"
		/// plus the message instead of being thrown.
		/// </summary>
		private string ExecuteSyncRequest(byte[] post)
		{
			string result = null;

			// A process-wide setting: the body is sent with the headers instead of waiting for a
			// 100 Continue reply.
			ServicePointManager.Expect100Continue = false;

			try
			{
				httpWebRequest = (HttpWebRequest) WebRequest.Create(BuildSyncURL());
				// Ten seconds, applied to both GetRequestStream and GetResponse.
				httpWebRequest.Timeout = 10000;
				httpWebRequest.ContentType = "application/x-www-form-urlencoded; charset=utf-8";
				httpWebRequest.Method = "POST";
				httpWebRequest.KeepAlive = false;
				httpWebRequest.ContentLength = post.Length;

				httpRequest = httpWebRequest.GetRequestStream();
				httpRequest.Write(post, 0, post.Length);
				// Closing the stream completes the body before GetResponse. Setting it to null
				// keeps the finally block from closing it again.
				httpRequest.Close();
				httpRequest = null;

				// A non-success status makes GetResponse throw WebException, so it reaches the
				// catch block like a network error.
				httpWebResponse = (HttpWebResponse) httpWebRequest.GetResponse();
				httpReader = new StreamReader(httpWebResponse.GetResponseStream());
				result = httpReader.ReadToEnd();
			}
			catch (Exception webEx)
			{
				result = "failed;" + webEx.Message;
			}
			finally
			{
				if (httpRequest != null)
				{
					httpRequest.Close();
					httpRequest = null;
				}

				if (httpReader != null)
				{
					httpReader.Close();
					httpReader = null;
				}

				if (httpWebResponse != null)
				{
					httpWebResponse.Close();
					httpWebResponse = null;
				}

				if (httpWebRequest != null)
				{
					// Runs last, after the reader and response are closed, to release the request.
					httpWebRequest.Abort();
					httpWebRequest = null;
				}
			}

			return (result);
		}

		/// <summary>
		/// Works like ExecuteSyncRequest, but the result is only traced; Sync continues whether or
		/// not the update succeeded.
		/// </summary>
		private void ExecuteUpdateRequest(byte[] post)
		{
			string result = null;

			ServicePointManager.Expect100Continue = false;

			try
			{
				httpWebRequest = (HttpWebRequest) WebRequest.Create(BuildDescriptionURL());
				httpWebRequest.Timeout = 10000;
				httpWebRequest.ContentType = "application/x-www-form-urlencoded; charset=utf-8";
				httpWebRequest.Method = "POST";
				httpWebRequest.KeepAlive = false;
				httpWebRequest.ContentLength = post.Length;

				httpRequest = httpWebRequest.GetRequestStream();
				httpRequest.Write(post, 0, post.Length);
				httpRequest.Close();
				httpRequest = null;

				httpWebResponse = (HttpWebResponse) httpWebRequest.GetResponse();
				httpReader = new StreamReader(httpWebResponse.GetResponseStream());
				result = httpReader.ReadToEnd();
				Trace.WriteLine("Description update result = " + result);
			}
			catch (Exception webEx)
			{
				result = webEx.Message;
				Trace.WriteLine("Description update result = " + result);
			}
			finally
			{
				if (httpRequest != null)
				{
					httpRequest.Close();
					httpRequest = null;
				}

				if (httpReader != null)
				{
					httpReader.Close();
					httpReader = null;
				}

				if (httpWebResponse != null)
				{
					httpWebResponse.Close();
					httpWebResponse = null;
				}

				if (httpWebRequest != null)
				{
					httpWebRequest.Abort();
					httpWebRequest = null;
				}
			}
		}

		private void OpenURL(string url)
		{
			try
			{
				// Process.Start with a URL lets the shell open it with the default handler. Only a
				// Win32Exception leads to the IExplore.exe fallback; other exceptions are ignored.
				Process.Start(url);
			}
			catch (Exception ex)
			{
				if (ex is Win32Exception)
				{
					try
					{
						ProcessStartInfo proc = new ProcessStartInfo("IExplore.exe", url);
						Process.Start(proc);
						proc = null;
					}
					catch (Exception fallbackEx)
					{
						MessageBox.Show("Unable to open a browser: " + fallbackEx.Message);
					}
				}
			}
		}

		/// <summary>
		/// Runs on the sync thread. Invoke blocks until ResetForm has run on the UI thread. The
		/// response is only traced, so the form resets whether or not it starts with "failed;".
		/// </summary>
		private void ProcessResponse(string response)
		{
			Trace.WriteLine(response);
			ResetFormCallback d = new ResetFormCallback(ResetForm);
			this.Invoke(d);
		}

		private void ResetForm()
		{
			this.Cursor = Cursors.Default;
			butSave.Enabled = true;
		}

		/// <summary>
		/// The description update always goes first, and the sync request follows even if the
		/// update failed. Each body is built on this thread under the Build methods' lock.
		/// </summary>
		private void Sync()
		{
			string post = BuildUpdatePost();
			byte[] data = Encoding.UTF8.GetBytes(post);
			ExecuteUpdateRequest(data);

			post = BuildSyncPost();
			data = Encoding.UTF8.GetBytes(post);
			string response = ExecuteSyncRequest(data);
			ProcessResponse(response);
		}

		private void Start()
		{
			// A new thread is created on each call; the previous reference is replaced without
			// being joined.
			syncThreadStart = new ThreadStart(Sync);
			syncThread = new Thread(syncThreadStart);

			try
			{
				syncThread.Start();
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		private void Stop()
		{
			if (syncThread != null)
			{
				// Called from FormClosing so that a running sync does not outlive the form.
				syncThread.Abort();
			}

			syncThread = null;
			syncThreadStart = null;
		}

		private void txtCamName_TextChanged(object sender, EventArgs e)
		{
			Properties.Settings.Default.CAM_NAME = txtCamName.Text;
		}

		private void txtDescription_TextChanged(object sender, EventArgs e)
		{
			Properties.Settings.Default.CAM_DESCRIPTION = txtDescription.Text;
		}

		private void txtPassword_TextChanged(object sender, EventArgs e)
		{
			Properties.Settings.Default.CAM_PASSWORD = txtPassword.Text;
		}

		private void butLog_Click(object sender, EventArgs e)
		{
			// The log file is looked for under the per-user local application data folder.
			// Process.Start opens it with its associated program, and there is no catch here.
			string logpath = Path.Combine(Application.LocalUserAppDataPath, "EvlaFen.log");
			Process.Start(logpath);
		}

		#endregion
		#region Windows Form Designer Generated Code

		protected override void Dispose(bool disposing)
		{
			// components is null unless the designer created it, hence the check.
			if (disposing && (this.components != null))
			{
				this.components.Dispose();  
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			tabControl1 = new System.Windows.Forms.TabControl();
			tabPage1 = new System.Windows.Forms.TabPage();
			chkLiveThumb = new System.Windows.Forms.CheckBox();
			chkLiveList = new System.Windows.Forms.CheckBox();
			txtDescription = new System.Windows.Forms.TextBox();
			label2 = new System.Windows.Forms.Label();
			txtCamName = new System.Windows.Forms.TextBox();
			label1 = new System.Windows.Forms.Label();
			tabPage3 = new System.Windows.Forms.TabPage();
			chkPassword = new System.Windows.Forms.CheckBox();
			txtPassword = new System.Windows.Forms.TextBox();
			label3 = new System.Windows.Forms.Label();
			tabPage4 = new System.Windows.Forms.TabPage();
			butSkin = new System.Windows.Forms.Button();
			chkZoom = new System.Windows.Forms.CheckBox();
			chkSnapshot = new System.Windows.Forms.CheckBox();
			tabPage5 = new System.Windows.Forms.TabPage();
			butArchive = new System.Windows.Forms.Button();
			cboArchive = new System.Windows.Forms.ComboBox();
			chkArchive = new System.Windows.Forms.CheckBox();
			butSave = new System.Windows.Forms.Button();
			tabPage2 = new System.Windows.Forms.TabPage();
			butLog = new System.Windows.Forms.Button();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tabPage3.SuspendLayout();
			this.tabPage4.SuspendLayout();
			this.tabPage5.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage3);
			this.tabControl1.Controls.Add(this.tabPage4);
			this.tabControl1.Controls.Add(this.tabPage5);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Location = new System.Drawing.Point(12, 12);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(294, 215);
			this.tabControl1.TabIndex = 0;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.chkLiveThumb);
			this.tabPage1.Controls.Add(this.chkLiveList);
			this.tabPage1.Controls.Add(this.txtDescription);
			this.tabPage1.Controls.Add(this.label2);
			this.tabPage1.Controls.Add(this.txtCamName);
			this.tabPage1.Controls.Add(this.label1);
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(286, 189);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "Live List";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// chkLiveThumb
			// 
			this.chkLiveThumb.AutoSize = true;
			this.chkLiveThumb.Location = new System.Drawing.Point(9, 153);
			this.chkLiveThumb.Name = "chkLiveThumb";
			this.chkLiveThumb.Size = new System.Drawing.Size(135, 17);
			this.chkLiveThumb.TabIndex = 6;
			this.chkLiveThumb.Text = "Display Live Thumbnail";
			this.chkLiveThumb.UseVisualStyleBackColor = true;
			this.chkLiveThumb.CheckedChanged += new System.EventHandler(this.chkLiveThumb_CheckedChanged);
			// 
			// chkLiveList
			// 
			this.chkLiveList.AutoSize = true;
			this.chkLiveList.Location = new System.Drawing.Point(9, 130);
			this.chkLiveList.Name = "chkLiveList";
			this.chkLiveList.Size = new System.Drawing.Size(107, 17);
			this.chkLiveList.TabIndex = 5;
			this.chkLiveList.Text = "Live List On / Off";
			this.chkLiveList.UseVisualStyleBackColor = true;
			this.chkLiveList.CheckedChanged += new System.EventHandler(this.chkLiveList_CheckedChanged);
			// 
			// txtDescription
			// 
			this.txtDescription.AcceptsReturn = true;
			this.txtDescription.Location = new System.Drawing.Point(9, 58);
			this.txtDescription.Multiline = true;
			this.txtDescription.Name = "txtDescription";
			this.txtDescription.Size = new System.Drawing.Size(264, 66);
			this.txtDescription.TabIndex = 3;
			this.txtDescription.TextChanged += new System.EventHandler(this.txtDescription_TextChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(6, 42);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(99, 13);
			this.label2.TabIndex = 2;
			this.label2.Text = "Camera Description";
			// 
			// txtCamName
			// 
			this.txtCamName.Location = new System.Drawing.Point(9, 19);
			this.txtCamName.Name = "txtCamName";
			this.txtCamName.Size = new System.Drawing.Size(264, 20);
			this.txtCamName.TabIndex = 1;
			this.txtCamName.Text = "EvlaFen";
			this.txtCamName.TextChanged += new System.EventHandler(this.txtCamName_TextChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(6, 3);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(74, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Camera Name";
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.Add(this.chkPassword);
			this.tabPage3.Controls.Add(this.txtPassword);
			this.tabPage3.Controls.Add(this.label3);
			this.tabPage3.Location = new System.Drawing.Point(4, 22);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Size = new System.Drawing.Size(286, 189);
			this.tabPage3.TabIndex = 2;
			this.tabPage3.Text = "Password";
			this.tabPage3.UseVisualStyleBackColor = true;
			// 
			// chkPassword
			// 
			this.chkPassword.AutoSize = true;
			this.chkPassword.Location = new System.Drawing.Point(4, 4);
			this.chkPassword.Name = "chkPassword";
			this.chkPassword.Size = new System.Drawing.Size(165, 17);
			this.chkPassword.TabIndex = 2;
			this.chkPassword.Text = "Password Protection On / Off";
			this.chkPassword.UseVisualStyleBackColor = true;
			this.chkPassword.CheckedChanged += new System.EventHandler(this.chkPassword_CheckedChanged);
			// 
			// txtPassword
			// 
			this.txtPassword.Location = new System.Drawing.Point(4, 40);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.Size = new System.Drawing.Size(265, 20);
			this.txtPassword.TabIndex = 1;
			this.txtPassword.Text = "admin";
			this.txtPassword.TextChanged += new System.EventHandler(this.txtPassword_TextChanged);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(1, 24);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(53, 13);
			this.label3.TabIndex = 0;
			this.label3.Text = "Password";
			// 
			// tabPage4
			// 
			this.tabPage4.Controls.Add(this.butSkin);
			this.tabPage4.Controls.Add(this.chkZoom);
			this.tabPage4.Controls.Add(this.chkSnapshot);
			this.tabPage4.Location = new System.Drawing.Point(4, 22);
			this.tabPage4.Name = "tabPage4";
			this.tabPage4.Size = new System.Drawing.Size(286, 189);
			this.tabPage4.TabIndex = 3;
			this.tabPage4.Text = "Skin";
			this.tabPage4.UseVisualStyleBackColor = true;
			// 
			// butSkin
			// 
			this.butSkin.Location = new System.Drawing.Point(4, 52);
			this.butSkin.Name = "butSkin";
			this.butSkin.Size = new System.Drawing.Size(113, 23);
			this.butSkin.TabIndex = 2;
			this.butSkin.Text = "Change Skin";
			this.butSkin.UseVisualStyleBackColor = true;
			this.butSkin.Click += new System.EventHandler(this.butSkin_Click);
			// 
			// chkZoom
			// 
			this.chkZoom.AutoSize = true;
			this.chkZoom.Location = new System.Drawing.Point(4, 28);
			this.chkZoom.Name = "chkZoom";
			this.chkZoom.Size = new System.Drawing.Size(95, 17);
			this.chkZoom.TabIndex = 1;
			this.chkZoom.Text = "Zoom On / Off";
			this.chkZoom.UseVisualStyleBackColor = true;
			this.chkZoom.CheckedChanged += new System.EventHandler(this.chkZoom_CheckedChanged);
			// 
			// chkSnapshot
			// 
			this.chkSnapshot.AutoSize = true;
			this.chkSnapshot.Location = new System.Drawing.Point(4, 4);
			this.chkSnapshot.Name = "chkSnapshot";
			this.chkSnapshot.Size = new System.Drawing.Size(113, 17);
			this.chkSnapshot.TabIndex = 0;
			this.chkSnapshot.Text = "Snapshot On / Off";
			this.chkSnapshot.UseVisualStyleBackColor = true;
			this.chkSnapshot.CheckedChanged += new System.EventHandler(this.chkSnapshot_CheckedChanged);
			// 
			// tabPage5
			// 
			this.tabPage5.Controls.Add(this.butArchive);
			this.tabPage5.Controls.Add(this.cboArchive);
			this.tabPage5.Controls.Add(this.chkArchive);
			this.tabPage5.Location = new System.Drawing.Point(4, 22);
			this.tabPage5.Name = "tabPage5";
			this.tabPage5.Size = new System.Drawing.Size(286, 189);
			this.tabPage5.TabIndex = 4;
			this.tabPage5.Text = "Archive";
			this.tabPage5.UseVisualStyleBackColor = true;
			// 
			// butArchive
			// 
			this.butArchive.Location = new System.Drawing.Point(4, 56);
			this.butArchive.Name = "butArchive";
			this.butArchive.Size = new System.Drawing.Size(104, 23);
			this.butArchive.TabIndex = 2;
			this.butArchive.Text = "View Archive";
			this.butArchive.UseVisualStyleBackColor = true;
			this.butArchive.Click += new System.EventHandler(this.butArchive_Click);
			// 
			// cboArchive
			// 
			this.cboArchive.FormattingEnabled = true;
			this.cboArchive.Items.AddRange(new object[] {
            "Every 10 minutes",
            "Every 30 minutes",
            "Every hour",
            "Every 3 hours",
            "Every 6 hours",
            "Every 12 hours",
            "Every 24 hours"});
			this.cboArchive.Location = new System.Drawing.Point(4, 28);
			this.cboArchive.Name = "cboArchive";
			this.cboArchive.Size = new System.Drawing.Size(257, 21);
			this.cboArchive.TabIndex = 1;
			this.cboArchive.SelectedIndexChanged += new System.EventHandler(this.cboArchive_SelectedIndexChanged);
			// 
			// chkArchive
			// 
			this.chkArchive.AutoSize = true;
			this.chkArchive.Location = new System.Drawing.Point(4, 4);
			this.chkArchive.Name = "chkArchive";
			this.chkArchive.Size = new System.Drawing.Size(104, 17);
			this.chkArchive.TabIndex = 0;
			this.chkArchive.Text = "Archive On / Off";
			this.chkArchive.UseVisualStyleBackColor = true;
			this.chkArchive.CheckedChanged += new System.EventHandler(this.chkArchive_CheckedChanged);
			// 
			// butSave
			// 
			this.butSave.Location = new System.Drawing.Point(203, 229);
			this.butSave.Name = "butSave";
			this.butSave.Size = new System.Drawing.Size(99, 23);
			this.butSave.TabIndex = 1;
			this.butSave.Text = "Save and Sync";
			this.butSave.UseVisualStyleBackColor = true;
			this.butSave.Click += new System.EventHandler(this.butSave_Click);
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.butLog);
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage2.Size = new System.Drawing.Size(286, 189);
			this.tabPage2.TabIndex = 5;
			this.tabPage2.Text = "Logs";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// butLog
			// 
			this.butLog.Location = new System.Drawing.Point(6, 6);
			this.butLog.Name = "butLog";
			this.butLog.Size = new System.Drawing.Size(75, 23);
			this.butLog.TabIndex = 0;
			this.butLog.Text = "Open Log";
			this.butLog.UseVisualStyleBackColor = true;
			this.butLog.Click += new System.EventHandler(this.butLog_Click);
			// 
			// Form2
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(317, 264);
			this.Controls.Add(this.butSave);
			this.Controls.Add(this.tabControl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "Form2";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Settings";
			this.Load += new System.EventHandler(this.Form2_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form2_FormClosing);
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage1.PerformLayout();
			this.tabPage3.ResumeLayout(false);
			this.tabPage3.PerformLayout();
			this.tabPage4.ResumeLayout(false);
			this.tabPage4.PerformLayout();
			this.tabPage5.ResumeLayout(false);
			this.tabPage5.PerformLayout();
			this.tabPage2.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		/// <summary>
		/// Designer-created controls; their change and click handlers above keep settings in step
		/// with them.
		/// </summary>
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.Button butSave;
		private System.Windows.Forms.TextBox txtDescription;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtCamName;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.TabPage tabPage4;
		private System.Windows.Forms.TabPage tabPage5;
		private System.Windows.Forms.CheckBox chkLiveThumb;
		private System.Windows.Forms.CheckBox chkLiveList;
		private System.Windows.Forms.CheckBox chkPassword;
		private System.Windows.Forms.TextBox txtPassword;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button butSkin;
		private System.Windows.Forms.CheckBox chkZoom;
		private System.Windows.Forms.CheckBox chkSnapshot;
		private System.Windows.Forms.CheckBox chkArchive;
		private System.Windows.Forms.Button butArchive;
		private System.Windows.Forms.ComboBox cboArchive;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.Button butLog;

		private IContainer components = null;
  }
}

/*
 * Registers an email address with the portal and stores the account ID the portal answers with.
 * The button handler trims and checks the address, then calls Register synchronously. Only a reply
 * that begins with "ID:" is saved to the settings and closes the dialog. Anything else, including
 * Register's own "failed: " text, is shown to the user.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Web;
using System.Windows.Forms;

#endregion

namespace JalviVik
{
	/// <summary>
	/// Registration dialog: signs the email address up with the portal, which answers with the
	/// account ID. Only the portal's answer sets ID and REGISTERED.
	/// </summary>
	public class Form3 : Form
	{
		#region Private Constants

		private static readonly string HTTP = "http://";
		private static readonly string REGISTER = "/register.php?email=";
		private static readonly string ID_PREFIX = "ID:";

		#endregion
		#region Constructor

		public Form3()
		{
			this.InitializeComponent();
		}

		#endregion

		#region Private Methods

		private void butRegister_Click(object sender, EventArgs e)
		{
			string email = txtEmail.Text.Trim();

			// Trim runs first, so an address made only of spaces counts as empty.
			if (email == String.Empty)
			{
				MessageBox.Show("Please enter your email address.");
				return;
			}

			this.Cursor = Cursors.WaitCursor;
			// This runs on the UI thread, so the dialog stays frozen until the reply arrives or
			// the 10-second timeout passes.
			string data = Register(email);
			this.Cursor = Cursors.Default;

			if (data.StartsWith(ID_PREFIX))
			{
				// A reply of "ID: u1000" followed by a line break saves "u1000", because Trim
				// drops both the space and the line end.
				Properties.Settings.Default.ID = data.Substring(ID_PREFIX.Length).Trim();
				Properties.Settings.Default.REGISTERED = true;
				Properties.Settings.Default.Save();
				this.Close();
			}
			else
			{
				MessageBox.Show("Registration failed: " + data);
			}
		}

		/// <summary>
		/// Asks the portal to register the address; the reply, or "failed" with the reason.
		/// </summary>
		private string Register(string email)
		{
			Trace.WriteLine("Registering with " + Properties.Settings.Default.RENRIRO_COM);

			string data = null;

			ServicePointManager.Expect100Continue = false;
			HttpWebRequest request = null;
			HttpWebResponse response = null;
			StreamReader reader = null;
			string url = HTTP + Properties.Settings.Default.RENRIRO_COM + REGISTER + HttpUtility.UrlEncode(email);
			try
			{
				request = (HttpWebRequest)WebRequest.Create(url);
				request.Timeout = 10 * 1000;
				response = (HttpWebResponse)request.GetResponse();
				reader = new StreamReader(response.GetResponseStream());
				data = reader.ReadToEnd();
			}
			catch (Exception ex)
			{
				// Every failure, including an error status, becomes text that cannot start with
				// "ID:", so the caller treats it as a refusal.
				data = "failed: " + ex.Message;
			}
			finally
			{
				if (reader != null)
					reader.Close();
				if (response != null)
					response.Close();
			}

			return data;
		}

		#endregion
		#region Windows Form Designer Generated Code

		protected override void Dispose(bool disposing)
		{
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
			label1 = new System.Windows.Forms.Label();
			txtEmail = new System.Windows.Forms.TextBox();
			butRegister = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(250, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Enter your email address to register JalviVik.";
			// 
			// txtEmail
			// 
			this.txtEmail.Location = new System.Drawing.Point(12, 30);
			this.txtEmail.Name = "txtEmail";
			this.txtEmail.Size = new System.Drawing.Size(264, 20);
			this.txtEmail.TabIndex = 1;
			// 
			// butRegister
			// 
			this.butRegister.Location = new System.Drawing.Point(201, 60);
			this.butRegister.Name = "butRegister";
			this.butRegister.Size = new System.Drawing.Size(75, 23);
			this.butRegister.TabIndex = 2;
			this.butRegister.Text = "Register";
			this.butRegister.UseVisualStyleBackColor = true;
			this.butRegister.Click += new System.EventHandler(this.butRegister_Click);
			// 
			// Form3
			// 
			this.AcceptButton = this.butRegister;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(288, 95);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.txtEmail);
			this.Controls.Add(this.butRegister);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form3";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Registration";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtEmail;
		private System.Windows.Forms.Button butRegister;

		private IContainer components = null;
	}
}

/*
 * Asks the user for one line of text in a modal dialog. Show subscribes to InputEntered, runs the
 * dialog and returns whatever the OK handler passed. Cancel closes the dialog without raising the
 * event.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Windows.Forms;

#endregion

namespace JalviVik
{
	/// <summary>
	/// Input box: shows a prompt and a text box, and hands what was typed to its owner through
	/// InputEntered.
	/// </summary>
	public class Form4 : Form
	{
		#region Events

		public delegate void InputEnteredHandler(object sender, RegistrationEventArgs e);
		public event InputEnteredHandler InputEntered;

		#endregion
		#region Constructor

		public Form4(string prompt)
		{
			this.InitializeComponent();
			lblPrompt.Text = prompt;
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Shows the input box and returns what was typed, or "" when it was cancelled.
		/// </summary>
		public static string Show(string prompt)
		{
			// This stays empty on Cancel, so the caller cannot tell an empty OK from a cancel.
			string result = String.Empty;

			using (Form4 form = new Form4(prompt))
			{
				// The delegate writes to the captured local, which Show returns after ShowDialog
				// ends.
				form.InputEntered += delegate(object sender, RegistrationEventArgs e) { result = e.result; };
				form.ShowDialog();
			}

			return result;
		}

		#endregion
		#region Private Methods

		private void butOK_Click(object sender, EventArgs e)
		{
			if (InputEntered != null)
			{
				InputEntered(this, new RegistrationEventArgs(txtInput.Text));
			}

			// Setting DialogResult on a modal form closes it and lets ShowDialog in Show return.
			this.DialogResult = DialogResult.OK;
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
			lblPrompt = new System.Windows.Forms.Label();
			txtInput = new System.Windows.Forms.TextBox();
			butOK = new System.Windows.Forms.Button();
			butCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblPrompt
			// 
			this.lblPrompt.AutoSize = true;
			this.lblPrompt.Location = new System.Drawing.Point(12, 9);
			this.lblPrompt.Name = "lblPrompt";
			this.lblPrompt.Size = new System.Drawing.Size(0, 13);
			this.lblPrompt.TabIndex = 0;
			// 
			// txtInput
			// 
			this.txtInput.Location = new System.Drawing.Point(12, 30);
			this.txtInput.Name = "txtInput";
			this.txtInput.Size = new System.Drawing.Size(264, 20);
			this.txtInput.TabIndex = 1;
			// 
			// butOK
			// 
			this.butOK.Location = new System.Drawing.Point(120, 60);
			this.butOK.Name = "butOK";
			this.butOK.Size = new System.Drawing.Size(75, 23);
			this.butOK.TabIndex = 2;
			this.butOK.Text = "OK";
			this.butOK.UseVisualStyleBackColor = true;
			this.butOK.Click += new System.EventHandler(this.butOK_Click);
			// 
			// butCancel
			// 
			this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.butCancel.Location = new System.Drawing.Point(201, 60);
			this.butCancel.Name = "butCancel";
			this.butCancel.Size = new System.Drawing.Size(75, 23);
			this.butCancel.TabIndex = 3;
			this.butCancel.Text = "Cancel";
			this.butCancel.UseVisualStyleBackColor = true;
			// 
			// Form4
			// 
			this.AcceptButton = this.butOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.butCancel;
			this.ClientSize = new System.Drawing.Size(288, 95);
			this.Controls.Add(this.lblPrompt);
			this.Controls.Add(this.txtInput);
			this.Controls.Add(this.butOK);
			this.Controls.Add(this.butCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form4";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "JalviVik";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label lblPrompt;
		private System.Windows.Forms.TextBox txtInput;
		private System.Windows.Forms.Button butOK;
		private System.Windows.Forms.Button butCancel;

		private IContainer components = null;
	}
}

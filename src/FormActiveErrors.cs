/*
 * A fixed-size warning dialog whose texts and layout come from its resources. It shows its message
 * in red and hands the user's choice back through DialogResult, and it is placed relative to the
 * main window each time it appears.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZendaRen
{
	/// <summary>
	/// This notice tells that ECU errors are active before passive mode is set. OK returns OK and
	/// the caller goes on to passive mode; Cancel returns Cancel and the caller keeps the mode.
	/// </summary>
	public class FormActiveErrors : Form
	{
		private IContainer components;

		private GroupBox gbInfo;

		private Label labelInfoText1;

		private Button buttonOK;

		private Button buttonCancel;

		public FormActiveErrors()
		{
			InitializeComponent();
		}

		private void FormActiveErrors_Load(object sender, System.EventArgs e)
		{
		}

		private void FormActiveErrors_Shown(object sender, System.EventArgs e)
		{
			// Runs in Shown, so it overrides any position taken from the resources: the dialog
			// sits 50 pixels right of and 160 pixels below the stored main-window location,
			// keeping its own size.
			SetBounds(FormMain.iDataFormMainLocationX + 50, FormMain.iDataFormMainLocationY + 160, Size.Width, Size.Height);
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// Setting DialogResult on a modally shown form closes it, so no explicit Close is
			// needed.
			DialogResult = System.Windows.Forms.DialogResult.OK;
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = System.Windows.Forms.DialogResult.Cancel;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormActiveErrors));
			gbInfo = new System.Windows.Forms.GroupBox();
			labelInfoText1 = new System.Windows.Forms.Label();
			buttonOK = new System.Windows.Forms.Button();
			buttonCancel = new System.Windows.Forms.Button();
			gbInfo.SuspendLayout();
			SuspendLayout();
			resources.ApplyResources(gbInfo, "gbInfo");
			gbInfo.Controls.Add(labelInfoText1);
			gbInfo.Name = "gbInfo";
			gbInfo.TabStop = false;
			resources.ApplyResources(labelInfoText1, "labelInfoText1");
			labelInfoText1.ForeColor = System.Drawing.Color.Red;
			labelInfoText1.Name = "labelInfoText1";
			resources.ApplyResources(buttonOK, "buttonOK");
			buttonOK.Name = "buttonOK";
			buttonOK.UseVisualStyleBackColor = true;
			buttonOK.Click += new System.EventHandler(buttonOK_Click);
			resources.ApplyResources(buttonCancel, "buttonCancel");
			buttonCancel.Name = "buttonCancel";
			buttonCancel.UseVisualStyleBackColor = true;
			buttonCancel.Click += new System.EventHandler(buttonCancel_Click);
			resources.ApplyResources(this, "$this");
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			BackColor = System.Drawing.SystemColors.Window;
			Controls.Add(gbInfo);
			Controls.Add(buttonOK);
			Controls.Add(buttonCancel);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "FormActiveErrors";
			Load += new System.EventHandler(FormActiveErrors_Load);
			Shown += new System.EventHandler(FormActiveErrors_Shown);
			gbInfo.ResumeLayout(false);
			gbInfo.PerformLayout();
			ResumeLayout(false);
		}
	}
}

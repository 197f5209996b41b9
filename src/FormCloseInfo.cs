/*
 * Shows a fixed dialog with a picture and a red text in a group box, with its layout and texts
 * loaded from resources.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZendaRen
{
	public class FormCloseInfo : Form
	{
		private IContainer components;

		private PictureBox pictureBox1;

		private GroupBox gbInfo;

		private Label labelInfoText1;

		private Button buttonOK;

		public FormCloseInfo()
		{
			InitializeComponent();
		}

		private void FormCloseInfo_Load(object sender, System.EventArgs e)
		{
		}

		private void FormCloseInfo_Shown(object sender, System.EventArgs e)
		{
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// Setting DialogResult closes a modal dialog, so ShowDialog returns OK to the caller.
			DialogResult = System.Windows.Forms.DialogResult.OK;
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCloseInfo));
			pictureBox1 = new System.Windows.Forms.PictureBox();
			gbInfo = new System.Windows.Forms.GroupBox();
			labelInfoText1 = new System.Windows.Forms.Label();
			buttonOK = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(pictureBox1)).BeginInit();
			gbInfo.SuspendLayout();
			SuspendLayout();
			resources.ApplyResources(pictureBox1, "pictureBox1");
			pictureBox1.Name = "pictureBox1";
			pictureBox1.TabStop = false;
			resources.ApplyResources(gbInfo, "gbInfo");
			gbInfo.Controls.Add(labelInfoText1);
			gbInfo.Name = "gbInfo";
			gbInfo.TabStop = false;
			resources.ApplyResources(labelInfoText1, "labelInfoText1");
			labelInfoText1.ForeColor = System.Drawing.Color.Red;
			labelInfoText1.ImageKey = WinFormStrings.TEXT_TOOLTIP_HVAC_DEICING;
			labelInfoText1.Name = "labelInfoText1";
			resources.ApplyResources(buttonOK, "buttonOK");
			buttonOK.ImageKey = WinFormStrings.TEXT_TOOLTIP_HVAC_DEICING;
			buttonOK.Name = "buttonOK";
			buttonOK.UseVisualStyleBackColor = true;
			buttonOK.Click += new System.EventHandler(buttonOK_Click);
			resources.ApplyResources(this, "$this");
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			BackColor = System.Drawing.SystemColors.Window;
			Controls.Add(pictureBox1);
			Controls.Add(gbInfo);
			Controls.Add(buttonOK);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			Name = "FormCloseInfo";
			Load += new System.EventHandler(FormCloseInfo_Load);
			Shown += new System.EventHandler(FormCloseInfo_Shown);
			((System.ComponentModel.ISupportInitialize)(pictureBox1)).EndInit();
			gbInfo.ResumeLayout(false);
			gbInfo.PerformLayout();
			ResumeLayout(false);
		}
	}
}

/*
 * Shows a fixed notice dialog with two texts, a picture and a confirmation box. Agree closes it
 * with OK and Don't Agree with Abort, so the caller can tell the two answers apart.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZendaRen
{
	public class FormStartInfo : Form
	{
		private IContainer components;

		private GroupBox gbInfo;

		private Label labelInfoText1;

		private Label labelInfoText2;

		private PictureBox pictureBox1;

		private Button buttonAgree;

		private Button buttonDontAgree;

		private CheckBox cbConfirmation;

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStartInfo));
			gbInfo = new System.Windows.Forms.GroupBox();
			labelInfoText1 = new System.Windows.Forms.Label();
			labelInfoText2 = new System.Windows.Forms.Label();
			pictureBox1 = new System.Windows.Forms.PictureBox();
			buttonAgree = new System.Windows.Forms.Button();
			buttonDontAgree = new System.Windows.Forms.Button();
			cbConfirmation = new System.Windows.Forms.CheckBox();
			gbInfo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(pictureBox1)).BeginInit();
			SuspendLayout();
			gbInfo.Controls.Add(labelInfoText1);
			gbInfo.Controls.Add(labelInfoText2);
			resources.ApplyResources(gbInfo, "gbInfo");
			gbInfo.Name = "gbInfo";
			gbInfo.TabStop = false;
			resources.ApplyResources(labelInfoText1, "labelInfoText1");
			labelInfoText1.ForeColor = System.Drawing.Color.Red;
			labelInfoText1.ImageKey = WinFormStrings.TEXT_TOOLTIP_MEASUREMENT_SUCTION_PRESSURE;
			labelInfoText1.Name = "labelInfoText1";
			resources.ApplyResources(labelInfoText2, "labelInfoText2");
			labelInfoText2.ImageKey = WinFormStrings.TEXT_TOOLTIP_MEASUREMENT_SUCTION_PRESSURE;
			labelInfoText2.Name = "labelInfoText2";
			resources.ApplyResources(pictureBox1, "pictureBox1");
			pictureBox1.Name = "pictureBox1";
			pictureBox1.TabStop = false;
			resources.ApplyResources(buttonAgree, "buttonAgree");
			buttonAgree.ImageKey = WinFormStrings.TEXT_TOOLTIP_MEASUREMENT_SUCTION_PRESSURE;
			buttonAgree.Name = "buttonAgree";
			buttonAgree.UseVisualStyleBackColor = true;
			buttonAgree.Click += new System.EventHandler(buttonAgree_Click);
			buttonDontAgree.ImageKey = WinFormStrings.TEXT_TOOLTIP_MEASUREMENT_SUCTION_PRESSURE;
			resources.ApplyResources(buttonDontAgree, "buttonDontAgree");
			buttonDontAgree.Name = "buttonDontAgree";
			buttonDontAgree.UseVisualStyleBackColor = true;
			buttonDontAgree.Click += new System.EventHandler(buttonDontAgree_Click);
			resources.ApplyResources(cbConfirmation, "cbConfirmation");
			cbConfirmation.ImageKey = WinFormStrings.TEXT_TOOLTIP_MEASUREMENT_SUCTION_PRESSURE;
			cbConfirmation.Name = "cbConfirmation";
			cbConfirmation.UseVisualStyleBackColor = true;
			cbConfirmation.CheckedChanged += new System.EventHandler(cbConfirmation_CheckedChanged);
			resources.ApplyResources(this, "$this");
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			BackColor = System.Drawing.SystemColors.Window;
			Controls.Add(cbConfirmation);
			Controls.Add(buttonDontAgree);
			Controls.Add(pictureBox1);
			Controls.Add(gbInfo);
			Controls.Add(buttonAgree);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "FormStartInfo";
			Load += new System.EventHandler(FormStartInfo_Load);
			Shown += new System.EventHandler(FormStartInfo_Shown);
			gbInfo.ResumeLayout(false);
			gbInfo.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(pictureBox1)).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}

		public FormStartInfo()
		{
			InitializeComponent();
		}

		private void FormStartInfo_Load(object sender, System.EventArgs e)
		{
		}

		private void FormStartInfo_Shown(object sender, System.EventArgs e)
		{
		}

		private void cbConfirmation_CheckedChanged(object sender, System.EventArgs e)
		{
			// Agree's Enabled follows the box on each change, so once the box is unchecked the OK
			// result cannot be chosen until it is checked again.
			if (cbConfirmation.Checked)
			{
				buttonAgree.Enabled = true;
			}
			else
			{
				buttonAgree.Enabled = false;
			}
		}

		private void buttonAgree_Click(object sender, System.EventArgs e)
		{
			DialogResult = System.Windows.Forms.DialogResult.OK;
		}

		private void buttonDontAgree_Click(object sender, System.EventArgs e)
		{
			// Abort, not Cancel, marks a refusal.
			DialogResult = System.Windows.Forms.DialogResult.Abort;
		}
	}
}

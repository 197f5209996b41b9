/*
 * Lets the user set the magnet valve byte in FormMain's shared 0F06 message to 85 or 170, and
 * sends it with Core_CAN_simulink_send_0F06. Shown selects Close and sends 85 once, with
 * bUIUpdateInProgress stopping the Close handler from sending as well. Finish sends 85 again and
 * returns OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZendaRen
{
	public class FormMagnetValve : Form
	{
		private bool bUIUpdateInProgress;

		private IContainer components;

		private RadioButton rbOpen;

		private Button buttonFinish;

		private RadioButton rbClose;

		private GroupBox gbMagnetValve;

		private ToolTip toolTipMagnetValve;

		public FormMagnetValve()
		{
			InitializeComponent();
		}

		private void FormMagnetValve_Load(object sender, System.EventArgs e)
		{
			bUIUpdateInProgress = true;
			toolTipMagnetValve.SetToolTip(gbMagnetValve, FormMain.LocRM.GetString("TEXT_TOOLTIP_BUTTON_SOLENOID_VALVE"));
		}

		private void FormMagnetValve_Shown(object sender, System.EventArgs e)
		{
			int x = FormMain.iDataFormMainLocationX + 50;
			int y = FormMain.iDataFormMainLocationY + 160;
			Size size = Size;
			int width = size.Width;
			size = Size;
			// Width and height are taken from the form's own Size, so only the position changes.
			SetBounds(x, y, width, size.Height);
			bUIUpdateInProgress = true;
			Application.DoEvents();
			rbClose.Select();
			Application.DoEvents();
			FormMain.aDataMsgSimulink0F06.ucMagnetValve = 85;
			FormMain.Core_CAN_simulink_send_0F06();
			Application.DoEvents();
			bUIUpdateInProgress = false;
			Application.DoEvents();
		}

		private void rbClose_CheckedChanged(object sender, System.EventArgs e)
		{
			if (!bUIUpdateInProgress)
			{
				if (rbClose.Checked)
				{
					FormMain.aDataMsgSimulink0F06.ucMagnetValve = 85;
					FormMain.Core_CAN_simulink_send_0F06();
					Application.DoEvents();
				}
			}
		}

		private void rbOpen_CheckedChanged(object sender, System.EventArgs e)
		{
			// Sends 170 whenever Open becomes checked, whatever bUIUpdateInProgress holds.
			if (rbOpen.Checked)
			{
				FormMain.aDataMsgSimulink0F06.ucMagnetValve = 170;
				FormMain.Core_CAN_simulink_send_0F06();
				Application.DoEvents();
			}
		}

		/// <summary>
		/// Sends 85 before closing, so leaving through Finish puts the valve byte back at the close
		/// value, whatever was last chosen.
		/// </summary>
		private void buttonFinish_Click(object sender, System.EventArgs e)
		{
			FormMain.aDataMsgSimulink0F06.ucMagnetValve = 85;
			FormMain.Core_CAN_simulink_send_0F06();
			Application.DoEvents();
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
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMagnetValve));
			rbOpen = new System.Windows.Forms.RadioButton();
			buttonFinish = new System.Windows.Forms.Button();
			rbClose = new System.Windows.Forms.RadioButton();
			gbMagnetValve = new System.Windows.Forms.GroupBox();
			toolTipMagnetValve = new System.Windows.Forms.ToolTip(components);
			gbMagnetValve.SuspendLayout();
			SuspendLayout();
			resources.ApplyResources(rbOpen, "rbOpen");
			rbOpen.ImageKey = WinFormStrings.TEXT_TOOLTIP_HVAC_DEICING;
			rbOpen.Name = "rbOpen";
			rbOpen.TabStop = true;
			toolTipMagnetValve.SetToolTip(rbOpen, WinFormStrings.TEXT_TOOLTIP_HVAC_DEICING);
			rbOpen.UseVisualStyleBackColor = true;
			rbOpen.CheckedChanged += new System.EventHandler(rbOpen_CheckedChanged);
			resources.ApplyResources(buttonFinish, "buttonFinish");
			buttonFinish.ImageKey = WinFormStrings.TEXT_TOOLTIP_HVAC_DEICING;
			buttonFinish.Name = "buttonFinish";
			toolTipMagnetValve.SetToolTip(buttonFinish, WinFormStrings.TEXT_TOOLTIP_HVAC_DEICING);
			buttonFinish.UseVisualStyleBackColor = true;
			buttonFinish.Click += new System.EventHandler(buttonFinish_Click);
			resources.ApplyResources(rbClose, "rbClose");
			rbClose.ImageKey = WinFormStrings.TEXT_TOOLTIP_HVAC_DEICING;
			rbClose.Name = "rbClose";
			rbClose.TabStop = true;
			toolTipMagnetValve.SetToolTip(rbClose, WinFormStrings.TEXT_TOOLTIP_HVAC_DEICING);
			rbClose.UseVisualStyleBackColor = true;
			rbClose.CheckedChanged += new System.EventHandler(rbClose_CheckedChanged);
			resources.ApplyResources(gbMagnetValve, "gbMagnetValve");
			gbMagnetValve.BackColor = System.Drawing.SystemColors.Window;
			gbMagnetValve.Controls.Add(rbClose);
			gbMagnetValve.Controls.Add(rbOpen);
			gbMagnetValve.Name = "gbMagnetValve";
			gbMagnetValve.TabStop = false;
			toolTipMagnetValve.SetToolTip(gbMagnetValve, WinFormStrings.TEXT_TOOLTIP_HVAC_DEICING);
			resources.ApplyResources(this, "$this");
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			BackColor = System.Drawing.SystemColors.Window;
			Controls.Add(buttonFinish);
			Controls.Add(gbMagnetValve);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			Name = "FormMagnetValve";
			toolTipMagnetValve.SetToolTip(this, WinFormStrings.TEXT_TOOLTIP_HVAC_DEICING);
			Load += new System.EventHandler(FormMagnetValve_Load);
			Shown += new System.EventHandler(FormMagnetValve_Shown);
			gbMagnetValve.ResumeLayout(false);
			gbMagnetValve.PerformLayout();
			ResumeLayout(false);
		}
	}
}

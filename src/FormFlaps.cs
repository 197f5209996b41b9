/*
 * Lets the user set the fresh-air flaps value in FormMain's shared 0F02 message to 85 or 170, and
 * sends that message with Core_CAN_simulink_send_0F02 on each change. Shown selects Close and
 * sends 85 once, while bUIUpdateInProgress stops the radio handlers from sending as well. Finish
 * sends 85 again before returning OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZendaRen
{
	public class FormFlaps : Form
	{
		/// <summary>
		/// Set in Load and Shown and cleared at the end of Shown; while it is true, the
		/// CheckedChanged handlers send nothing.
		/// </summary>
		private bool bUIUpdateInProgress;

		private IContainer components;

		private RadioButton rbOpen;

		private Button buttonFinish;

		private RadioButton rbClose;

		private GroupBox gbFlaps;

		private ToolTip toolTipFlaps;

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormFlaps));
			rbOpen = new System.Windows.Forms.RadioButton();
			buttonFinish = new System.Windows.Forms.Button();
			rbClose = new System.Windows.Forms.RadioButton();
			gbFlaps = new System.Windows.Forms.GroupBox();
			toolTipFlaps = new System.Windows.Forms.ToolTip(components);
			gbFlaps.SuspendLayout();
			SuspendLayout();
			resources.ApplyResources(rbOpen, "rbOpen");
			rbOpen.ImageKey = WinFormStrings.TEXT_TOOLTIP_HVAC_DEICING;
			rbOpen.Name = "rbOpen";
			rbOpen.TabStop = true;
			toolTipFlaps.SetToolTip(rbOpen, WinFormStrings.TEXT_TOOLTIP_HVAC_DEICING);
			rbOpen.UseVisualStyleBackColor = true;
			rbOpen.CheckedChanged += new System.EventHandler(rbOpen_CheckedChanged);
			resources.ApplyResources(buttonFinish, "buttonFinish");
			buttonFinish.ImageKey = WinFormStrings.TEXT_TOOLTIP_HVAC_DEICING;
			buttonFinish.Name = "buttonFinish";
			toolTipFlaps.SetToolTip(buttonFinish, WinFormStrings.TEXT_TOOLTIP_HVAC_DEICING);
			buttonFinish.UseVisualStyleBackColor = true;
			buttonFinish.Click += new System.EventHandler(buttonFinish_Click);
			resources.ApplyResources(rbClose, "rbClose");
			rbClose.ImageKey = WinFormStrings.TEXT_TOOLTIP_HVAC_DEICING;
			rbClose.Name = "rbClose";
			rbClose.TabStop = true;
			toolTipFlaps.SetToolTip(rbClose, WinFormStrings.TEXT_TOOLTIP_HVAC_DEICING);
			rbClose.UseVisualStyleBackColor = true;
			rbClose.CheckedChanged += new System.EventHandler(rbClose_CheckedChanged);
			resources.ApplyResources(gbFlaps, "gbFlaps");
			gbFlaps.BackColor = System.Drawing.SystemColors.Window;
			gbFlaps.Controls.Add(rbClose);
			gbFlaps.Controls.Add(rbOpen);
			gbFlaps.Name = "gbFlaps";
			gbFlaps.TabStop = false;
			toolTipFlaps.SetToolTip(gbFlaps, WinFormStrings.TEXT_TOOLTIP_HVAC_DEICING);
			resources.ApplyResources(this, "$this");
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			BackColor = System.Drawing.SystemColors.Window;
			Controls.Add(buttonFinish);
			Controls.Add(gbFlaps);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			Name = "FormFlaps";
			toolTipFlaps.SetToolTip(this, WinFormStrings.TEXT_TOOLTIP_HVAC_DEICING);
			Load += new System.EventHandler(FormFlaps_Load);
			Shown += new System.EventHandler(FormFlaps_Shown);
			gbFlaps.ResumeLayout(false);
			gbFlaps.PerformLayout();
			ResumeLayout(false);
		}

		public FormFlaps()
		{
			InitializeComponent();
		}

		private void FormFlaps_Load(object sender, System.EventArgs e)
		{
			bUIUpdateInProgress = true;
			toolTipFlaps.SetToolTip(gbFlaps, FormMain.LocRM.GetString("TEXT_TOOLTIP_BUTTON_AIR_FLAPS"));
		}

		private void FormFlaps_Shown(object sender, System.EventArgs e)
		{
			// Places the dialog 50 px right of and 160 px below the main form's stored location,
			// keeping its current size; a main form at (100, 40) gives (150, 200).
			int x = FormMain.iDataFormMainLocationX + 50;
			int y = FormMain.iDataFormMainLocationY + 160;
			Size size = Size;
			int width = size.Width;
			size = Size;
			SetBounds(x, y, width, size.Height);
			bUIUpdateInProgress = true;
			Application.DoEvents();
			rbClose.Select();
			Application.DoEvents();
			FormMain.aDataMsgSimulink0F02.ui16FreshAirFlaps = 85;
			FormMain.Core_CAN_simulink_send_0F02();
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
					FormMain.aDataMsgSimulink0F02.ui16FreshAirFlaps = 85;
					FormMain.Core_CAN_simulink_send_0F02();
					Application.DoEvents();
				}
			}
		}

		private void rbOpen_CheckedChanged(object sender, System.EventArgs e)
		{
			if (!bUIUpdateInProgress)
			{
				if (rbOpen.Checked)
				{
					FormMain.aDataMsgSimulink0F02.ui16FreshAirFlaps = 170;
					FormMain.Core_CAN_simulink_send_0F02();
					Application.DoEvents();
				}
			}
		}

		private void buttonFinish_Click(object sender, System.EventArgs e)
		{
			FormMain.aDataMsgSimulink0F02.ui16FreshAirFlaps = 85;
			FormMain.Core_CAN_simulink_send_0F02();
			Application.DoEvents();
			DialogResult = System.Windows.Forms.DialogResult.OK;
		}
	}
}

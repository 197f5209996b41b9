/*
 * Runs a timed compressor test dialog by writing fan, compressor, valve and cooling-request values
 * into message buffers shared through FormMain and sending them. Activate passes the chosen speed
 * of 32, 50 or 100 to Test_start, which sends the run values, loads a 600-tick countdown and locks
 * the speed choice. Each timer tick moves the countdown and progress bar one step, and when the
 * count reaches 0 Test_stop runs. Test_stop is also called on Shown, Stop, Finish and closing; it
 * may show a ramp-down dialog, then sends zeroed speeds and unlocks the controls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace ZendaRen
{
    public class FormCompressor : Form

        // FormCompressor
        // This is the compressor form.
    {       
        #region Types

        /// <summary>
        /// Ticks left in the running test; loaded from pbTimeout.Maximum (600) by both Test_start
        /// and Test_stop and counted down by timerTimeout_Tick.
        /// </summary>
        private ushort  ui16CompressorTimeout;

        #endregion

        public FormCompressor()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCompressor));
            this.gbCompressor = new System.Windows.Forms.GroupBox();
            this.buttonStop = new System.Windows.Forms.Button();
            this.rbSpeed100 = new System.Windows.Forms.RadioButton();
            this.buttonActivate = new System.Windows.Forms.Button();
            this.rbSpeed50 = new System.Windows.Forms.RadioButton();
            this.rbSpeed32 = new System.Windows.Forms.RadioButton();
            this.labelTimeout = new System.Windows.Forms.Label();
            this.pbTimeout = new System.Windows.Forms.ProgressBar();
            this.buttonFinish = new System.Windows.Forms.Button();
            this.timerTimeout = new System.Windows.Forms.Timer(this.components);
            this.toolTipCompressor = new System.Windows.Forms.ToolTip(this.components);
            this.gbCompressor.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbCompressor
            // 
            resources.ApplyResources(this.gbCompressor, "gbCompressor");
            this.gbCompressor.BackColor = System.Drawing.SystemColors.Window;
            this.gbCompressor.Controls.Add(this.buttonStop);
            this.gbCompressor.Controls.Add(this.rbSpeed100);
            this.gbCompressor.Controls.Add(this.buttonActivate);
            this.gbCompressor.Controls.Add(this.rbSpeed50);
            this.gbCompressor.Controls.Add(this.rbSpeed32);
            this.gbCompressor.Name = "gbCompressor";
            this.gbCompressor.TabStop = false;
            this.toolTipCompressor.SetToolTip(this.gbCompressor, WinFormStrings.TEXT_TOOLTIP_ERROR_LOW_VOLTAGE_24V);
            // 
            // buttonStop
            // 
            resources.ApplyResources(this.buttonStop, "buttonStop");
            this.buttonStop.ImageKey = WinFormStrings.TEXT_TOOLTIP_ERROR_LOW_VOLTAGE_24V;
            this.buttonStop.Name = "buttonStop";
            this.toolTipCompressor.SetToolTip(this.buttonStop, WinFormStrings.TEXT_TOOLTIP_ERROR_LOW_VOLTAGE_24V);
            this.buttonStop.UseVisualStyleBackColor = true;
            this.buttonStop.Click += new System.EventHandler(this.buttonStop_Click);
            // 
            // rbSpeed100
            // 
            resources.ApplyResources(this.rbSpeed100, "rbSpeed100");
            this.rbSpeed100.ImageKey = WinFormStrings.TEXT_TOOLTIP_ERROR_LOW_VOLTAGE_24V;
            this.rbSpeed100.Name = "rbSpeed100";
            this.rbSpeed100.TabStop = true;
            this.toolTipCompressor.SetToolTip(this.rbSpeed100, WinFormStrings.TEXT_TOOLTIP_ERROR_LOW_VOLTAGE_24V);
            this.rbSpeed100.UseVisualStyleBackColor = true;
            // 
            // buttonActivate
            // 
            resources.ApplyResources(this.buttonActivate, "buttonActivate");
            this.buttonActivate.ImageKey = WinFormStrings.TEXT_TOOLTIP_ERROR_LOW_VOLTAGE_24V;
            this.buttonActivate.Name = "buttonActivate";
            this.toolTipCompressor.SetToolTip(this.buttonActivate, WinFormStrings.TEXT_TOOLTIP_ERROR_LOW_VOLTAGE_24V);
            this.buttonActivate.UseVisualStyleBackColor = true;
            this.buttonActivate.Click += new System.EventHandler(this.buttonActivate_Click);
            // 
            // rbSpeed50
            // 
            resources.ApplyResources(this.rbSpeed50, "rbSpeed50");
            this.rbSpeed50.ImageKey = WinFormStrings.TEXT_TOOLTIP_ERROR_LOW_VOLTAGE_24V;
            this.rbSpeed50.Name = "rbSpeed50";
            this.rbSpeed50.TabStop = true;
            this.toolTipCompressor.SetToolTip(this.rbSpeed50, WinFormStrings.TEXT_TOOLTIP_ERROR_LOW_VOLTAGE_24V);
            this.rbSpeed50.UseVisualStyleBackColor = true;
            // 
            // rbSpeed32
            // 
            resources.ApplyResources(this.rbSpeed32, "rbSpeed32");
            this.rbSpeed32.ImageKey = WinFormStrings.TEXT_TOOLTIP_ERROR_LOW_VOLTAGE_24V;
            this.rbSpeed32.Name = "rbSpeed32";
            this.rbSpeed32.TabStop = true;
            this.toolTipCompressor.SetToolTip(this.rbSpeed32, WinFormStrings.TEXT_TOOLTIP_ERROR_LOW_VOLTAGE_24V);
            this.rbSpeed32.UseVisualStyleBackColor = true;
            // 
            // labelTimeout
            // 
            resources.ApplyResources(this.labelTimeout, "labelTimeout");
            this.labelTimeout.ImageKey = WinFormStrings.TEXT_TOOLTIP_ERROR_LOW_VOLTAGE_24V;
            this.labelTimeout.Name = "labelTimeout";
            this.toolTipCompressor.SetToolTip(this.labelTimeout, WinFormStrings.TEXT_TOOLTIP_ERROR_LOW_VOLTAGE_24V);
            // 
            // pbTimeout
            // 
            resources.ApplyResources(this.pbTimeout, "pbTimeout");
            this.pbTimeout.Maximum = 600;
            this.pbTimeout.Name = "pbTimeout";
            this.toolTipCompressor.SetToolTip(this.pbTimeout, WinFormStrings.TEXT_TOOLTIP_ERROR_LOW_VOLTAGE_24V);
            // 
            // buttonFinish
            // 
            resources.ApplyResources(this.buttonFinish, "buttonFinish");
            this.buttonFinish.ImageKey = WinFormStrings.TEXT_TOOLTIP_ERROR_LOW_VOLTAGE_24V;
            this.buttonFinish.Name = "buttonFinish";
            this.toolTipCompressor.SetToolTip(this.buttonFinish, WinFormStrings.TEXT_TOOLTIP_ERROR_LOW_VOLTAGE_24V);
            this.buttonFinish.UseVisualStyleBackColor = true;
            this.buttonFinish.Click += new System.EventHandler(this.buttonFinish_Click);
            // 
            // timerTimeout
            // 
            this.timerTimeout.Tick += new System.EventHandler(this.timerTimeout_Tick);
            // 
            // FormCompressor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.gbCompressor);
            this.Controls.Add(this.buttonFinish);
            this.Controls.Add(this.pbTimeout);
            this.Controls.Add(this.labelTimeout);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FormCompressor";
            this.toolTipCompressor.SetToolTip(this, WinFormStrings.TEXT_TOOLTIP_ERROR_LOW_VOLTAGE_24V);
            this.Load += new System.EventHandler(this.FormCompressor_Load);
            this.Shown += new System.EventHandler(this.FormCompressor_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormCompressor_FormClosing);
            this.gbCompressor.ResumeLayout(false);
            this.gbCompressor.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox gbCompressor;
        private System.Windows.Forms.Label labelTimeout;
        private System.Windows.Forms.ProgressBar pbTimeout;
        private System.Windows.Forms.Button buttonFinish;
        private System.Windows.Forms.Timer timerTimeout;
        private System.Windows.Forms.Button buttonActivate;
        private System.Windows.Forms.Button buttonStop;
        private System.Windows.Forms.RadioButton rbSpeed100;
        private System.Windows.Forms.RadioButton rbSpeed50;
        private System.Windows.Forms.RadioButton rbSpeed32;
        private System.Windows.Forms.ToolTip toolTipCompressor;

        #endregion

        #region Events

        /// <summary>
        /// Replaces the tooltip the designer set on the group box with the localized compressor
        /// tooltip from FormMain.LocRM.
        /// </summary>
        private void FormCompressor_Load(object sender, EventArgs e)
        {
            // Set window details.
            toolTipCompressor.SetToolTip(this.gbCompressor, FormMain.LocRM.GetString("TEXT_TOOLTIP_BUTTON_COMPRESSOR"));
        }

        /// <summary>
        /// Places the dialog 10 pixels right of and 160 pixels below FormMain's stored location,
        /// then resets the outputs; the Test_stop call can open the ramp-down dialog if the shared
        /// compressor speed is still above the ramp-down minimum from earlier use.
        /// </summary>
        private void FormCompressor_Shown(object sender, EventArgs e)
        {
            // Set window position and size.
            this.SetBounds(FormMain.iDataFormMainLocationX + 10, FormMain.iDataFormMainLocationY + 160, Size.Width, Size.Height);

            // Set radio buttons.
            rbSpeed32.Select();

            // Stop test.
            Test_stop();
        }

        private void buttonActivate_Click(object sender, EventArgs e)
        {
            // Activate test.
                if (rbSpeed32.Checked == true)
                {
                    Test_start(32);
                }
                else if (rbSpeed50.Checked == true)
                {
                    Test_start(50);
                }
                else if (rbSpeed100.Checked == true)
                {
                    Test_start(100);
                }
                else
                {
                    // With no radio button checked nothing is started, and Test_stop resets the
                    // outputs instead.
                    Test_stop();
                }
        }

        private void buttonStop_Click(object sender, EventArgs e)
        {
            Test_stop();
        }

        private void buttonFinish_Click(object sender, EventArgs e)
        {
            Test_stop();
            // Setting DialogResult closes the modal dialog, so FormCompressor_FormClosing calls
            // Test_stop a second time, which then finds the compressor speed already 0.
            this.DialogResult = DialogResult.OK;
        }

        private void FormCompressor_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The close box leaves without Finish, so the compressor is stopped here as well.
            Test_stop();
        }

        /// <summary>
        /// Counts down once per tick. Example: after Test_start the count is 600 and the bar 0, so
        /// after 600 ticks the count is 0, the bar sits at its maximum of 600 and Test_stop ends
        /// the run; the bar never passes its maximum because both move together.
        /// </summary>
        private void timerTimeout_Tick(object sender, EventArgs e)
        {
            if (ui16CompressorTimeout > 0)
            {
                // Decrement timeout.
                ui16CompressorTimeout--;

                // Set progress bar.
                pbTimeout.Value++;
                Application.DoEvents();
            }

            // Checked apart from the decrement so the tick that reaches 0 stops at once, and a
            // count already at 0 also stops.
            if (ui16CompressorTimeout == 0)
            {
                Test_stop();
            }
        }

        #endregion

        #region Functions

        /// <summary>
        /// Starts a run at the given compressor speed; the fans, flaps, valve and cooling request
        /// get fixed start values.
        /// </summary>
        private void Test_start(ushort ui16Speed)
        {
            //Start HVAC test at low speed
            FormMain.aDataMsgSimulink0F02.ui16CondenserSpeed = 50;
            FormMain.aDataMsgSimulink0F02.ui16EvaporatorSpeed = 70;
            FormMain.aDataMsgSimulink0F02.ui16CompressorSpeed = ui16Speed;
            FormMain.aDataMsgSimulink0F02.ui16FreshAirFlaps = 170;
            FormMain.aDataMsgSimulink0F06.ucMagnetValve = 255;
            FormMain.aDataMsgSimulink0F06.ucCompressorEnable = 255;
            FormMain.aDataMsgDCECMB212.ucDCabAcCoolingReq = 1;
            Application.DoEvents();

            // Both messages are sent only after every field is written, so each goes out with the
            // complete start set.
            FormMain.Core_CAN_simulink_send_0F02();
            FormMain.Core_CAN_simulink_send_0F06();
            Application.DoEvents();

            // Reloads the countdown from the bar's maximum so the count and the bar stay in step.
            ui16CompressorTimeout = (ushort)(pbTimeout.Maximum);
            pbTimeout.Value = 0;
            Application.DoEvents();

            // Locks the speed choice and Activate while running; Stop and Finish stay enabled, and
            // Test_stop unlocks these again.
            rbSpeed32.Enabled = false;
            rbSpeed50.Enabled = false;
            rbSpeed100.Enabled = false;
            buttonActivate.Enabled = false;

            timerTimeout.Start();
            Application.DoEvents();
        }

        private void Test_stop()
        {
            // Stops the countdown first so no tick can call Test_stop again while the ramp-down
            // dialog's modal loop is running.
            this.timerTimeout.Stop();
            Application.DoEvents();

            // Ramp down compressor.
            if (FormMain.aDataMsgSimulink0F02.ui16CompressorSpeed > FormMain.COMPONENT_TEST_STAGE_RAMP_DOWN_COMPRESSOR_MIN_SPEED)
            {
                // Shown modally when the shared compressor speed is above FormMain's ramp-down
                // minimum; this method waits until it closes before zeroing the speed.
                FormRampDown RampDownForm = new FormRampDown();
                RampDownForm.ShowDialog();
                Application.DoEvents();
            }

            // Zeroes the speeds and writes the stop values for valve, enable and cooling request
            // before sending both messages.
            FormMain.aDataMsgSimulink0F02.ui16CondenserSpeed = 0;
            FormMain.aDataMsgSimulink0F02.ui16EvaporatorSpeed = 0;
            FormMain.aDataMsgSimulink0F02.ui16CompressorSpeed = 0;
            FormMain.aDataMsgSimulink0F06.ucMagnetValve = 85;
            FormMain.aDataMsgSimulink0F06.ucCompressorEnable = 85;
            FormMain.aDataMsgDCECMB212.ucDCabAcCoolingReq = 0;
            FormMain.Core_CAN_simulink_send_0F02();
            FormMain.Core_CAN_simulink_send_0F06();
            Application.DoEvents();
  
            rbSpeed32.Enabled = true;
            rbSpeed50.Enabled = true;
            rbSpeed100.Enabled = true;
            buttonActivate.Enabled = true;

            // Reloads the countdown and empties the bar so the next Activate starts from the same
            // state.
            ui16CompressorTimeout = (ushort)pbTimeout.Maximum;
            pbTimeout.Value = 0;
            Application.DoEvents();
        }

        #endregion
    }
}

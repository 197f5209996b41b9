/*
 * Runs a staged high-pressure test on the cab air conditioning through a timer-driven state
 * machine held in ucStage and ucTimeout. Test_start checks for existing errors, sends start values
 * with the compressor at 32 and enters stage 1; each tick then reads compressor speed and
 * condenser pressure from messages held in FormMain, shows the pressure and advances the current
 * stage. The stages raise the compressor to 100, switch the condenser fan off, wait for an 18 bar
 * latch followed by the common error bit, then wait for that bit to clear. Test_okay and
 * Test_error both go through Test_stop, which sends zeroed outputs and returns to stage 1.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace ZendaRen
{
    public class FormPressureHigh : Form

        // FormPressureHigh.
        // This is the high pressure form.
    {
        #region Types

        /// <summary>
        /// Stage numbers stored in ucStage as a byte and cast back in timerTimeout_Tick; every
        /// assignment to ucStage uses one of these four members.
        /// </summary>
        enum STAGE : byte
        {
            P1_COMPRESSOR_SPEED_UP      = 1,
            P2_COMPRESSOR_SPEED_100     = 2,
            P3_WAIT_FOR_ERROR           = 3,
            P4_WAIT_FOR_SELF_HEALING    = 4
        }
        /// <summary>
        /// Ticks spent in the current stage; each stage compares it against its own FormMain limit,
        /// and it is zeroed together with pbTimeout.Value on every stage change, so the two stay
        /// equal.
        /// </summary>
        private ushort ucTimeout;
        private byte ucStage;
        /// <summary>
        /// Latched in stage 3 once condenser pressure passes 18 bar; the common error bit only
        /// counts as a pass after this latch.
        /// </summary>
        private bool bHighPressureReceived;

        #endregion

        public FormPressureHigh()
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPressureHigh));
            this.timerTimeout = new System.Windows.Forms.Timer(this.components);
            this.labelCondenserPressure = new System.Windows.Forms.Label();
            this.buttonFinish = new System.Windows.Forms.Button();
            this.valueCondenserPressure = new System.Windows.Forms.Label();
            this.gbPressureHigh = new System.Windows.Forms.GroupBox();
            this.valueTestStatus = new System.Windows.Forms.Label();
            this.pbTimeout = new System.Windows.Forms.ProgressBar();
            this.buttonStart = new System.Windows.Forms.Button();
            this.buttonStop = new System.Windows.Forms.Button();
            this.toolTipPressureHigh = new System.Windows.Forms.ToolTip(this.components);
            this.gbPressureHigh.SuspendLayout();
            this.SuspendLayout();
            // 
            // timerTimeout
            // 
            this.timerTimeout.Tick += new System.EventHandler(this.timerTimeout_Tick);
            // 
            // labelCondenserPressure
            // 
            resources.ApplyResources(this.labelCondenserPressure, "labelCondenserPressure");
            this.labelCondenserPressure.ImageKey = WinFormStrings.TEXT_TOOLTIP_HVAC_DEICING;
            this.labelCondenserPressure.Name = "labelCondenserPressure";
            this.toolTipPressureHigh.SetToolTip(this.labelCondenserPressure, WinFormStrings.TEXT_TOOLTIP_HVAC_DEICING);
            // 
            // buttonFinish
            // 
            resources.ApplyResources(this.buttonFinish, "buttonFinish");
            this.buttonFinish.ImageKey = WinFormStrings.TEXT_TOOLTIP_HVAC_DEICING;
            this.buttonFinish.Name = "buttonFinish";
            this.toolTipPressureHigh.SetToolTip(this.buttonFinish, WinFormStrings.TEXT_TOOLTIP_HVAC_DEICING);
            this.buttonFinish.UseVisualStyleBackColor = true;
            this.buttonFinish.Click += new System.EventHandler(this.buttonFinish_Click);
            // 
            // valueCondenserPressure
            // 
            resources.ApplyResources(this.valueCondenserPressure, "valueCondenserPressure");
            this.valueCondenserPressure.ImageKey = WinFormStrings.TEXT_TOOLTIP_HVAC_DEICING;
            this.valueCondenserPressure.Name = "valueCondenserPressure";
            this.toolTipPressureHigh.SetToolTip(this.valueCondenserPressure, WinFormStrings.TEXT_TOOLTIP_HVAC_DEICING);
            // 
            // gbPressureHigh
            // 
            resources.ApplyResources(this.gbPressureHigh, "gbPressureHigh");
            this.gbPressureHigh.BackColor = System.Drawing.SystemColors.Window;
            this.gbPressureHigh.Controls.Add(this.labelCondenserPressure);
            this.gbPressureHigh.Controls.Add(this.valueCondenserPressure);
            this.gbPressureHigh.Controls.Add(this.valueTestStatus);
            this.gbPressureHigh.Controls.Add(this.pbTimeout);
            this.gbPressureHigh.Name = "gbPressureHigh";
            this.gbPressureHigh.TabStop = false;
            this.toolTipPressureHigh.SetToolTip(this.gbPressureHigh, WinFormStrings.TEXT_TOOLTIP_HVAC_DEICING);
            // 
            // valueTestStatus
            // 
            resources.ApplyResources(this.valueTestStatus, "valueTestStatus");
            this.valueTestStatus.ImageKey = WinFormStrings.TEXT_TOOLTIP_HVAC_DEICING;
            this.valueTestStatus.Name = "valueTestStatus";
            this.toolTipPressureHigh.SetToolTip(this.valueTestStatus, WinFormStrings.TEXT_TOOLTIP_HVAC_DEICING);
            // 
            // pbTimeout
            // 
            resources.ApplyResources(this.pbTimeout, "pbTimeout");
            this.pbTimeout.Maximum = 25;
            this.pbTimeout.Name = "pbTimeout";
            this.toolTipPressureHigh.SetToolTip(this.pbTimeout, WinFormStrings.TEXT_TOOLTIP_HVAC_DEICING);
            // 
            // buttonStart
            // 
            resources.ApplyResources(this.buttonStart, "buttonStart");
            this.buttonStart.ImageKey = WinFormStrings.TEXT_TOOLTIP_HVAC_DEICING;
            this.buttonStart.Name = "buttonStart";
            this.toolTipPressureHigh.SetToolTip(this.buttonStart, WinFormStrings.TEXT_TOOLTIP_HVAC_DEICING);
            this.buttonStart.UseVisualStyleBackColor = true;
            this.buttonStart.Click += new System.EventHandler(this.buttonStart_Click);
            // 
            // buttonStop
            // 
            resources.ApplyResources(this.buttonStop, "buttonStop");
            this.buttonStop.ImageKey = WinFormStrings.TEXT_TOOLTIP_HVAC_DEICING;
            this.buttonStop.Name = "buttonStop";
            this.toolTipPressureHigh.SetToolTip(this.buttonStop, WinFormStrings.TEXT_TOOLTIP_HVAC_DEICING);
            this.buttonStop.UseVisualStyleBackColor = true;
            this.buttonStop.Click += new System.EventHandler(this.buttonStop_Click);
            // 
            // FormPressureHigh
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.buttonStop);
            this.Controls.Add(this.buttonStart);
            this.Controls.Add(this.buttonFinish);
            this.Controls.Add(this.gbPressureHigh);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FormPressureHigh";
            this.toolTipPressureHigh.SetToolTip(this, WinFormStrings.TEXT_TOOLTIP_HVAC_DEICING);
            this.Load += new System.EventHandler(this.FormPressureHigh_Load);
            this.Shown += new System.EventHandler(this.FormPressureHigh_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormPressureHigh_FormClosing);
            this.gbPressureHigh.ResumeLayout(false);
            this.gbPressureHigh.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Timer timerTimeout;
        private System.Windows.Forms.Label labelCondenserPressure;
        private System.Windows.Forms.Button buttonFinish;
        private System.Windows.Forms.Label valueCondenserPressure;
        private System.Windows.Forms.GroupBox gbPressureHigh;
        private System.Windows.Forms.Label valueTestStatus;
        private System.Windows.Forms.ProgressBar pbTimeout;
        private System.Windows.Forms.Button buttonStart;
        private System.Windows.Forms.Button buttonStop;
        private System.Windows.Forms.ToolTip toolTipPressureHigh;

        #endregion

        #region Events

        /// <summary>
        /// Replaces the tooltip the designer set on the group box with the localized high-pressure
        /// tooltip.
        /// </summary>
        private void FormPressureHigh_Load(object sender, EventArgs e)
        {
            // Set window details.
            toolTipPressureHigh.SetToolTip(this.gbPressureHigh, FormMain.LocRM.GetString("TEXT_TOOLTIP_BUTTON_HIGH_PRESSURE"));
        }

        /// <summary>
        /// Places the dialog at the same offset from FormMain as the compressor dialog and blanks
        /// both readouts until a test runs.
        /// </summary>
        private void FormPressureHigh_Shown(object sender, EventArgs e)
        {
            // Set window position and size.
            this.SetBounds(FormMain.iDataFormMainLocationX + 10, FormMain.iDataFormMainLocationY + 160, Size.Width, Size.Height);

            // Initialize.
            valueCondenserPressure.Text = "N/A";
            valueTestStatus.Text = "N/A";
        }

        private void buttonStart_Click(object sender, EventArgs e)
        {
            Test_start();
        }

        private void buttonStop_Click(object sender, EventArgs e)
        {
            // Test_stop resets the pressure label but not the status, so the status is reset here.
            Test_stop();
            valueTestStatus.Text = "N/A";
            Application.DoEvents();
        }

        private void buttonFinish_Click(object sender, EventArgs e)
        {
            this.Test_stop();
            // Setting DialogResult closes the dialog, so FormPressureHigh_FormClosing runs
            // Test_stop again and the zeroed outputs are sent a second time.
            this.DialogResult = DialogResult.OK;
        }

        private void FormPressureHigh_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The close box leaves without Finish, so the test is stopped here as well.
            this.Test_stop();
        }

        private void timerTimeout_Tick(object sender, EventArgs e)
        {
            STAGE eStage = (STAGE)this.ucStage;
            // Compressor speed is the received raw byte times 20; for example a raw 26 gives 520,
            // which passes stage 1's check, while 25 gives exactly 500 and does not.
            double dComressorSpeed = (double)FormMain.aDataMsgDELAC100.ucDEIAcSpeed * 20d;
            // Condenser pressure in bar is the raw word over 256 minus 128; for example raw 38400
            // gives 150 - 128 = 22.0 bar, above the 18 bar latch but below the 24 bar limit.
            double dCondenserPressure = (double)FormMain.aDataMsgSimulink1002.ui16CondenserPressure / 256d - 128d;

            // The pressure is shown on every tick before the stage logic runs, whatever the stage.
            valueCondenserPressure.Text = String.Format("{0:0.0000} {1}", dCondenserPressure,"bar");
            Application.DoEvents();

            switch (eStage)
            {
                // Stage 1 - Compressor Speed Up.
                case STAGE.P1_COMPRESSOR_SPEED_UP:
                    // Stage 1 allows up to its FormMain tick limit for the measured speed to pass
                    // 500; reaching the limit without that fails the test.
                    if (ucTimeout < FormMain.COMPONENT_TEST_STAGE_PRESSURE_HIGH_COMPRESSOR_SPEED_UP)
                    {
                        // Increment.
                        ucTimeout++;

                        // Set progress bar.
                        pbTimeout.Value++;

                        // Check compressor speed 50 Hz reached.
                        if (dComressorSpeed > 500)
                        {
                            // Setup Stage 2.
                            ucStage = (byte)STAGE.P2_COMPRESSOR_SPEED_100;

                            // HVAC setup.
                            FormMain.aDataMsgSimulink0F02.ui16CompressorSpeed = 100;
                            // Only the 0F02 message is resent, since only its compressor speed
                            // changed.
                            FormMain.Core_CAN_simulink_send_0F02();
                            Application.DoEvents();
                            
                            // Timer setup.
                            ucTimeout = 0;
                            // Resets count and bar together and sizes the bar to stage 2's tick
                            // limit, keeping Value equal to ucTimeout.
                            pbTimeout.Value = 0;
                            pbTimeout.Maximum = FormMain.COMPONENT_TEST_STAGE_PRESSURE_HIGH_COMPRESSOR_SPEED_100;
                            valueTestStatus.Text = FormMain.LocRM.GetString("TEXT_STAGE_2_SETTING_UP_COMPRESSOR_SPEED_TO_100_PERCENT");
                            Application.DoEvents();
                        }   
                    }
                    else
                    {
                        Test_error();
                    }

                    break;
                // Stage 2 - Compressor Speed 100.
                case STAGE.P2_COMPRESSOR_SPEED_100:
                    // Stage 2 is a fixed run at speed 100: the common error bit on any tick fails
                    // it, and using up the tick limit without that moves on to stage 3.
                    if (ucTimeout < FormMain.COMPONENT_TEST_STAGE_PRESSURE_HIGH_COMPRESSOR_SPEED_100)
                    {
                        // Increment.
                        ucTimeout++;

                        // Set progress bar.
                        pbTimeout.Value++;
                        
                        // Check for common eds error bit set in message.
                        if (FormMain.aDataMsgDELAC102.ucDCabAcFcCommonEDS == 1)        
                        {
                            // No return follows, but the break right after ends the tick, so
                            // nothing runs on the reset state.
                            Test_error();
                        }          
                    }
                    else
                    {
                        // Setup Stage 3
                        ucStage = (byte)STAGE.P3_WAIT_FOR_ERROR;
                        // Cleared before stage 3 because Test_stop does not clear it, so a latch
                        // from an earlier run could otherwise carry over.
                        bHighPressureReceived = false;

                        // HVAC setup.
                        FormMain.aDataMsgSimulink0F02.ui16CondenserSpeed = 0;
                        // Only the condenser speed changes here; the compressor stays at 100 from
                        // stage 2.
                        FormMain.Core_CAN_simulink_send_0F02();
                        Application.DoEvents();

                        // Timer setup
                        ucTimeout = 0;
                        pbTimeout.Value = 0;
                        pbTimeout.Maximum = FormMain.COMPONENT_TEST_STAGE_PRESSURE_HIGH_WAIT_FOR_ERROR;
                        valueTestStatus.Text = FormMain.LocRM.GetString("TEXT_STAGE_3_WAITING_FOR_HIGH_PRESSURE_SWITCH");
                        Application.DoEvents();
                    }
                    
                        break;
                // Stage 3 - Wait For Error.
                case STAGE.P3_WAIT_FOR_ERROR:
                    
                    // Check High Pressure reached.
                    if (!bHighPressureReceived)
                    {
                        // High Pressure okay.
                        if (dCondenserPressure > 18.0)
                        {
                            // Latches once; the pressure dropping below 18 later does not clear
                            // it.
                            bHighPressureReceived = true;
                        }
                    }

                    // Pressure too high, also once 18 bar has been latched.
                    if (dCondenserPressure > 24.0 )
                    {
                        // Any pressure above 24 bar fails the test, latched or not.
                        Test_error();
                        // The return keeps the checks below from running after Test_stop has reset
                        // the counters, which would otherwise count a tick, or fail a second time,
                        // on the stopped state.
                        return;
                    }
                    
                    // AC common error.
                    if (FormMain.aDataMsgDELAC102.ucDCabAcFcCommonEDS == 1)
                    {
                        // The common error bit is the expected result only after the 18 bar latch;
                        // seen before it, the test fails.
                        if (bHighPressureReceived)
                        {
                            // Setup Stage 4
                            ucStage = (byte)STAGE.P4_WAIT_FOR_SELF_HEALING;

                            // HVAC Setup
                            FormMain.aDataMsgSimulink0F02.ui16CondenserSpeed = 0;
                            // Turns fans and compressor off and drops the enable and cooling
                            // request while stage 4 waits; the magnet valve keeps the value
                            // Test_start gave it.
                            FormMain.aDataMsgSimulink0F02.ui16EvaporatorSpeed = 0;
                            FormMain.aDataMsgSimulink0F02.ui16CompressorSpeed = 0;
                            FormMain.aDataMsgSimulink0F06.ucCompressorEnable = 85;
                            FormMain.aDataMsgDCECMB212.ucDCabAcCoolingReq = 0;
                            FormMain.Core_CAN_simulink_send_0F02();
                            FormMain.Core_CAN_simulink_send_0F06();
                            Application.DoEvents();

                            // Timer Setup.
                            ucTimeout = 0;
                            // No return follows this switch, so the error check and stage 3's
                            // timeout step below still run in this tick, and stage 4 can begin
                            // with one tick already counted.
                            pbTimeout.Value = 0;
                            pbTimeout.Maximum = FormMain.COMPONENT_TEST_STAGE_PRESSURE_HIGH_WAIT_FOR_SELF_HEALING;
                            valueTestStatus.Text = FormMain.LocRM.GetString("TEXT_STAGE_4_WAITING_FOR_AC_RESTART");
                            Application.DoEvents();
                        }
                        else
                        {
                            Test_error();
                            return;
                        }
                    }
                    
                    // Check for error before self-healing.
                    if (!FormMain.Core_compoment_test_error_check_without_common_eds())
                    {
                        // The error check that leaves out the common bit runs on every stage 3
                        // tick; a false result fails the test.
                        Test_error();
                        return;
                    }

                    // Check timout.
                    if (ucTimeout < FormMain.COMPONENT_TEST_STAGE_PRESSURE_HIGH_WAIT_FOR_ERROR)
                    {
                        // Counts only while under stage 3's limit; reaching it without the
                        // expected sequence fails the test.
                        ucTimeout++;
                        pbTimeout.Value++;
                    }
                    else
                    {
                        Test_error();
                    }
                   break;
                // Stage 4 - Wait For Self Healing.
                case STAGE.P4_WAIT_FOR_SELF_HEALING:      
                    
                    // Self healing detected.
                    if (FormMain.aDataMsgDELAC102.ucDCabAcFcCommonEDS == 0)
                    {
                        // Success needs both the common bit cleared and the reported AC mode at
                        // ventilation or ready for cooling; either one alone keeps waiting.
                        if ((FormMain.aDataMsgDELAC101.ucDCabAcMode == (byte)FormMain.SIGNAL_D_CAB_AC_MODE.VENTILATION) || 
                            (FormMain.aDataMsgDELAC101.ucDCabAcMode == (byte)FormMain.SIGNAL_D_CAB_AC_MODE.READY_FOR_COOLING))
                        {
                            Test_okay();
                            // Returns so the timeout step cannot run after Test_okay has reset the
                            // counters.
                            return;
                        }
                    }

                    // Check timout.
                    if (ucTimeout < FormMain.COMPONENT_TEST_STAGE_PRESSURE_HIGH_WAIT_FOR_SELF_HEALING )
                    {
                        // Stage 4 fails once its own tick limit passes without the self-healing
                        // condition above.
                        ucTimeout++;
                        pbTimeout.Value++;
                    }
                    else
                    {
                       Test_error();
                    }
                    break;
            }
        }

        #endregion

        #region Functions

        private void Test_start()
        {
            // Starts only when FormMain's full error check passes; otherwise nothing is sent and
            // the status shows the error text.
            if (FormMain.Core_compoment_test_error_check_all() == true)
            {
                // Setup Stage 1.
                ucStage = (byte)STAGE.P1_COMPRESSOR_SPEED_UP;

                // HVAC Setup.
                FormMain.aDataMsgSimulink0F02.ui16CondenserSpeed = 50;
                FormMain.aDataMsgSimulink0F02.ui16EvaporatorSpeed = 70;
                // Stage 1 starts at compressor speed 32, which the tick raises to 100 once the
                // measured speed passes 500.
                FormMain.aDataMsgSimulink0F02.ui16CompressorSpeed = 32;
                FormMain.aDataMsgSimulink0F02.ui16FreshAirFlaps = 170;
                FormMain.aDataMsgSimulink0F06.ucMagnetValve = 255; 
                FormMain.aDataMsgSimulink0F06.ucCompressorEnable = 255;
                FormMain.aDataMsgDCECMB212.ucDCabAcCoolingReq = 1;
                Application.DoEvents();

                FormMain.Core_CAN_simulink_send_0F02();
                FormMain.Core_CAN_simulink_send_0F06();
                Application.DoEvents();

                // Timer Setup.
                ucTimeout = 0;
                // Sizes the bar to stage 1's limit and disables Start so a second click cannot
                // reset a running test; Test_stop enables it again.
                pbTimeout.Value = 0;
                pbTimeout.Maximum = FormMain.COMPONENT_TEST_STAGE_PRESSURE_HIGH_COMPRESSOR_SPEED_UP;
                valueTestStatus.Text = FormMain.LocRM.GetString("TEXT_STAGE_1_STARTING");
                buttonStart.Enabled = false;
                Application.DoEvents();

                // Start timer.
                timerTimeout.Start();
                Application.DoEvents();
            }
            else
            {
                valueTestStatus.Text = FormMain.LocRM.GetString("TEXT_ERROR");
                Application.DoEvents();
            }

        }

        private void Test_stop()
        {
            // Stops the timer before sending, so no tick advances a stage on the zeroed outputs.
            this.timerTimeout.Stop();
            Application.DoEvents();

            // HVAC Setup.
            FormMain.aDataMsgSimulink0F02.ui16CondenserSpeed = 0;
            // Writes the same stop values as FormCompressor's Test_stop, but here with no
            // ramp-down dialog.
            FormMain.aDataMsgSimulink0F02.ui16EvaporatorSpeed = 0;
            FormMain.aDataMsgSimulink0F02.ui16CompressorSpeed = 0;
            FormMain.aDataMsgSimulink0F06.ucMagnetValve = 85;
            FormMain.aDataMsgSimulink0F06.ucCompressorEnable = 85;
            FormMain.aDataMsgDCECMB212.ucDCabAcCoolingReq = 0;
            FormMain.Core_CAN_simulink_send_0F02();
            FormMain.Core_CAN_simulink_send_0F06();
            Application.DoEvents();

            // Setup Stage 1.
            ucTimeout = 0;
            // Returns to stage 1 with an empty bar sized for stage 1, so the next Start begins
            // from a known state.
            pbTimeout.Value = 0;
            pbTimeout.Maximum = FormMain.COMPONENT_TEST_STAGE_PRESSURE_HIGH_COMPRESSOR_SPEED_UP;
            ucStage = (byte)STAGE.P1_COMPRESSOR_SPEED_UP;
            buttonStart.Enabled = true;

            // Initialize
            valueCondenserPressure.Text = "N/A";
            // The status text is left as it is so Test_okay and Test_error can set their result
            // after calling this.
            Application.DoEvents();
        }

        private void Test_okay()
        {
            this.Test_stop();

            // Written after Test_stop, so the pass text stays on screen once the outputs are off.
            valueTestStatus.Text = FormMain.LocRM.GetString("TEXT_ALL_OKAY");
            Application.DoEvents();
        }

        private void Test_error()
        {
            this.Test_stop();

            // Written after Test_stop, so the error text stays on screen once the outputs are off.
            valueTestStatus.Text = FormMain.LocRM.GetString("TEXT_ERROR");
            Application.DoEvents();
        }

        #endregion
    }
}

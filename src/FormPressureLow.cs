using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZendaRen
{
    /// <summary>
    /// This class implements the AC test low pressure
    /// </summary>
    public class FormPressureLow : System.Windows.Forms.Form
    {
        /// <summary>
        /// Stage numbers start at 1. ucStage starts as 0, which matches no case, and Test_start and
        /// Test_stop both set stage 1.
        /// </summary>
        private enum STAGE : byte
        {
            P1_COMPRESSOR_SPEED_UP = 1,
            P2_IDLE_CYCLE = 2,
            P3_WAIT_FOR_ERROR = 3,
            P4_WAIT_FOR_SELF_HEALING = 4,
        }
        #region Global Variables

        /*
         * Declaration of local variables
         */
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button buttonStop;
        private System.Windows.Forms.Timer timerTimeout;
        private System.Windows.Forms.ProgressBar pbTimeout;
        private System.Windows.Forms.Button buttonStart;
        private System.Windows.Forms.Button buttonFinish;
        private System.Windows.Forms.Label valueTestStatus;
        private System.Windows.Forms.GroupBox gbPressureLow;
        private System.Windows.Forms.Label labelSuctionPressure;
        private System.Windows.Forms.Label valueSuctionPressure;
        private System.Windows.Forms.ToolTip toolTipPressureLow;
        /// <summary>
        /// Ticks spent in the current stage. It is reset to 0 on every stage change and compared
        /// with the same FormMain limit that is set as pbTimeout.Maximum, so the bar fills as the
        /// stage runs out of time.
        /// </summary>
        private ushort ucTimeout;
        private byte ucStage;
        /// <summary>
        /// Latched in stage 3 once suction pressure falls below 2 bar. The common EDS flag only
        /// moves the test to stage 4 after this is set.
        /// </summary>
        private bool bLowPressureReceived;
        #endregion
        #region Constructor
        /// <summary>
        /// Public constructor which initializes the actual form
        /// </summary>
        public FormPressureLow()
        {
            // Required by Windows Form Designer
            InitializeComponent();
        }
        #endregion
        #region Managed Code Section
        /// <summary>
        /// System managed code. Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // Implement the same method as we are overwriting here
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support. Do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPressureLow));
            this.buttonStop = new System.Windows.Forms.Button();
            this.timerTimeout = new System.Windows.Forms.Timer(this.components);
            this.pbTimeout = new System.Windows.Forms.ProgressBar();
            this.buttonStart = new System.Windows.Forms.Button();
            this.buttonFinish = new System.Windows.Forms.Button();
            this.valueTestStatus = new System.Windows.Forms.Label();
            this.gbPressureLow = new System.Windows.Forms.GroupBox();
            this.labelSuctionPressure = new System.Windows.Forms.Label();
            this.valueSuctionPressure = new System.Windows.Forms.Label();
            this.toolTipPressureLow = new System.Windows.Forms.ToolTip(this.components);
            this.gbPressureLow.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonStop
            // 
            resources.ApplyResources(this.buttonStop, "buttonStop");
            this.buttonStop.ImageKey = WinFormStrings.TEXT_TOOLTIP_HVAC_DEICING;
            this.buttonStop.Name = "buttonStop";
            this.toolTipPressureLow.SetToolTip( this.buttonStop, WinFormStrings.TEXT_TOOLTIP_HVAC_DEICING);
            this.buttonStop.UseVisualStyleBackColor = true;
            this.buttonStop.Click += new System.EventHandler(this.buttonStop_Click);
            // 
            // timerTimeout
            // 
            this.timerTimeout.Tick += new System.EventHandler(this.timerTimeout_Tick);
            // 
            // pbTimeout
            // 
            resources.ApplyResources(this.pbTimeout, "pbTimeout");
            this.pbTimeout.Maximum = 25;
            this.pbTimeout.Name = "pbTimeout";
            this.toolTipPressureLow.SetToolTip( this.pbTimeout, WinFormStrings.TEXT_TOOLTIP_HVAC_DEICING);
            // 
            // buttonStart
            // 
            resources.ApplyResources(this.buttonStart, "buttonStart");
            this.buttonStart.ImageKey = WinFormStrings.TEXT_TOOLTIP_HVAC_DEICING;
            this.buttonStart.Name = "buttonStart";
            this.toolTipPressureLow.SetToolTip( this.buttonStart, WinFormStrings.TEXT_TOOLTIP_HVAC_DEICING);
            this.buttonStart.UseVisualStyleBackColor = true;
            this.buttonStart.Click += new System.EventHandler(this.buttonStart_Click);
            // 
            // buttonFinish
            // 
            resources.ApplyResources(this.buttonFinish, "buttonFinish");
            this.buttonFinish.ImageKey = WinFormStrings.TEXT_TOOLTIP_HVAC_DEICING;
            this.buttonFinish.Name = "buttonFinish";
            this.toolTipPressureLow.SetToolTip( this.buttonFinish, WinFormStrings.TEXT_TOOLTIP_HVAC_DEICING);
            this.buttonFinish.UseVisualStyleBackColor = true;
            this.buttonFinish.Click += new System.EventHandler(this.buttonFinish_Click);
            // 
            // valueTestStatus
            // 
            resources.ApplyResources(this.valueTestStatus, "valueTestStatus");
            this.valueTestStatus.ImageKey = WinFormStrings.TEXT_TOOLTIP_HVAC_DEICING;
            this.valueTestStatus.Name = "valueTestStatus";
            this.toolTipPressureLow.SetToolTip( this.valueTestStatus, WinFormStrings.TEXT_TOOLTIP_HVAC_DEICING);
            // 
            // gbPressureLow
            // 
            resources.ApplyResources(this.gbPressureLow, "gbPressureLow");
            this.gbPressureLow.BackColor = System.Drawing.SystemColors.Window;
            this.gbPressureLow.Controls.Add(this.labelSuctionPressure);
            this.gbPressureLow.Controls.Add(this.valueSuctionPressure);
            this.gbPressureLow.Controls.Add(this.valueTestStatus);
            this.gbPressureLow.Controls.Add(this.pbTimeout);
            this.gbPressureLow.Name = "gbPressureLow";
            this.gbPressureLow.TabStop = false;
            this.toolTipPressureLow.SetToolTip( this.gbPressureLow, WinFormStrings.TEXT_TOOLTIP_HVAC_DEICING);
            // 
            // labelSuctionPressure
            // 
            resources.ApplyResources(this.labelSuctionPressure, "labelSuctionPressure");
            this.labelSuctionPressure.ImageKey = WinFormStrings.TEXT_TOOLTIP_HVAC_DEICING;
            this.labelSuctionPressure.Name = "labelSuctionPressure";
            this.toolTipPressureLow.SetToolTip( this.labelSuctionPressure, WinFormStrings.TEXT_TOOLTIP_HVAC_DEICING);
            // 
            // valueSuctionPressure
            // 
            resources.ApplyResources(this.valueSuctionPressure, "valueSuctionPressure");
            this.valueSuctionPressure.ImageKey = WinFormStrings.TEXT_TOOLTIP_HVAC_DEICING;
            this.valueSuctionPressure.Name = "valueSuctionPressure";
            this.toolTipPressureLow.SetToolTip( this.valueSuctionPressure, WinFormStrings.TEXT_TOOLTIP_HVAC_DEICING);
            // 
            // PressureLow
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.buttonStop);
            this.Controls.Add(this.buttonStart);
            this.Controls.Add(this.buttonFinish);
            this.Controls.Add(this.gbPressureLow);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FormPressureLow";
            this.toolTipPressureLow.SetToolTip( this, WinFormStrings.TEXT_TOOLTIP_HVAC_DEICING);
            this.Load += new System.EventHandler(this.FormPressureLow_Load);
            this.Shown += new System.EventHandler(this.FormPressureLow_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormPressureLow_FormClosing);
            this.gbPressureLow.ResumeLayout(false);
            this.gbPressureLow.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
        #region Manually Added Code Section
        #region Events
        /// <summary>
        /// This method implements the Load event of the form
        /// </summary>
        /// <param name="sender">object: the sender of this event</param>
        /// <param name="e">EventArgs: the arguments of type EventArgs</param>
        private void FormPressureLow_Load(object sender, System.EventArgs e)
        {
            toolTipPressureLow.SetToolTip(this.gbPressureLow, FormMain.LocRM.GetString("TEXT_TOOLTIP_BUTTON_LOW_PRESSURE"));
        }

        /// <summary>
        /// This method implements the Shown event of the form
        /// </summary>
        /// <param name="sender">object: the sender of this event</param>
        /// <param name="e">EventArgs: the arguments of type EventArgs</param>
        private void FormPressureLow_Shown(object sender, System.EventArgs e)
        {
            int iWidth  = this.Size.Width ;
            int iHeight = this.Size.Height ;
            
            // set the dialog coordinates
            this.SetBounds(FormMain.iDataFormMainLocationX + 10, FormMain.iDataFormMainLocationY + 160, iWidth, iHeight);
            // reset the test dialog
            valueSuctionPressure.Text = "N/A";
            // Both labels are reset each time the dialog is shown.
            valueTestStatus.Text = "N/A";
        }

        /// <summary>
        /// This method implements the Click event of the Start button
        /// </summary>
        /// <param name="sender">object: the sender of this event</param>
        /// <param name="e">EventArgs: the arguments of type EventArgs</param>
        private void buttonStart_Click(object sender, System.EventArgs e)
        {
            Test_start();
        }

        /// <summary>
        /// This method implements the Click event of the Stop button
        /// </summary>
        /// <param name="sender">object: the sender of this event</param>
        /// <param name="e">EventArgs: the arguments of type EventArgs</param>
        private void buttonStop_Click(object sender, System.EventArgs e)
        {
            Test_stop();
            // Test_stop leaves the status text as it is, so Stop clears it here, while pass and
            // error keep their result text.
            valueTestStatus.Text = "N/A";
            Application.DoEvents();
        }

        /// <summary>
        /// This method implements the Click event of the Finish button
        /// </summary>
        /// <param name="sender">object: the sender of this event</param>
        /// <param name="e">EventArgs: the arguments of type EventArgs</param>
        private void buttonFinish_Click(object sender, System.EventArgs e)
        {
            Test_stop();
            // Outputs go back to their stop values before the dialog closes.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// The close box leaves without Finish, so the test is stopped here as well.
        /// </summary>
        private void FormPressureLow_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            Test_stop();
        }

        /// <summary>
        /// This method implements the Tick event of the Timeout timer
        /// </summary>
        /// <param name="sender">object: the sender of this event</param>
        /// <param name="e">EventArgs: the arguments of type EventArgs</param>
        private void timerTimeout_Tick(object sender, System.EventArgs e)
        {
            // Raw speed times 20. For example, 26 gives 520 rpm, which passes the stage 1 check;
            // 25 gives exactly 500, which does not.
            double dbValueRPM =  (double)FormMain.aDataMsgDELAC100.ucDEIAcSpeed * ((double)20) ;          
            double dbValuePressure;
            // Two scalings of the same raw value, chosen by hardware type. With 0x55: 1024 / 512 =
            // 2.0 bar. Otherwise: 33280 / 256 - 128 = 2.0 bar.
            if (FormMain.ucDataECUIdentHardwareType == 0x55)
            dbValuePressure = (double)FormMain.aDataMsgSimulink1003.ui16SuctionPressure / (double)512.0;
            else
                dbValuePressure = (double)FormMain.aDataMsgSimulink1003.ui16SuctionPressure / (double)256.0 - (double)128.0;

            // Four decimals, for example "2.0000 bar".
            valueSuctionPressure.Text = string.Format("{0:0.0000} {1}", dbValuePressure, "bar") ;
      
            switch (ucStage)
            {
                case (byte)STAGE.P1_COMPRESSOR_SPEED_UP:
                            // stage 1 - s current compressor and pressure status
                            if (FormMain.Core_compoment_test_error_check_all() == false) 
                            {
                                Test_error() ;
                                return ;
                            }
                            // check current stage runtime
                            if (ucTimeout < FormMain.COMPONENT_TEST_STAGE_PRESSURE_LOW_COMPRESSOR_SPEED_UP)
                            {
                                ucTimeout++;
                                // Value tracks ucTimeout, which is raised only while below the
                                // stage limit used as Maximum.
                                pbTimeout.Value += 1 ;
                                if (dbValueRPM > 500)
                                {
                                    // eng. speed reached the 500 rpm -> continue w/ stage 2
                                    ucStage = (byte)STAGE.P2_IDLE_CYCLE;
                                    ucTimeout = 0 ;
                                    // Value is cleared before Maximum is changed, so the bar
                                    // starts empty against the next stage's limit.
                                    pbTimeout.Value = 0 ;
                                    pbTimeout.Maximum = (int)FormMain.COMPONENT_TEST_STAGE_PRESSURE_LOW_IDLE_CYCLE ;
                                    valueTestStatus.Text = FormMain.LocRM.GetString("TEXT_STAGE_2_IDLE_RUN") ;
                                    Application.DoEvents();
                                }
                            }
                            else
                            {
                                // something went wrong - test error
                                Test_error();
                            }
                            break;
                case (byte)STAGE.P2_IDLE_CYCLE:
                            // stage 2 - s current compressor and pressure status
                            if (FormMain.Core_compoment_test_error_check_all() == false) 
                            {
                                Test_error() ;
                                return ;
                            }
                            // check current stage runtime
                            if (ucTimeout < FormMain.COMPONENT_TEST_STAGE_PRESSURE_LOW_IDLE_CYCLE)
                            {
                                ucTimeout++;
                                pbTimeout.Value += 1 ;
                            }
                            else
                            {
                                // continue with pressure drop stage
                                ucStage = (byte)STAGE.P3_WAIT_FOR_ERROR;
                                // Entering stage 3: the fields for both frames are written first,
                                // then both frames are sent, so each goes out with the full stage
                                // 3 set.
                                FormMain.aDataMsgSimulink0F02.ui16EvaporatorSpeed = 0 ;
                                FormMain.aDataMsgSimulink0F02.ui16CompressorSpeed = 100;
                                FormMain.aDataMsgSimulink0F06.ucMagnetValve = 0x55;
                                FormMain.Core_CAN_simulink_send_0F02();
                                FormMain.Core_CAN_simulink_send_0F06();
                                ucTimeout = 0 ;
                                pbTimeout.Value = 0 ;
                                // wait for error timeout 
                                pbTimeout.Maximum = (int)FormMain.COMPONENT_TEST_STAGE_PRESSURE_LOW_WAIT_FOR_ERROR ;
                                
                                valueTestStatus.Text = FormMain.LocRM.GetString("TEXT_STAGE_3_WAITING_FOR_LOW_PRESSURE_SWITCH") ;
                                Application.DoEvents();
                            }
                            break;
                case (byte)STAGE.P3_WAIT_FOR_ERROR:

                            // Two thresholds: below 2 bar only latches, below 1.2 bar fails. For
                            // example, 1.5 bar latches and the test goes on, while 1.1 bar fails,
                            // also once latched.
                            if (!bLowPressureReceived)
                            {
                                if(dbValuePressure < 2)
                                    bLowPressureReceived = true ;
                            }
                            // check for final error - low pressure switch shutdown should be received before ...
                            if (dbValuePressure < 1.2) 
                            {
                                Test_error() ;
                                return ;
                            }
                            // check only for high pressure error
                            if (FormMain.aDataMsgDELAC102.ucDCabAcFcCommonEDS == 1) 
                            {
                                // The flag at 1 is the expected response only after low pressure
                                // was latched; seen earlier, it ends the test with an error.
                                if (bLowPressureReceived)
                                {
                                    // continue with self healing stage
                                    ucStage = (byte)STAGE.P4_WAIT_FOR_SELF_HEALING;
                                    // Stage 4 entry: all three speeds go to 0 and the cooling
                                    // request is cleared, then both frames are sent. From here the
                                    // test waits for the unit to recover by itself.
                                    FormMain.aDataMsgSimulink0F02.ui16CondenserSpeed = 0 ;
                                    FormMain.aDataMsgSimulink0F02.ui16EvaporatorSpeed = 0 ;
                                    FormMain.aDataMsgSimulink0F02.ui16CompressorSpeed = 0 ;
                                    FormMain.aDataMsgSimulink0F06.ucCompressorEnable = 0x55;
                                    FormMain.aDataMsgSimulink0F06.ucMagnetValve = 0xFF;
                                    FormMain.aDataMsgDCECMB212.ucDCabAcCoolingReq = 0;
                                    FormMain.Core_CAN_simulink_send_0F02();
                                    FormMain.Core_CAN_simulink_send_0F06();
                                    ucTimeout = 0 ;
                                    pbTimeout.Value = 0 ;
                                    pbTimeout.Maximum = (int)FormMain.COMPONENT_TEST_STAGE_PRESSURE_LOW_WAIT_FOR_SELF_HEALING ;
                                    valueTestStatus.Text = FormMain.LocRM.GetString("TEXT_STAGE_4_WAITING_FOR_AC_RESTART") ;
                                    Application.DoEvents();
                                }
                                else
                                {
                                    Test_error() ;
                                    return ;
                                }
                            }
                            // check other errors except pre. switch and high pressure
                            if (FormMain.Core_compoment_test_error_check_without_common_eds() == false) 
                            {
                                Test_error() ;
                                return ;
                            }
                            
                            // check current stage runtime
                            if (ucTimeout < FormMain.COMPONENT_TEST_STAGE_PRESSURE_LOW_WAIT_FOR_ERROR)
                            {
                                ucTimeout++;
                                pbTimeout.Value += 1 ;
                            }
                            else
                            {
                                // something went wrong (there isn't any error) - test error
                                Test_error();
                            }
                            break;
                case (byte)STAGE.P4_WAIT_FOR_SELF_HEALING:
                            // check only for high pressure error again
                            if (FormMain.aDataMsgDELAC102.ucDCabAcFcCommonEDS == 0) 
                            {
                                // Passes only when the EDS flag is back at 0 and the mode is 1 or
                                // 0x0C; otherwise it keeps waiting until the stage limit.
                                if ((FormMain.aDataMsgDELAC101.ucDCabAcMode == (byte)FormMain.SIGNAL_D_CAB_AC_MODE.VENTILATION) ||
                                    (FormMain.aDataMsgDELAC101.ucDCabAcMode == (byte)FormMain.SIGNAL_D_CAB_AC_MODE.READY_FOR_COOLING))
                                {
                                    Test_okay();
                                    return ;
                                }
                            }
                            // check current stage runtime
                            if (ucTimeout < FormMain.COMPONENT_TEST_STAGE_PRESSURE_LOW_WAIT_FOR_SELF_HEALING)
                            {
                                ucTimeout++;
                                pbTimeout.Value += 1 ;
                            }
                            else
                            {
                                // something weird happens - auto self healing does not work - test error
                                Test_error();
                                
                            }
                            break;
            }
        }
        #endregion
        #region Methods
        /// <summary>
        /// Starts the AC low pressure test
        /// </summary>
        private void Test_start()
        {
            // The test only starts if the error check passes. On failure the timer is not started
            // and Start stays enabled.
            if (FormMain.Core_compoment_test_error_check_all() == true)
            {
                // indicate program flow - start timeout checks, etc.
                ucStage = (byte)STAGE.P1_COMPRESSOR_SPEED_UP;
                // set the initial (stage 1 - stat compressor) values
                bLowPressureReceived = false;
                // All stage 1 fields are set before the two frames are sent.
                FormMain.aDataMsgSimulink0F02.ui16EvaporatorSpeed = 70;
                FormMain.aDataMsgSimulink0F02.ui16CondenserSpeed = 50;
                FormMain.aDataMsgSimulink0F02.ui16FreshAirFlaps = 170;
                FormMain.aDataMsgSimulink0F02.ui16CompressorSpeed = 32 ;
                FormMain.aDataMsgSimulink0F06.ucCompressorEnable = 0xFF;
                FormMain.aDataMsgSimulink0F06.ucMagnetValve = 0xFF;
                FormMain.aDataMsgDCECMB212.ucDCabAcCoolingReq = 1;
                Application.DoEvents();
                FormMain.Core_CAN_simulink_send_0F02();
                FormMain.Core_CAN_simulink_send_0F06();
                Application.DoEvents();
                // reset the completion indicator
                ucTimeout = 0 ;
                pbTimeout.Value = 0 ;
                pbTimeout.Maximum = (int)FormMain.COMPONENT_TEST_STAGE_PRESSURE_LOW_COMPRESSOR_SPEED_UP ;
                // re-start the test progress 
                valueTestStatus.Text = FormMain.LocRM.GetString("TEXT_STAGE_1_STARTING") ;
                // Disabled for the run; Test_stop enables it again, also after a pass or an error.
                buttonStart.Enabled = false ;
                Application.DoEvents();
                // start the timer
                timerTimeout.Start();
                Application.DoEvents();
            }
            else
            {
                // otherwise signale error - can't start the test
                valueTestStatus.Text = FormMain.LocRM.GetString("TEXT_ERROR") ;
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Stops the AC low pressure test
        /// </summary>
        private void Test_stop()
        {
            // stop the timer
            timerTimeout.Stop();
            Application.DoEvents();
            // set the compressor speed back to zero
            FormMain.aDataMsgSimulink0F02.ui16CondenserSpeed = 0;
            FormMain.aDataMsgSimulink0F02.ui16EvaporatorSpeed = 0;
            FormMain.aDataMsgSimulink0F02.ui16CompressorSpeed = 0 ;
            FormMain.aDataMsgSimulink0F06.ucMagnetValve = 0x55;
            FormMain.aDataMsgSimulink0F06.ucCompressorEnable = 0x55;
            FormMain.aDataMsgDCECMB212.ucDCabAcCoolingReq = 0;
            FormMain.Core_CAN_simulink_send_0F02();
            FormMain.Core_CAN_simulink_send_0F06();
            Application.DoEvents();
            // reset the completion indicator
            ucTimeout = 0 ;
            pbTimeout.Value = 0 ;
            pbTimeout.Maximum = (int)FormMain.COMPONENT_TEST_STAGE_PRESSURE_HIGH_COMPRESSOR_SPEED_UP ;
            // Test_stop always leaves the form ready for a fresh start in stage 1 with the counter
            // at 0.
            ucStage = (byte)STAGE.P1_COMPRESSOR_SPEED_UP;
            // re-enable  the test progress 
            buttonStart.Enabled = true ;
            valueSuctionPressure.Text = "N/A";

            Application.DoEvents();
        }

        /// <summary>
        /// Indicate test success
        /// </summary>
        private void Test_okay()
        {
            // stop the test
            Test_stop();
            // show success
            valueTestStatus.Text = FormMain.LocRM.GetString("TEXT_ALL_OKAY") ;
            // Test_stop does not touch valueTestStatus, so the result shown here stays until Stop
            // or the next Start.
            Application.DoEvents();
        }

        /// <summary>
        /// Indicate test failure
        /// </summary>
        private void Test_error()
        {
            // stop the test
            Test_stop();
            // show error
            valueTestStatus.Text = FormMain.LocRM.GetString("TEXT_ERROR") ;
            Application.DoEvents();
        }
        #endregion
        #endregion
    }
}

using System;
using System.Windows.Forms;

namespace ZendaRen
{
    public class FormRampDown : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox gbInfo;
        private System.Windows.Forms.ProgressBar pbTimeout;
        private System.Windows.Forms.Label labelCondenserPressure;
        private System.Windows.Forms.Timer timerTimeout;
        private System.Windows.Forms.ToolTip toolTipRampDown;
        private ushort ui16CompressorSpeed;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormRampDown));
            this.gbInfo = new System.Windows.Forms.GroupBox();
            this.labelCondenserPressure = new System.Windows.Forms.Label();
            this.pbTimeout = new System.Windows.Forms.ProgressBar();
            this.timerTimeout = new System.Windows.Forms.Timer(this.components);
            this.toolTipRampDown = new System.Windows.Forms.ToolTip(this.components);
            this.gbInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbInfo
            // 
            resources.ApplyResources(this.gbInfo, "gbInfo");
            this.gbInfo.Controls.Add(this.labelCondenserPressure);
            this.gbInfo.Controls.Add(this.pbTimeout);
            this.gbInfo.Name = "gbInfo";
            this.gbInfo.TabStop = false;
            this.toolTipRampDown.SetToolTip(this.gbInfo, WinFormStrings.TEXT_TOOLTIP_HVAC_DEICING);
            // 
            // labelCondenserPressure
            // 
            resources.ApplyResources(this.labelCondenserPressure, "labelCondenserPressure");
            this.labelCondenserPressure.ImageKey = WinFormStrings.TEXT_TOOLTIP_HVAC_DEICING;
            this.labelCondenserPressure.Name = "labelCondenserPressure";
            this.toolTipRampDown.SetToolTip(this.labelCondenserPressure, WinFormStrings.TEXT_TOOLTIP_HVAC_DEICING);
            // 
            // pbTimeout
            // 
            resources.ApplyResources(this.pbTimeout, "pbTimeout");
            this.pbTimeout.Maximum = 25;
            this.pbTimeout.Name = "pbTimeout";
            this.toolTipRampDown.SetToolTip(this.pbTimeout, WinFormStrings.TEXT_TOOLTIP_HVAC_DEICING);
            // 
            // timerTimeout
            // 
            this.timerTimeout.Interval = 15;
            this.timerTimeout.Tick += new System.EventHandler(this.timerTimeout_Tick);
            // 
            // FormRampDown
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.gbInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FormRampDown";
            this.toolTipRampDown.SetToolTip(this, WinFormStrings.TEXT_TOOLTIP_HVAC_DEICING);
            this.Load += new System.EventHandler(this.FormRampDown_Load);
            this.Shown += new System.EventHandler(this.FormRampDown_Shown);
            this.gbInfo.ResumeLayout(false);
            this.gbInfo.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        public FormRampDown()
        {
            InitializeComponent();
        }

        private void FormRampDown_Load(object sender, EventArgs e)
        {
            // Set tooltips
            toolTipRampDown.SetToolTip(gbInfo, FormMain.LocRM.GetString("TEXT_TOOLTIP_COMPRESSOR_RAMP_DOWN"));
        }

        #region Private Methods

        private void FormRampDown_Shown(object sender, EventArgs e)
        {
            if (FormMain.aDataMsgDELAC100.ucDEIAcSpeed != 255 &&
                FormMain.aDataMsgDELAC100.ucDEIAcSpeed != 254 &&
                FormMain.aDataMsgDELAC100.ucDEIAcSpeed > FormMain.COMPONENT_TEST_STAGE_RAMP_DOWN_COMPRESSOR_MIN_SPEED)
            {
                // Calculates compressor speed
                ui16CompressorSpeed = (ushort)(FormMain.aDataMsgDELAC100.ucDEIAcSpeed * 20);

                // Set up timeout
                pbTimeout.Maximum = ui16CompressorSpeed;

                // With condensor fan on full
                FormMain.aDataMsgSimulink0F02.ui16CondenserSpeed = 255;
                FormMain.aDataMsgSimulink0F02.ui16EvaporatorSpeed = 255;
                FormMain.aDataMsgSimulink0F02.ui16CompressorSpeed = (ushort)(ui16CompressorSpeed / 30);
                FormMain.aDataMsgSimulink0F02.ui16FreshAirFlaps = 255;

                FormMain.aDataMsgSimulink0F06.ucMagnetValve = 255;
                FormMain.aDataMsgSimulink0F06.ucCompressorEnable = 255;
                FormMain.aDataMsgSimulink0F06.ucManualControl = 170;

                // Set cooling demand
                FormMain.aDataMsgDCECMB212.ucDCabAcCoolingReq = 1;

                // Decides if Cooling or Heating
                if (FormMain.ucDataECUIdentHardwareType == 85) FormMain.aDataMsgDCECMB212.ucDCabAcHeatReq = 0;

                // Do it
                System.Windows.Forms.Application.DoEvents();
                FormMain.Core_CAN_simulink_send_0F02();
                FormMain.Core_CAN_simulink_send_0F06();
                System.Windows.Forms.Application.DoEvents();

                // Start rampdwon
                timerTimeout.Start();
                System.Windows.Forms.Application.DoEvents();
            }
            else
            {
                Rampdown_stop();
                // All done!
                DialogResult = System.Windows.Forms.DialogResult.OK;
            }
        }

        private void timerTimeout_Tick(object sender, EventArgs e)
        {
            // Decrease rampdown compressor speed
            ui16CompressorSpeed--;
            
            // Timeout?
            if (ui16CompressorSpeed == 0)
            {
                Rampdown_stop();

                // Okay, so say no and get out!
                DialogResult = DialogResult.OK;
                return;
            }

            if (FormMain.aDataMsgDELAC102.ucDCabAcFcCommonEDS == 0x01)
            {
                Rampdown_stop();

                // Okay, so say no and get out!
                DialogResult = DialogResult.OK;
                return;
            }

            // Set new speed
            FormMain.aDataMsgSimulink0F02.ui16CompressorSpeed = (ushort)(ui16CompressorSpeed / 30);
            FormMain.Core_CAN_simulink_send_0F02();
            System.Windows.Forms.Application.DoEvents();

            // Update user interface
            pbTimeout.Value += 1;
            System.Windows.Forms.Application.DoEvents();
        }

        private void Rampdown_stop()
        {
            // Stop timer
            timerTimeout.Stop();
            System.Windows.Forms.Application.DoEvents();

            // Restore CAN message without condensor fan on
            FormMain.aDataMsgSimulink0F02.ui16CondenserSpeed = 0;
            FormMain.Core_CAN_simulink_send_0F02();
            System.Windows.Forms.Application.DoEvents();

            // Reset user interface and timer
            pbTimeout.Value = 0;
            pbTimeout.Maximum = (int)FormMain.COMPONENT_TEST_STAGE_RAMP_DOWN_COMPRESSOR_DEFAULT_TIME;
            System.Windows.Forms.Application.DoEvents();
        }
        
        #endregion
    }
}

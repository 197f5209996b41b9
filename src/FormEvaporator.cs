using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZendaRen
{
    /// <summary>
    /// This class implements the AC test Evaporator (HVAC Deicing)
    /// </summary>
    public class FormEvaporator : System.Windows.Forms.Form
    {
         #region Global Variables

        /*
         * Declaration of local variables
         */
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button buttonFinish;
        private System.Windows.Forms.Timer timerTimeout;
        private System.Windows.Forms.GroupBox gbEvaporator;
        private System.Windows.Forms.ProgressBar pbTimeout;
        private System.Windows.Forms.Label labelTimeout;
        private System.Windows.Forms.RadioButton rbSpeed100;
        private System.Windows.Forms.RadioButton rbSpeed0;
        private System.Windows.Forms.RadioButton rbSpeed80;
        private System.Windows.Forms.RadioButton rbSpeed50;
        private System.Windows.Forms.ToolTip toolTipEvaporator;
        /// <summary>
        /// Ticks left before the fan is stopped. It is loaded from pbTimeout.Maximum (6000) on
        /// start and stop, and each tick moves one unit from the counter to the bar, so the two
        /// always add up to 6000.
        /// </summary>
        private ushort ui16FansTimeout;
        /// <summary>
        /// While true, the radio button handlers ignore CheckedChanged. Load sets it so the
        /// defaults applied in Shown cannot start or stop a test on their own; Shown clears it when
        /// done.
        /// </summary>
        private bool bUIUpdateInProgress;
        #endregion
        #region Constructor
        /// <summary>
        /// Public constructor which initializes the actual form
        /// </summary>
        public FormEvaporator()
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormEvaporator));
            this.buttonFinish = new System.Windows.Forms.Button();
            this.timerTimeout = new System.Windows.Forms.Timer(this.components);
            this.gbEvaporator = new System.Windows.Forms.GroupBox();
            this.rbSpeed100 = new System.Windows.Forms.RadioButton();
            this.rbSpeed0 = new System.Windows.Forms.RadioButton();
            this.rbSpeed80 = new System.Windows.Forms.RadioButton();
            this.rbSpeed50 = new System.Windows.Forms.RadioButton();
            this.labelTimeout = new System.Windows.Forms.Label();
            this.pbTimeout = new System.Windows.Forms.ProgressBar();
            this.toolTipEvaporator = new System.Windows.Forms.ToolTip(this.components);
            this.gbEvaporator.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonFinish
            // 
            resources.ApplyResources(this.buttonFinish, "buttonFinish");
            this.buttonFinish.ImageKey = WinFormStrings.TEXT_TOOLTIP_HVAC_DEICING;
            this.buttonFinish.Name = "buttonFinish";
            this.toolTipEvaporator.SetToolTip( this.buttonFinish, WinFormStrings.TEXT_TOOLTIP_HVAC_DEICING);
            this.buttonFinish.UseVisualStyleBackColor = true;
            this.buttonFinish.Click += new System.EventHandler(this.buttonFinish_Click);
            // 
            // timerTimeout
            // 
            this.timerTimeout.Tick += new System.EventHandler(this.timerTimeout_Tick);
            // 
            // gbEvaporator
            // 
            resources.ApplyResources(this.gbEvaporator, "gbEvaporator");
            this.gbEvaporator.BackColor = System.Drawing.SystemColors.Window;
            this.gbEvaporator.Controls.Add(this.rbSpeed100);
            this.gbEvaporator.Controls.Add(this.rbSpeed0);
            this.gbEvaporator.Controls.Add(this.rbSpeed80);
            this.gbEvaporator.Controls.Add(this.rbSpeed50);
            this.gbEvaporator.Controls.Add(this.labelTimeout);
            this.gbEvaporator.Controls.Add(this.pbTimeout);
            this.gbEvaporator.Name = "gbEvaporator";
            this.gbEvaporator.TabStop = false;
            this.toolTipEvaporator.SetToolTip( this.gbEvaporator, WinFormStrings.TEXT_TOOLTIP_HVAC_DEICING);
            // 
            // rbSpeed100
            // 
            resources.ApplyResources(this.rbSpeed100, "rbSpeed100");
            this.rbSpeed100.ImageKey = WinFormStrings.TEXT_TOOLTIP_HVAC_DEICING;
            this.rbSpeed100.Name = "rbSpeed100";
            this.rbSpeed100.TabStop = true;
            this.toolTipEvaporator.SetToolTip( this.rbSpeed100, WinFormStrings.TEXT_TOOLTIP_HVAC_DEICING);
            this.rbSpeed100.UseVisualStyleBackColor = true;
            this.rbSpeed100.CheckedChanged += new System.EventHandler(this.rbSpeed100_CheckedChanged);
            // 
            // rbSpeed0
            // 
            resources.ApplyResources(this.rbSpeed0, "rbSpeed0");
            this.rbSpeed0.ImageKey = WinFormStrings.TEXT_TOOLTIP_HVAC_DEICING;
            this.rbSpeed0.Name = "rbSpeed0";
            this.rbSpeed0.TabStop = true;
            this.toolTipEvaporator.SetToolTip( this.rbSpeed0, WinFormStrings.TEXT_TOOLTIP_HVAC_DEICING);
            this.rbSpeed0.UseVisualStyleBackColor = true;
            this.rbSpeed0.CheckedChanged += new System.EventHandler(this.rbSpeed0_CheckedChanged);
            // 
            // rbSpeed80
            // 
            resources.ApplyResources(this.rbSpeed80, "rbSpeed80");
            this.rbSpeed80.ImageKey = WinFormStrings.TEXT_TOOLTIP_HVAC_DEICING;
            this.rbSpeed80.Name = "rbSpeed80";
            this.rbSpeed80.TabStop = true;
            this.toolTipEvaporator.SetToolTip( this.rbSpeed80, WinFormStrings.TEXT_TOOLTIP_HVAC_DEICING);
            this.rbSpeed80.UseVisualStyleBackColor = true;
            this.rbSpeed80.CheckedChanged += new System.EventHandler(this.rbSpeed80_CheckedChanged);
            // 
            // rbSpeed50
            // 
            resources.ApplyResources(this.rbSpeed50, "rbSpeed50");
            this.rbSpeed50.ImageKey = WinFormStrings.TEXT_TOOLTIP_HVAC_DEICING;
            this.rbSpeed50.Name = "rbSpeed50";
            this.rbSpeed50.TabStop = true;
            this.toolTipEvaporator.SetToolTip( this.rbSpeed50, WinFormStrings.TEXT_TOOLTIP_HVAC_DEICING);
            this.rbSpeed50.UseVisualStyleBackColor = true;
            this.rbSpeed50.CheckedChanged += new System.EventHandler(this.rbSpeed50_CheckedChanged);
            // 
            // labelTimeout
            // 
            resources.ApplyResources(this.labelTimeout, "labelTimeout");
            this.labelTimeout.ImageKey = WinFormStrings.TEXT_TOOLTIP_HVAC_DEICING;
            this.labelTimeout.Name = "labelTimeout";
            this.toolTipEvaporator.SetToolTip( this.labelTimeout, WinFormStrings.TEXT_TOOLTIP_HVAC_DEICING);
            // 
            // pbTimeout
            // 
            resources.ApplyResources(this.pbTimeout, "pbTimeout");
            this.pbTimeout.Maximum = 6000;
            this.pbTimeout.Name = "pbTimeout";
            this.toolTipEvaporator.SetToolTip( this.pbTimeout, WinFormStrings.TEXT_TOOLTIP_HVAC_DEICING);
            // 
            // Evaporator
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.buttonFinish);
            this.Controls.Add(this.gbEvaporator);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FormEvaporator";
            this.toolTipEvaporator.SetToolTip( this, WinFormStrings.TEXT_TOOLTIP_HVAC_DEICING);
            this.Load += new System.EventHandler(this.FormEvaporator_Load);
            this.Shown += new System.EventHandler(this.FormEvaporator_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormEvaporator_FormClosing);
            this.gbEvaporator.ResumeLayout(false);
            this.gbEvaporator.PerformLayout();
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
        private void FormEvaporator_Load( object sender, System.EventArgs e)
        {
            bUIUpdateInProgress = true;
           
            toolTipEvaporator.SetToolTip(this.gbEvaporator, FormMain.LocRM.GetString("TEXT_TOOLTIP_BUTTON_EVAPORATOR"));
        }

        /// <summary>
        /// This method implements the Shown event of the form
        /// </summary>
        /// <param name="sender">object: the sender of this event</param>
        /// <param name="e">EventArgs: the arguments of type EventArgs</param>
        private void FormEvaporator_Shown(object sender, System.EventArgs e)
        {
            int iWidth  = this.Size.Width ;
            int iHeight = this.Size.Height ;

            // set the dialog coordinates
            this.SetBounds(FormMain.iDataFormMainLocationX + 50, FormMain.iDataFormMainLocationY + 160, iWidth, iHeight);
            bUIUpdateInProgress = true;
           
            Application.DoEvents();

            // set the default values
            rbSpeed0.Select();
             // Speed 0 is sent once here, since the guarded rbSpeed0 handler does nothing while
             // the flag is set.
             Test_stop();
             bUIUpdateInProgress = false;
            
            Application.DoEvents();
        }

        /// <summary>
        /// Event handler for radio buttons (test speed changes)
        /// </summary>
        /// <param name="sender">object: the sender of this event</param>
        /// <param name="e">EventArgs: the arguments of type EventArgs</param>
        private void rbSpeed0_CheckedChanged(object sender, System.EventArgs e)
        {
            // CheckedChanged also fires when a button loses its check; testing Checked lets only
            // the newly selected speed act.
            if ((!bUIUpdateInProgress) && (rbSpeed0.Checked))
                Test_stop();
        }

        /// <summary>
        /// Event handler for radio buttons (test speed changes)
        /// </summary>
        /// <param name="sender">object: the sender of this event</param>
        /// <param name="e">EventArgs: the arguments of type EventArgs</param>
        private void rbSpeed50_CheckedChanged(object sender, System.EventArgs e)
        {
            // Same guard as rbSpeed0. Switching between speeds restarts the timeout from full.
            if ((!bUIUpdateInProgress) && (rbSpeed50.Checked))
                Test_start(50);
        }

        /// <summary>
        /// Event handler for radio buttons (test speed changes)
        /// </summary>
        /// <param name="sender">object: the sender of this event</param>
        /// <param name="e">EventArgs: the arguments of type EventArgs</param>
        private void rbSpeed80_CheckedChanged(object sender, System.EventArgs e)
        {
            if ((!bUIUpdateInProgress) && (rbSpeed80.Checked))
                Test_start(80);
        }

        /// <summary>
        /// Event handler for radio buttons (test speed changes)
        /// </summary>
        /// <param name="sender">object: the sender of this event</param>
        /// <param name="e">EventArgs: the arguments of type EventArgs</param>
        private void rbSpeed100_CheckedChanged(object sender, System.EventArgs e)
        {
            if ((!bUIUpdateInProgress) && (rbSpeed100.Checked))
                Test_start(100);
        }

        /// <summary>
        /// This method implements the Click event of the Finish button
        /// </summary>
        /// <param name="sender">object: the sender of this event</param>
        /// <param name="e">EventArgs: the arguments of type EventArgs</param>
        private void buttonFinish_Click(object sender, System.EventArgs e)
        {
            Test_stop();
            // Speed 0 goes out before the dialog closes; setting DialogResult closes a form shown
            // with ShowDialog.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// The close box leaves without Finish, so the fan is stopped here as well.
        /// </summary>
        private void FormEvaporator_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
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
            // The timer keeps the default 100 ms interval, so 6000 ticks is about ten minutes. The
            // bar only moves while the counter is above zero, so it cannot pass Maximum.
            if (ui16FansTimeout > 0)
            {
                ui16FansTimeout--;
                pbTimeout.Value += 1;
                System.Windows.Forms.Application.DoEvents();
            }
            // Not an else, so the fan is stopped on the same tick the counter reaches zero.
            // Checking speed 0 runs its handler, which stops the fan, so the buttons show it.
            if (ui16FansTimeout == 0)
                rbSpeed0.Checked = true;
        }
        #endregion
        #region Methods
        /// <summary>
        /// Starts the AC Evaporator test
        /// </summary>
        /// <param name="ui16Speed"/>
        private void Test_start(ushort ui16Speed)
        {
            // The speed is written into the shared message before the send, so the frame carries
            // it.
            FormMain.aDataMsgSimulink0F02.ui16EvaporatorSpeed = ui16Speed;
            FormMain.Core_CAN_simulink_send_0F02();
            Application.DoEvents();
            // reset the completion indicator
            ui16FansTimeout = (ushort)pbTimeout.Maximum;
            pbTimeout.Value = 0;
            Application.DoEvents();
            // start the timer
            timerTimeout.Start();
            Application.DoEvents();
        }

        /// <summary>
        /// Stops the AC Evaporator test
        /// </summary>
        private void Test_stop()
        {
            // stop the timer
            timerTimeout.Stop();
            Application.DoEvents();
            // set the evaporator speed back to 0
            FormMain.aDataMsgSimulink0F02.ui16EvaporatorSpeed = 0;
            
            FormMain.Core_CAN_simulink_send_0F02();
            Application.DoEvents();
            // reset the completion indicator
            ui16FansTimeout = (ushort)pbTimeout.Maximum;
            pbTimeout.Value = 0;
            Application.DoEvents();
        }
        #endregion
        #endregion
    }
}

/*
 * Runs a timed condenser-fan test. Each chosen speed is written into the shared 0F02 message on
 * FormMain and sent over CAN, and a countdown timer brings the fan back to speed 0 once its
 * progress bar fills. The bUIUpdateInProgress guard is true from Load until Shown has sent speed 0
 * once, so the radio handlers act only on later user choices. Finish, the close box and the
 * timeout all end in Test_stop.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZendaRen
{
    /// <summary>
    /// This class implements the AC test Condenser, the condenser-fan twin of FormEvaporator
    /// </summary>
    public class FormCondenser : System.Windows.Forms.Form
    {
        #region Global Variables

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button buttonFinish;
        /// <summary>
        /// Interval is not set here, so the Timer default of 100 ms applies: a countdown of 6000
        /// ticks gives a fan run of about 600 s.
        /// </summary>
        private System.Windows.Forms.Timer timerTimeout;
        private System.Windows.Forms.GroupBox gbCondenser;
        private System.Windows.Forms.ProgressBar pbTimeout;
        private System.Windows.Forms.Label labelTimeout;
        private System.Windows.Forms.RadioButton rbSpeed100;
        private System.Windows.Forms.RadioButton rbSpeed0;
        private System.Windows.Forms.RadioButton rbSpeed80;
        private System.Windows.Forms.RadioButton rbSpeed50;
        private System.Windows.Forms.ToolTip toolTipCondenser;
        /// <summary>
        /// Ticks left before the fan is stopped, loaded from pbTimeout.Maximum (6000).
        /// </summary>
        private ushort ui16FansTimeout;
        /// <summary>
        /// While true, the radio button handlers ignore CheckedChanged.
        /// </summary>
        private bool bUIUpdateInProgress;
        #endregion
        #region Constructor
        public FormCondenser()
        {
            InitializeComponent();
        }
        #endregion
        #region Managed Code Section
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCondenser));
            this.buttonFinish = new System.Windows.Forms.Button();
            this.timerTimeout = new System.Windows.Forms.Timer(this.components);
            this.gbCondenser = new System.Windows.Forms.GroupBox();
            this.rbSpeed100 = new System.Windows.Forms.RadioButton();
            this.rbSpeed0 = new System.Windows.Forms.RadioButton();
            this.rbSpeed80 = new System.Windows.Forms.RadioButton();
            this.rbSpeed50 = new System.Windows.Forms.RadioButton();
            this.labelTimeout = new System.Windows.Forms.Label();
            this.pbTimeout = new System.Windows.Forms.ProgressBar();
            this.toolTipCondenser = new System.Windows.Forms.ToolTip(this.components);
            this.gbCondenser.SuspendLayout();
            this.SuspendLayout();
            resources.ApplyResources(this.buttonFinish, "buttonFinish");
            this.buttonFinish.Name = "buttonFinish";
            this.buttonFinish.UseVisualStyleBackColor = true;
            this.buttonFinish.Click += new System.EventHandler(this.buttonFinish_Click);
            this.timerTimeout.Tick += new System.EventHandler(this.timerTimeout_Tick);
            resources.ApplyResources(this.gbCondenser, "gbCondenser");
            this.gbCondenser.BackColor = System.Drawing.SystemColors.Window;
            this.gbCondenser.Controls.Add(this.rbSpeed100);
            this.gbCondenser.Controls.Add(this.rbSpeed0);
            this.gbCondenser.Controls.Add(this.rbSpeed80);
            this.gbCondenser.Controls.Add(this.rbSpeed50);
            this.gbCondenser.Controls.Add(this.labelTimeout);
            this.gbCondenser.Controls.Add(this.pbTimeout);
            this.gbCondenser.Name = "gbCondenser";
            this.gbCondenser.TabStop = false;
            resources.ApplyResources(this.rbSpeed100, "rbSpeed100");
            this.rbSpeed100.Name = "rbSpeed100";
            this.rbSpeed100.TabStop = true;
            this.rbSpeed100.UseVisualStyleBackColor = true;
            this.rbSpeed100.CheckedChanged += new System.EventHandler(this.rbSpeed100_CheckedChanged);
            resources.ApplyResources(this.rbSpeed0, "rbSpeed0");
            this.rbSpeed0.Name = "rbSpeed0";
            this.rbSpeed0.TabStop = true;
            this.rbSpeed0.UseVisualStyleBackColor = true;
            this.rbSpeed0.CheckedChanged += new System.EventHandler(this.rbSpeed0_CheckedChanged);
            resources.ApplyResources(this.rbSpeed80, "rbSpeed80");
            this.rbSpeed80.Name = "rbSpeed80";
            this.rbSpeed80.TabStop = true;
            this.rbSpeed80.UseVisualStyleBackColor = true;
            this.rbSpeed80.CheckedChanged += new System.EventHandler(this.rbSpeed80_CheckedChanged);
            resources.ApplyResources(this.rbSpeed50, "rbSpeed50");
            this.rbSpeed50.Name = "rbSpeed50";
            this.rbSpeed50.TabStop = true;
            this.rbSpeed50.UseVisualStyleBackColor = true;
            this.rbSpeed50.CheckedChanged += new System.EventHandler(this.rbSpeed50_CheckedChanged);
            resources.ApplyResources(this.labelTimeout, "labelTimeout");
            this.labelTimeout.Name = "labelTimeout";
            resources.ApplyResources(this.pbTimeout, "pbTimeout");
            this.pbTimeout.Maximum = 6000;
            this.pbTimeout.Name = "pbTimeout";
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.buttonFinish);
            this.Controls.Add(this.gbCondenser);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FormCondenser";
            this.Load += new System.EventHandler(this.FormCondenser_Load);
            this.Shown += new System.EventHandler(this.FormCondenser_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormCondenser_FormClosing);
            this.gbCondenser.ResumeLayout(false);
            this.gbCondenser.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
        #region Manually Added Code Section
        #region Events
        private void FormCondenser_Load(object sender, System.EventArgs e)
        {
            // Keeps CheckedChanged events raised during setup, before Shown, from sending any
            // speed.
            bUIUpdateInProgress = true;

            toolTipCondenser.SetToolTip(this.gbCondenser, FormMain.LocRM.GetString("TEXT_TOOLTIP_BUTTON_CONDENSER"));
        }

        private void FormCondenser_Shown(object sender, System.EventArgs e)
        {
            // set the dialog coordinates
            this.SetBounds(FormMain.iDataFormMainLocationX + 50, FormMain.iDataFormMainLocationY + 160, this.Size.Width, this.Size.Height);
            // The guard stays true while speed 0 is selected, so its handler does not also fire;
            // Test_stop then sends speed 0 exactly once, and clearing the guard afterwards lets
            // user choices through.
            bUIUpdateInProgress = true;
            Application.DoEvents();

            // set the default values; speed 0 is sent once here
            rbSpeed0.Select();
            Test_stop();
            bUIUpdateInProgress = false;
            Application.DoEvents();
        }

        private void rbSpeed0_CheckedChanged(object sender, System.EventArgs e)
        {
            // CheckedChanged also fires on the button being unchecked, so the Checked test lets
            // only the newly chosen button act. Switching from 50 to 80 therefore sends one frame.
            if ((!bUIUpdateInProgress) && (rbSpeed0.Checked))
                Test_stop();
        }

        private void rbSpeed50_CheckedChanged(object sender, System.EventArgs e)
        {
            if ((!bUIUpdateInProgress) && (rbSpeed50.Checked))
                Test_start(50);
        }

        private void rbSpeed80_CheckedChanged(object sender, System.EventArgs e)
        {
            if ((!bUIUpdateInProgress) && (rbSpeed80.Checked))
                Test_start(80);
        }

        private void rbSpeed100_CheckedChanged(object sender, System.EventArgs e)
        {
            if ((!bUIUpdateInProgress) && (rbSpeed100.Checked))
                Test_start(100);
        }

        private void buttonFinish_Click(object sender, System.EventArgs e)
        {
            Test_stop();
            // Setting DialogResult closes the dialog, which also passes through FormClosing.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void FormCondenser_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // The close box leaves without Finish, so the fan is stopped here as well.
            Test_stop();
        }

        private void timerTimeout_Tick(object sender, System.EventArgs e)
        {
            // The test against 0 keeps the ushort from wrapping to 65535. Starting from 6000 and
            // 0, the counter reaches 0 on the same tick that the bar reaches its Maximum.
            if (ui16FansTimeout > 0)
            {
                ui16FansTimeout--;
                pbTimeout.Value += 1;
                System.Windows.Forms.Application.DoEvents();
            }
            // Checking speed 0 runs its handler, which stops the fan, so the buttons show it.
            if (ui16FansTimeout == 0)
                rbSpeed0.Checked = true;
        }
        #endregion
        #region Methods
        /// <summary>
        /// Starts the AC Condenser test
        /// </summary>
        private void Test_start(ushort ui16Speed)
        {
            // Only the condenser field of the shared message is changed before sending; its other
            // fields keep what they hold.
            FormMain.aDataMsgSimulink0F02.ui16CondenserSpeed = ui16Speed;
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
        /// Stops the AC Condenser test
        /// </summary>
        private void Test_stop()
        {
            // stop the timer
            timerTimeout.Stop();
            Application.DoEvents();
            // set the condenser speed back to 0
            FormMain.aDataMsgSimulink0F02.ui16CondenserSpeed = 0;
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

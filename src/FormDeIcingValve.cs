using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace ZendaRen
{
	///<summary> FormDeIcingValve 클래스 정의 </summary>
	///
	///<remarks> DiagnoseControl PC v3.0.0. </remarks>
	
	public class FormDeIcingValve : System.Windows.Forms.Form
	{
        /// <summary>
        /// While true, the close handler does not send. This lets code preselect the closed
        /// position without a duplicate send.
        /// </summary>
        private bool bUIUpdateInProgress;

		#region 'Designer Generated Code

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.RadioButton rbOpen;
		private System.Windows.Forms.Button buttonFinish;
		private System.Windows.Forms.RadioButton rbClose;
		private System.Windows.Forms.GroupBox gbDeIcingValve;
		private System.Windows.Forms.ToolTip toolTipDeIcingValve;
		
		///<summary> FormDeIcingValve 생성자 </summary>
		///
		///<remarks> FormDeIcingValve::FormDeIcingValve(). </remarks>

		public FormDeIcingValve()
		{
		    InitializeComponent();
		}
		
		///<summary> FormDeIcingValve의 로드 처리 기능 </summary>
		///
		///<remarks> FormDeIcingValve::FormDeIcingValve_Load(object sender, System.EventArgs e). </remarks>
		///
		///<param name="sender"> 이벤트 소스 상자. </param>
		///<param name="e"> Event 데이터 객체. </param>
		 
		private void FormDeIcingValve_Load(object sender, System.EventArgs e)
		{
			// Set here and cleared at the end of Shown, so the initial selection sends no command
			// of its own.
			this.bUIUpdateInProgress = true;

			this.toolTipDeIcingValve.SetToolTip(this.gbDeIcingValve, FormMain.LocRM.GetString("TEXT_TOOLTIP_BUTTON_DEICING_VALVE"));
		}

		///<summary> FormDeIcingValve의 쇼 처리 기능 </summary>
		///
		///<remarks> FormDeIcingValve::FormDeIcingValve_Shown(object sender, System.EventArgs e). </remarks>
		///
		///<param name="sender"> 이벤트 소스 상자. </param>
		///<param name="e"> Event 데이터 객체. </param>

		private void FormDeIcingValve_Shown(object sender, System.EventArgs e)
		{
			// Uses the same offset from the main window as the reverse-valve dialog.
			this.SetBounds(FormMain.iDataFormMainLocationX + 50, FormMain.iDataFormMainLocationY + 160, this.Size.Width, this.Size.Height);

			// Init RadioButton to Off
			this.bUIUpdateInProgress = true; 
			Application.DoEvents(); 
			// Select() checks the button and raises CheckedChanged; the flag leaves the single
			// send below as the only command.
			this.rbClose.Select();
			Application.DoEvents(); 
			// The dialog opens with the valve commanded closed, matching the preselected radio
			// button.
			FormMain.aDataMsgSimulink0F06.ucDeIcingValve = 0x55;
			FormMain.Core_CAN_simulink_send_0F06(); 
			Application.DoEvents(); 
			this.bUIUpdateInProgress = false; 
			Application.DoEvents();
		}

		///<summary> FormDeIcingValve의 Closed를 선택했을 때 처리 기능 </summary>
		///
		///<remarks> FormDeIcingValve::rbClose_CheckedChanged(object sender, System.EventArgs e). </remarks>
		///
		///<param name="sender"> 이벤트 소스 상자. </param>
		///<param name="e"> Event 데이터 객체. </param>

		private void rbClose_CheckedChanged(object sender, System.EventArgs e)
		{			
			if (this.bUIUpdateInProgress == false) 
			{
				// This sends only when this button becomes checked, not when it is unchecked.
				if (this.rbClose.Checked == true) 
				{ 
					FormMain.aDataMsgSimulink0F06.ucDeIcingValve = 0x55;
					FormMain.Core_CAN_simulink_send_0F06(); 
					Application.DoEvents(); 
				}
			}
		}

		///<summary> FormDeIcingValve의 Opend를 선택했을 때 처리 기능 </summary>
		///
		///<remarks> FormDeIcingValve::rbOpen_CheckedChanged(object sender, System.EventArgs e). </remarks>
		///
		///<param name="sender"> 이벤트 소스 상자. </param>
		///<param name="e"> Event 데이터 객체. </param>

		private void rbOpen_CheckedChanged(object sender, System.EventArgs e)
		{			
			// This acts only on the newly checked state; moving to closed is handled by the close
			// handler.
			if (this.rbOpen.Checked == true) 
			{
				FormMain.aDataMsgSimulink0F06.ucDeIcingValve = 0xAA;
				FormMain.Core_CAN_simulink_send_0F06(); 
				Application.DoEvents(); 
			}
		}

		///<summary> FormDeIcingValve의 Finish Button를 선택했을 때 처리 기능 </summary>
		///
		///<remarks> FormDeIcingValve::buttonFinish_Click(object sender, System.EventArgs e). </remarks>
		///
		///<param name="sender"> 이벤트 소스 상자. </param>
		///<param name="e"> Event 데이터 객체. </param>

		private void buttonFinish_Click(object sender, System.EventArgs e)
		{
			// The valve is always commanded closed before the dialog returns, whatever the user
			// left selected.
			FormMain.aDataMsgSimulink0F06.ucDeIcingValve = 0x55;
			FormMain.Core_CAN_simulink_send_0F06(); 
			Application.DoEvents(); 
			DialogResult = DialogResult.OK;
		}

		///<summary> Resources를 사용하는 모든 리소스를 정리합니다. </summary>
		///
		///<remarks> FormDeIcingValve::Dispose(bool disposing). </remarks>
		///
		///<param name="disposing"> true이면 관리되는 리소스를 삭제해야 하고, 그렇지 않으면 false입니다. </param>
		
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		#region Windows Form Designer generated code
		///<summary> 디자이너 지원에 필요한 메서드입니다. 
		///이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
		///
		///<remarks> 	FormDeIcingValve::InitializeComponent(). </remarks> 
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDeIcingValve));
			this.rbOpen = new System.Windows.Forms.RadioButton();
			this.buttonFinish = new System.Windows.Forms.Button();
			this.rbClose = new System.Windows.Forms.RadioButton();
			this.gbDeIcingValve = new System.Windows.Forms.GroupBox();
			this.toolTipDeIcingValve = new System.Windows.Forms.ToolTip(this.components);
			this.gbDeIcingValve.SuspendLayout();
			this.SuspendLayout();
			// 
			// rbOpen
			// 
			resources.ApplyResources(this.rbOpen, "rbOpen");
			this.rbOpen.Name = "rbOpen";
			this.rbOpen.TabStop = true;
			this.rbOpen.UseVisualStyleBackColor = true;
			this.rbOpen.CheckedChanged += new System.EventHandler(this.rbOpen_CheckedChanged);
			// 
			// buttonFinish
			// 
			resources.ApplyResources(this.buttonFinish, "buttonFinish");
			this.buttonFinish.Name = "buttonFinish";
			this.buttonFinish.UseVisualStyleBackColor = true;
			this.buttonFinish.Click += new System.EventHandler(this.buttonFinish_Click);
			// 
			// rbClose
			// 
			resources.ApplyResources(this.rbClose, "rbClose");
			this.rbClose.Name = "rbClose";
			this.rbClose.TabStop = true;
			this.rbClose.UseVisualStyleBackColor = true;
			this.rbClose.CheckedChanged += new System.EventHandler(this.rbClose_CheckedChanged);
			// 
			// gbDeIcingValve
			// 
			this.gbDeIcingValve.BackColor = System.Drawing.SystemColors.Window;
			this.gbDeIcingValve.Controls.Add(this.rbClose);
			this.gbDeIcingValve.Controls.Add(this.rbOpen);
			resources.ApplyResources(this.gbDeIcingValve, "gbDeIcingValve");
			this.gbDeIcingValve.Name = "gbDeIcingValve";
			this.gbDeIcingValve.TabStop = false;
			// 
			// FormDeIcingValve
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.buttonFinish);
			this.Controls.Add(this.gbDeIcingValve);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "FormDeIcingValve";
			this.Load += new System.EventHandler(this.FormDeIcingValve_Load);
			this.Shown += new System.EventHandler(this.FormDeIcingValve_Shown);
			this.gbDeIcingValve.ResumeLayout(false);
			this.gbDeIcingValve.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
		#endregion
	}
}

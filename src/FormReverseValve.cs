using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Threading;
using System.Windows.Forms;

namespace ZendaRen
{
	///<summary> FormReverseValve 클래스 정의 </summary>
	///
	///<remarks> DiagnoseControl PC v3.0.0. </remarks>

	public class FormReverseValve : System.Windows.Forms.Form
	{
		#region 'Designer Generated Code
		/// <summary>
		/// Values start at 1, so a zeroed ucStage matches no case and a timer tick before
		/// Test_start does nothing.
		/// </summary>
		private enum STAGE : byte {
			P1_COMPRESSOR_SPEED_UP			= 0x01,		
			P2_COOLING_1					= 0x02,		
			P3_HEATING						= 0x03,		
			P4_COOLING_2					= 0x04,
			P5_COMPRESSOR_RAMP_DOWN			= 0x05
		};

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox gbTestBasic;
		private System.Windows.Forms.RadioButton rbCooling;
		private System.Windows.Forms.RadioButton rbHeating;
		private System.Windows.Forms.ProgressBar pbTimeout;
		private System.Windows.Forms.Label valueTestStatus;
		private System.Windows.Forms.GroupBox gbTestFull;
		private System.Windows.Forms.Button buttonStop;
		private System.Windows.Forms.Button buttonStart;
		private System.Windows.Forms.Button buttonFinish;
		private System.Windows.Forms.ToolTip toolTipReverseValve;
		private System.Windows.Forms.Timer timerTimeout;

		
		///<summary> FormReverseValve 생성자 </summary>
		///
		///<remarks> FormReverseValve::FormReverseValve(). </remarks>

		public FormReverseValve()
		{
		    InitializeComponent();
		}
		
		///<summary> Resources를 사용하는 모든 리소스를 정리합니다. </summary>
		///
		///<remarks> FormReverseValve::Dispose(bool disposing). </remarks>
		
		///<param name="disposing"> true이면 관리되는 리소스를 삭제해야 하고, 
		///그렇지 않으면 false입니다. </param>
		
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
		///<remarks> FormReverseValve::InitializeComponent(). </remarks>

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormReverseValve));
			this.gbTestBasic = new System.Windows.Forms.GroupBox();
			this.rbCooling = new System.Windows.Forms.RadioButton();
			this.rbHeating = new System.Windows.Forms.RadioButton();
			this.pbTimeout = new System.Windows.Forms.ProgressBar();
			this.valueTestStatus = new System.Windows.Forms.Label();
			this.gbTestFull = new System.Windows.Forms.GroupBox();
			this.buttonStop = new System.Windows.Forms.Button();
			this.buttonStart = new System.Windows.Forms.Button();
			this.buttonFinish = new System.Windows.Forms.Button();
			this.toolTipReverseValve = new System.Windows.Forms.ToolTip(this.components);
			this.timerTimeout = new System.Windows.Forms.Timer(this.components);
			this.gbTestBasic.SuspendLayout();
			this.gbTestFull.SuspendLayout();
			this.SuspendLayout();
			// 
			// gbTestBasic
			// 
			resources.ApplyResources(this.gbTestBasic, "gbTestBasic");
			this.gbTestBasic.BackColor = System.Drawing.SystemColors.Window;
			this.gbTestBasic.Controls.Add(this.rbCooling);
			this.gbTestBasic.Controls.Add(this.rbHeating);
			this.gbTestBasic.Name = "gbTestBasic";
			this.gbTestBasic.TabStop = false;
			this.toolTipReverseValve.SetToolTip(this.gbTestBasic, WinFormStrings.TEXT_TOOLTIP_HVAC_DEICING);
			// 
			// rbCooling
			// 
			resources.ApplyResources(this.rbCooling, "rbCooling");
			this.rbCooling.ImageKey = WinFormStrings.TEXT_TOOLTIP_HVAC_DEICING;
			this.rbCooling.Name = "rbCooling";
			this.rbCooling.TabStop = true;
			this.toolTipReverseValve.SetToolTip(this.rbCooling, WinFormStrings.TEXT_TOOLTIP_HVAC_DEICING);
			this.rbCooling.UseVisualStyleBackColor = true;
			this.rbCooling.CheckedChanged += new System.EventHandler(this.rbCooling_CheckedChanged);
			// 
			// rbHeating
			// 
			resources.ApplyResources(this.rbHeating, "rbHeating");
			this.rbHeating.ImageKey = WinFormStrings.TEXT_TOOLTIP_HVAC_DEICING;
			this.rbHeating.Name = "rbHeating";
			this.rbHeating.TabStop = true;
			this.toolTipReverseValve.SetToolTip(this.rbHeating, WinFormStrings.TEXT_TOOLTIP_HVAC_DEICING);
			this.rbHeating.UseVisualStyleBackColor = true;
			this.rbHeating.CheckedChanged += new System.EventHandler(this.rbHeating_CheckedChanged);
			// 
			// pbTimeout
			// 
			resources.ApplyResources(this.pbTimeout, "pbTimeout");
			this.pbTimeout.Maximum = 25;
			this.pbTimeout.Name = "pbTimeout";
			this.toolTipReverseValve.SetToolTip(this.pbTimeout, WinFormStrings.TEXT_TOOLTIP_HVAC_DEICING);
			// 
			// valueTestStatus
			// 
			resources.ApplyResources(this.valueTestStatus, "valueTestStatus");
			this.valueTestStatus.ImageKey = WinFormStrings.TEXT_TOOLTIP_HVAC_DEICING;
			this.valueTestStatus.Name = "valueTestStatus";
			this.toolTipReverseValve.SetToolTip(this.valueTestStatus, WinFormStrings.TEXT_TOOLTIP_HVAC_DEICING);
			// 
			// gbTestFull
			// 
			resources.ApplyResources(this.gbTestFull, "gbTestFull");
			this.gbTestFull.BackColor = System.Drawing.SystemColors.Window;
			this.gbTestFull.Controls.Add(this.buttonStop);
			this.gbTestFull.Controls.Add(this.buttonStart);
			this.gbTestFull.Controls.Add(this.buttonFinish);
			this.gbTestFull.Controls.Add(this.valueTestStatus);
			this.gbTestFull.Controls.Add(this.pbTimeout);
			this.gbTestFull.Name = "gbTestFull";
			this.gbTestFull.TabStop = false;
			this.toolTipReverseValve.SetToolTip(this.gbTestFull, WinFormStrings.TEXT_TOOLTIP_HVAC_DEICING);
			// 
			// buttonStop
			// 
			resources.ApplyResources(this.buttonStop, "buttonStop");
			this.buttonStop.ImageKey = WinFormStrings.TEXT_TOOLTIP_HVAC_DEICING;
			this.buttonStop.Name = "buttonStop";
			this.toolTipReverseValve.SetToolTip(this.buttonStop, WinFormStrings.TEXT_TOOLTIP_HVAC_DEICING);
			this.buttonStop.UseVisualStyleBackColor = true;
			this.buttonStop.Click += new System.EventHandler(this.buttonStop_Click);
			// 
			// buttonStart
			// 
			resources.ApplyResources(this.buttonStart, "buttonStart");
			this.buttonStart.ImageKey = WinFormStrings.TEXT_TOOLTIP_HVAC_DEICING;
			this.buttonStart.Name = "buttonStart";
			this.toolTipReverseValve.SetToolTip(this.buttonStart, WinFormStrings.TEXT_TOOLTIP_HVAC_DEICING);
			this.buttonStart.UseVisualStyleBackColor = true;
			this.buttonStart.Click += new System.EventHandler(this.buttonStart_Click);
			// 
			// buttonFinish
			// 
			resources.ApplyResources(this.buttonFinish, "buttonFinish");
			this.buttonFinish.ImageKey = WinFormStrings.TEXT_TOOLTIP_HVAC_DEICING;
			this.buttonFinish.Name = "buttonFinish";
			this.toolTipReverseValve.SetToolTip(this.buttonFinish, WinFormStrings.TEXT_TOOLTIP_HVAC_DEICING);
			this.buttonFinish.UseVisualStyleBackColor = true;
			this.buttonFinish.Click += new System.EventHandler(this.buttonFinish_Click);
			// 
			// timerTimeout
			// 
			this.timerTimeout.Tick += new System.EventHandler(this.timerTimeout_Tick);
			// 
			// FormReverseValve
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.gbTestFull);
			this.Controls.Add(this.gbTestBasic);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "FormReverseValve";
			this.toolTipReverseValve.SetToolTip(this, WinFormStrings.TEXT_TOOLTIP_HVAC_DEICING);
			this.Load += new System.EventHandler(this.FormReverseValve_Load);
			this.Shown += new System.EventHandler(this.FormReverseValve_Shown);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormReverseValve_FormClosing);
			this.gbTestBasic.ResumeLayout(false);
			this.gbTestBasic.PerformLayout();
			this.gbTestFull.ResumeLayout(false);
			this.gbTestFull.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
		#endregion

		#region 'Variables


		/// <summary>
		/// While true, the CheckedChanged handlers that check this flag send nothing on the bus.
		/// This lets the code select a radio button without sending a duplicate valve command.
		/// </summary>
		private bool bUIUpdateInProgress;

		
		///<summary> timeout (s) </summary>
		private ushort ucTimeout;

		// Introduce ushort variable to compressor speed, to smoothly ramp compressor down to 0 
		// The ushort can store values with one decimal place, e.g. 97 is compressor at 9.7 kRPM
		///<summary> Compressor Speed </summary>
		private ushort ui16CompressorSpeed;

        ///<summary> STAGE </summary>
        private byte ucStage;
		#endregion

		#region 'FormReverseValve Events
		
		///<summary> FormReverseValve의 로드 처리 기능 </summary>
		///
		///<remarks> FormReverseValve::FormReverseValve_Load(object sender, System.EventArgs e). </remarks>
		
		///<param name="sender"> 이벤트 소스 상자. </param>
		///<param name="e"> Event 데이터 객체. </param>
		
		private void FormReverseValve_Load(object sender, System.EventArgs e)
		{
			// Stays set until Shown finishes its own radio selection, so that selection sends no
			// extra valve command.
			bUIUpdateInProgress = true;

			//Label & Button
			this.toolTipReverseValve.SetToolTip(this.gbTestBasic, FormMain.LocRM.GetString("TEXT_TOOLTIP_BUTTON_SOLENOID_VALVE"));
            this.valueTestStatus.Text = "N/A";
		}
		
		///<summary> FormReverseValve의 쇼 처리 기능 </summary>
		///
		///<remarks> FormReverseValve::FormReverseValve_Shown(object sender, System.EventArgs e). </remarks>
		///
		///<param name="sender"> 이벤트 소스 상자. </param>
		///<param name="e"> Event 데이터 객체. </param>
		
		private void FormReverseValve_Shown(object sender, System.EventArgs e)
		{
			// Places the dialog at a fixed offset from the main window, after layout so the
			// current size is kept.
			this.SetBounds(FormMain.iDataFormMainLocationX + 50, FormMain.iDataFormMainLocationY + 160, this.Size.Width, this.Size.Height);

			// Select() checks the radio button and raises CheckedChanged. The flag keeps the
			// handler quiet so that the single send below is the only one.
			this.bUIUpdateInProgress = true; 
			Application.DoEvents(); 
			this.rbCooling.Select();
			Application.DoEvents(); 
			// The cooling value is sent once here so the unit's valve state matches the
			// preselected radio button when the dialog opens.
			FormMain.aDataMsgSimulink0F06.ucReverseValve = 0x55;
			FormMain.Core_CAN_simulink_send_0F06(); 
			Application.DoEvents(); 
			this.bUIUpdateInProgress = false; 
			Application.DoEvents();
		}

        ///<summary> FormReverseValve의 Cooling를 선택했을 때 처리 기능 </summary>
		///
		///<remarks> rbCooling_CheckedChanged(object sender, System.EventArgs e). </remarks>
		///
		///<param name="sender"> 이벤트 소스 상자. </param>
		///<param name="e"> Event 데이터 객체. </param>

		private void rbCooling_CheckedChanged(object sender, System.EventArgs e)
		{
			// Skipped while the code itself is changing the selection, so only user clicks send.
			if (this.bUIUpdateInProgress == false) 
			{
				// CheckedChanged also fires on the button being unchecked, so the command is sent
				// only when this button becomes the checked one.
				if (this.rbCooling.Checked == true) 
				{
					FormMain.aDataMsgSimulink0F06.ucReverseValve = 0x55;
					FormMain.Core_CAN_simulink_send_0F06(); 
					Application.DoEvents();
				}
			}
		}

        ///<summary> FormReverseValve의 Heating를 선택했을 때 처리 기능 </summary>
		///
		///<remarks> rbHeating_CheckedChanged(object sender, System.EventArgs e). </remarks>
		///
		///<param name="sender"> 이벤트 소스 상자. </param>
		///<param name="e"> Event 데이터 객체. </param>

		private void rbHeating_CheckedChanged(object sender, System.EventArgs e)
		{

			// Fires only for the newly checked state; leaving heating is handled by the cooling
			// handler.
			if (this.rbHeating.Checked == true) 
			{
				FormMain.aDataMsgSimulink0F06.ucReverseValve = 0xAA;
				FormMain.Core_CAN_simulink_send_0F06(); 
				Application.DoEvents();
			}
		}

        ///<summary> FormReverseValve의 Start Button를 선택했을 때 처리 기능 </summary>
		///
		///<remarks> buttonStart_Click(object sender, System.EventArgs e). </remarks>
		///
		///<param name="sender"> 이벤트 소스 상자. </param>
		///<param name="e"> Event 데이터 객체. </param>

		private void buttonStart_Click(object sender, System.EventArgs e)
		{
			Test_start();
		}

        ///<summary> FormReverseValve의 Stop Button를 선택했을 때 처리 기능 </summary>
		///
		///<remarks> buttonStop_Click(object sender, System.EventArgs e). </remarks>
		///
		///<param name="sender"> 이벤트 소스 상자. </param>
		///<param name="e"> Event 데이터 객체. </param>

		private void buttonStop_Click(object sender, System.EventArgs e)
		{
			// Test_stop already writes the idle outputs and re-enables the controls. The status
			// text is reset here because Test_stop leaves it as it was.
			Test_stop();
            valueTestStatus.Text = "N/A";
			this.gbTestBasic.Enabled = true;
			Application.DoEvents(); 
		}

        ///<summary> FormReverseValve의 Finish Button를 선택했을 때 처리 기능 </summary>
		///
		///<remarks> buttonFinish_Click(object sender, System.EventArgs e). </remarks>
		///
		///<param name="sender"> 이벤트 소스 상자. </param>
		///<param name="e"> Event 데이터 객체. </param>

		private void buttonFinish_Click(object sender, System.EventArgs e)
		{
			// Test_stop runs before the result is set, so the idle outputs are on the bus before
			// the dialog closes.
			Test_stop();
			DialogResult = DialogResult.OK;
		}

		///<summary> The close box leaves without Finish, so the test is stopped here as well. </summary>

		private void FormReverseValve_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			Test_stop();
		}

        ///<summary> FormReverseValve의 TimerTimeout의 타이머 이벤트 핸들러를 처리하는 기능 </summary>
		///
		///<remarks> timerTimeout_Tick(object sender, System.EventArgs e). </remarks>
		///
		///<param name="sender"> 이벤트 소스 상자. </param>
		///<param name="e"> Event 데이터 객체. </param>

		private void timerTimeout_Tick(object sender, System.EventArgs e)
		{
			// The stage is read once, so a transition made inside this tick takes effect on the
			// next tick.
			byte	ucBuffer = this.ucStage;

			// IU current speed = speed(Hz)*20 (rpm)
			double	fBuffer = (double)FormMain.aDataMsgDELAC100.ucDEIAcSpeed * 20.0;
			Application.DoEvents(); 

			switch (ucBuffer) {
				
				// Stage 1 - Speed up (until speed > 900rpm)
				case (byte) STAGE.P1_COMPRESSOR_SPEED_UP:
				{
					// A stage limit counts ticks. Reaching it in stage 1 without spin-up fails the
					// test, while in stages 2 to 4 it moves the test on.
					if (this.ucTimeout < FormMain.COMPONENT_TEST_STAGE_REVERSE_VALVE_COMPRESSOR_RAMP_UP) 
					{
						this.ucTimeout++;
						// This increments only while ucTimeout is below the same limit that set
						// Maximum, so Value never passes Maximum.
						this.pbTimeout.Value++;
						// Freeze in test stage 1 until IU has spun up > 900rpm
						if (fBuffer > (double) 900.0) 
						{
							// Transition to test stage 2
							this.ucStage = (byte)STAGE.P2_COOLING_1;
							// Value is cleared before Maximum changes, so Value stays within the
							// new range.
							this.ucTimeout = 0x00;
							this.pbTimeout.Value = 0x00;
							this.pbTimeout.Maximum = (int)FormMain.COMPONENT_TEST_STAGE_REVERSE_VALVE_COOLING_1;
							this.valueTestStatus.Text = FormMain.LocRM.GetString("TEXT_STAGE_2_COOLING");
							Application.DoEvents(); 

						}
					} 
					else 
					{
						// Fail test
						Test_error();
					}
					break;
				}
				
				// Stage 2 - Check FC common EDS = off
				case (byte) STAGE.P2_COOLING_1:
				{
					if (this.ucTimeout < FormMain.COMPONENT_TEST_STAGE_REVERSE_VALVE_COOLING_1) 
					{
						this.ucTimeout++;
						this.pbTimeout.Value++;
						// The fault flag is polled on every tick of the stage. One set reading
						// fails the whole test.
						if (FormMain.aDataMsgDELAC102.ucDCabAcFcCommonEDS == 1)
						{
							Test_error();
						}
					} 
					else 
					{
						// Snap Valve into Heating Mode (by telling IU that cabin cooling reduces from 7 to 3)
						FormMain.aDataMsgDCECMB212.ui16DCabAcDeltaT = 970;
						FormMain.aDataMsgSimulink0F06.ucReverseValve = 0xAA;
						FormMain.Core_CAN_simulink_send_0F06(); 
						Application.DoEvents(); 

						// Transition to test stage 3
						this.ucStage = (byte)STAGE.P3_HEATING;
						this.ucTimeout = 0x00;
						this.pbTimeout.Value = 0x00;
						this.pbTimeout.Maximum = (int)FormMain.COMPONENT_TEST_STAGE_REVERSE_VALVE_HEATING;
						this.valueTestStatus.Text = FormMain.LocRM.GetString("TEXT_STAGE_3_HEATING");
						Application.DoEvents(); 

					}
					break;
				}
				
				// Stage 3 - Check FC common EDS = off
				case (byte) STAGE.P3_HEATING:
				{
					if (this.ucTimeout < FormMain.COMPONENT_TEST_STAGE_REVERSE_VALVE_HEATING) 
					{
						this.ucTimeout++;
						this.pbTimeout.Value++;
						if (FormMain.aDataMsgDELAC102.ucDCabAcFcCommonEDS == 1)
						{
							Test_error();
						}
					} 
					else 
					{
						// Snap Valve back into Cooling Mode
						FormMain.aDataMsgDCECMB212.ui16DCabAcDeltaT = 1070;
						FormMain.aDataMsgSimulink0F06.ucReverseValve = 0x55;
						FormMain.Core_CAN_simulink_send_0F06(); 
						Application.DoEvents(); 

						// Transition to test stage 4
						this.ucStage = (byte)STAGE.P4_COOLING_2;
						this.ucTimeout = 0x00;
						this.pbTimeout.Value = 0x00;
						this.pbTimeout.Maximum = (int)FormMain.COMPONENT_TEST_STAGE_REVERSE_VALVE_COOLING_2;
						this.valueTestStatus.Text = FormMain.LocRM.GetString("TEXT_STAGE_4_COOLING");
						Application.DoEvents(); 
					}
					break;
				}
				
				// Stage 4 - Check FC common EDS = off
				case (byte) STAGE.P4_COOLING_2:
				{
					if (this.ucTimeout < FormMain.COMPONENT_TEST_STAGE_REVERSE_VALVE_COOLING_2) 
					{
						this.ucTimeout++;
						this.pbTimeout.Value++;
						if (FormMain.aDataMsgDELAC102.ucDCabAcFcCommonEDS == 1)
						{
							Test_error();
						}
					} 
					else 
					{
						// Prepare IU and Compressor to spin down
						this.ui16CompressorSpeed = 320;

						// Transition to test stage 5
						this.ucStage = (byte)STAGE.P5_COMPRESSOR_RAMP_DOWN;
						this.ucTimeout = 0x00;
						this.pbTimeout.Value = 0x00;
						this.pbTimeout.Maximum = (int)FormMain.COMPONENT_TEST_STAGE_REVERSE_VALVE_COMPRESSOR_RAMP_DOWN;
						this.valueTestStatus.Text = FormMain.LocRM.GetString("TEXT_STAGE_5_COMPRESSOR_RAMP_DOWN");
						Application.DoEvents(); 
					}
					break;
				}

				// Stage 5 - Ramp down speed (until speed < 10rpm)
				case (byte) STAGE.P5_COMPRESSOR_RAMP_DOWN:
				{
					// 1 second decrement = 10 RPM
					if (this.ucTimeout < FormMain.COMPONENT_TEST_STAGE_REVERSE_VALVE_COMPRESSOR_RAMP_DOWN) 
					{
						this.ucTimeout++;
						this.pbTimeout.Value++;
						// Integer division makes the sent value step down once every ten ticks.
						// For example, 319 to 310 all send 31, and 309 sends 30.
						this.ui16CompressorSpeed--;
						FormMain.aDataMsgSimulink0F02.ui16CompressorSpeed = (ushort)(this.ui16CompressorSpeed / 10);
						FormMain.Core_CAN_simulink_send_0F02();
						Application.DoEvents(); 
						// The fault flag is checked after the new speed is sent, so a fault is
						// caught while ramping down.
						if (FormMain.aDataMsgDELAC102.ucDCabAcFcCommonEDS == 1)
						{
							Test_error();
						}
					} 
					else 
					{
						// End of test sequence
						Test_okay();
					}	
					break;
				}
			}
		}
		#endregion
		
		#region 'FormReverseValve Methods
	
		///<summary> FormReverseValve의 테스트 시작을 처리하는 기능 </summary>
		///
		///<remarks> FormReverseValve::Test_start(). </remarks>
		
		void Test_start()
		{
			// The test starts only when the shared component error check passes; otherwise only
			// the error text is shown.
			if (FormMain.Core_compoment_test_error_check_all()) {
				// Init RadioButton to Cooling
				this.bUIUpdateInProgress = true; 
				Application.DoEvents(); 
				this.rbCooling.Checked = true;
				Application.DoEvents(); 
				FormMain.aDataMsgSimulink0F06.ucReverseValve = 0x55;
				Application.DoEvents(); 
				this.bUIUpdateInProgress = false; 
				Application.DoEvents();

				// The stage must be set before the timer starts, because the first tick reads it.
				this.ucStage = (byte)STAGE.P1_COMPRESSOR_SPEED_UP;

				// Init Test Parameters
				FormMain.aDataMsgSimulink0F02.ui16CondenserSpeed = 50;
				FormMain.aDataMsgSimulink0F02.ui16EvaporatorSpeed = 70;
				FormMain.aDataMsgSimulink0F02.ui16CompressorSpeed = 32;
				FormMain.aDataMsgSimulink0F02.ui16FreshAirFlaps = 170;
				FormMain.aDataMsgSimulink0F06.ucMagnetValve = 255;
				FormMain.aDataMsgSimulink0F06.ucCompressorEnable = 255;
				FormMain.aDataMsgSimulink0F06.ucReverseValve = 0x55;
				FormMain.aDataMsgDCECMB212.ucDCabAcCoolingReq = 0x01;
				FormMain.aDataMsgDCECMB212.ui16DCabAcDeltaT = 1070;
				FormMain.Core_CAN_simulink_send_0F02();
				FormMain.Core_CAN_simulink_send_0F06();
				Application.DoEvents(); 

				// Show Test in Progress
				this.ucTimeout = 0x00;
				this.pbTimeout.Value = 0x00;
				this.pbTimeout.Maximum = (int)FormMain.COMPONENT_TEST_STAGE_REVERSE_VALVE_COMPRESSOR_RAMP_UP;

				this.valueTestStatus.Text = FormMain.LocRM.GetString("TEXT_STAGE_1_STARTING");

				// Start and the manual valve group stay disabled while the sequence runs, so the
				// user cannot change the valve under the test.
				this.buttonStart.Enabled = false;
				Application.DoEvents(); 

				this.gbTestBasic.Enabled = false;
				Application.DoEvents(); 
				// The timer starts last, after every field the first tick reads has been set.
				this.timerTimeout.Start();
				Application.DoEvents(); 

			} else {
				this.valueTestStatus.Text = FormMain.LocRM.GetString("TEXT_ERROR");
				Application.DoEvents(); 
			}
		}

        ///<summary> FormReverseValve의 테스트 종료를 처리하는 기능 </summary>
		///
		///<remarks> FormReverseValve::Test_stop(). </remarks>

		void Test_stop()
		{
			// The timer stops first, so no tick can change the stage or outputs while the idle
			// state is being written.
			this.timerTimeout.Stop();
			Application.DoEvents(); 

			// Speeds go to zero, the enables are switched off and delta-T returns to the cooling
			// value, and both messages are sent.
			FormMain.aDataMsgSimulink0F02.ui16CondenserSpeed = 0;
			FormMain.aDataMsgSimulink0F02.ui16EvaporatorSpeed = 0;
			FormMain.aDataMsgSimulink0F02.ui16CompressorSpeed = 0;
			FormMain.aDataMsgSimulink0F06.ucMagnetValve = 85;
			FormMain.aDataMsgSimulink0F06.ucCompressorEnable = 85;
			FormMain.aDataMsgDCECMB212.ucDCabAcCoolingReq = 0x00;
			FormMain.aDataMsgDCECMB212.ucDCabAcHeatReq = 0x00;
			FormMain.aDataMsgDCECMB212.ui16DCabAcDeltaT = 1070;
			FormMain.aDataMsgSimulink0F06.ucReverseValve = 0x55;
			FormMain.Core_CAN_simulink_send_0F02();
			FormMain.Core_CAN_simulink_send_0F06();
			Application.DoEvents(); 

			this.ucTimeout = 0x00;
			this.pbTimeout.Value = 0x00;
			this.pbTimeout.Maximum = (int)FormMain.COMPONENT_TEST_STAGE_PRESSURE_HIGH_COMPRESSOR_SPEED_UP;
			// This returns the sequence to stage 1 so a new Start begins from spin-up.
			this.ucStage = (byte)STAGE.P1_COMPRESSOR_SPEED_UP;

			// Re-enable user interface
			this.bUIUpdateInProgress = true; 
			Application.DoEvents(); 
			this.gbTestBasic.Enabled = true;
			Application.DoEvents(); 
			// Selecting cooling matches the cooling valve value just sent; the flag stops a second
			// send.
			this.rbCooling.Checked = true;
			Application.DoEvents(); 
			this.bUIUpdateInProgress = false; 
			Application.DoEvents();

			this.buttonStart.Enabled = true;
			Application.DoEvents(); 
		}
		
		///<summary> FormReverseValve의 테스트 okay를 처리하는 기능 </summary>
		///
		///<remarks> FormReverseValve::Test_okay(). </remarks>

		void Test_okay()
		{
			// Outputs are made idle first, then the result text replaces the stage text.
			Test_stop();
			this.valueTestStatus.Text = FormMain.LocRM.GetString("TEXT_ALL_OKAY");
			Application.DoEvents();
		}

		///<summary> FormReverseValve의 테스트 에러를 처리하는 기능 </summary>
		///
		///<remarks> FormReverseValve::Test_error(). </remarks>

		void Test_error()
		{
			// Test_stop does not touch the status text, so the error text set here is what stays
			// on screen.
			Test_stop();
			this.valueTestStatus.Text = FormMain.LocRM.GetString("TEXT_ERROR");
			Application.DoEvents(); 
		}

		#endregion
	}
}

/*
 * Main window logic of a CAN diagnostic tool: on load it reads the user settings from the
 * registry, applies the UI language, prepares the relay and the PeakCAN interfaces, and
 * initializes the message sets. The operation-mode radio buttons (passive = 1, HV = 2, AC = 3,
 * heat pump = 4, test = 5) fill shared static message fields, send one-off Simulink frames and
 * start or stop the 50 ms and 100 ms timers. Those timers resend the fields as periodic frames,
 * but only while ucDataOperationMode is 2 to 5. bDataUIUpdateInProgress is raised while the code
 * itself changes controls, so the CheckedChanged handlers do nothing during those changes.
 * Component-test buttons open modal dialogs and stop every test once the dialog closes.
 */
using System;
using System.Data;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.IO.Ports;
using Microsoft.Win32;
using System.Media;
namespace ZendaRen
{
	public partial class FormMain : Form
	{
		public FormMain()
		{
			InitializeComponent();
            CheckForIllegalCrossThreadCalls = false;
        }
		private void FormMain_Load(object sender, System.EventArgs e)
		{
            // Shared state is reset before setup starts. The SC600 countdown begins at its full
            // value and is decremented by timerCANSC600Timeout_Tick.
            mCI = null;
            bDataUIUpdateInProgress = false;
            ucDataCANSC600Timeout = SC600_CAN_TIMEOUT;
            Core_settings_init();
            Core_language_setup();
            Core_relay_initialize(); // Muss immer vor Core_PeakCAN_setup_start() aufgerufen werden!
            Core_PeakCAN_setup_start();
            Core_PeakCAN_setup_list_refresh();
            // A current interface ID of -1 means the refreshed list is empty; otherwise the first
            // listed interface (index 0) is selected.
            if(listDataPeakCANAvailableInterfaces.Items.Count > 0)
            {
                iDataPeakCANCurrentInterfaceID = 0;
            }
            else
            {
                iDataPeakCANCurrentInterfaceID = -1;
            }
            Core_CAN_torronix_init();
            Core_CAN_simulink_init();
        }
		private void FormMain_Shown(object sender, System.EventArgs e)
		{
            // Core_ui_default_set changes controls, and the raised flag makes the CheckedChanged
            // handlers that those changes trigger return at once. DoEvents flushes pending
            // messages while the flag is still set.
            bDataUIUpdateInProgress = true;
            Application.DoEvents();
            Core_ui_default_set();
            bDataUIUpdateInProgress = false;
            Application.DoEvents();
            // The flag stays false while the start dialog is open and during the Close call made
            // for any result other than OK. It becomes true only after that.
            bDataShowCloseDialog = false;
            FormStartInfo aF = new FormStartInfo();
            DialogResult dialogResult = aF.ShowDialog();
            if(dialogResult != System.Windows.Forms.DialogResult.OK)
            {
                this.Close();
            }
            bDataShowCloseDialog = true;
        }
        private void FormMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Shutdown work runs after the window has closed, whichever way the close was
            // triggered.
            Core_action_closing();
        }
        private void menuMainFileClose_Click(object sender, EventArgs e)
        {
            Core_action_close();
        }
        private void menuMainToolsClearErrors_Click(object sender, EventArgs e)
        {
            // Only an information message is shown, chosen by hardware type: 0x51/0x53 get one
            // text and 0x52/0x54/0x55 another. Any other hardware type shows nothing.
            byte ucHardwareType = FormMain.ucDataECUIdentHardwareType;
            if (ucHardwareType == 0x51 || ucHardwareType == 0x53) // Heavy 3.x
            {
                MessageBox.Show(LocRM.GetString("TEXT_INFO_ERROR_CLEAR_GH"), LocRM.GetString("TEXT_INFO"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (ucHardwareType == 0x52 || ucHardwareType == 0x54 || ucHardwareType == 0x55) // EU6 2.x
            {
                MessageBox.Show(LocRM.GetString("TEXT_INFO_ERROR_CLEAR_EU6"), LocRM.GetString("TEXT_INFO"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        private void menuMainToolsOptions_Click(object sender, EventArgs e)
        {
            Core_action_options();
        }
        private void menuMainHelpAbout_Click(object sender, EventArgs e)
        {
            Core_action_about();
        }
        private void buttonOnline_Click(object sender, EventArgs e)
        {
            Core_action_connect();
        }
        private void buttonOffline_Click(object sender, EventArgs e)
        {
            Core_action_disconnect();
        }
        /// <summary>
        /// Runs only when passive mode becomes checked and the code itself is not updating
        /// controls. If errors are active, the user must leave FormActiveErrors with any result
        /// other than Cancel to continue. Continuing ramps the compressor down if needed, writes
        /// the message fields, stops the periodic timers, sends 0F09, reconnects the vehicle CAN
        /// relay and sets mode 1. If the user cancels, the previously active mode's button is
        /// checked again.
        /// </summary>
        private void rbOperationModePassive_CheckedChanged(object sender, EventArgs e)
        {
            // This becomes true when the switch to passive may go ahead: either no errors are
            // active, or the error dialog was not cancelled.
            bool bBleedError = false;
            if (!bDataUIUpdateInProgress)
            {
                if (rbOperationModePassive.Checked)
                {
                    if(!Core_compoment_test_error_check_all()) // Error
                    {
                        Core_ui_main_form_get_position();
                        FormActiveErrors aF = new FormActiveErrors();
                        if(aF.ShowDialog() != DialogResult.Cancel)
                        {
                            bBleedError = true;
                        }
                    }
                    else // No error
                    {
                        bBleedError = true;
                    }

                    if(bBleedError == true)
                    {
                        // A ramp-down dialog is shown only when the speed is neither 0xFF nor 0xFE
                        // and is strictly above the minimum. A speed equal to the minimum skips
                        // the ramp down.
                        if (aDataMsgDELAC100.ucDEIAcSpeed != 0xFF && aDataMsgDELAC100.ucDEIAcSpeed != 0xFE && aDataMsgDELAC100.ucDEIAcSpeed > FormMain.COMPONENT_TEST_STAGE_RAMP_DOWN_COMPRESSOR_MIN_SPEED)
                        {
                            FormRampDown aRD = new FormRampDown();
                            aRD.ShowDialog();
                            Application.DoEvents();
                            Core_delay(200);
                        }

                        Core_ui_componenent_test_disable();

                        aDataMsgDCECMB100.ucDBodyOutTemp = 0xFF;                        
                        aDataMsgDCECU100.ucDAltCharging = 3;
                        aDataMsgDCECU100.ucDChassisOutTemp = 0xFF;
                        aDataMsgDCECU100.ucDParkBrActive = 3;
                        
                        aDataMsgSimulink0F02.ui16CondenserSpeed = 0xFF;
                        aDataMsgSimulink0F02.ui16EvaporatorSpeed = 0xFF;
                        aDataMsgSimulink0F02.ui16CompressorSpeed = 0xFF;
                        aDataMsgSimulink0F02.ui16FreshAirFlaps = 0xFF;
                        
                        aDataMsgSimulink0F06.ucMagnetValve = 0xFF;
                        aDataMsgSimulink0F06.ucCompressorEnable = 0xFF;
                        aDataMsgSimulink0F06.ucManualControl = 0x55;
                        aDataMsgSimulink0F06.ucReverseValve = 0xFF;
                        aDataMsgSimulink0F06.ucDeIcingValve = 0xFF;
                        
                        byte ucHardwareType = FormMain.ucDataECUIdentHardwareType;
                        if (ucHardwareType == 0x51 || ucHardwareType == 0x53) // Heavy 3.x
                        {
                            aDataMsgSimulink0F0A.ui16BypassEnable = 0;
                            aDataMsgSimulink0F0A.ui16BypassNTC1 = 0xFFFF;
                            aDataMsgSimulink0F0A.ui16BypassNTC2 = 0xFFFF;

                            aDataMsgDCECU100.ucDChassisOutTemp = 180;
                        }
                        aDataMsgDCECMB212.ucDCabAcCoolingReq = 0;
                        if (ucHardwareType == 0x55) // HD 4.1
                        {
                            aDataMsgDCECMB212.ucDCabAcHeatReq = 0;
                        }
                        // ucDataOperationMode still holds the previous mode (2 to 5) here.
                        // Core_delay pumps messages, so without stopping the timers their ticks
                        // would keep sending periodic frames during the waits below.
                        timerCANUpdate50ms.Stop();
                        timerCANUpdate100ms.Stop();
                        Core_delay(200);
                        
                        // The idle frame is sent, with an 800 ms pause, before the vehicle CAN
                        // relay reconnects.
                        Core_CAN_simulink_send_0F09(); // SIMULINK-0F09: Standard Idle
                        Core_delay(800);

                        Core_relay_can_vehicle_connect();
                        Core_delay(100);

                        // The display refresh runs under the flag so that controls it sets do not
                        // re-enter the mode handlers.
                        bDataUIUpdateInProgress = true;
                        Application.DoEvents();
                        Core_ui_update_display();
                        Core_ui_statusbar_update();
                        bDataUIUpdateInProgress = false;
                        Application.DoEvents();
                        // The mode becomes 1 only at the end. Because the timers are stopped and
                        // the tick handlers ignore mode 1, no periodic frames follow.
                        ucDataOperationMode = 1;
                        Application.DoEvents();
                    }
                    else
                    {
                        // The button matching the previous mode is checked again under the flag,
                        // so its handler does not rerun the mode setup. For a mode outside 2 to 5,
                        // no button is re-checked.
                        bDataUIUpdateInProgress = true;
                        Application.DoEvents();
                        if(ucDataOperationMode == 2)
                            rbOperationModeHV.Checked = true;
                        else if (ucDataOperationMode == 3)
                            rbOperationModeAC.Checked = true;
                        else if (ucDataOperationMode == 4)
                            rbOperationModeHeatPump.Checked = true;
                        else if (ucDataOperationMode == 5)
                            rbOperationModeTest.Checked = true;
                        bDataUIUpdateInProgress = false;
                        Application.DoEvents();
                    }
                }
            }
        }
        /// <summary>
        /// HV mode: disconnects the vehicle CAN relay, disables the component-test controls, loads
        /// the message fields, sends 0F02 and 0F06 once and then starts the periodic timers.
        /// Hardware types 0x51/0x53 also get bypass values and a lower chassis temperature.
        /// </summary>
        private void rbOperationModeHV_CheckedChanged(object sender, EventArgs e)
        {
            if (!bDataUIUpdateInProgress)
            {
                if (rbOperationModeHV.Checked)
                {
                    Core_relay_can_vehicle_disconnect();
                    Core_delay(200);

                    Core_ui_componenent_test_disable();
                    
                    aDataMsgDCECMB100.ucDBodyOutTemp = 180;
                    aDataMsgDCECU100.ucDAltCharging = 1;
                    aDataMsgDCECU100.ucDChassisOutTemp = 180;
                    aDataMsgDCECU100.ucDParkBrActive = 1;
                    
                    aDataMsgSimulink0F02.ui16CondenserSpeed = 0xFF;
                    aDataMsgSimulink0F02.ui16EvaporatorSpeed = 0xFF;
                    aDataMsgSimulink0F02.ui16CompressorSpeed = 0xFF;
                    aDataMsgSimulink0F02.ui16FreshAirFlaps = 0xFF;
                    
                    aDataMsgSimulink0F06.ucMagnetValve = 0xFF;
                    aDataMsgSimulink0F06.ucCompressorEnable = 0xFF;
                    aDataMsgSimulink0F06.ucManualControl = 0x55;
                    aDataMsgSimulink0F06.ucReverseValve = 0xFF;
                    aDataMsgSimulink0F06.ucDeIcingValve = 0xFF;

                    byte ucHardwareType = FormMain.ucDataECUIdentHardwareType;
                    if (ucHardwareType == 0x51 || ucHardwareType == 0x53) // Heavy 3.x
                    {
                        aDataMsgSimulink0F0A.ui16BypassEnable = 1;
                        aDataMsgSimulink0F0A.ui16BypassNTC1 = 2600;
                        aDataMsgSimulink0F0A.ui16BypassNTC2 = 2600;

                        aDataMsgDCECU100.ucDChassisOutTemp = 120;
                    }
                    aDataMsgDCECMB212.ucDCabAcCoolingReq = 0;

                    Core_CAN_simulink_send_0F02();
                    Core_CAN_simulink_send_0F06();
                    Application.DoEvents();

                    // The mode is set before the timers start, because each tick sends only when
                    // the mode is 2 to 5.
                    ucDataOperationMode = 2;
                    Application.DoEvents();
                    timerCANUpdate50ms.Start();
                    timerCANUpdate100ms.Start();
                    Application.DoEvents();

                    // This refresh is guarded for the same reason as in the passive handler, so
                    // controls set here do not re-enter the mode handlers.
                    bDataUIUpdateInProgress = true;
                    Application.DoEvents();
                    Core_ui_update_display();
                    Core_ui_statusbar_update();
                    bDataUIUpdateInProgress = false;
                    Application.DoEvents();
                }
            }
        }
        /// <summary>
        /// AC mode follows the same sequence as HV, but also turns on the cooling request and arms
        /// the AC timeout. On hardware 0x55 it clears the heat request. On 0x51/0x53 it uses bypass
        /// NTC1 = 1300, NTC2 = 0xFFFF and chassis temperature 200.
        /// </summary>
        private void rbOperationModeAC_CheckedChanged(object sender, EventArgs e)
        {
            if (!bDataUIUpdateInProgress)
            {
                if (rbOperationModeAC.Checked)
                {
                    Core_relay_can_vehicle_disconnect();
                    Core_delay(200);

                    Core_ui_componenent_test_disable();
                    
                    aDataMsgDCECMB100.ucDBodyOutTemp = 180;
                    aDataMsgDCECU100.ucDAltCharging = 1;
                    aDataMsgDCECU100.ucDChassisOutTemp = 180;
                    aDataMsgDCECU100.ucDParkBrActive = 1;
                    
                    aDataMsgSimulink0F02.ui16CondenserSpeed = 0xFF;
                    aDataMsgSimulink0F02.ui16EvaporatorSpeed = 0xFF;
                    aDataMsgSimulink0F02.ui16CompressorSpeed = 0xFF;
                    aDataMsgSimulink0F02.ui16FreshAirFlaps = 0xFF;
                    
                    aDataMsgSimulink0F06.ucMagnetValve = 0xFF;
                    aDataMsgSimulink0F06.ucCompressorEnable = 0xFF;
                    aDataMsgSimulink0F06.ucManualControl = 0x55;
                    aDataMsgSimulink0F06.ucReverseValve = 0xFF;
                    aDataMsgSimulink0F06.ucDeIcingValve = 0xFF;

                    aDataMsgDCECMB212.ucDCabAcCoolingReq = 1; // on
                    aDataMsgDCECMB212.ui16DCabAcDeltaT = 1070; // 21.4C
                    if (ucDataECUIdentHardwareType == 0x55) // HD 4.1
                    {
                        aDataMsgDCECMB212.ucDCabAcHeatReq = 0; // off
                    }

                    byte ucHardwareType = FormMain.ucDataECUIdentHardwareType;
                    if (ucHardwareType == 0x51 || ucHardwareType == 0x53) // Heavy 3.x
                    {
                        aDataMsgSimulink0F0A.ui16BypassEnable = 1;
                        aDataMsgSimulink0F0A.ui16BypassNTC1 = 1300; // 130.0C > released
                        aDataMsgSimulink0F0A.ui16BypassNTC2 = 0xFFFF;

                        aDataMsgDCECU100.ucDChassisOutTemp = 200;
                    }

                    Core_CAN_simulink_send_0F02();
                    Core_CAN_simulink_send_0F06();
                    Application.DoEvents();

                    // The AC timeout is counted down by one on each 100 ms tick while the mode is
                    // 3. When it reaches zero, that tick switches to test mode, so a value of N
                    // lasts about N × 100 ms.
                    ui16DataSC600OperationModeACTimeout = SC600_OPERATION_MODE_AC_TIMEOUT;

                    ucDataOperationMode = 3;
                    Application.DoEvents();
                    timerCANUpdate50ms.Start();
                    timerCANUpdate100ms.Start();
                    Application.DoEvents();

                    bDataUIUpdateInProgress = true;
                    Application.DoEvents();
                    Core_ui_update_display();
                    Core_ui_statusbar_update();
                    bDataUIUpdateInProgress = false;
                    Application.DoEvents();
                }
            }
        }
        /// <summary>
        /// Heat-pump mode follows the same sequence with a body temperature of 150, a delta-T of
        /// 930 and cooling off. On hardware 0x55, the heat request is updated on each 100 ms tick
        /// from the reported heat-pump availability.
        /// </summary>
        private void rbOperationModeHeatPump_CheckedChanged(object sender, EventArgs e)
        {
            if (!bDataUIUpdateInProgress)
            {
                if (rbOperationModeHeatPump.Checked)
                {
                    Core_relay_can_vehicle_disconnect();
                    Core_delay(200);

                    Core_ui_componenent_test_disable();

                    aDataMsgDCECMB100.ucDBodyOutTemp = 150;
                    aDataMsgDCECU100.ucDAltCharging = 1;
                    aDataMsgDCECU100.ucDChassisOutTemp = 180;
                    aDataMsgDCECU100.ucDParkBrActive = 1;

                    aDataMsgSimulink0F02.ui16CondenserSpeed = 0xFF;
                    aDataMsgSimulink0F02.ui16EvaporatorSpeed = 0xFF;
                    aDataMsgSimulink0F02.ui16CompressorSpeed = 0xFF;
                    aDataMsgSimulink0F02.ui16FreshAirFlaps = 0xFF;

                    aDataMsgSimulink0F06.ucMagnetValve = 0xFF;
                    aDataMsgSimulink0F06.ucCompressorEnable = 0xFF;
                    aDataMsgSimulink0F06.ucManualControl = 0x55;
                    aDataMsgSimulink0F06.ucReverseValve = 0xFF;
                    aDataMsgSimulink0F06.ucDeIcingValve = 0xFF;

                    aDataMsgDCECMB212.ui16DCabAcDeltaT = 930;
                    aDataMsgDCECMB212.ucDCabAcCoolingReq = 0;

                    Core_CAN_simulink_send_0F02();
                    Core_CAN_simulink_send_0F06();
                    Application.DoEvents();
                    
                    ui16DataSC600OperationModeACTimeout = SC600_OPERATION_MODE_AC_TIMEOUT;

                    ucDataOperationMode = 4;
                    Application.DoEvents();
                    timerCANUpdate50ms.Start();
                    timerCANUpdate100ms.Start();
                    Application.DoEvents();

                    bDataUIUpdateInProgress = true;
                    Application.DoEvents();
                    Core_ui_update_display();
                    Core_ui_statusbar_update();
                    bDataUIUpdateInProgress = false;
                    Application.DoEvents();
                }
            }
        }
        /// <summary>
        /// This handler also runs when test mode is being unchecked. The relay disconnect and the
        /// status-bar update happen in both directions, because the Checked test comes after them.
        /// </summary>
        private void rbOperationModeTest_CheckedChanged(object sender, EventArgs e)
        {
            if(!bDataUIUpdateInProgress)
            {
                Core_relay_can_vehicle_disconnect();
                Core_delay(200);

                Core_ui_statusbar_update();
                if (rbOperationModeTest.Checked)
                {
                    aDataMsgDCECMB100.ucDBodyOutTemp = 180;
                    aDataMsgDCECU100.ucDAltCharging = 1;
                    aDataMsgDCECU100.ucDChassisOutTemp = 180;
                    aDataMsgDCECU100.ucDParkBrActive = 1;
                    
                    // The component-test controls are enabled, and every component test is stopped
                    // so that test mode starts from a known idle state.
                    Core_ui_componenent_test_enable();
                    Core_component_test_stop_all();

                    ucDataOperationMode = 5;
                    Application.DoEvents();
                    timerCANUpdate50ms.Start();
                    timerCANUpdate100ms.Start();
                    Application.DoEvents();

                    bDataUIUpdateInProgress = true;
                    Application.DoEvents();
                    Core_ui_update_display();
                    Core_ui_statusbar_update();
                    bDataUIUpdateInProgress = false;
                    Application.DoEvents();
                }
            }
        }
        /// <summary>
        /// Every component-test button follows this pattern: save the main form position, show the
        /// dialog modally, dispose it, then stop all tests so nothing keeps running after the
        /// dialog closes.
        /// </summary>
        private void buttonComponentTestCondenser_Click(object sender, EventArgs e)
        {            
            Core_ui_main_form_get_position();
            FormCondenser aForm = new FormCondenser();
            aForm.ShowDialog();
            aForm.Dispose();

            Core_component_test_stop_all();
        }
        private void buttonComponentTestEvaporator_Click(object sender, EventArgs e)
        {
            Core_ui_main_form_get_position();
            FormEvaporator aForm = new FormEvaporator();
            aForm.ShowDialog();
            aForm.Dispose();

            Core_component_test_stop_all();
        }
        private void buttonComponentTestCompressor_Click(object sender, EventArgs e)
        {
            // The compressor-driven tests return without opening a dialog if the preconditions
            // check fails.
            if(!Core_compoment_compressor_test_preconditions_check())return;

            byte ucHardwareType = FormMain.ucDataECUIdentHardwareType;
            // For 0x51/0x53, the same bypass and chassis values as in AC mode are set before the
            // dialog opens. The 10 ms Core_delay pumps messages in between.
            if (ucHardwareType == 0x51 || ucHardwareType == 0x53) // Heavy 3.x
            {
                aDataMsgSimulink0F0A.ui16BypassEnable = 1;
                aDataMsgSimulink0F0A.ui16BypassNTC1 = 1300; // 130.0C > released
                aDataMsgSimulink0F0A.ui16BypassNTC2 = 0xFFFF;

                aDataMsgDCECU100.ucDChassisOutTemp = 200;

                Core_delay(10);
            }

            Core_ui_main_form_get_position();
            FormCompressor aForm = new FormCompressor();
            aForm.ShowDialog();
            aForm.Dispose();

            Core_component_test_stop_all();
        }
        private void buttonComponentTestMagnetValve_Click(object sender, EventArgs e)
        {
            Core_ui_main_form_get_position();
            FormMagnetValve aForm = new FormMagnetValve();
            aForm.ShowDialog();
            aForm.Dispose();

            Core_component_test_stop_all();
        }
        private void buttonComponentTestPressureLow_Click(object sender, EventArgs e)
        {
            if (!Core_compoment_compressor_test_preconditions_check()) return;

            byte ucHardwareType = FormMain.ucDataECUIdentHardwareType;
            if (ucHardwareType == 0x51 || ucHardwareType == 0x53) // Heavy 3.x
            {
                aDataMsgSimulink0F0A.ui16BypassEnable = 1;
                aDataMsgSimulink0F0A.ui16BypassNTC1 = 1300; // 130.0C > released
                aDataMsgSimulink0F0A.ui16BypassNTC2 = 0xFFFF;

                aDataMsgDCECU100.ucDChassisOutTemp = 200;

                Core_delay(10);
            }

            Core_ui_main_form_get_position();
            FormPressureLow aForm = new FormPressureLow();
            aForm.ShowDialog();
            aForm.Dispose();

            Core_component_test_stop_all();
        }
        private void buttonComponentTestPressureHigh_Click(object sender, EventArgs e)
        {
            if (!Core_compoment_compressor_test_preconditions_check()) return;

            byte ucHardwareType = FormMain.ucDataECUIdentHardwareType;
            if (ucHardwareType == 0x51 || ucHardwareType == 0x53) // Heavy 3.x
            {
                aDataMsgSimulink0F0A.ui16BypassEnable = 1;
                aDataMsgSimulink0F0A.ui16BypassNTC1 = 1300; // 130.0C > released
                aDataMsgSimulink0F0A.ui16BypassNTC2 = 0xFFFF;

                aDataMsgDCECU100.ucDChassisOutTemp = 200;

                Core_delay(10);
            }

            Core_ui_main_form_get_position();
            FormPressureHigh aForm = new FormPressureHigh();
            aForm.ShowDialog();
            aForm.Dispose();

            Core_component_test_stop_all();
        }
        private void buttonComponentTestFlaps_Click(object sender, EventArgs e)
        {
            Core_ui_main_form_get_position();
            FormFlaps aForm = new FormFlaps();
            aForm.ShowDialog();
            aForm.Dispose();

            Core_component_test_stop_all();
        }
        private void buttonComponentTestReverseValve_Click(object sender, EventArgs e)
        {
            Core_ui_main_form_get_position();

            // The body temperature is set to 180 and its display refreshed before the dialog
            // opens.
            aDataMsgDCECMB100.ucDBodyOutTemp = 180;
            Core_ui_measurement_torronix_temperature_8bit_update(FormMain.aDataMsgDCECMB100.ucDBodyOutTemp, valueMeasurementBodyTemperature, pbMeasurementBodyTemperature);

            FormReverseValve aForm = new FormReverseValve();
            aForm.ShowDialog();
            aForm.Dispose();

            Core_component_test_stop_all();

            // The display is redrawn after the dialog and the stop, so it shows whatever value the
            // field holds at that point.
            Core_ui_measurement_torronix_temperature_8bit_update(FormMain.aDataMsgDCECMB100.ucDBodyOutTemp, valueMeasurementBodyTemperature, pbMeasurementBodyTemperature);
        }
        /// <summary>
        /// Counts down once per tick. When the count reaches zero, the timer stops and the tool
        /// disconnects. At zero the tick does nothing, so the disconnect happens only once per
        /// countdown.
        /// </summary>
        private void timerCANSC600Timeout_Tick(object sender, EventArgs e)
        {
            if (ucDataCANSC600Timeout > 0)
            {
                ucDataCANSC600Timeout--;

                if (ucDataCANSC600Timeout == 0)
                {
                    timerCANSC600Timeout.Stop();
                    Application.DoEvents();
                    Core_action_disconnect();
                }
            }
        }
        /// <summary>
        /// Runs only in modes 2 to 5. Hardware 0x55 also sends D_CECU_104 and, in heat-pump mode,
        /// copies the heat-pump availability into the heat request: 1 gives request 1, any other
        /// value gives 0. The two CECMB frames are sent for every hardware type.
        /// </summary>
        private void timerCANUpdate100ms_Tick(object sender, EventArgs e)
        {
            if (ucDataOperationMode == 2 || ucDataOperationMode == 3 || ucDataOperationMode == 4 || ucDataOperationMode == 5)
            {
                byte ucHardwareType = FormMain.ucDataECUIdentHardwareType;
                if (ucHardwareType == 0x55) // HD 4.1
                {
                    Core_send_msg_D_CECU_104();
                    if(ucDataOperationMode == 4 && rbOperationModeHeatPump.Checked)
                    {
                        if(aDataMsgDELAC101.ucDCabAcHeatPumpAva == 1)
                        {
                            aDataMsgDCECMB212.ucDCabAcHeatReq = 1;
                        }
                        else
                        {
                            aDataMsgDCECMB212.ucDCabAcHeatReq = 0;
                        }
                    }

                }
                Core_send_msg_D_CECMB_100();
                Core_send_msg_D_CECMB_212();
                if(ucDataOperationMode == 3)
                {
                    if (ui16DataSC600OperationModeACTimeout > 0)
                    {
                        ui16DataSC600OperationModeACTimeout--;
                        if (ui16DataSC600OperationModeACTimeout == 0)
                        {
                            // Checking the test button runs rbOperationModeTest_CheckedChanged at
                            // once, because the flag is not set here. The AC handler ignores the
                            // uncheck, since it acts only when its own button is checked.
                            rbOperationModeTest.Checked = true;
                            Application.DoEvents();
                        }
                    }
                }
            }
            Application.DoEvents();
        }
        /// <summary>
        /// Every 50 ms the six CECU frames are resent from the current field values, again only in
        /// modes 2 to 5.
        /// </summary>
        private void timerCANUpdate50ms_Tick(object sender, EventArgs e)
        {
            if (ucDataOperationMode == 2 || ucDataOperationMode == 3 || ucDataOperationMode == 4 || ucDataOperationMode == 5)
            {
                Core_send_msg_D_CECU_100();
                Core_send_msg_D_CECU_101();
                Core_send_msg_D_CECU_102();
                Core_send_msg_D_CECU_103();
                Core_send_msg_D_CECU_200();
                Core_send_msg_D_CECU_202();
            }
            Application.DoEvents();
        }
        /// <summary>
        /// Sends 0F0A, which carries the bypass fields set for hardware types 0x51/0x53.
        /// </summary>
        private void timerCANDebug_Tick(object sender, EventArgs e)
        {
            Core_CAN_simulink_send_0F0A();
        }
        /// <summary>
        /// Waits by looping ui16Delay times over Sleep(1) followed by DoEvents. Core_delay(200)
        /// therefore takes at least 200 ms, and usually more, since each Sleep(1) can last longer
        /// than 1 ms. Timer ticks and UI handlers can run during the wait, and the ushort parameter
        /// caps a single call at 65535 iterations.
        /// </summary>
        private void Core_delay(ushort ui16Delay)
        {
            for(ushort ui16Index=0; ui16Index < ui16Delay; ui16Index++)
            {
                System.Threading.Thread.Sleep(1);
                Application.DoEvents();
            }
        }
        /// <summary>
        /// Loads the settings. bDataValid becomes true whenever a value had to be defaulted, and
        /// that triggers a write-back. For example, a stored temperature mode of 7 becomes 1 and is
        /// saved, while a stored 2 is kept.
        /// </summary>
        private void Core_settings_init()
        {
            bool bDataValid = false;
            if (Core_settings_registry_read())
            {
                if (ui32DataParamTemperatureMode != 1 && ui32DataParamTemperatureMode != 2) // == 2 Fahrenheit
                {
                    ui32DataParamTemperatureMode = 1; // 1 = Celsius
                    bDataValid = true;
                }
                if (ui32DataParamLanguage != 1 && ui32DataParamLanguage != 2)
                {
                    ui32DataParamLanguage = 1; // 1 = English
                    sDataLanguageType = "en-US";
                    bDataValid = true;
                }
            }
            else
            {
                ui32DataParamTemperatureMode = 1; // 1 = Celsius
                ui32DataParamLanguage = 1; // 1 = English
                sDataLanguageType = "en-US";
                bDataValid = true;
            }
            // The options copy of the temperature mode is always 1, whatever was loaded. The
            // options language mirrors the loaded language.
            ui32DataOptionsParamTemperatureMode = 1; // 1 = Celsius
            ui32DataOptionsParamLanguage = ui32DataParamLanguage;
            if(bDataValid == true)
            {
                Core_settings_registry_write();
            }
        }
        /// <summary>
        /// Returns true and stores both values only when the subkey exists and both values convert
        /// to uint. A missing value gives null, which Convert.ToUInt32 turns into 0.
        /// Core_settings_init then replaces that 0 with 1.
        /// </summary>
        private bool Core_settings_registry_read()
        {
            uint ui32RegData01;
            uint ui32RegData02;
            RegistryKey registryKeyUser = Registry.CurrentUser;
            // A missing subkey returns false, which makes the caller write the defaults.
            RegistryKey registryKeyUserSubKey = registryKeyUser.OpenSubKey(REGISTRY_SUBKEY_GALTEDOR);
            if (registryKeyUserSubKey == null)
            {
                return false;
            }
            try
            {
                ui32RegData01 = Convert.ToUInt32(registryKeyUserSubKey.GetValue(REGISTRY_KEY_DWORD_TEMPERATURE_MODE));
                ui32RegData02 = Convert.ToUInt32(registryKeyUserSubKey.GetValue(REGISTRY_KEY_DWORD_LANGUAGE));
            }
            catch
            {
                // A value that cannot convert to uint lands here, and the caller writes the
                // defaults over it.
                registryKeyUserSubKey.Close();
                return false;
            }
            ui32DataParamTemperatureMode = ui32RegData01;
            ui32DataParamLanguage = ui32RegData02;
            registryKeyUserSubKey.Close();
            registryKeyUser.Close();
            return true;
        }
        /// <summary>
        /// CreateSubKey opens the subkey or creates it if absent. Both settings are written as
        /// DWORDs, and any exception makes the method return false.
        /// </summary>
        private bool Core_settings_registry_write()
        {
            uint ui32RegData01 = ui32DataParamTemperatureMode;
            uint ui32RegData02 = ui32DataParamLanguage;
            try
            {
                RegistryKey registryKeyUser = Registry.CurrentUser;
                RegistryKey registryKeyUserSubKey = registryKeyUser.CreateSubKey(REGISTRY_SUBKEY_GALTEDOR);
                registryKeyUserSubKey.SetValue(REGISTRY_KEY_DWORD_TEMPERATURE_MODE, ui32RegData01, RegistryValueKind.DWord);
                registryKeyUserSubKey.SetValue(REGISTRY_KEY_DWORD_LANGUAGE, ui32RegData02, RegistryValueKind.DWord);
                registryKeyUserSubKey.Close();
                registryKeyUser.Close();
            }
            catch
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Must run after Core_settings_init, because it reads the language parameter. Language 1
        /// maps to en-US and 2 to de-DE; anything else is reset to 1. Setting the thread culture
        /// and UI culture makes LocRM return strings in that language. The texts are then applied
        /// to the form and the tooltips.
        /// </summary>
        private void Core_language_setup()
        {
            switch (FormMain.ui32DataParamLanguage)
            {
                case 1: // 1 = English
                    sDataLanguageType = "en-US";
                    break;
                case 2: // 2 = German
                    sDataLanguageType = "de-DE";
                    break;
                default: // 1 = English
                    ui32DataParamLanguage = 1;
                    sDataLanguageType = "en-US";
                    break;
            }
            mCI = new CultureInfo(sDataLanguageType);
            System.Threading.Thread.CurrentThread.CurrentCulture = mCI;
            System.Threading.Thread.CurrentThread.CurrentUICulture = mCI;
            LocRM = new ResourceManager("ZendaRen.WinFormStrings", typeof(FormMain).Assembly);
            Core_language_apply_form(this.FindForm());
            Core_language_apply_tooltips();
        }
        /// <summary>
        /// Follows the Owner chain up to the topmost owning form and applies the texts starting
        /// from there, with null as the second argument.
        /// </summary>
        private void Core_language_apply_form(Form inputForm)
        {
            Form aRootForm = inputForm;

            while (aRootForm.Owner != null)
            {
                aRootForm = aRootForm.Owner;
            }
            Core_language_apply_items(aRootForm, null);
        }
	}
}

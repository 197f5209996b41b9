/*
 * Handles the main window's language switching, options dialog, close and about actions, and the
 * CAN session with the test bench. Connecting opens a PCAN channel at 250 kbit/s, switches the
 * vehicle relay, starts a background read thread and sends a 0F0A message. It then accepts the ECU
 * only if an ident reply with hardware type 81 to 85 and the exact compatible software version has
 * arrived. Disconnecting and aborting share one teardown order: vehicle relay off, passive-mode
 * values sent, read flags cleared, read thread stopped, PCAN closed, then message state and UI
 * reset. These steps run on the UI thread, so they raise bDataUIUpdateInProgress and pump the
 * message loop with Application.DoEvents while they work.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing.Drawing2D;
using System.IO.Ports;
using System.Text;
using System.Reflection;
using System.Resources;
using System.Globalization;
using System.Security.Cryptography;
using Peak.Can.Basic;
using Microsoft.Win32;
using System.Threading;
using System.Windows.Forms;

namespace ZendaRen
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Assigns each control its tooltip text from LocRM, so it must run after LocRM points at
        /// the wanted culture. The text is read once per call and is not refreshed by itself when
        /// the culture changes later. For each measurement, the label, the value field and the pb
        /// control get the same key, so hovering over any of the three shows the same text.
        /// </summary>
        private void Core_language_apply_tooltips()
        {
            toolTipMain.SetToolTip(buttonOnline, LocRM.GetString("TEXT_TOOLTIP_BUTTON_ONLINE"));
            toolTipMain.SetToolTip(buttonOffline, LocRM.GetString("TEXT_TOOLTIP_BUTTON_OFFLINE"));
            toolTipMain.SetToolTip(buttonComponentTestCondenser, LocRM.GetString("TEXT_TOOLTIP_BUTTON_CONDENSER"));
            toolTipMain.SetToolTip(buttonComponentTestEvaporator, LocRM.GetString("TEXT_TOOLTIP_BUTTON_EVAPORATOR"));
            toolTipMain.SetToolTip(buttonComponentTestCompressor, LocRM.GetString("TEXT_TOOLTIP_BUTTON_COMPRESSOR"));
            toolTipMain.SetToolTip(buttonComponentTestMagnetValve, LocRM.GetString("TEXT_TOOLTIP_BUTTON_SOLENOID_VALVE"));
            toolTipMain.SetToolTip(buttonComponentTestPressureLow, LocRM.GetString("TEXT_TOOLTIP_BUTTON_LOW_PRESSURE"));
            toolTipMain.SetToolTip(buttonComponentTestPressureHigh, LocRM.GetString("TEXT_TOOLTIP_BUTTON_HIGH_PRESSURE"));
            toolTipMain.SetToolTip(buttonComponentTestFlaps, LocRM.GetString("TEXT_TOOLTIP_BUTTON_AIR_FLAPS"));
            toolTipMain.SetToolTip(buttonComponentTestReverseValve, LocRM.GetString("TEXT_TOOLTIP_BUTTON_REVERSE_VALVE"));
            toolTipMain.SetToolTip(buttonComponentTestDeIcingValve, LocRM.GetString("TEXT_TOOLTIP_BUTTON_DEICING_VALVE"));
            toolTipMain.SetToolTip(rbOperationModePassive, LocRM.GetString("TEXT_TOOLTIP_OPERATION_PASSIVE"));
            toolTipMain.SetToolTip(rbOperationModeHV, LocRM.GetString("TEXT_TOOLTIP_OPERATION_ACTIVE_HEATING"));
            toolTipMain.SetToolTip(rbOperationModeAC, LocRM.GetString("TEXT_TOOLTIP_OPERATION_ACTIVE_COOLING"));
            toolTipMain.SetToolTip(rbOperationModeHeatPump, LocRM.GetString("TEXT_TOOLTIP_OPERATION_ACTIVE_HEAT_PUMP"));
            toolTipMain.SetToolTip(rbOperationModeTest, LocRM.GetString("TEXT_TOOLTIP_OPERATION_ACTIVE_COMPONENT"));
            toolTipMain.SetToolTip(labelMeasurementCondenserPressure, LocRM.GetString("TEXT_TOOLTIP_MEASUREMENT_CONDENSER_PRESSURE"));
            toolTipMain.SetToolTip(valueMeasurementCondenserPressure, LocRM.GetString("TEXT_TOOLTIP_MEASUREMENT_CONDENSER_PRESSURE"));
            toolTipMain.SetToolTip(pbMeasurementCondenserPressure, LocRM.GetString("TEXT_TOOLTIP_MEASUREMENT_CONDENSER_PRESSURE"));
            toolTipMain.SetToolTip(labelMeasurementCondenserTemperature, LocRM.GetString("TEXT_TOOLTIP_MEASUREMENT_CONDENSER_TEMP"));
            toolTipMain.SetToolTip(valueMeasurementCondenserTemperature, LocRM.GetString("TEXT_TOOLTIP_MEASUREMENT_CONDENSER_TEMP"));
            toolTipMain.SetToolTip(pbMeasurementCondenserTemperature, LocRM.GetString("TEXT_TOOLTIP_MEASUREMENT_CONDENSER_TEMP"));
            toolTipMain.SetToolTip(labelMeasurementSuctionPressure, LocRM.GetString("TEXT_TOOLTIP_MEASUREMENT_SUCTION_PRESSURE"));
            toolTipMain.SetToolTip(valueMeasurementSuctionPressure, LocRM.GetString("TEXT_TOOLTIP_MEASUREMENT_SUCTION_PRESSURE"));
            toolTipMain.SetToolTip(pbMeasurementSuctionPressure, LocRM.GetString("TEXT_TOOLTIP_MEASUREMENT_SUCTION_PRESSURE"));
            toolTipMain.SetToolTip(labelMeasurementCondenserDutyCycle, LocRM.GetString("TEXT_TOOLTIP_MEASUREMENT_PWM_CONDENSER"));
            toolTipMain.SetToolTip(valueMeasurementCondenserDutyCycle, LocRM.GetString("TEXT_TOOLTIP_MEASUREMENT_PWM_CONDENSER"));
            toolTipMain.SetToolTip(pbMeasurementCondenserDutyCycle, LocRM.GetString("TEXT_TOOLTIP_MEASUREMENT_PWM_CONDENSER"));
            toolTipMain.SetToolTip(labelMeasurementEvaporatorDutyCycle, LocRM.GetString("TEXT_TOOLTIP_MEASUREMENT_PWM_EVAPORATOR"));
            toolTipMain.SetToolTip(valueMeasurementEvaporatorDutyCycle, LocRM.GetString("TEXT_TOOLTIP_MEASUREMENT_PWM_EVAPORATOR"));
            toolTipMain.SetToolTip(pbMeasurementEvaporatorDutyCycle, LocRM.GetString("TEXT_TOOLTIP_MEASUREMENT_PWM_EVAPORATOR"));
            toolTipMain.SetToolTip(labelMeasurementDuctTemperature, LocRM.GetString("TEXT_TOOLTIP_MEASUREMENT_CHANNEL_TEMP"));
            toolTipMain.SetToolTip(valueMeasurementDuctTemperature, LocRM.GetString("TEXT_TOOLTIP_MEASUREMENT_CHANNEL_TEMP"));
            toolTipMain.SetToolTip(pbMeasurementDuctTemperature, LocRM.GetString("TEXT_TOOLTIP_MEASUREMENT_CHANNEL_TEMP"));
            toolTipMain.SetToolTip(labelMeasurementRoomTemperature, LocRM.GetString("TEXT_TOOLTIP_MEASUREMENT_ROOM_TEMP"));
            toolTipMain.SetToolTip(valueMeasurementRoomTemperature, LocRM.GetString("TEXT_TOOLTIP_MEASUREMENT_ROOM_TEMP"));
            toolTipMain.SetToolTip(pbMeasurementRoomTemperature, LocRM.GetString("TEXT_TOOLTIP_MEASUREMENT_ROOM_TEMP"));
            toolTipMain.SetToolTip(labelMeasurementBodyTemperature, LocRM.GetString("TEXT_TOOLTIP_MEASUREMENT_BODY_TEMP"));
            toolTipMain.SetToolTip(valueMeasurementBodyTemperature, LocRM.GetString("TEXT_TOOLTIP_MEASUREMENT_BODY_TEMP"));
            toolTipMain.SetToolTip(pbMeasurementBodyTemperature, LocRM.GetString("TEXT_TOOLTIP_MEASUREMENT_BODY_TEMP"));
            toolTipMain.SetToolTip(labelMeasurementChassiTemperature, LocRM.GetString("TEXT_TOOLTIP_MEASUREMENT_CHASSI_TEMP"));
            toolTipMain.SetToolTip(valueMeasurementChassiTemperature, LocRM.GetString("TEXT_TOOLTIP_MEASUREMENT_CHASSI_TEMP"));
            toolTipMain.SetToolTip(pbMeasurementChassiTemperature, LocRM.GetString("TEXT_TOOLTIP_MEASUREMENT_CHASSI_TEMP"));
            toolTipMain.SetToolTip(labelMeasurementFlapsPosition, LocRM.GetString("TEXT_TOOLTIP_MEASUREMENT_FLAPS"));
            toolTipMain.SetToolTip(valueMeasurementFlapsPosition, LocRM.GetString("TEXT_TOOLTIP_MEASUREMENT_FLAPS"));
            toolTipMain.SetToolTip(pbMeasurementFlapsPosition, LocRM.GetString("TEXT_TOOLTIP_MEASUREMENT_FLAPS"));
            toolTipMain.SetToolTip(labelMeasurementReverseValve, LocRM.GetString("TEXT_TOOLTIP_MEASUREMENT_REVERSE_VALVE"));
            toolTipMain.SetToolTip(valueMeasurementReverseValve, LocRM.GetString("TEXT_TOOLTIP_MEASUREMENT_REVERSE_VALVE"));
            toolTipMain.SetToolTip(pbMeasurementReverseValve, LocRM.GetString("TEXT_TOOLTIP_MEASUREMENT_REVERSE_VALVE"));
            toolTipMain.SetToolTip(labelMeasurementCompressorSpeed, LocRM.GetString("TEXT_TOOLTIP_MEASUREMENT_COMPRESSOR_SPEED"));
            toolTipMain.SetToolTip(valueMeasurementCompressorSpeed, LocRM.GetString("TEXT_TOOLTIP_MEASUREMENT_COMPRESSOR_SPEED"));
            toolTipMain.SetToolTip(pbMeasurementCompressorSpeed, LocRM.GetString("TEXT_TOOLTIP_MEASUREMENT_COMPRESSOR_SPEED"));
            toolTipMain.SetToolTip(labelMeasurementHvil, LocRM.GetString("TEXT_TOOLTIP_MEASUREMENT_HVIL"));
            toolTipMain.SetToolTip(valueMeasurementHvil, LocRM.GetString("TEXT_TOOLTIP_MEASUREMENT_HVIL"));
            toolTipMain.SetToolTip(pbMeasurementHvil, LocRM.GetString("TEXT_TOOLTIP_MEASUREMENT_HVIL"));
            // Error indicator labels use one key per flag, and only the label itself carries a
            // tooltip.
            toolTipMain.SetToolTip(labelTorronixErrorECUInternal, LocRM.GetString("TEXT_TOOLTIP_ERROR_ECU_INTERNAL"));
            toolTipMain.SetToolTip(labelTorronixErrorPWMCondFan, LocRM.GetString("TEXT_TOOLTIP_ERROR_CONDENSER_BLOWER"));
            toolTipMain.SetToolTip(labelTorronixErrorPWMEvapFan, LocRM.GetString("TEXT_TOOLTIP_ERROR_EVAPORATOR_BLOWER"));
            toolTipMain.SetToolTip(labelTorronixErrorCANBody, LocRM.GetString("TEXT_TOOLTIP_ERROR_CAN_AUX_BODY"));
            toolTipMain.SetToolTip(labelTorronixErrorCANAuxPower, LocRM.GetString("TEXT_TOOLTIP_ERROR_CAN_AUX_POWER"));
            toolTipMain.SetToolTip(labelTorronixErrorDuctSensorHighSCG, LocRM.GetString("TEXT_TOOLTIP_ERROR_CHANNELTEMP_HIGH"));
            toolTipMain.SetToolTip(labelTorronixErrorDuctSensorLowOC, LocRM.GetString("TEXT_TOOLTIP_ERROR_CHANNELTEMP_LOW"));
            toolTipMain.SetToolTip(labelTorronixErrorRecircSensorHighSCG, LocRM.GetString("TEXT_TOOLTIP_ERROR_ROOMTEMP_HIGH"));
            toolTipMain.SetToolTip(labelTorronixErrorRecircSensorLowOC, LocRM.GetString("TEXT_TOOLTIP_ERROR_ROOMTEMP_LOW"));
            toolTipMain.SetToolTip(labelTorronixErrorLiquidSensorHighSCG, LocRM.GetString("TEXT_TOOLTIP_ERROR_CONDENSERTEMP_HIGH"));
            toolTipMain.SetToolTip(labelTorronixErrorLiquidSensorLowOC, LocRM.GetString("TEXT_TOOLTIP_ERROR_CONDENSERTEMP_LOW"));
            toolTipMain.SetToolTip(labelTorronixErrorPressSensorHigh, LocRM.GetString("TEXT_TOOLTIP_ERROR_SUCTION_HIGH"));
            toolTipMain.SetToolTip(labelTorronixErrorPressSensorLow, LocRM.GetString("TEXT_TOOLTIP_ERROR_SUCTION_LOW"));
            toolTipMain.SetToolTip(labelTorronixErrorPressureHigh, LocRM.GetString("TEXT_TOOLTIP_ERROR_HIGH_PRESSURE"));
            toolTipMain.SetToolTip(labelTorronixErrorPressureLow, LocRM.GetString("TEXT_TOOLTIP_ERROR_LOW_PRESSURE"));
            toolTipMain.SetToolTip(labelTorronixErrorIcing, LocRM.GetString("TEXT_TOOLTIP_ERROR_ICING"));
            toolTipMain.SetToolTip(labelTorronixErrorCommonEDS, LocRM.GetString("TEXT_TOOLTIP_ERROR_COMMON_EDS"));
            toolTipMain.SetToolTip(labelTorronixErrorCANOutsideTempGH, LocRM.GetString("TEXT_TOOLTIP_ERROR_CAN_OUTSIDE_TEMP_GH"));
            toolTipMain.SetToolTip(labelTorronixErrorCANAltCharging, LocRM.GetString("TEXT_TOOLTIP_ERROR_CAN_ALT_CHARGING"));
            toolTipMain.SetToolTip(labelTorronixErrorCANParkBrake, LocRM.GetString("TEXT_TOOLTIP_ERROR_CAN_PARKING_BRAKE"));
            toolTipMain.SetToolTip(labelTorronixErrorCANDoor, LocRM.GetString("TEXT_TOOLTIP_ERROR_CAN_DOOR"));
            toolTipMain.SetToolTip(labelTorronixErrorCANMaxPower, LocRM.GetString("TEXT_TOOLTIP_ERROR_CAN_MAX_POWER"));
            toolTipMain.SetToolTip(labelTorronixErrorInverter, LocRM.GetString("TEXT_TOOLTIP_ERROR_INVERTER"));
            toolTipMain.SetToolTip(labelTorronixErrorWaterValve, LocRM.GetString("TEXT_TOOLTIP_ERROR_WATERVALVE"));
            toolTipMain.SetToolTip(labelTorronixErrorHvil, LocRM.GetString("TEXT_TOOLTIP_ERROR_HVIL"));
            toolTipMain.SetToolTip(labelTorronixErrorVoltSupply, LocRM.GetString("TEXT_TOOLTIP_ERROR_LOW_VOLTAGE_24V"));
            // HVAC mode indicator labels also use one key each.
            toolTipMain.SetToolTip(labelTorronixACModeWaitingFor, LocRM.GetString("TEXT_TOOLTIP_HVAC_WAITING_FOR"));
            toolTipMain.SetToolTip(labelTorronixACModeWaitingForOn, LocRM.GetString("TEXT_TOOLTIP_HVAC_WAITING_ON"));
            toolTipMain.SetToolTip(labelTorronixACModeVentilation, LocRM.GetString("TEXT_TOOLTIP_HVAC_VENTILATION"));
            toolTipMain.SetToolTip(labelTorronixACModeCooling, LocRM.GetString("TEXT_TOOLTIP_HVAC_COOLING"));
            toolTipMain.SetToolTip(labelTorronixACModeHeating, LocRM.GetString("TEXT_TOOLTIP_HVAC_HEATING"));
            toolTipMain.SetToolTip(labelTorronixACModeReheating, LocRM.GetString("TEXT_TOOLTIP_HVAC_REHEAT"));
            toolTipMain.SetToolTip(labelTorronixACModeWasteEnergy, LocRM.GetString("TEXT_TOOLTIP_HVAC_WASTE_ENERGY"));
            toolTipMain.SetToolTip(labelTorronixACModeService, LocRM.GetString("TEXT_TOOLTIP_HVAC_SERVICE"));
            toolTipMain.SetToolTip(labelTorronixACModeGasCharging, LocRM.GetString("TEXT_TOOLTIP_HVAC_GAS_CHARGING"));
            toolTipMain.SetToolTip(labelTorronixACModePrepareForStandby, LocRM.GetString("TEXT_TOOLTIP_HVAC_PREPARE_STANDBY"));
            toolTipMain.SetToolTip(labelTorronixACModeStandby, LocRM.GetString("TEXT_TOOLTIP_HVAC_STANDBY"));
            toolTipMain.SetToolTip(labelTorronixACModeReadyForCooling, LocRM.GetString("TEXT_TOOLTIP_HVAC_READY_COOLING"));
            toolTipMain.SetToolTip(labelTorronixACModeReadyForCoolingHeating, LocRM.GetString("TEXT_TOOLTIP_HVAC_READY_COOLING_HEATING"));
            toolTipMain.SetToolTip(labelTorronixACModeRampdown, LocRM.GetString("TEXT_TOOLTIP_HVAC_RAMPDOWN"));
            toolTipMain.SetToolTip(labelTorronixACModeDeIcingActive, LocRM.GetString("TEXT_TOOLTIP_HVAC_DEICING"));
        }

        /// <summary>
        /// Walks a control tree by reflection and reapplies designer resources to every child found
        /// in its Items, DropDownItems, Controls or OwnedForms collections and to its
        /// ContextMenuStrip. When called with a Form, it swaps in a ComponentResourceManager for
        /// that form's own type, so the form and everything beneath it read that form's resources.
        /// Values that are not forms keep the manager passed in by the caller.
        /// </summary>
        private void Core_language_apply_items(Object value, System.ComponentModel.ComponentResourceManager resources)
        {
            if (value is Form)
            {
                // ApplyResources without a culture argument uses the current UI culture, and
                // "$this" is the key the designer gives the form's own properties.
                resources = new System.ComponentModel.ComponentResourceManager(value.GetType());
                resources.ApplyResources(value, "$this");
            }
            Type type = value.GetType();
            // Only public properties are listed; the switch picks out the few whose names mark
            // child containers and ignores the rest.
            foreach (PropertyInfo pi in type.GetProperties())
            {
                switch (pi.Name)
                {
                    case "Items":
                    case "DropDownItems":
                    case "Controls":
                    case "OwnedForms":
                        {
                            // The property type must implement IEnumerable before its value is
                            // cast, and a null collection is skipped.
                            if (pi.PropertyType.GetInterface("IEnumerable") != null)
                            {
                                IEnumerable target = (IEnumerable)pi.GetValue(value, null);
                                if (target != null)
                                {
                                    foreach (object item in target)
                                    {
                                        // Under Mono a closed message box stays among OwnedForms; only
                                        // the program's own forms have resources to apply.
                                        if ((item is Form) && (item.GetType().Assembly != typeof(FormMain).Assembly))
                                        {
                                            continue;
                                        }
                                        // Resources are keyed by the component's Name, which is
                                        // read by reflection because menu items and controls reach
                                        // here without a common base type that exposes it.
                                        PropertyInfo pi2 = item.GetType().GetProperty("Name");
                                        string name = pi2.GetValue(item, null).ToString();

                                        // Recursion runs before the item's own resources are
                                        // applied, so the deepest items are localized first. A
                                        // nested Form gets its own resource manager inside that
                                        // call, while this loop keeps the outer one, because the
                                        // parameter is reassigned only inside the callee.
                                        Core_language_apply_items(item, resources);

                                        // mCI is passed as the culture here, unlike the form-level
                                        // call, which uses the current UI culture.
                                        resources.ApplyResources(item, name, mCI);
                                    }
                                }
                            }

                            break;
                        }
                    // A context menu is attached rather than contained, so it is reached through
                    // this property and keyed by the property name itself, ContextMenuStrip,
                    // instead of by a Name value.
                    case "ContextMenuStrip":
                        {
                            Object NextValue = pi.GetValue(value, null);
                            if (NextValue != null)
                            {
                                Core_language_apply_items(NextValue, resources);

                                resources.ApplyResources(NextValue, pi.Name, mCI);
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// An open CAN session is torn down first so that the relay, the read thread and the PCAN
        /// channel are released. The close info dialog is then shown modally, but only when
        /// bDataShowCloseDialog is set.
        /// </summary>
        private void Core_action_closing()
        {
            FormCloseInfo FormInfo = new FormCloseInfo();

            if (bDataPeakCANConnected == true)
            {
                Core_action_disconnect();
            }

            if (bDataShowCloseDialog == true)
            {
                FormInfo.ShowDialog();
            }
        }

        private void Core_action_close()
        {
            this.Close();
        }

        /// <summary>
        /// Shows the about box modally, so this call blocks until the user closes it.
        /// </summary>
        private void Core_action_about()
        {
            FormAbout FormAboutDialog = new FormAbout();

            FormAboutDialog.ShowDialog();
        }

        /// <summary>
        /// Opens the options dialog only while offline; when connected, it shows an error box and
        /// changes nothing. The dialog works on the ui32DataOptions copies, so Cancel leaves the
        /// live settings untouched. On OK, each changed value is copied back, and the registry is
        /// written only when at least one of them changed. The UI is reset to defaults after any
        /// OK, even when nothing changed.
        /// </summary>
        private void Core_action_options()
        {
            Boolean RestartApp = false;

            
            if (bDataPeakCANConnected == false)   
            {
                //Create a copy
                ui32DataOptionsParamTemperatureMode = ui32DataParamTemperatureMode;
                ui32DataOptionsParamLanguage = ui32DataParamLanguage;
                

                FormOptions OptionWindow = new FormOptions();
                DialogResult Result = OptionWindow.ShowDialog();

                if (Result == DialogResult.OK)
                {
                    // For example, if the live temperature mode is 0 and the copy holds 1, the
                    // live value becomes 1 and a registry write is flagged.
                    if (ui32DataOptionsParamTemperatureMode != ui32DataParamTemperatureMode)
                    {
                        ui32DataParamTemperatureMode = ui32DataOptionsParamTemperatureMode;
                        RestartApp = true;
                    }

                    if (ui32DataOptionsParamLanguage != ui32DataParamLanguage)
                    {
                        ui32DataParamLanguage = ui32DataOptionsParamLanguage;
                        // The UI culture is switched on this thread and LocRM is rebuilt before
                        // Core_language_setup runs, so the setup reads strings for the new
                        // language; sDataLanguageType is used as the culture name as it stands at
                        // this point.
                        Thread.CurrentThread.CurrentUICulture = new CultureInfo(sDataLanguageType);
                        LocRM = new ResourceManager("EltavelControlTest.WinFormStrings", typeof(FormMain).Assembly);
                        Core_language_setup();
                        RestartApp = true;
                    }
                    
                    // RestartApp only gates the registry write here; nothing in this method
                    // restarts the application.
                    if (RestartApp == true)
                    {
                        Core_settings_registry_write();
                    }
                    
                    Core_ui_default_set();
                }
            }
            else
            {  
                MessageBox.Show(LocRM.GetString("TEXT_PLEASE_DISCONNECT_FIRST"), LocRM.GetString("TEXT_NOT_POSSILE"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            
        }

        /// <summary>
        /// Opens the CAN session and verifies the ECU. It returns false only when the PCAN channel
        /// cannot be opened. It returns true when already connected, and also when the ECU check
        /// fails and the connection is aborted with an error box. The result therefore reports
        /// whether the channel opened, not whether the ECU was accepted.
        /// </summary>
        private Boolean Core_action_connect()
        {
            if (bDataPeakCANConnected == false)
            {
                if (Core_PeakCAN_connect(TPCANBaudrate.PCAN_BAUD_250K) == true)
                {
                    // This flag stays raised for the whole connect sequence; the success branch
                    // lowers it, and each failure branch leaves that to
                    // Core_action_abort_connection.
                    bDataUIUpdateInProgress = true;
                    Application.DoEvents();
                    // The online button is disabled here and stays disabled on success; only the
                    // abort path enables it again.
                    buttonOnline.Enabled = false;
                    Core_relay_can_vehicle_connect();
                    Core_delay(100);

                    //Setup operation mode
                    ucDataOperationMode = 1;

                    //Start Read 
                    bDataPeakCANDelegateActive = true;
                    bDataPeakCANReadActive = true;
                    // The read thread is a background thread, so it does not keep the process
                    // alive on exit. The two flags set just above are the ones the teardown
                    // methods clear before stopping it.
                    ThreadStart WorkersThreadsRef = new ThreadStart(Core_PeakCAN_thread_read_func);
                    threadDataPeakCANRead = new Thread(WorkersThreadsRef);
                    threadDataPeakCANRead.IsBackground = true;
                    threadDataPeakCANRead.Start();

                    Application.DoEvents();

                    // bDataPeakCANConnected is set only around the 0F0A send and is cleared again
                    // right after, so it stays true past this point only if the ECU passes the
                    // checks below.
                    bDataPeakCANConnected = true;
                    Core_CAN_simulink_send_0F0A();
                    bDataPeakCANConnected = false;
                    // bDataECUIdentReceived is checked once, after this 300 ms wait; an ident that
                    // arrives later is handled as no ECU detected.
                    Core_delay(300);
                    //Check ECU compatibility
                    if (bDataECUIdentReceived == true)
                    {
                        // The accepted hardware types are 81 through 85; any other value aborts
                        // the connection with TEXT_INVALID_ECU_TYPE.
                        if (ucDataECUIdentHardwareType == 81 || ucDataECUIdentHardwareType == 82 || ucDataECUIdentHardwareType == 83 || ucDataECUIdentHardwareType == 84 || ucDataECUIdentHardwareType == 85)
                        {
                            // The software version must equal SIMULINK_ECU_SW_VERSION_COMPATIBLE
                            // exactly, so both lower and higher versions are rejected.
                            if (ucDataECUIdentSoftwareVersion == SIMULINK_ECU_SW_VERSION_COMPATIBLE)
                            {
                                buttonOffline.Enabled = true;
                                bDataPeakCANConnected = true;
                                
                                Core_ui_ecu_mode_set();

                                menuMainToolsClearErrors.Enabled = true;
                                Core_ui_update_display();
                                Core_ui_statusbar_update();

                                // The SC600 timeout counter is reloaded to SC600_CAN_TIMEOUT
                                // before its timer starts.
                                ucDataCANSC600Timeout = SC600_CAN_TIMEOUT;
                                timerCANSC600Timeout.Start();
                                
                                bDataUIUpdateInProgress = false;
                                
                                Application.DoEvents();
                                timerCANDebug.Start();
                                Core_delay(10);
                                
                            }
                            else
                            {
                                // The abort runs before the message box, so the bench is already
                                // released while the error is shown.
                                Core_action_abort_connection();
                                Application.DoEvents();
                                MessageBox.Show(LocRM.GetString("TEXT_ECU_USES_INCOMPATIBLE_SOFTWARE_VERSION"), LocRM.GetString("TEXT_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                        else
                        {
                            Core_action_abort_connection();
                            Application.DoEvents();
                            MessageBox.Show(LocRM.GetString("TEXT_INVALID_ECU_TYPE"), LocRM.GetString("TEXT_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else
                    {
                        Core_action_abort_connection();
                        Application.DoEvents();
                        MessageBox.Show(LocRM.GetString("TEXT_ECU_NOT_DETECTED"), LocRM.GetString("TEXT_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);

                    }
                }
                else
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Tears down an open session and returns true. It returns false when not connected, or
        /// when any step throws; in that case the remaining steps are skipped and
        /// bDataUIUpdateInProgress can stay true.
        /// </summary>
        private Boolean Core_action_disconnect()
        {
            if (bDataPeakCANConnected == true)
            {
                try
                {
                    bDataUIUpdateInProgress = true;
                    Application.DoEvents();

                    menuMainToolsClearErrors.Enabled = false;
                    
                    // The order matters here. The vehicle relay is switched first, and then the
                    // passive-mode values are sent while bDataPeakCANConnected is still true and
                    // the channel is still open.
                    Core_relay_can_vehicle_disconnect();
                    Core_delay(100);
                    Core_action_restore_passiv_mode();

                    buttonOffline.Enabled = false;
                    Application.DoEvents();

                    //Stop Timeout;
                    timerCANSC600Timeout.Stop();
                    Core_delay(10);
                    // The counter is reloaded so that the next connect starts from the full
                    // timeout value.
                    ucDataCANSC600Timeout = SC600_CAN_TIMEOUT;

                    timerCANDebug.Stop();
                    Core_delay(10);

                    // All CAN timers are stopped before the read thread is ended.
                    timerCANUpdate50ms.Stop();
                    timerCANUpdate100ms.Stop();
                    Core_delay(10);
                    
                   // Both read flags are cleared and 100 ms passes before the thread is aborted.
                   // Join then blocks the UI thread until the thread has ended, and the field is
                   // nulled so that a later connect creates a new thread.
                   bDataPeakCANDelegateActive = false;
                   bDataPeakCANReadActive = false;
                   Core_delay(100);

                   if (threadDataPeakCANRead != null)
                   {
                       threadDataPeakCANRead.Abort();
                       threadDataPeakCANRead.Join();
                       threadDataPeakCANRead = null;                       
                   }

                   Core_delay(10);

                   // The PCAN channel is closed only after the read thread is gone. After that,
                   // the message structures and the UI are reset to their defaults.
                   Core_PeakCAN_disconnect();
                   bDataPeakCANConnected = false;

                   Core_delay(50);
                   Core_ui_default_set();
                   Core_CAN_torronix_init();
                   Core_CAN_simulink_init();
                   Core_ui_update_display();
                   Core_ui_statusbar_update();

                   bDataUIUpdateInProgress = false;
                   Application.DoEvents();
                }
                catch
                {
                    return false;
                }
            }
            else
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Performs the same teardown as Core_action_disconnect, but without the connected check or
        /// the timer stops; Core_action_connect uses it while bDataPeakCANConnected is still false.
        /// It also re-enables buttonOnline and disables buttonOffline, and it returns false if any
        /// step throws.
        /// </summary>
        private Boolean Core_action_abort_connection()
        {
            try
            {
                bDataUIUpdateInProgress = true;
                Application.DoEvents();


                Core_relay_can_vehicle_disconnect();
                Core_delay(100);
                // Passive-mode values are sent before the read thread stops and the channel
                // closes.
                Core_action_restore_passiv_mode();
                bDataPeakCANDelegateActive = false;
                bDataPeakCANReadActive = false;
                Core_delay(100);

                if (threadDataPeakCANRead != null)
                {
                    threadDataPeakCANRead.Abort();
                    threadDataPeakCANRead.Join();
                    threadDataPeakCANRead = null;
                }

                Core_delay(10);

                Core_PeakCAN_disconnect();
                bDataPeakCANConnected = false;
                Core_delay(50);
                Core_ui_default_set();
                Core_CAN_torronix_init();
                Core_CAN_simulink_init();
                Core_ui_update_display();
                Core_ui_statusbar_update();
                buttonOnline.Enabled = true;
                buttonOffline.Enabled = false;

                bDataUIUpdateInProgress = false;
                Application.DoEvents();
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Puts the stored outgoing CAN message fields back to their idle values, sends 0F02 and
        /// 0F06 built from them, and then waits 200 ms. Every disconnect and abort calls this
        /// method, so changing a value here changes what goes out at each teardown.
        /// </summary>
        private void Core_action_restore_passiv_mode()
        {
            //Reset Values
            aDataMsgDCECMB100.ucDBodyOutTemp = 0xFF;
            aDataMsgDCECU100.ucDAltCharging = 0x03;
            aDataMsgDCECU100.ucDChassisOutTemp = 0xFF;
            aDataMsgDCECU100.ucDParkBrActive = 0x03;
            aDataMsgSimulink0F02.ui16CondenserSpeed = 0xFF;
            aDataMsgSimulink0F02.ui16EvaporatorSpeed = 0xFF;
            aDataMsgSimulink0F02.ui16CompressorSpeed = 0xFF;
            aDataMsgSimulink0F02.ui16FreshAirFlaps = 0xFF;
            aDataMsgSimulink0F06.ucMagnetValve = 0xFF;
            aDataMsgSimulink0F06.ucCompressorEnable = 0xFF;
            aDataMsgSimulink0F06.ucManualControl = 0x55;
            aDataMsgSimulink0F06.ucReverseValve = 0xFF;
            aDataMsgSimulink0F06.ucDeIcingValve = 0xFF;

            //Voltage reset
            if (ucDataECUIdentHardwareType == 81 || ucDataECUIdentHardwareType == 83)
            {
                aDataMsgSimulink0F0A.ui16BypassEnable = 0;
                aDataMsgSimulink0F0A.ui16BypassNTC1 = 0xFFFF;
                aDataMsgSimulink0F0A.ui16BypassNTC2 = 0xFFFF;
            }
            
            //Send Values

            aDataMsgDCECMB212.ucDCabAcCoolingReq = 0;

            Core_CAN_simulink_send_0F02();
            Core_CAN_simulink_send_0F06();
            // The caller's next teardown step starts only after this 200 ms wait.
            Core_delay(200);

        }

        /// <summary>
        /// Opens the relay module and drives its eight digital outputs to 0. If the handle is zero,
        /// it records bDataRelayInitialized as false and returns without touching any output.
        /// ucDataRelayCANSwitch is cleared before the open, so it is 0 on both paths.
        /// </summary>
        private void Core_relay_initialize()
        {
            ucDataRelayCANSwitch = 0;

            //Open module
            ui32DataRelayHandle = DeLib.DeLibNET.DapiOpenModule(14, 0);

            if (ui32DataRelayHandle == 0)
            {
                bDataRelayInitialized = false;
                return;
            }


            //Reset all outputs
            DeLib.DeLibNET.DapiDOSet1(ui32DataRelayHandle, 0, 0);  //CAN2 Low Vehicle
            DeLib.DeLibNET.DapiDOSet1(ui32DataRelayHandle, 1, 0);  //CAN2 High Vehicle
            DeLib.DeLibNET.DapiDOSet1(ui32DataRelayHandle, 2, 0);  //CAN1 Low Compressor          
            DeLib.DeLibNET.DapiDOSet1(ui32DataRelayHandle, 3, 0);  //CAN1 Low Motor1 / Pump
            // Outputs 4 to 7 are also set to 0, so every output starts off.
            DeLib.DeLibNET.DapiDOSet1(ui32DataRelayHandle, 4, 0);
            DeLib.DeLibNET.DapiDOSet1(ui32DataRelayHandle, 5, 0);
            DeLib.DeLibNET.DapiDOSet1(ui32DataRelayHandle, 6, 0);
            DeLib.DeLibNET.DapiDOSet1(ui32DataRelayHandle, 7, 0);
            // This flag is set only after all outputs are written, so a true value means the
            // module opened and its outputs were reset.
            bDataRelayInitialized = true;

        }

    }
}

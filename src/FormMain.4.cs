/*
 * Connects the form to a CAN bus through the PCANBasic driver, exchanges fixed-layout 8-byte
 * extended frames with an AC controller and a Simulink-based controller, and switches two relay
 * outputs through DeLib. Setup runs first: Core_PeakCAN_setup_start resets the state, builds the
 * candidate channel table and creates the receive event and read delegate.
 * Core_PeakCAN_setup_list_refresh then fills the channel list, and Core_PeakCAN_connect opens the
 * channel the user picked. A worker thread waits on the driver's receive event and marshals each
 * wake-up onto the UI thread, where the queue is drained and each frame is dispatched by ID. The
 * receive dispatcher and the send builders share the aDataMsg* structures, so decoded values and
 * the defaults set by the init methods are what the outgoing frames carry.
 */
using System;
using System.Windows.Forms;
using System.IO.Ports;
using System.Threading;
using Peak.Can.Basic;


using DeLib;

namespace ZendaRen
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Closes both relay outputs, 0 and 1, together. Nothing happens while ui32DataRelayHandle
        /// is 0, so the call is harmless before the relay device is opened.
        /// </summary>
        private void Core_relay_can_vehicle_connect()
        {
            if (ui32DataRelayHandle != 0)
            {
                DeLibNET.DapiDOSet1(ui32DataRelayHandle, 0, 1);
                DeLibNET.DapiDOSet1(ui32DataRelayHandle, 1, 1);
                // The flag is only updated when the outputs were actually written, so it keeps
                // mirroring the last state sent to the device.
                ucDataRelayCANSwitch = 1;
            }
        }

        /// <summary>
        /// Mirrors the connect method: it opens outputs 0 and 1 and clears ucDataRelayCANSwitch,
        /// and only when a relay handle exists.
        /// </summary>
        private void Core_relay_can_vehicle_disconnect()
        {
            if (ui32DataRelayHandle != 0)
            {
                DeLibNET.DapiDOSet1(ui32DataRelayHandle, 0, 0);
                DeLibNET.DapiDOSet1(ui32DataRelayHandle, 1, 0);
                ucDataRelayCANSwitch = 0;
            }
        }

        /// <summary>
        /// Body of the receive thread. It needs eventReceive and aPeakCANDReadDelegateHandler from
        /// Core_PeakCAN_setup_start, and a channel already opened in ucDataPeakCANCurrentHandle,
        /// because the event is registered for that handle.
        /// </summary>
        private void Core_PeakCAN_thread_read_func()
        {
            UInt32 iBuffer = 0;

            // The driver takes the raw handle of the AutoResetEvent as a 32-bit number: its low 32
            // bits, which is the whole handle wherever a handle fits in 32 bits. The driver signals
            // this event whenever frames arrive on the current channel.
            iBuffer = unchecked((UInt32)eventReceive.SafeWaitHandle.DangerousGetHandle().ToInt64());
            // If the driver rejects the event registration, the thread returns at once and no
            // frames are ever read on this channel.
            TPCANStatus stsResult = PCANBasic.SetValue(ucDataPeakCANCurrentHandle, TPCANParameter.PCAN_RECEIVE_EVENT, ref iBuffer, sizeof(UInt32));
            if (stsResult == TPCANStatus.PCAN_ERROR_OK)
            {
                // The 50 ms timeout on the wait ensures that clearing bDataPeakCANDelegateActive
                // ends the thread within about 50 ms, even when no frames arrive.
                while (bDataPeakCANDelegateActive)
                {
                    if (eventReceive.WaitOne(50))
                    {
                        // Invoke runs Core_PeakCAN_thread_read_message on the UI thread and blocks
                        // this worker until it returns, so all frame handling and control updates
                        // happen on the UI thread, one batch at a time.
                        this.Invoke(aPeakCANDReadDelegateHandler);
                    }
                }
            }
        }

        /// <summary>
        /// Drains the driver's receive queue in one pass, because one event signal can stand for
        /// several queued frames. Only frames read with PCAN_ERROR_OK reach the dispatcher.
        /// </summary>
        private void Core_PeakCAN_thread_read_message()
        {
            TPCANMsg CANMsg;
            TPCANStatus stsResult;

            // The loop stops when the returned status has the QRCVEMPTY bit set, or when
            // bDataPeakCANReadActive is cleared. The status is tested as a bit flag, so any other
            // non-OK status keeps the loop reading.
            do
            {
                stsResult = PCANBasic.Read(ucDataPeakCANCurrentHandle, out CANMsg);
                if (stsResult == TPCANStatus.PCAN_ERROR_OK) Core_PeakCAN_thread_process_message(CANMsg);
            }
            while (bDataPeakCANReadActive && !Convert.ToBoolean(stsResult & TPCANStatus.PCAN_ERROR_QRCVEMPTY));
        }

        /// <summary>
        /// Routes a frame by its 29-bit ID. Each case decodes the frame into its aDataMsg*
        /// structure, then refreshes the matching measurement label and progress bar. Several cases
        /// refresh the display only for certain values of ucDataECUIdentHardwareType. IDs not
        /// listed here are dropped silently.
        /// </summary>
        private void Core_PeakCAN_thread_process_message(TPCANMsg aCANMsg)
        {
            switch (aCANMsg.ID)
            {
                case 0x17A00002: // D_CECMB_100
                    // Core_recv_msg_D_CECMB_100 returns false outside the passive operation mode,
                    // so the body temperature display changes only in that mode and only for
                    // hardware types 0x52, 0x54 and 0x55.
                    if ((Core_recv_msg_D_CECMB_100(aCANMsg) == true) && ((ucDataECUIdentHardwareType == 0x52) || (ucDataECUIdentHardwareType == 0x54) || (ucDataECUIdentHardwareType == 0x55)))
                    {
                        Core_ui_measurement_torronix_temperature_8bit_update(aDataMsgDCECMB100.ucDBodyOutTemp, valueMeasurementBodyTemperature, pbMeasurementBodyTemperature);
                    }
                    break;

                case 0x15020004: // D_CECU_100
                     if ((Core_recv_msg_D_CECU_100(aCANMsg) == true) && ((ucDataECUIdentHardwareType == 0x51) || (ucDataECUIdentHardwareType == 0x53)))
                    {
                         Core_ui_measurement_torronix_temperature_8bit_update(aDataMsgDCECU100.ucDChassisOutTemp, valueMeasurementChassiTemperature, pbMeasurementChassiTemperature);
                    }
                    break;

                case 0x19A00002: // D_ELAC_100
                    if (Core_recv_msg_D_ELAC_100(aCANMsg) == true)
                    {
                        Core_ui_measurement_torronix_compressor_speed_update(aDataMsgDELAC100.ucDEIAcSpeed, valueMeasurementCompressorSpeed, pbMeasurementCompressorSpeed);
                        // ucDataCANSC600Timeout is reloaded only when Core_recv_msg_D_ELAC_100
                        // reports a change. A frame that repeats the stored speed, power and HVIL
                        // values leaves the timeout untouched.
                        ucDataCANSC600Timeout = SC600_CAN_TIMEOUT;
                    }
                    break;

                case 0x19C20002: // D_ELAC_101
                    if (Core_recv_msg_D_ELAC_101(aCANMsg) == true)
                    {
                        Core_ui_torronix_update_hvac_mode();
                        Core_ui_measurement_torronix_temperature_16bit_update(aDataMsgDELAC101.ui16DCabAcReturnTemp, valueMeasurementRoomTemperature, pbMeasurementRoomTemperature);
                        Core_ui_measurement_torronix_temperature_16bit_update(aDataMsgDELAC101.ui16DCabAcSupplyTemp, valueMeasurementDuctTemperature, pbMeasurementDuctTemperature);
                        Core_ui_measurement_torronix_flaps_update(aDataMsgDELAC101.ucDCabAcFlapsOpen, valueMeasurementFlapsPosition, pbMeasurementFlapsPosition);
                        ucDataCANSC600Timeout = SC600_CAN_TIMEOUT;
                    }
                    break;

                case 0x19E20002: // D_ELAC_102
                    // Unlike the other ELAC cases, the return value is ignored here. The error
                    // display refresh and the timeout reload happen for every D_ELAC_102 frame.
                    Core_recv_msg_D_ELAC_102(aCANMsg);
                    // Copies the HVIL field that was just decoded into ucDataTorronixHVILStatus.
                    // The copy is made only when the two values differ.
                    if(ucDataTorronixHVILStatus != aDataMsgDELAC102.ucDCabAcFcHvil)
                    {
                        ucDataTorronixHVILStatus = aDataMsgDELAC102.ucDCabAcFcHvil;
                    }
                    Core_ui_torronix_update_errors();
                    ucDataCANSC600Timeout = SC600_CAN_TIMEOUT;
                    break;

                case 0x1002:
                    // The Simulink frames (IDs 0x1002 to 0x100A) have no operation-mode check
                    // here. Only the hardware type decides which display refresh runs.
                    if (Core_CAN_simulink_recv_1002(aCANMsg) == true)
                    {
                        Core_ui_measurement_torronix_pressure_update(aDataMsgSimulink1002.ui16CondenserPressure, valueMeasurementCondenserPressure, pbMeasurementCondenserPressure);
                    }
                    break;

                case 0x1003:
                    if (Core_CAN_simulink_recv_1003(aCANMsg) == true)
                    {
                        // Hardware type 0x55 uses a different suction pressure conversion. Every
                        // other type, including the reset value 0xFF, goes through the generic
                        // pressure update.
                        if (ucDataECUIdentHardwareType == 0x55)
                        {
                            Core_ui_measurement_torronix_suction_pressure_2g_update(aDataMsgSimulink1003.ui16SuctionPressure, valueMeasurementSuctionPressure, pbMeasurementSuctionPressure);
                        }
                        else
                        {
                            Core_ui_measurement_torronix_pressure_update(aDataMsgSimulink1003.ui16SuctionPressure, valueMeasurementSuctionPressure, pbMeasurementSuctionPressure);
                        }
                    }
                    break;

                case 0x1004:
                    if (Core_CAN_simulink_recv_1004(aCANMsg) == true)
                    {
                        if ((ucDataECUIdentHardwareType == 0x51) || (ucDataECUIdentHardwareType == 0x53))
                        {
                            Core_ui_measurement_torronix_condenser_temperature_update(aDataMsgSimulink1004.ui16CondenserTemperature, valueMeasurementCondenserTemperature, pbMeasurementCondenserTemperature);
                        }
                    }
                    break;

                case 0x1006:
                    if (Core_CAN_simulink_recv_1006(aCANMsg) == true)
                    {
                        Core_ui_measurement_torronix_pwm_fans_update(aDataMsgSimulink1006.ucCondenserDutyCycle, valueMeasurementCondenserDutyCycle, pbMeasurementCondenserDutyCycle);
                        Core_ui_measurement_torronix_pwm_fans_update(aDataMsgSimulink1006.ucEvaporatorDutyCycle, valueMeasurementEvaporatorDutyCycle, pbMeasurementEvaporatorDutyCycle);
                    }
                    break;

                case 0x1009:
                    if (Core_CAN_simulink_recv_1009(aCANMsg) == true)
                    {
                        Core_ui_measurement_simulink_hvil_update(aDataMsgSimulink1009.ui16Hvil, valueMeasurementHvil, pbMeasurementHvil);
                    }
                    break;

                case 0x100A:
                    if (Core_CAN_simulink_recv_100A(aCANMsg) == true)
                    {
                        if (ucDataECUIdentHardwareType == 0x55)
                        {
                            Core_ui_measurement_torronix_reverse_valve_update(aDataMsgSimulink100A.ucReverseValve, valueMeasurementReverseValve, pbMeasurementReverseValve);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Must run before any other PeakCAN method in this file. It clears the connection flags,
        /// empties the handle table and creates the objects that the list refresh and the read
        /// thread dereference.
        /// </summary>
        private void Core_PeakCAN_setup_start()
        {
            // Generic
            bDataPeakCANConnected = false;
            bDataPeakCANDelegateActive = false;
            bDataPeakCANReadActive = false;
            // -1 means no interface is selected. Core_PeakCAN_connect refuses to open a channel
            // while the value is -1.
            iDataPeakCANCurrentInterfaceID = -1;
            ucDataPeakCANCurrentHandle = 0x00;
            threadDataPeakCANRead = null;

            for (int i = 0; i < CAN_CHANNELS_MAX; i++)
            {
                aDataPeakCANInterfaceHandles[i] = 0x00;
            }

            // This ListBox is created in code. Its item positions serve as indices into
            // aDataPeakCANInterfaceHandles.
            listDataPeakCANAvailableInterfaces = new ListBox();

            // 18 candidate channels are probed, in this order: 8 PCI, 8 USB, 2 PCC. The order
            // decides the order of the entries in the available-interface list.
            aDataPeakCANPossbileHandles = new byte[]
            { 
                PCAN_PCIBUS1,  PCAN_PCIBUS2,  PCAN_PCIBUS3,  PCAN_PCIBUS4,  
                PCAN_PCIBUS5,  PCAN_PCIBUS6,  PCAN_PCIBUS7,  PCAN_PCIBUS8,  
                PCAN_USBBUS1,  PCAN_USBBUS2,  PCAN_USBBUS3,  PCAN_USBBUS4,  
                PCAN_USBBUS5,  PCAN_USBBUS6,  PCAN_USBBUS7,  PCAN_USBBUS8,  
                PCAN_PCCBUS1,  PCAN_PCCBUS2, 
            };

            // General
            aPeakCANDReadDelegateHandler = new ReadDelegateHandler(Core_PeakCAN_thread_read_message);
            // Starts unsignalled. Each successful wait in the read thread resets it automatically,
            // so one driver signal wakes the thread once.
            eventReceive = new AutoResetEvent(false);
        }

        /// <summary>
        /// Rebuilds the list of channels the driver reports as available. It depends on
        /// Core_PeakCAN_setup_start having created the list and the candidate table, and it returns
        /// false if any driver call throws.
        /// </summary>
        public static bool Core_PeakCAN_setup_list_refresh()
        {
            // Parse
            listDataPeakCANAvailableInterfaces.Items.Clear();

            try
            {
                uint iBuffer;
                TPCANStatus stsResult;
                byte iFoundCount = 0;

                // Queries PCAN_CHANNEL_CONDITION for each candidate. A channel is listed only if
                // the query succeeds and the condition equals PCAN_CHANNEL_AVAILABLE.
                for (int i = 0; i < aDataPeakCANPossbileHandles.Length; i++)
                {
                    stsResult = PCANBasic.GetValue(aDataPeakCANPossbileHandles[i], TPCANParameter.PCAN_CHANNEL_CONDITION, out iBuffer, sizeof(UInt32));
                    // Check result
                    if ((stsResult == TPCANStatus.PCAN_ERROR_OK) && (iBuffer == PCAN_CHANNEL_AVAILABLE))
                    {
                        // Found handles are packed from index 0 in the same order as the list
                        // items. For example, if only USB channels 1 and 3 are available, slot 0
                        // holds USBBUS1 and slot 1 holds USBBUS3, matching list rows 0 and 1.
                        aDataPeakCANInterfaceHandles[iFoundCount] = aDataPeakCANPossbileHandles[i];
                        listDataPeakCANAvailableInterfaces.Items.Add(Core_PeakCAN_setup_format_channel_name(aDataPeakCANPossbileHandles[i]));
                        iFoundCount++;
                    }
                }
            }
            catch
            {
                // When an exception occurs, the list keeps the entries added before the failure,
                // and the handle slots written so far stay written.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Turns a driver handle constant into a display label by comparing it with each of the 18
        /// known handles. Any other value yields "Unknown".
        /// </summary>
        private static string Core_PeakCAN_setup_format_channel_name(byte handle)
        {
             string szTemp;

            if (handle == PCAN_PCIBUS1)
            {
                szTemp = "Peak PCI, Channel #1";
            }
            else if (handle == PCAN_PCIBUS2)
            {
                szTemp = "Peak PCI, Channel #2";
            }
            else if (handle == PCAN_PCIBUS3)
            {
                szTemp = "Peak PCI, Channel #3";
            }
            else if (handle == PCAN_PCIBUS4)
            {
                szTemp = "Peak PCI, Channel #4";
            }
            else if (handle == PCAN_PCIBUS5)
            {
                szTemp = "Peak PCI, Channel #5";
            }
            else if (handle == PCAN_PCIBUS6)
            {
                szTemp = "Peak PCI, Channel #6";
            }
            else if (handle == PCAN_PCIBUS7)
            {
                szTemp = "Peak PCI, Channel #7";
            }
            else if (handle == PCAN_PCIBUS8)
            {
                szTemp = "Peak PCI, Channel #8";
            }
            else if (handle == PCAN_USBBUS1)
            {
                szTemp = "Peak USB, Channel #1";
            }
            else if (handle == PCAN_USBBUS2)
            {
                szTemp = "Peak USB, Channel #2";
            }
            else if (handle == PCAN_USBBUS3)
            {
                szTemp = "Peak USB, Channel #3";
            }
            else if (handle == PCAN_USBBUS4)
            {
                szTemp = "Peak USB, Channel #4";
            }
            else if (handle == PCAN_USBBUS5)
            {
                szTemp = "Peak USB, Channel #5";
            }
            else if (handle == PCAN_USBBUS6)
            {
                szTemp = "Peak USB, Channel #6";
            }
            else if (handle == PCAN_USBBUS7)
            {
                szTemp = "Peak USB, Channel #7";
            }
            else if (handle == PCAN_USBBUS8)
            {
                szTemp = "Peak USB, Channel #8";
            }
            else if (handle == PCAN_PCCBUS1)
            {
                szTemp = "Peak PCC, Channel #1";
            }
            else if (handle == PCAN_PCCBUS2)
            {
                szTemp = "Peak PCC, Channel #2";
            }
            else
            {
                szTemp = "Unknown";
            }

            // The label is passed as a format string with no arguments, so it comes back unchanged
            // because none of the labels contain braces.
            return String.Format(szTemp);
        }

        /// <summary>
        /// Opens the selected channel at the given bit rate. The remaining three Initialize
        /// arguments are passed as 0. This method does not set bDataPeakCANConnected; it only
        /// reports success.
        /// </summary>
        private bool Core_PeakCAN_connect(TPCANBaudrate aCANBaudrate)
        {
            if (iDataPeakCANCurrentInterfaceID == -1) return false;
            // The handle is stored before Initialize is called, so Core_PeakCAN_disconnect and the
            // read and send paths use this channel even if initialization then fails.
            ucDataPeakCANCurrentHandle = aDataPeakCANInterfaceHandles[iDataPeakCANCurrentInterfaceID];
            try
            {
                TPCANStatus stsResult = PCANBasic.Initialize(ucDataPeakCANCurrentHandle, aCANBaudrate, 0, 0, 0);
                if (stsResult != TPCANStatus.PCAN_ERROR_OK)
                {
                    // Failed to connect
                     return false;
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Releases whatever channel ucDataPeakCANCurrentHandle holds. The status from Uninitialize
        /// is not checked, so false is returned only when the call throws.
        /// </summary>
        private bool Core_PeakCAN_disconnect()
        {
            try
            {
                PCANBasic.Uninitialize(ucDataPeakCANCurrentHandle);
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Every send builder goes through this method. It returns false without touching the
        /// driver when bDataPeakCANConnected is false, and true only when Write reports
        /// PCAN_ERROR_OK.
        /// </summary>
        private static bool Core_PeakCAN_send_message(TPCANMsg aCANMsg)
        {
            if(bDataPeakCANConnected == true)
            { 
                TPCANStatus stsResult;

                // We execute the "Write" function of the PCANBasic
                try
                {
                    stsResult = PCANBasic.Write(ucDataPeakCANCurrentHandle, ref aCANMsg);
                }
                catch
                {
                    return false;
                }
                // Check result
                if (stsResult != TPCANStatus.PCAN_ERROR_OK)
                {
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Seeds the stored fields of the AC controller messages with default values before any
        /// frame is sent or received. The send builders transmit these values until a received
        /// frame or other code overwrites them, and the ELAC receive methods compare incoming
        /// frames against them to detect changes.
        /// </summary>
        private void Core_CAN_torronix_init()
        {
            aDataMsgDCECMB100.ucDBodyOutTemp = 0xFF;
            aDataMsgDCECMB212.ucDCabAcWasteEnergyReq = 0x00;
            aDataMsgDCECMB212.ucDCabAcCoolingReq = 0x00;
            aDataMsgDCECMB212.ucDCabAcReheatReq = 0x00;
            aDataMsgDCECMB212.ucDCabAcGasCgeReq = 0x00;
            // When packed by Core_send_msg_D_CECMB_212, 1070 (0x042E) goes out as DATA[1] = 0x04
            // and DATA[2] = 0x2E.
            aDataMsgDCECMB212.ui16DCabAcDeltaT = 1070;
            aDataMsgDCECMB212.ucDCabAcEvaFanSpeReq = 0x00;
            aDataMsgDCECMB212.ucDCabAcRecircReq = 0x00;
            aDataMsgDCECMB212.ucDCabAcFreshAirReq = 0x00;
            aDataMsgDCECMB212.ucDCabAcHeatReq = 0x00;
            aDataMsgDCECU100.ucDAltCharging = 0x03;
            aDataMsgDCECU100.ucDChassisOutTemp = 0xFF;
            aDataMsgDCECU100.ucDParkBrActive = 0x03;
            aDataMsgDCECU101.ui16DimmerLevel = 100;
            aDataMsgDCECU102.ucDAuxiliaryPowerEnabled = 0x02;
            aDataMsgDCECU103.ucDEIAcMaxPowerAllowed = 200;
            aDataMsgDCECU103.ucDEIAcWasteEnergyReq = 0x00;
            aDataMsgDCECU104.ucDPreClimatisationAllowed = 0x03;
            aDataMsgDCECU104.ucDReqHVILMonitoring = 0x01;
            aDataMsgDCECU200.ucDAnyDoorOpenChassie = 0x00;
            aDataMsgDCECU202.ui32DVehDist = 0;
            // ucDEIAcHvilStatus below is 0xFF, while a received HVIL field is only 3 bits wide (0
            // to 7). The first D_ELAC_100 frame therefore always counts as a change.
            aDataMsgDELAC100.ucDEIAcSpeed = 0xFF;
            aDataMsgDELAC100.ucDEIAcPower = 0xFF;
            aDataMsgDELAC100.ucDEIAcHvilStatus = 0xFF;
            aDataMsgDELAC101.ui16DCabAcReturnTemp = 0xFFFF;
            aDataMsgDELAC101.ui16DCabAcSupplyTemp = 0xFFFF;
            aDataMsgDELAC101.ucDCabAcMode = 0x00;
            aDataMsgDELAC101.ucDCabAcEvapFanSpeed = 0xFF;
            aDataMsgDELAC101.ucDCabAcCondFanSpeed = 0xFF;
            aDataMsgDELAC101.ucDCabAcFlapsOpen = 0x03;
            aDataMsgDELAC101.ucDCabAcCompSrvReq = 0x03;
            aDataMsgDELAC101.ucDCabAcHeatPumpAva = 0x03;
            aDataMsgDELAC102.ucDCabAcFcEcuInternal = 0x03;
            aDataMsgDELAC102.ucDCabAcFcPwmCondFan = 0x03;
            aDataMsgDELAC102.ucDCabAcFcPwmEvapFan = 0x03;
            aDataMsgDELAC102.ucDCabAcFcVoltSupply = 0x03;
            aDataMsgDELAC102.ucDCabAcFcCanBody = 0x03;
            aDataMsgDELAC102.ucDCabAcFcCanAuxPower = 0x03;
            aDataMsgDELAC102.ucDCabAcFcDuctSensorHighSCG = 0x03;
            aDataMsgDELAC102.ucDCabAcFcDuctSensorLowOC = 0x03;
            aDataMsgDELAC102.ucDCabAcFcRecircSensorHighSCG = 0x03;
            aDataMsgDELAC102.ucDCabAcFcRecircSensorLowOC = 0x03;
            aDataMsgDELAC102.ucDCabAcFcLiquidSensorHighSCG = 0x03;
            aDataMsgDELAC102.ucDCabAcFcLiquidSensorLowOC = 0x03;
            aDataMsgDELAC102.ucDCabAcFcPressSensorHigh = 0x03;
            aDataMsgDELAC102.ucDCabAcFcPressSensorLow = 0x03;
            aDataMsgDELAC102.ucDCabAcFcPressureHigh = 0x03;
            aDataMsgDELAC102.ucDCabAcFcPressureLow = 0x03;
            aDataMsgDELAC102.ucDCabAcFcIcing = 0x03;
            aDataMsgDELAC102.ucDCabAcFcCommonEDS = 0x03;
            aDataMsgDELAC102.ucDCabAcFcCanOutsideTempGH = 0x03;
            aDataMsgDELAC102.ucDCabAcFcCanAltCharging = 0x03;
            aDataMsgDELAC102.ucDCabAcFcCanParkBrake = 0x03;
            aDataMsgDELAC102.ucDCabAcFcCanDoor = 0x03;
            aDataMsgDELAC102.ucDCabAcFcCanMaxPower = 0x03;
            aDataMsgDELAC102.ucDCabAcFcInverter = 0x03;
            aDataMsgDELAC102.ucDCabAcFcWaterValve = 0x03;
            aDataMsgDELAC102.ucDCabAcFcHvil = 0x03;
            // Matches the ucDCabAcFcHvil default set just above, so the HVIL status is consistent
            // with the stored D_ELAC_102 data before the first frame arrives.
            ucDataTorronixHVILStatus = 0x03;
        }

        /// <summary>
        /// Resets the stored Simulink frame data and the ECU identification before a session.
        /// Fields are set to sentinel values so that the displays can tell them apart from received
        /// readings.
        /// </summary>
        private void Core_CAN_simulink_init()
        {
            aDataMsgSimulink0F02.ui16CondenserSpeed = 0xFF;
            aDataMsgSimulink0F02.ui16EvaporatorSpeed = 0xFF;
            aDataMsgSimulink0F02.ui16CompressorSpeed = 0xFF;
            aDataMsgSimulink0F02.ui16FreshAirFlaps = 0xFF;

            aDataMsgSimulink0F06.ucMagnetValve = 0xFF;
            aDataMsgSimulink0F06.ucCompressorEnable = 0xFF;
            aDataMsgSimulink0F06.ucManualControl = 0x55;
            aDataMsgSimulink0F06.ucReverseValve = 0xFF;
            aDataMsgSimulink0F06.ucDeIcingValve = 0xFF;

            aDataMsgSimulink0F0A.ui16BypassEnable = 0x0000;
            aDataMsgSimulink0F0A.ui16BypassNTC1 = 0xFFFF;
            aDataMsgSimulink0F0A.ui16BypassNTC2 = 0xFFFF;

            // 16-bit pressure and temperature readings start at 0x8000. 8-bit fields start at
            // 0xFF.
            aDataMsgSimulink1002.ui16CondenserPressure = 0x8000;

            aDataMsgSimulink1003.ui16SuctionPressure = 0x8000;

            aDataMsgSimulink1004.ui16CondenserTemperature = 0x8000;

            aDataMsgSimulink1006.ucCondenserDutyCycle = 0xFF;
            aDataMsgSimulink1006.ucEvaporatorDutyCycle = 0xFF;

            aDataMsgSimulink1009.ui16Hvil = 0x0000;

            aDataMsgSimulink100A.ucReverseValve = 0xFF;

            bDataECUIdentReceived = false;
            // 0xFF matches none of the hardware types tested in the dispatcher (0x51 to 0x55).
            // Every hardware-gated display update stays off until the identification sets a real
            // type.
            ucDataECUIdentHardwareType = 0xFF;
            ucDataECUIdentSoftwareVersion = SIMULINK_ECU_SW_VERSION_VOID;
        }

        /// <summary>
        /// Builds and sends D_CECMB_100. Only byte 5 carries data, the stored body outside
        /// temperature. All other bytes are fixed at 0xFF.
        /// </summary>
        private Boolean Core_send_msg_D_CECMB_100()
        {
            if (bDataPeakCANConnected == false) return false;

            TPCANMsg CANMsg;

            // Prepare message
            CANMsg = new TPCANMsg();
            // A fresh 8-byte array is needed for each message because TPCANMsg.DATA has no buffer
            // until one is assigned.
            CANMsg.DATA = new byte[8];

            // Configure message
            CANMsg.ID = ECU_CAN_TORRONIX_D_CECMB_100_TX_ID;
            CANMsg.LEN = (byte)CAN_MSG_DATA_LEN_8;
            CANMsg.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;

            // Byte 0: DCabTempReq, DCabEcoReq, DCabActualTemp
            // DCabTempReq: 0xFF -> No info
            CANMsg.DATA[0] = 0xFF;
            // DCabEcoReq: 0xFF -> No info
            CANMsg.DATA[1] = 0xFF;
            // DCabActualTemp: 0xFF -> No info
            CANMsg.DATA[2] = 0xFF;
            // DCabFansReq: 0xFF -> No info
            CANMsg.DATA[3] = 0xFF;
            // DCabFansActSpeed: 0xFF -> No info
            CANMsg.DATA[4] = 0xFF;
            // DBodyOutTemp
            CANMsg.DATA[5] = aDataMsgDCECMB100.ucDBodyOutTemp;
            // DCabFanStatus: 0xFF -> No info, DCabFansMode: 0xFF -> No info
            CANMsg.DATA[6] = 0xFF;
            // DCabFanError: 0xFF -> No info
            CANMsg.DATA[7] = 0xFF;

            // We want to write a message to the CAN
            if (Core_PeakCAN_send_message(CANMsg) == false) return false;
            return true;
        }

        /// <summary>
        /// Packs four 2-bit requests into byte 0 and three into byte 4. Each value is shifted into
        /// place and masked, so only its low two bits survive. For example, waste energy 1, cooling
        /// 2, reheat 0 and gas charge 3 give 0x01 | 0x08 | 0x00 | 0xC0 = 0xC9. A value of 5 for
        /// cooling becomes 0x14 &amp; 0x0C = 0x04, which the receiver reads as 1.
        /// </summary>
        private bool Core_send_msg_D_CECMB_212()
        {
            if (bDataPeakCANConnected == false) return false;

            TPCANMsg CANMsg;

            // Prepare message
            CANMsg = new TPCANMsg();
            CANMsg.DATA = new byte[8];

            // Configure message
            CANMsg.ID = ECU_CAN_TORRONIX_D_CECMB_212_TX_ID;
            CANMsg.LEN = (byte)CAN_MSG_DATA_LEN_8;
            CANMsg.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;

            // Byte 0: DCabSrcWasteEnergyReq, DCabSrcCooling, DCabSrcReheat, DCabSrcGasCge
            CANMsg.DATA[0] = (byte)((aDataMsgDCECMB212.ucDCabAcWasteEnergyReq & 0x03) |
                                    ((aDataMsgDCECMB212.ucDCabAcCoolingReq << 2) & 0x0C) |
                                    ((aDataMsgDCECMB212.ucDCabAcReheatReq << 4) & 0x30) |
                                    ((aDataMsgDCECMB212.ucDCabAcGasCgeReq << 6) & 0xC0));

            // DCabDeltaT: 16 bit, high byte first
            CANMsg.DATA[1] = (byte)((aDataMsgDCECMB212.ui16DCabAcDeltaT >> 8) & 0xFF);
            // Low byte second, so the 16-bit delta is sent big-endian.
            CANMsg.DATA[2] = (byte)((aDataMsgDCECMB212.ui16DCabAcDeltaT) & 0xFF);

            // DCabEvapFanSpeedReq
            CANMsg.DATA[3] = aDataMsgDCECMB212.ucDCabAcEvaFanSpeReq;

            // Byte 4: AC_RecircReq, AC_FreshAirReq, AC_HeatReq
            CANMsg.DATA[4] = (byte)((aDataMsgDCECMB212.ucDCabAcRecircReq & 0x03) |
                                    ((aDataMsgDCECMB212.ucDCabAcFreshAirReq << 2) & 0x0C) |
                                    ((aDataMsgDCECMB212.ucDCabAcHeatReq << 4) & 0x30));

            // Reserved: 0xFF -> No info
            CANMsg.DATA[5] = 0xFF;
            // Reserved: 0xFF -> No info
            CANMsg.DATA[6] = 0xFF;
            // Reserved : 0xFF -> No info
            CANMsg.DATA[7] = 0xFF;

            // We want to write a message to the CAN
            if (Core_PeakCAN_send_message(CANMsg) == false) return false;
            return true;
        }

        /// <summary>
        /// Only the park brake field (byte 1, bits 4 to 5) and the charging field (byte 3, bits 4
        /// to 5) carry data, plus the full chassis temperature byte 6. The other bits of bytes 1
        /// and 3 are sent as 0, not 0xFF. With the defaults of 3, both bytes become 0x30.
        /// </summary>
        private Boolean Core_send_msg_D_CECU_100()
        {
            if (bDataPeakCANConnected == false) return false;

            TPCANMsg CANMsg;

            // Prepare message
            CANMsg = new TPCANMsg();
            CANMsg.DATA = new byte[8];

            // Configure message
            CANMsg.ID = ECU_CAN_TORRONIX_D_CECU_100_TX_ID;
            CANMsg.LEN = (byte)CAN_MSG_DATA_LEN_8;
            CANMsg.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;

            // Byte 0: DOdometerStatus, DWiperRearActiveChassis, DHornActive
            // DOdometerStatus: 0xFF -> No info, DWiperRearActiveChassis: 0xFF -> No info, DHornActive: 0xFF -> No info
            CANMsg.DATA[0] = 0xFF;

            // Byte 1: DuctLightOn, DParkBr, DWasherPumpOn, DRetarderOn
            CANMsg.DATA[1] = (byte)((aDataMsgDCECU100.ucDParkBrActive << 4) & 0x30);

            // Byte 2: DDRL, DWiperStatus, DWiperRearStatusChassis, DWiperSpeedFront, DLowFuelWarning
            // DDLR: 0xFF -> No info, DWiperStatus: 0xFF -> No info, DWiperRearStatusChassis: 0xFF -> No info
            // DWiperSpeedFront: 0xFF -> No info, DLowFuelWarning: 0xFF -> No info 
            CANMsg.DATA[2] = 0xFF;

            // Byte 3: DThrottleOverride, DAltCharging, DElIntensity, DEBPWarning, DDoorOpenWarning
            CANMsg.DATA[3] = (byte)((aDataMsgDCECU100.ucDAltCharging << 4) & 0x30);

            // Reserved: 0xFFFF -> No info
            CANMsg.DATA[4] = 0xFF;
            CANMsg.DATA[5] = 0xFF;

            // DChassisOutTemp
            CANMsg.DATA[6] = aDataMsgDCECU100.ucDChassisOutTemp;

            // Reserved : 0xFF -> No info
            CANMsg.DATA[7] = 0xFF;

            // We want to write a message to the CAN
            if (Core_PeakCAN_send_message(CANMsg) == false) return false;
            return true;
        }

        /// <summary>
        /// The dimmer level is the only data in this frame and is sent big-endian in bytes 2 and 3.
        /// The default of 100 goes out as 0x00 and 0x64.
        /// </summary>
        private Boolean Core_send_msg_D_CECU_101()
        {
            if (bDataPeakCANConnected == false) return false;

            TPCANMsg CANMsg;

            // Prepare message
            CANMsg = new TPCANMsg();
            CANMsg.DATA = new byte[8];

            // Configure message
            CANMsg.ID = ECU_CAN_TORRONIX_D_CECU_101_TX_ID;
            CANMsg.LEN = (byte)CAN_MSG_DATA_LEN_8;
            CANMsg.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;

            // Byte 0: DRadioMute, DNightRunDayBurn, DTrailerBrake, DTrailerDetected
            // DRadioMute: 0xFF -> No info, DNightRunDayBurn: 0xFF -> No info, DTrailerBrake: 0xFF -> No info, DTrailerDetected: 0xFF - No info
            CANMsg.DATA[0] = 0xFF;

            // Byte 1: DAdbluLevel, DRetarderSpeed, DCruiseStatus
            // DAdbluLevel: 0xFF -> No info, DRetarderSpeed: 0xFF -> No info, DCruiseStatus: 0xFF - No info
            CANMsg.DATA[1] = 0xFF;

            // DimmerLevel: 16 bit, high byte first
            CANMsg.DATA[2] = (byte)((aDataMsgDCECU101.ui16DimmerLevel >> 8) & 0xFF);
            CANMsg.DATA[3] = (byte)(aDataMsgDCECU101.ui16DimmerLevel & 0xFF);

            // Reserved: 0xFF -> No info
            CANMsg.DATA[4] = 0xFF;
            // Reserved: 0xFF -> No info
            CANMsg.DATA[5] = 0xFF;
            // Reserved: 0xFF -> No info
            CANMsg.DATA[6] = 0xFF;
            // Reserved : 0xFF -> No info
            CANMsg.DATA[7] = 0xFF;

            // We want to write a message to the CAN
            if (Core_PeakCAN_send_message(CANMsg) == false) return false;
            return true;
        }

        /// <summary>
        /// Byte 6 carries the auxiliary power field in bits 5 to 7, and its lower five bits are 0.
        /// The default of 2 becomes 2 &lt;&lt; 5 = 0x40.
        /// </summary>
        private Boolean Core_send_msg_D_CECU_102()
        {
            if (bDataPeakCANConnected == false) return false;

            TPCANMsg CANMsg;

            // Prepare message
            CANMsg = new TPCANMsg();
            CANMsg.DATA = new byte[8];

            // Configure message
            CANMsg.ID = ECU_CAN_TORRONIX_D_CECU_102_TX_ID;
            CANMsg.LEN = (byte)CAN_MSG_DATA_LEN_8;
            CANMsg.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;

            // Byte 0: DEIAssistedGear, DTransmissionRange(High/Low)
            // DEIAssistedGear: 0xFF -> No info, DTransmissionRange(High/Low): 0xFF -> No info 
            CANMsg.DATA[0] = 0xFF;

            // Byte 1: DElectricMotorOil, DElectricMotorCooling, DEIAconState
            // DElectricMotorOil: 0xFF -> No info, DEIAconState: 0xFF- No info 
            CANMsg.DATA[1] = 0xFF;

            // Byte 2: DBoosterBatteryOil, DBoosterBatteryCooling, DStartBlockActive, DStartInhibit
            // DBoosterBatteryOil: 0xFF -> No info, DStartBlockActive: 0xFF -> No info, DStartInhibit: 0xFF -> No info
            CANMsg.DATA[2] = 0xFF;

            // Byte 3: DStartInhibitDueError, DCabLightOn
            // DStartInhibitDueError: 0xFF -> No info, DCabLightOn: 0xFF -> No info
            CANMsg.DATA[3] = 0xFF;

            // Reserved: 0xFF -> No info
            CANMsg.DATA[4] = 0xFF;
            // Reserved: 0xFF -> No info
            CANMsg.DATA[5] = 0xFF;

            // Byte 6: DRetarderTemp, DEcoRoll, DAuxilaryPower 
            CANMsg.DATA[6] = (byte)((aDataMsgDCECU102.ucDAuxiliaryPowerEnabled << 5) & 0xE0);

            // Reserved: 0xFF -> No info
            CANMsg.DATA[7] = 0xFF;

            // We want to write a message to the CAN
            if (Core_PeakCAN_send_message(CANMsg) == false) return false;
            return true;
        }

        /// <summary>
        /// Byte 6 sends the maximum allowed power as a full byte, for example 200 = 0xC8. Byte 7
        /// keeps only the 2-bit waste energy request, with its upper six bits sent as 0.
        /// </summary>
        private bool Core_send_msg_D_CECU_103()
        {
            if (bDataPeakCANConnected == false) return false;

            TPCANMsg CANMsg;

            // Prepare message
            CANMsg = new TPCANMsg();
            CANMsg.DATA = new byte[8];

            // Configure message
            CANMsg.ID = ECU_CAN_TORRONIX_D_CECU_103_TX_ID;
            CANMsg.LEN = (byte)CAN_MSG_DATA_LEN_8;
            CANMsg.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;

            // Byte 0: DWindshieldHeater, DRearWindowHeater, DMirrorHeater, DSeatHeater
            // DWindshieldHeater: 0xFF -> No info, DRearWindowHeater: 0xFF -> No info, DMirrorHeater: 0xFF -> No info, DSeatHeater: 0xFF -> No info
            CANMsg.DATA[0] = 0xFF;

            // Byte 1: DTrailerESBR, DLowBatteryLevel, DEBSWarningActive
            // DTrailerESBR: 0xFF -> No info, DLowBatteryLevel: 0xFF -> No info, DEBSWarningActive: 0xFF -> No info
            CANMsg.DATA[1] = 0xFF;

            // Byte 2: DEMBelt, DTow, DESCActive, DEBS, DABSActive
            // DEMBelt: 0xFF -> No info, DTow: 0xFF -> No info, DESCActive: 0xFF -> No info, DEBS: 0xFF -> No info, DABSActive: 0xFF -> No info
            CANMsg.DATA[2] = 0xFF;

            // Byte 3: DTrailerABS, DEMSuspended, DEMChain, DEMStopped
            // DTrailerABS: 0xFF -> No info, DEMSuspended: 0xFF -> No info, DEMChain: 0xFF -> No info, DEMStopped: 0xFF -> No info
            CANMsg.DATA[3] = 0xFF;

            // Reserved: 0xFF -> No info
            CANMsg.DATA[4] = 0xFF;
            // Reserved: 0xFF -> No info
            CANMsg.DATA[5] = 0xFF;

            // Byte 6: DEIAcMaxPowerAllowed 
            CANMsg.DATA[6] = aDataMsgDCECU103.ucDEIAcMaxPowerAllowed;

            // Byte 7: DEIAcWasteEnergyReq
            CANMsg.DATA[7] = (byte)(aDataMsgDCECU103.ucDEIAcWasteEnergyReq & 0x03);

            // We want to write a message to the CAN
            if (Core_PeakCAN_send_message(CANMsg) == false) return false;
            return true;
        }

        /// <summary>
        /// Byte 0 always has its low nibble set to 0x0F. The HVIL monitoring request goes in bits 4
        /// to 5 and pre-climatisation in bits 6 to 7. The defaults of 1 and 3 give 0x0F | 0x10 |
        /// 0xC0 = 0xDF.
        /// </summary>
        private bool Core_send_msg_D_CECU_104()
        {
            if (bDataPeakCANConnected == false) return false;

            TPCANMsg CANMsg;

            // Prepare message
            CANMsg = new TPCANMsg();
            CANMsg.DATA = new byte[8];

            // Configure message
            CANMsg.ID = ECU_CAN_TORRONIX_D_CECU_104_TX_ID;
            CANMsg.LEN = (byte)CAN_MSG_DATA_LEN_8;
            CANMsg.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;

            // Byte 0: lower bits 0x0F, DReqHVILMonitoring, DPreClimatisationAllowed
            CANMsg.DATA[0] = (byte)(0x0F |
                                    ((aDataMsgDCECU104.ucDReqHVILMonitoring << 4) & 0x30) |
                                    ((aDataMsgDCECU104.ucDPreClimatisationAllowed << 6) & 0xC0));

            // Byte 1: DTransmRetarAllowed, DTrailerMagnet, DTrailerABSAvailableCab, DEMReduction4x4, 
            // DTransmRetarAllowed: 0xFF -> No info, DTrailerMagnet: 0xFF -> No info,  DTrailerABSAvailableCab: 0xFF -> No info, DEMReduction4x4: 0xFF - No info
            CANMsg.DATA[1] = 0xFF;

            // Byte 2: DGearChangeRing, DFullAssistRing, DBreakingRing, DEMBeltRing
            // DGearChangeRing: 0xFF -> No info, DFullAssistRing: 0xFF - No info, DBreakingRing: 0xFF -> No info, DEMBeltRing: 0xFF -> No info
            CANMsg.DATA[2] = 0xFF;

            // Byte 3: DDayRunLightOn, DEIAconActive, DEcoTimeout, DPreHeatOn
            // DDayRunLightOn: 0xFF -> No info, DEIAconActive: 0xFF -> No info, DEcoTimeout: 0xFF -> No info, DPreHeatOn: 0xFF- No info
            CANMsg.DATA[3] = 0xFF;

            // Reserved: 0xFF -> No info
            CANMsg.DATA[4] = 0xFF;
            // Reserved: 0xFF -> No info
            CANMsg.DATA[5] = 0xFF;
            // Reserved: 0xFF -> No info
            CANMsg.DATA[6] = 0xFF;
            // Reserved : 0xFF -> No info
            CANMsg.DATA[7] = 0xFF;

            // We want to write a message to the CAN
            if (Core_PeakCAN_send_message(CANMsg) == false) return false;
            return true;
        }

        /// <summary>
        /// Only bits 6 to 7 of byte 0 carry the door-open field. The other six bits of that byte
        /// are 0, and every other byte is 0xFF.
        /// </summary>
        private bool Core_send_msg_D_CECU_200()
        {
            if (bDataPeakCANConnected == false) return false;

            TPCANMsg CANMsg;

            // Prepare message
            CANMsg = new TPCANMsg();
            CANMsg.DATA = new byte[8];

            // Configure message
            CANMsg.ID = ECU_CAN_TORRONIX_D_CECU_200_TX_ID;
            CANMsg.LEN = (byte)CAN_MSG_DATA_LEN_8;
            CANMsg.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;

            // Byte 0: DAnyDoorOpenChassie, DGearChgAdbluLevel
            CANMsg.DATA[0] = (byte)((aDataMsgDCECU200.ucDAnyDoorOpenChassie << 6) & 0xC0);

            // Reserved: 0xFF -> No info
            CANMsg.DATA[1] = 0xFF;
            // Reserved: 0xFF-> No info
            CANMsg.DATA[2] = 0xFF;
            // Reserved: 0xFF -> No info
            CANMsg.DATA[3] = 0xFF;
            // Reserved: 0xFF -> No info
            CANMsg.DATA[4] = 0xFF;
            // Reserved: 0xFF -> No info
            CANMsg.DATA[5] = 0xFF;
            // Reserved: 0xFF -> No info
            CANMsg.DATA[6] = 0xFF;
            // Reserved : 0xFF -> No info
            CANMsg.DATA[7] = 0xFF;

            // We want to write a message to the CAN
            if (Core_PeakCAN_send_message(CANMsg) == false) return false;
            return true;
        }

        /// <summary>
        /// Sends the 32-bit vehicle distance big-endian in bytes 0 to 3. For example, 100000
        /// (0x000186A0) becomes 0x00, 0x01, 0x86, 0xA0.
        /// </summary>
        private bool Core_send_msg_D_CECU_202()
        {
            if (bDataPeakCANConnected == false) return false;

            TPCANMsg CANMsg;

            // Prepare message
            CANMsg = new TPCANMsg();
            CANMsg.DATA = new byte[8];

            // Configure message
            CANMsg.ID = ECU_CAN_TORRONIX_D_CECU_202_TX_ID;
            CANMsg.LEN = (byte)CAN_MSG_DATA_LEN_8;
            CANMsg.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;

            // Byte 0 to Byte 3: DVehDist
            // DVehDist: 32 bit length
            CANMsg.DATA[0] = (byte)((aDataMsgDCECU202.ui32DVehDist >> 24) & 0xFF);
            CANMsg.DATA[1] = (byte)((aDataMsgDCECU202.ui32DVehDist >> 16) & 0xFF);
            CANMsg.DATA[2] = (byte)((aDataMsgDCECU202.ui32DVehDist >> 8) & 0xFF);
            CANMsg.DATA[3] = (byte)(aDataMsgDCECU202.ui32DVehDist & 0xFF);

            // Reserved: 0xFF -> No info
            CANMsg.DATA[4] = 0xFF;
            // Reserved: 0xFF -> No info
            CANMsg.DATA[5] = 0xFF;
            // Reserved: 0xFF -> No info
            CANMsg.DATA[6] = 0xFF;
            // Reserved : 0xFF -> No info
            CANMsg.DATA[7] = 0xFF;

            // We want to write a message to the CAN
            if (Core_PeakCAN_send_message(CANMsg) == false) return false;
            return true;
        }

        /// <summary>
        /// Accepts the frame only when ucDataOperationMode is 1 and the passive radio button is
        /// checked. Otherwise the stored value is left alone, and false makes the dispatcher skip
        /// the display refresh.
        /// </summary>
        private Boolean Core_recv_msg_D_CECMB_100(TPCANMsg aMsgRecv)
        {
            if ((ucDataOperationMode != 1) || (rbOperationModePassive.Checked == false))
            {
                return false;
            }

            // Storing the received byte means the next Core_send_msg_D_CECMB_100 transmits it back
            // unchanged in the same byte position.
            aDataMsgDCECMB100.ucDBodyOutTemp = aMsgRecv.DATA[5];

            return true;
        }

        /// <summary>
        /// Has the same mode gate as D_CECMB_100. It decodes the same bit positions that
        /// Core_send_msg_D_CECU_100 packs, so accepted values are echoed in outgoing frames.
        /// </summary>
        private Boolean Core_recv_msg_D_CECU_100(TPCANMsg aMsgRecv)
        {
            if ((ucDataOperationMode != 1) || (rbOperationModePassive.Checked == false))
            {
                return false;
            }

            // Takes bits 4 to 5 of each byte. For example, DATA[1] = 0x30 gives a park brake value
            // of 3, and DATA[3] = 0x10 gives a charging value of 1.
            aDataMsgDCECU100.ucDParkBrActive = (byte)((aMsgRecv.DATA[1] >> 4) & 0x03);
            aDataMsgDCECU100.ucDAltCharging = (byte)((aMsgRecv.DATA[3] >> 4) & 0x03);
            aDataMsgDCECU100.ucDChassisOutTemp = aMsgRecv.DATA[6];

            return true;
        }

        /// <summary>
        /// Decodes the compressor speed, power and HVIL fields and returns true only if at least
        /// one differs from the stored copy. A repeated frame therefore returns false, and the
        /// dispatcher skips both the display refresh and the timeout reload.
        /// </summary>
        private Boolean Core_recv_msg_D_ELAC_100(TPCANMsg aMsgRecv)
        {
            byte iDataIAcSpeed;
            byte iDataIAcPower;
            byte iDataIAcHVIL;
            bool bUpdated = false;

            iDataIAcSpeed = aMsgRecv.DATA[2];
            iDataIAcPower = aMsgRecv.DATA[3];
            // HVIL sits in the top three bits of byte 4. For example, DATA[4] = 0xA0 gives 0xA0 >>
            // 5 = 5.
            iDataIAcHVIL = (byte)((aMsgRecv.DATA[4] >> 5) & 0x07);

            if ((iDataIAcSpeed != aDataMsgDELAC100.ucDEIAcSpeed) ||
                (iDataIAcPower != aDataMsgDELAC100.ucDEIAcPower) ||
                (iDataIAcHVIL != aDataMsgDELAC100.ucDEIAcHvilStatus))
            {
                aDataMsgDELAC100.ucDEIAcSpeed = iDataIAcSpeed;
                aDataMsgDELAC100.ucDEIAcPower = iDataIAcPower;
                aDataMsgDELAC100.ucDEIAcHvilStatus = iDataIAcHVIL;
                bUpdated = true;
            }

            return bUpdated;
        }

        /// <summary>
        /// Decodes all eight fields of D_ELAC_101 and stores them only if any field changed. The
        /// return value tells the dispatcher whether to refresh the mode, temperature and flap
        /// displays.
        /// </summary>
        private Boolean Core_recv_msg_D_ELAC_101(TPCANMsg aMsgRecv)
        {
            UInt16 iDataAcReturnTemp;
            UInt16 iDataAcSupplyTemp;
            byte iDataAcMode;
            byte iDataAcEvaporatorFanSpeed;
            byte iDataAcCondenserFanSpeed;
            byte iDataAcFlaps;
            byte iDataAcCompressorServiceRequest;
            byte iDataAcHeatPumpAvailable;
            bool bUpdated = false;

            // Both temperatures are big-endian. For example, DATA[0] = 0x01 and DATA[1] = 0x2C
            // give 0x012C = 300.
            iDataAcReturnTemp = (UInt16)(((aMsgRecv.DATA[0] << 8) & 0xFF00) | (aMsgRecv.DATA[1] & 0xFF));
            iDataAcSupplyTemp = (UInt16)(((aMsgRecv.DATA[2] << 8) & 0xFF00) | (aMsgRecv.DATA[3] & 0xFF));
            iDataAcMode = aMsgRecv.DATA[4];
            iDataAcEvaporatorFanSpeed = aMsgRecv.DATA[5];
            iDataAcCondenserFanSpeed = aMsgRecv.DATA[6];
            // Byte 7 packs three 2-bit fields. For example, DATA[7] = 0x1E gives flaps 2,
            // compressor service 3 and heat pump 1.
            iDataAcFlaps = (byte)(aMsgRecv.DATA[7] & 0x03);
            iDataAcCompressorServiceRequest = (byte)((aMsgRecv.DATA[7] >> 2) & 0x03);
            iDataAcHeatPumpAvailable = (byte)((aMsgRecv.DATA[7] >> 4) & 0x03);

            // All fields are written together, so the stored structure always holds one complete
            // frame, never a mix of two.
            if ((iDataAcReturnTemp != aDataMsgDELAC101.ui16DCabAcReturnTemp) || (iDataAcSupplyTemp != aDataMsgDELAC101.ui16DCabAcSupplyTemp) ||
                (iDataAcMode != aDataMsgDELAC101.ucDCabAcMode) || (iDataAcEvaporatorFanSpeed != aDataMsgDELAC101.ucDCabAcEvapFanSpeed) ||
                (iDataAcCondenserFanSpeed != aDataMsgDELAC101.ucDCabAcCondFanSpeed) || (iDataAcFlaps != aDataMsgDELAC101.ucDCabAcFlapsOpen) ||
                (iDataAcCompressorServiceRequest != aDataMsgDELAC101.ucDCabAcCompSrvReq) || (iDataAcHeatPumpAvailable != aDataMsgDELAC101.ucDCabAcHeatPumpAva))
            {
                aDataMsgDELAC101.ui16DCabAcReturnTemp = iDataAcReturnTemp;
                aDataMsgDELAC101.ui16DCabAcSupplyTemp = iDataAcSupplyTemp;
                aDataMsgDELAC101.ucDCabAcMode = iDataAcMode;
                aDataMsgDELAC101.ucDCabAcEvapFanSpeed = iDataAcEvaporatorFanSpeed;
                aDataMsgDELAC101.ucDCabAcCondFanSpeed = iDataAcCondenserFanSpeed;
                aDataMsgDELAC101.ucDCabAcFlapsOpen = iDataAcFlaps;
                aDataMsgDELAC101.ucDCabAcCompSrvReq = iDataAcCompressorServiceRequest;
                aDataMsgDELAC101.ucDCabAcHeatPumpAva = iDataAcHeatPumpAvailable;
                bUpdated = true;
            }

            return bUpdated;
        }


    }
}

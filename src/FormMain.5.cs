/*
 * Part of the main form that decodes incoming PCAN frames into shared static message records,
 * builds outgoing extended-ID frames from those records, and drives the form's controls from them.
 * Receive handlers unpack 2-bit fault fields or little-endian 16-bit values from TPCANMsg.DATA
 * into the aDataMsg* records, and most of the simulink handlers report whether a stored value
 * actually changed. Send methods read the same records when they are called, so callers such as
 * Core_component_test_stop_all must set fields before sending. The hardware type byte latched from
 * the first 1009 frame decides which frames are decoded, which controls and measurement rows are
 * enabled, and which values the display refreshes. Error checks read the decoded D_ELAC_102 fault
 * codes to gate the compressor test.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;        // DLL support
using System.Resources;
using Peak;
using Peak.Can;
using Peak.Can.Basic;

namespace ZendaRen
{
    public partial class FormMain : Form
    {
        /*************************************************************
         * @fn:     Core_recv_msg_D_ELAC_102
         * @brief:  D_ELAC_102 message handling according to INFO "0114 D_ELAC_102 AC-System_Diagnosis_Codes FV"
         * @param:  --
         * @ret:    TRUE - OK
         *          FALSE -
         *************************************************************/
        private bool Core_recv_msg_D_ELAC_102(TPCANMsg aMsgRecv)
        {
            // Each DATA byte holds four 2-bit fault fields, lowest bits first. For example,
            // DATA[0]=0xB4 gives EcuInternal 0xB4&3 = 0, PwmCondFan (0xB4>>2)&3 = 1, PwmEvapFan
            // (0xB4>>4)&3 = 3 and VoltSupply 0xB4>>6 = 2. Every field is overwritten on each call
            // with no change detection, and the method always returns true.
            aDataMsgDELAC102.ucDCabAcFcEcuInternal = (byte)((aMsgRecv.DATA[0] & 0x03));
            aDataMsgDELAC102.ucDCabAcFcPwmCondFan = (byte)((aMsgRecv.DATA[0] >> 2) & 0x03);
            aDataMsgDELAC102.ucDCabAcFcPwmEvapFan = (byte)((aMsgRecv.DATA[0] >> 4) & 0x03);
            aDataMsgDELAC102.ucDCabAcFcVoltSupply = (byte)((aMsgRecv.DATA[0] >> 6) & 0x03);
            aDataMsgDELAC102.ucDCabAcFcCanBody = (byte)((aMsgRecv.DATA[1] & 0x03));
            aDataMsgDELAC102.ucDCabAcFcCanAuxPower = (byte)((aMsgRecv.DATA[1] >> 2) & 0x03);
            aDataMsgDELAC102.ucDCabAcFcDuctSensorHighSCG = (byte)((aMsgRecv.DATA[1] >> 4) & 0x03);
            aDataMsgDELAC102.ucDCabAcFcDuctSensorLowOC = (byte)((aMsgRecv.DATA[1] >> 6) & 0x03);
            aDataMsgDELAC102.ucDCabAcFcRecircSensorHighSCG = (byte)((aMsgRecv.DATA[2] & 0x03));
            aDataMsgDELAC102.ucDCabAcFcRecircSensorLowOC = (byte)((aMsgRecv.DATA[2] >> 2) & 0x03);
            aDataMsgDELAC102.ucDCabAcFcLiquidSensorHighSCG = (byte)((aMsgRecv.DATA[2] >> 4) & 0x03);
            aDataMsgDELAC102.ucDCabAcFcLiquidSensorLowOC = (byte)((aMsgRecv.DATA[2] >> 6) & 0x03);
            aDataMsgDELAC102.ucDCabAcFcPressSensorHigh = (byte)((aMsgRecv.DATA[3] & 0x03));
            aDataMsgDELAC102.ucDCabAcFcPressSensorLow = (byte)((aMsgRecv.DATA[3] >> 2) & 0x03);
            aDataMsgDELAC102.ucDCabAcFcPressureHigh = (byte)((aMsgRecv.DATA[3] >> 4) & 0x03);
            aDataMsgDELAC102.ucDCabAcFcPressureLow = (byte)((aMsgRecv.DATA[3] >> 6) & 0x03);
            aDataMsgDELAC102.ucDCabAcFcIcing = (byte)((aMsgRecv.DATA[4] & 0x03));
            aDataMsgDELAC102.ucDCabAcFcCommonEDS = (byte)((aMsgRecv.DATA[4] >> 2) & 0x03);
            aDataMsgDELAC102.ucDCabAcFcCanOutsideTempGH = (byte)((aMsgRecv.DATA[4] >> 4) & 0x03);
            aDataMsgDELAC102.ucDCabAcFcCanAltCharging = (byte)((aMsgRecv.DATA[4] >> 6) & 0x03);
            aDataMsgDELAC102.ucDCabAcFcCanParkBrake = (byte)((aMsgRecv.DATA[5] & 0x03));
            aDataMsgDELAC102.ucDCabAcFcCanDoor = (byte)((aMsgRecv.DATA[5] >> 2) & 0x03);
            aDataMsgDELAC102.ucDCabAcFcCanMaxPower = (byte)((aMsgRecv.DATA[5] >> 4) & 0x03);
            aDataMsgDELAC102.ucDCabAcFcInverter = (byte)((aMsgRecv.DATA[5] >> 6) & 0x03);
            // In DATA[7], only the upper two 2-bit fields are decoded. DATA[6] and the low four
            // bits of DATA[7] are not read by this method.
            aDataMsgDELAC102.ucDCabAcFcWaterValve = (byte)((aMsgRecv.DATA[7] >> 4) & 0x03);
            aDataMsgDELAC102.ucDCabAcFcHvil = (byte)((aMsgRecv.DATA[7] >> 6) & 0x03);
            return true;
        }





        /*************************************************************
         * @fn:     Core_CAN_simulink_send_0F02
         * @brief:  Revo-E sends 0F02 according to ATOS 1.11.0
         * @param:  --
         * @ret:    TRUE - OK
         *          FALSE - CAN send failed
         *************************************************************/
        public static bool Core_CAN_simulink_send_0F02()
        {
            // Builds a fresh frame on every call from the static aDataMsgSimulink0F02 record, so
            // the values sent are whatever was last stored there.
            TPCANMsg CANMsg = new TPCANMsg();

            CANMsg.DATA = new byte[8];
            // The ID constant is sent as an extended (29-bit) identifier with a fixed length of 8,
            // and every payload byte is written below.
            CANMsg.ID = ECU_CAN_SIMULINK_0F02_TX_ID;
            CANMsg.LEN = 8;
            CANMsg.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;
            // Each 16-bit value goes out little-endian, low byte first. A CondenserSpeed of 0x1234
            // puts 0x34 in DATA[0] and 0x12 in DATA[1]. The byte order is condenser, compressor,
            // evaporator, then flaps.
            CANMsg.DATA[0] = (byte)(aDataMsgSimulink0F02.ui16CondenserSpeed & 0xFF);
            CANMsg.DATA[1] = (byte)((aDataMsgSimulink0F02.ui16CondenserSpeed >> 8) & 0xFF);
            CANMsg.DATA[2] = (byte)(aDataMsgSimulink0F02.ui16CompressorSpeed & 0xFF);
            CANMsg.DATA[3] = (byte)((aDataMsgSimulink0F02.ui16CompressorSpeed >> 8) & 0xFF);
            CANMsg.DATA[4] = (byte)(aDataMsgSimulink0F02.ui16EvaporatorSpeed & 0xFF);
            CANMsg.DATA[5] = (byte)((aDataMsgSimulink0F02.ui16EvaporatorSpeed >> 8) & 0xFF);
            CANMsg.DATA[6] = (byte)(aDataMsgSimulink0F02.ui16FreshAirFlaps & 0xFF);
            CANMsg.DATA[7] = (byte)((aDataMsgSimulink0F02.ui16FreshAirFlaps >> 8) & 0xFF);

            // The result mirrors Core_PeakCAN_send_message: false when that call reports failure,
            // true otherwise. Nothing is retried and no message is shown here.
            if (!FormMain.Core_PeakCAN_send_message(CANMsg))
            {
                return false;
            }
            return true;
        }

        /*************************************************************
         * @fn:     Core_CAN_simulink_send_0F06
         * @brief:  Revo-E sends 0F06 according to ATOS 1.11.0
         * @param:  --
         * @ret:    TRUE - OK
         *          FALSE - CAN send failed
         *************************************************************/
        public static bool Core_CAN_simulink_send_0F06()
        {
            // Same frame header as 0F02, but the payload is single bytes copied straight from
            // aDataMsgSimulink0F06, without masking or shifting.
            TPCANMsg CANMsg = new TPCANMsg();

            CANMsg.DATA = new byte[8];
            CANMsg.ID = ECU_CAN_SIMULINK_0F06_TX_ID;
            CANMsg.LEN = 8;
            CANMsg.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;
            CANMsg.DATA[0] = aDataMsgSimulink0F06.ucMagnetValve;
            CANMsg.DATA[1] = aDataMsgSimulink0F06.ucCompressorEnable;
            CANMsg.DATA[2] = aDataMsgSimulink0F06.ucManualControl;
            CANMsg.DATA[3] = aDataMsgSimulink0F06.ucReverseValve;
            // Bytes 4, 6 and 7 are not backed by any record field and are always sent as 0xFF.
            CANMsg.DATA[4] = (byte)(0xFF);
            CANMsg.DATA[5] = aDataMsgSimulink0F06.ucDeIcingValve;
            CANMsg.DATA[6] = (byte)(0xFF);
            CANMsg.DATA[7] = (byte)(0xFF);

            if (!FormMain.Core_PeakCAN_send_message(CANMsg))
            {
                return false;
            }
            return true;
        }

        /*************************************************************
         * @fn:     Core_CAN_simulink_send_0F09
         * @brief:  Revo-E sends 0F09 according to ATOS 1.11.0
         * @param:  --
         * @ret:    TRUE - OK
         *          FALSE - CAN send failed
         *************************************************************/
        public static bool Core_CAN_simulink_send_0F09()
        {
            TPCANMsg CANMsg = new TPCANMsg();

            CANMsg.DATA = new byte[8];
            CANMsg.ID = ECU_CAN_SIMULINK_0F09_TX_ID;
            CANMsg.LEN = 8;
            CANMsg.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;
            // The payload is fixed: two constant bytes followed by six 0xFF bytes. No record field
            // feeds this frame, so every call sends identical data.
            CANMsg.DATA[0] = (0x37);
            CANMsg.DATA[1] = (0x11);
            CANMsg.DATA[2] = (byte)(0xFF);
            CANMsg.DATA[3] = (byte)(0xFF);
            CANMsg.DATA[4] = (byte)(0xFF);
            CANMsg.DATA[5] = (byte)(0xFF);
            CANMsg.DATA[6] = (byte)(0xFF);
            CANMsg.DATA[7] = (byte)(0xFF);

            if (!FormMain.Core_PeakCAN_send_message(CANMsg))
            {
                return false;
            }
            return true;
        }

        /*************************************************************
         * @fn:     Core_CAN_simulink_send_0F0A
         * @brief:  Revo-E sends 0F0A according to ATOS 1.11.0
         * @param:  --
         * @ret:    TRUE - OK
         *          FALSE - CAN send failed
         *************************************************************/
        public static bool Core_CAN_simulink_send_0F0A()
        {
            TPCANMsg CANMsg = new TPCANMsg();

            CANMsg.DATA = new byte[8];
            CANMsg.ID = ECU_CAN_SIMULINK_0F0A_TX_ID;
            CANMsg.LEN = 8;
            CANMsg.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;
            // Three 16-bit bypass values, each low byte first, fill bytes 0 to 5. Bytes 6 and 7
            // are constant 0xFF.
            CANMsg.DATA[0] = (byte)(aDataMsgSimulink0F0A.ui16BypassEnable & 0xFF);
            CANMsg.DATA[1] = (byte)((aDataMsgSimulink0F0A.ui16BypassEnable >> 8) & 0xFF);
            CANMsg.DATA[2] = (byte)(aDataMsgSimulink0F0A.ui16BypassNTC1 & 0xFF);
            CANMsg.DATA[3] = (byte)((aDataMsgSimulink0F0A.ui16BypassNTC1 >> 8) & 0xFF);
            CANMsg.DATA[4] = (byte)(aDataMsgSimulink0F0A.ui16BypassNTC2 & 0xFF);
            CANMsg.DATA[5] = (byte)((aDataMsgSimulink0F0A.ui16BypassNTC2 >> 8) & 0xFF);
            CANMsg.DATA[6] = (byte)(0xFF);
            CANMsg.DATA[7] = (byte)(0xFF);

            if (!FormMain.Core_PeakCAN_send_message(CANMsg))
            {
                return false;
            }
            return true;
        }

        /*************************************************************
         * @fn:     Core_CAN_simulink_recv_1002
         * @brief:  Revo-E receives 1002 according to ATOS 1.11.0
         * @param:  --
         * @ret:    TRUE - 1002 message updated
         *          FALSE - No update for the 1002 message
         *************************************************************/
        private bool Core_CAN_simulink_recv_1002(TPCANMsg aMsgRecv)
        {
            ushort ui16CondenserPressure;
            bool bUpdate = false;

            // Rebuilds a little-endian 16-bit value from DATA[4] (low) and DATA[5] (high). For
            // example, 0x10 and 0x27 give 0x2710 = 10000. All other bytes of the frame are
            // ignored.
            ui16CondenserPressure = (ushort)(((aMsgRecv.DATA[5] << 8) & 0xFF00) | (aMsgRecv.DATA[4] & 0xFF));
            // The record is written, and true returned, only when the value differs. A true result
            // therefore means a change, not merely that a frame arrived.
            if (aDataMsgSimulink1002.ui16CondenserPressure != ui16CondenserPressure)
            {
                aDataMsgSimulink1002.ui16CondenserPressure = ui16CondenserPressure;
                bUpdate = true;
            }
            return bUpdate;
        }

        /*************************************************************
         * @fn:     Core_CAN_simulink_recv_1003
         * @brief:  Revo-E receives 1003 according to ATOS 1.11.0
         * @param:  --
         * @ret:    TRUE - 1003 message updated
         *          FALSE - No update for the 1003 message
         *************************************************************/
        private bool Core_CAN_simulink_recv_1003(TPCANMsg aMsgRecv)
        {
            ushort ui16SuctionPressure;
            bool bUpdate = false;

            // Suction pressure is read from bytes 2 and 3, low byte first, with the same
            // change-only update as the 1002 handler.
            ui16SuctionPressure = (ushort)(((aMsgRecv.DATA[3] << 8) & 0xFF00) | (aMsgRecv.DATA[2] & 0xFF));
            if (aDataMsgSimulink1003.ui16SuctionPressure != ui16SuctionPressure)
            {
                aDataMsgSimulink1003.ui16SuctionPressure = ui16SuctionPressure;
                bUpdate = true;
            }
            return bUpdate;
        }

        /*************************************************************
         * @fn:     Core_CAN_simulink_recv_1004
         * @brief:  Revo-E receives 1004 according to ATOS 1.11.0
         * @param:  --
         * @ret:    TRUE - 1004 message updated
         *          FALSE - No update for the 1004 message
         *************************************************************/
        private bool Core_CAN_simulink_recv_1004(TPCANMsg aMsgRecv)
        {
            ushort ui16CondenserTemperature;
            bool bUpdate = false;

            // Decoded only when the latched hardware type is 0x51 or 0x53. For any other type, the
            // stored condenser temperature is left untouched and false is returned.
            if ((ucDataECUIdentHardwareType == 0x51) || (ucDataECUIdentHardwareType == 0x53))
            {
                ui16CondenserTemperature = (ushort)(((aMsgRecv.DATA[3] << 8) & 0xFF00) | (aMsgRecv.DATA[2] & 0xFF));
                if (aDataMsgSimulink1004.ui16CondenserTemperature != ui16CondenserTemperature)
                {
                    aDataMsgSimulink1004.ui16CondenserTemperature = ui16CondenserTemperature;
                    bUpdate = true;
                }
            }
            return bUpdate;
        }

        /*************************************************************
         * @fn:     Core_CAN_simulink_recv_1006
         * @brief:  Revo-E receives 1006 according to ATOS 1.11.0
         * @param:  --
         * @ret:    TRUE - 1006 message updated
         *          FALSE - No update for the 1006 message
         *************************************************************/
        private bool Core_CAN_simulink_recv_1006(TPCANMsg aMsgRecv)
        {
            byte ucEvaporatorDutyCycle;
            byte ucCondenserDutyCycle;
            bool bUpdate = false;

            // Both duty cycles are taken as raw single bytes from DATA[0] and DATA[1], without
            // scaling.
            ucEvaporatorDutyCycle = aMsgRecv.DATA[0];
            ucCondenserDutyCycle = aMsgRecv.DATA[1];

            // A change in either duty cycle rewrites both bytes, so the record always holds the
            // pair from one frame.
            if ((aDataMsgSimulink1006.ucEvaporatorDutyCycle != ucEvaporatorDutyCycle) || (aDataMsgSimulink1006.ucCondenserDutyCycle != ucCondenserDutyCycle))
            {
                aDataMsgSimulink1006.ucEvaporatorDutyCycle = ucEvaporatorDutyCycle;
                aDataMsgSimulink1006.ucCondenserDutyCycle = ucCondenserDutyCycle;
                bUpdate = true;
            }
            return bUpdate;
        }

        /*************************************************************
         * @fn:     Core_CAN_simulink_recv_1009
         * @brief:  Revo-E receives 1009 according to ATOS 1.11.0
         * @param:  --
         * @ret:    TRUE - 1009 message updated
         *          FALSE - No update for the 1009 message
         *************************************************************/
        private bool Core_CAN_simulink_recv_1009(TPCANMsg aMsgRecv)
        {
            ushort ui16Hvil;
            bool bUpdate = false;

            // The hardware type and software version are latched from the first 1009 frame only.
            // Once bDataECUIdentReceived is true, later frames never overwrite them here, while
            // the HVIL value below is still compared on every frame. The latched type then steers
            // decoding in the 1004 handler, the stop-all resets and most UI methods in this part.
            if (bDataECUIdentReceived == false)
            {
                ucDataECUIdentHardwareType = aMsgRecv.DATA[0];
                ucDataECUIdentSoftwareVersion = aMsgRecv.DATA[1];
                bDataECUIdentReceived = true;
            }

            // HVIL comes from bytes 2 and 3, low byte first, with change-only update.
            ui16Hvil = (ushort)(((aMsgRecv.DATA[3] << 8) & 0xFF00) | (aMsgRecv.DATA[2] & 0xFF));
            if (aDataMsgSimulink1009.ui16Hvil != ui16Hvil)
            {
                aDataMsgSimulink1009.ui16Hvil = ui16Hvil;
                bUpdate = true;
            }
            return bUpdate;
        }

        /*************************************************************
         * @fn:     Core_CAN_simulink_recv_100A
         * @brief:  Revo-E receives 100A according to ATOS 1.11.0
         * @param:  --
         * @ret:    TRUE - 100A message updated
         *          FALSE - No update for the 100A message
         *************************************************************/
        private bool Core_CAN_simulink_recv_100A(TPCANMsg aMsgRecv)
        {
            byte ucReverseValve;
            bool bUpdate = false;

            // Only DATA[0] is used for the reverse valve state.
            ucReverseValve = aMsgRecv.DATA[0];

            if (aDataMsgSimulink100A.ucReverseValve != ucReverseValve)
            {
                aDataMsgSimulink100A.ucReverseValve = ucReverseValve;
                bUpdate = true;
            }
            return bUpdate;
        }





        /*************************************************************
         * @fn:     Core_component_test_stop_all
         * @brief:  Stop all component tests
         * @param:  --
         * @ret:    --
         *************************************************************/
        public static void Core_component_test_stop_all()
        {
            // Resets the record fields that the send methods read, then pushes two frames. The
            // assignments must come before the sends, because Core_CAN_simulink_send_0F02 and
            // _0F06 encode whatever the records hold at call time.
            aDataMsgDCECMB100.ucDBodyOutTemp = 180;
            aDataMsgSimulink0F02.ui16CondenserSpeed = 0;
            aDataMsgSimulink0F02.ui16EvaporatorSpeed = 0;
            aDataMsgSimulink0F02.ui16CompressorSpeed = 0;
            aDataMsgSimulink0F02.ui16FreshAirFlaps = 0x55;
            aDataMsgSimulink0F06.ucMagnetValve = 0x55;
            aDataMsgSimulink0F06.ucCompressorEnable = 0x55;
            aDataMsgSimulink0F06.ucManualControl = 0xAA;
            aDataMsgSimulink0F06.ucReverseValve = 0xFF;
            aDataMsgSimulink0F06.ucDeIcingValve = 0x55;
            aDataMsgDCECMB212.ucDCabAcCoolingReq = 0;
            aDataMsgDCECMB212.ui16DCabAcDeltaT = 1070;
            // Hardware-type specific resets follow. The heat request is cleared only for 0x55, and
            // the bypass and chassis temperature fields are reset only for 0x51 and 0x53.
            if (ucDataECUIdentHardwareType == 0x55)
            {
                aDataMsgDCECMB212.ucDCabAcHeatReq = 0;
            }
            if ((ucDataECUIdentHardwareType == 0x51) || (ucDataECUIdentHardwareType == 0x53))
            {
                aDataMsgSimulink0F0A.ui16BypassEnable = 0;
                aDataMsgSimulink0F0A.ui16BypassNTC1 = 0xFFFF;
                aDataMsgSimulink0F0A.ui16BypassNTC2 = 0xFFFF;
                aDataMsgDCECU100.ucDChassisOutTemp = 180;
            }
            // Only the 0F02 and 0F06 frames are sent here. The DCECMB, DCECU and 0F0A fields
            // changed above are only stored in their records, and both send results are discarded.
            FormMain.Core_CAN_simulink_send_0F02();
            FormMain.Core_CAN_simulink_send_0F06();
            // DoEvents lets the window process its pending messages before the method returns, so
            // the form can repaint while the caller keeps running on the UI thread.
            System.Windows.Forms.Application.DoEvents();
        }





        /*************************************************************
         * @fn:     Core_compoment_test_error_check_all
         * @brief:  Check all ecu errors
         * @param:  --
         * @ret:    TRUE - No error present
         *          FALSE - Error present
         *************************************************************/
        public static bool Core_compoment_test_error_check_all()
        {
            // A fault field counts only when it equals exactly 1; values 0, 2 and 3 all pass.
            // Fields not listed, such as the Can* flags and WaterValve, never affect the result.
            // The values are whatever Core_recv_msg_D_ELAC_102 last stored.
            if ((aDataMsgDELAC102.ucDCabAcFcEcuInternal == 1) ||
                (aDataMsgDELAC102.ucDCabAcFcPwmCondFan == 1) ||
                (aDataMsgDELAC102.ucDCabAcFcPwmEvapFan == 1) ||
                (aDataMsgDELAC102.ucDCabAcFcVoltSupply == 1) ||
                (aDataMsgDELAC102.ucDCabAcFcDuctSensorHighSCG == 1) ||
                (aDataMsgDELAC102.ucDCabAcFcDuctSensorLowOC == 1) ||
                (aDataMsgDELAC102.ucDCabAcFcRecircSensorHighSCG == 1) ||
                (aDataMsgDELAC102.ucDCabAcFcRecircSensorLowOC == 1) ||
                (aDataMsgDELAC102.ucDCabAcFcLiquidSensorHighSCG == 1) ||
                (aDataMsgDELAC102.ucDCabAcFcLiquidSensorLowOC == 1) ||
                (aDataMsgDELAC102.ucDCabAcFcPressSensorHigh == 1) ||
                (aDataMsgDELAC102.ucDCabAcFcPressSensorLow == 1) ||
                (aDataMsgDELAC102.ucDCabAcFcPressureHigh == 1) ||
                (aDataMsgDELAC102.ucDCabAcFcPressureLow == 1) ||
                (aDataMsgDELAC102.ucDCabAcFcIcing == 1) ||
                (aDataMsgDELAC102.ucDCabAcFcCommonEDS == 1) ||
                (aDataMsgDELAC102.ucDCabAcFcInverter == 1) ||
                (aDataMsgDELAC102.ucDCabAcFcHvil == 1)
                )
            {
                return false;
            }

            return true;
        }

        /*************************************************************
         * @fn:     Core_compoment_test_error_check_without_common_eds
         * @brief:  Check all ecu errors
         * @param:  --
         * @ret:    TRUE - No error present
         *          FALSE - Error present
         *************************************************************/
        public static bool Core_compoment_test_error_check_without_common_eds()
        {
            // Same test as Core_compoment_test_error_check_all except that ucDCabAcFcCommonEDS is
            // left out. A CommonEDS value of 1 on its own therefore still returns true here.
            if ((aDataMsgDELAC102.ucDCabAcFcEcuInternal == 1) ||
                (aDataMsgDELAC102.ucDCabAcFcPwmCondFan == 1) ||
                (aDataMsgDELAC102.ucDCabAcFcPwmEvapFan == 1) ||
                (aDataMsgDELAC102.ucDCabAcFcVoltSupply == 1) ||
                (aDataMsgDELAC102.ucDCabAcFcDuctSensorHighSCG == 1) ||
                (aDataMsgDELAC102.ucDCabAcFcDuctSensorLowOC == 1) ||
                (aDataMsgDELAC102.ucDCabAcFcRecircSensorHighSCG == 1) ||
                (aDataMsgDELAC102.ucDCabAcFcRecircSensorLowOC == 1) ||
                (aDataMsgDELAC102.ucDCabAcFcLiquidSensorHighSCG == 1) ||
                (aDataMsgDELAC102.ucDCabAcFcLiquidSensorLowOC == 1) ||
                (aDataMsgDELAC102.ucDCabAcFcPressSensorHigh == 1) ||
                (aDataMsgDELAC102.ucDCabAcFcPressSensorLow == 1) ||
                (aDataMsgDELAC102.ucDCabAcFcPressureHigh == 1) ||
                (aDataMsgDELAC102.ucDCabAcFcPressureLow == 1) ||
                (aDataMsgDELAC102.ucDCabAcFcIcing == 1) ||
                (aDataMsgDELAC102.ucDCabAcFcInverter == 1) ||
                (aDataMsgDELAC102.ucDCabAcFcHvil == 1)
                )
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The checks run in order and stop at the first failure, which shows a localized error box
        /// and returns false. The first check fails on any listed 2-bit fault equal to 1, CommonEDS
        /// included, so the temperature message is never shown while a fault is present. Both
        /// checks read the last decoded records, so stale values apply if no fresh frames have
        /// arrived.
        /// </summary>
        public static bool Core_compoment_compressor_test_preconditions_check()
        {
            if (Core_compoment_test_error_check_all() == false)
            {
                System.Windows.Forms.MessageBox.Show((string)LocRM.GetString("TEXT_WE_HAVE_AT_LEAST_ONE_ECU_ERROR_PLEASE_SOLVE_THEM_FIRST"), (string)LocRM.GetString("TEXT_ERROR"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                return false;
            }

            // The raw value is in tenths of a degree, offset by 100. A raw 1250 gives 125.0 - 100
            // = 25.0 and passes. A raw 1000 gives exactly 0 and fails, because the test is <= 0.
            double dCelsius = (double)((aDataMsgDELAC101.ui16DCabAcSupplyTemp / 10.0) - 100);
            if (dCelsius <= 0)
            {
                System.Windows.Forms.MessageBox.Show((string)LocRM.GetString("TEXT_CHANNEL_TEMPERATURE_MUST_BE_GREATER_THAN_ZERO"), (string)LocRM.GetString("TEXT_ERROR"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                return false;
            }

            return true;
        }

        /*************************************************************
         * @fn:     Core_ui_main_form_get_position
         * @brief:  Get X & Y position of the main form
         * @param:  --
         * @ret:
         *************************************************************/
        private void Core_ui_main_form_get_position()
        {
            // Copies the form's current screen position into the shared iDataFormMainLocation
            // fields. Nothing is returned.
            Point Location = this.Location;
            iDataFormMainLocationX = Location.X;
            iDataFormMainLocationY = this.Location.Y;
        }





        /*************************************************************
         * @fn:     Core_ui_convert_celsius_to_fahrenheit
         * @brief:  Convert Celsius value into Fahrenheit
         * @param:  dCelsius - Celsius value
         * @ret:    Fahrenheit value
         *************************************************************/
        public double Core_ui_convert_celsius_to_fahrenheit(double dCelsius)
        {
            // Linear conversion with no rounding: 25 °C gives 1.8 * 25 + 32 = 77 °F, and -40 °C
            // gives -40 °F.
            return ((1.8 * dCelsius) + 32);
        }





        /*************************************************************
         * @fn:     Core_ui_default_set
         * @brief:  Set default ui appearance
         * @param:  --
         * @ret:    --
         *************************************************************/
        private void Core_ui_default_set()
        {
            // Resets the UI to its not-connected state. All operation-mode buttons are disabled
            // with Passive selected, component tests are turned off and measurement rows are
            // hidden.
            menuMainToolsClearErrors.Enabled = false;

            ucDataOperationMode = 1;
            
            // Passive is checked before it is disabled, so the selection stays on Passive while
            // the user cannot change it.
            rbOperationModePassive.Checked = true;
            
            rbOperationModePassive.Enabled = false;
            rbOperationModeHV.Enabled = false;
            rbOperationModeAC.Enabled = false;
            rbOperationModeHeatPump.Enabled = false;
            rbOperationModeTest.Enabled = false;

            Core_ui_componenent_test_disable();
            Core_ui_measurements_disable();

            // Restores the heating-mode label text, which Core_ui_ecu_mode_set replaces with the
            // heat-pump text for hardware type 0x55.
            labelTorronixACModeHeating.Text = LocRM.GetString("TEXT_HEATING_MODE");

            // The display and status bar are refreshed from the current records, so the shown
            // values and connection text match the reset state.
            Core_ui_update_display();
            Core_ui_statusbar_update();

            buttonOffline.Enabled = false;
            // Online is enabled only when a PCAN interface has been chosen (ID not -1) and the
            // relay is initialized. Offline is always disabled here.
            if ((iDataPeakCANCurrentInterfaceID == -1) || (bDataRelayInitialized == false))
            {
                buttonOnline.Enabled = false;
            }
            else
            {
                buttonOnline.Enabled = true;
            }
        }





        /*************************************************************
         * @fn:     Core_ui_ecu_mode_set
         * @brief:  Set ECU operation mode
         * @param:  --
         * @ret:    --
         *************************************************************/
        private void Core_ui_ecu_mode_set()
        {
            // Shows the measurement rows for the latched hardware type, enables the mode buttons
            // allowed for that type and leaves Passive selected.
            Core_ui_measurements_enable();

            // HV mode is offered only for types 0x51 and 0x53, and heat-pump mode only for 0x55.
            // AC, Test and Passive are enabled for every type, including unrecognized ones.
            if ((ucDataECUIdentHardwareType == 0x51) || (ucDataECUIdentHardwareType == 0x53))
            {
                rbOperationModeHV.Enabled = true;
            }

            if (ucDataECUIdentHardwareType == 0x55)
            {
                rbOperationModeHeatPump.Enabled = true;
                labelTorronixACModeHeating.Text = LocRM.GetString("TEXT_HEATPUMP_MODE");
            }

            rbOperationModeAC.Enabled = true;
            rbOperationModeTest.Enabled = true;

            rbOperationModePassive.Checked = true;
            rbOperationModePassive.Enabled = true;
        }





        /*************************************************************
         * @fn:     Core_ui_componenent_test_disable
         * @brief:  Disable all component tests
         * @param:  --
         * @ret:    --
         *************************************************************/
        private void Core_ui_componenent_test_disable()
        {
            // Disables all nine component-test buttons unconditionally, whatever the hardware
            // type.
            buttonComponentTestEvaporator.Enabled = false;
            buttonComponentTestCondenser.Enabled = false;
            buttonComponentTestCompressor.Enabled = false;
            buttonComponentTestMagnetValve.Enabled = false;
            buttonComponentTestPressureLow.Enabled = false;
            buttonComponentTestPressureHigh.Enabled = false;
            buttonComponentTestFlaps.Enabled = false;
            buttonComponentTestReverseValve.Enabled = false;
            buttonComponentTestDeIcingValve.Enabled = false;
        }





        /*************************************************************
         * @fn:     Core_ui_componenent_test_enable
         * @brief:  Enable all component tests
         * @param:  --
         * @ret:    --
         *************************************************************/
        private void Core_ui_componenent_test_enable()
        {
            buttonComponentTestEvaporator.Enabled = true;
            buttonComponentTestCondenser.Enabled = true;
            buttonComponentTestCompressor.Enabled = true;
            buttonComponentTestMagnetValve.Enabled = true;
            buttonComponentTestPressureLow.Enabled = true;
            buttonComponentTestPressureHigh.Enabled = true;
            buttonComponentTestFlaps.Enabled = true;

            // The reverse-valve and de-icing-valve tests are enabled only for hardware type 0x55.
            // For other types these two buttons keep their current state, which
            // Core_ui_componenent_test_disable sets to disabled.
            if (ucDataECUIdentHardwareType == 0x55)
            {
                buttonComponentTestReverseValve.Enabled = true;
                buttonComponentTestDeIcingValve.Enabled = true;
            }
        }





        /*************************************************************
         * @fn:     Core_ui_measurements_disable
         * @brief:  Disable ECU measurement items
         * @param:  --
         * @ret:    --
         *************************************************************/
        private void Core_ui_measurements_disable()
        {
            // Hides all thirteen measurement rows, each as a label, value and progress bar
            // together, so that Core_ui_measurements_enable can then show only the rows that match
            // the hardware type.
            Core_ui_measurement_item_set_visible(labelMeasurementCondenserPressure, valueMeasurementCondenserPressure, pbMeasurementCondenserPressure, false);
            Core_ui_measurement_item_set_visible(labelMeasurementCondenserTemperature, valueMeasurementCondenserTemperature, pbMeasurementCondenserTemperature, false);
            Core_ui_measurement_item_set_visible(labelMeasurementSuctionPressure, valueMeasurementSuctionPressure, pbMeasurementSuctionPressure, false);
            Core_ui_measurement_item_set_visible(labelMeasurementCondenserDutyCycle, valueMeasurementCondenserDutyCycle, pbMeasurementCondenserDutyCycle, false);
            Core_ui_measurement_item_set_visible(labelMeasurementEvaporatorDutyCycle, valueMeasurementEvaporatorDutyCycle, pbMeasurementEvaporatorDutyCycle, false);
            Core_ui_measurement_item_set_visible(labelMeasurementDuctTemperature, valueMeasurementDuctTemperature, pbMeasurementDuctTemperature, false);
            Core_ui_measurement_item_set_visible(labelMeasurementRoomTemperature, valueMeasurementRoomTemperature, pbMeasurementRoomTemperature, false);
            Core_ui_measurement_item_set_visible(labelMeasurementBodyTemperature, valueMeasurementBodyTemperature, pbMeasurementBodyTemperature, false);
            Core_ui_measurement_item_set_visible(labelMeasurementChassiTemperature, valueMeasurementChassiTemperature, pbMeasurementChassiTemperature, false);
            Core_ui_measurement_item_set_visible(labelMeasurementFlapsPosition, valueMeasurementFlapsPosition, pbMeasurementFlapsPosition, false);
            Core_ui_measurement_item_set_visible(labelMeasurementReverseValve, valueMeasurementReverseValve, pbMeasurementReverseValve, false);
            Core_ui_measurement_item_set_visible(labelMeasurementCompressorSpeed, valueMeasurementCompressorSpeed, pbMeasurementCompressorSpeed, false);
            Core_ui_measurement_item_set_visible(labelMeasurementHvil, valueMeasurementHvil, pbMeasurementHvil, false);
        }





        /*************************************************************
         * @fn:     Core_ui_measurements_enable
         * @brief:  Enable ECU measurement items
         * @param:  --
         * @ret:    --
         *************************************************************/
        private void Core_ui_measurements_enable()
        {
            // Nine rows are shown for every hardware type. The remaining rows depend on the type
            // below, and an unrecognized type shows none of them.
            Core_ui_measurement_item_set_visible(labelMeasurementCondenserPressure, valueMeasurementCondenserPressure, pbMeasurementCondenserPressure, true);
            Core_ui_measurement_item_set_visible(labelMeasurementSuctionPressure, valueMeasurementSuctionPressure, pbMeasurementSuctionPressure, true);
            Core_ui_measurement_item_set_visible(labelMeasurementCondenserDutyCycle, valueMeasurementCondenserDutyCycle, pbMeasurementCondenserDutyCycle, true);
            Core_ui_measurement_item_set_visible(labelMeasurementEvaporatorDutyCycle, valueMeasurementEvaporatorDutyCycle, pbMeasurementEvaporatorDutyCycle, true);
            Core_ui_measurement_item_set_visible(labelMeasurementDuctTemperature, valueMeasurementDuctTemperature, pbMeasurementDuctTemperature, true);
            Core_ui_measurement_item_set_visible(labelMeasurementRoomTemperature, valueMeasurementRoomTemperature, pbMeasurementRoomTemperature, true);
            Core_ui_measurement_item_set_visible(labelMeasurementFlapsPosition, valueMeasurementFlapsPosition, pbMeasurementFlapsPosition, true);
            Core_ui_measurement_item_set_visible(labelMeasurementCompressorSpeed, valueMeasurementCompressorSpeed, pbMeasurementCompressorSpeed, true);
            Core_ui_measurement_item_set_visible(labelMeasurementHvil, valueMeasurementHvil, pbMeasurementHvil, true);

            // Condenser temperature is shown for 0x51 to 0x54, chassis temperature for 0x51 and
            // 0x53, body temperature for 0x52, 0x54 and 0x55, and reverse valve only for 0x55.
            // Rows not made visible here keep their previous visibility.
            if ((ucDataECUIdentHardwareType == 0x51) || (ucDataECUIdentHardwareType == 0x53))
            {
                Core_ui_measurement_item_set_visible(labelMeasurementCondenserTemperature, valueMeasurementCondenserTemperature, pbMeasurementCondenserTemperature, true);
                Core_ui_measurement_item_set_visible(labelMeasurementChassiTemperature, valueMeasurementChassiTemperature, pbMeasurementChassiTemperature, true);
            }
            else if ((ucDataECUIdentHardwareType == 0x52) || (ucDataECUIdentHardwareType == 0x54))
            {
                Core_ui_measurement_item_set_visible(labelMeasurementCondenserTemperature, valueMeasurementCondenserTemperature, pbMeasurementCondenserTemperature, true);
                Core_ui_measurement_item_set_visible(labelMeasurementBodyTemperature, valueMeasurementBodyTemperature, pbMeasurementBodyTemperature, true);
            }
            else if (ucDataECUIdentHardwareType == 0x55)
            {
                Core_ui_measurement_item_set_visible(labelMeasurementBodyTemperature, valueMeasurementBodyTemperature, pbMeasurementBodyTemperature, true);
                Core_ui_measurement_item_set_visible(labelMeasurementReverseValve, valueMeasurementReverseValve, pbMeasurementReverseValve, true);
            }
        }





        /*************************************************************
         * @fn:     Core_ui_statusbar_update
         * @brief:  Update status bar
         * @param:  
         * @ret:    --
         *************************************************************/
        private void Core_ui_statusbar_update()
        {
            // The connection text needs both a selected interface (ID not -1) and
            // bDataPeakCANConnected. If either is missing, it reads Offline.
            if (iDataPeakCANCurrentInterfaceID != -1)
            {
                if (bDataPeakCANConnected)
                {
                        // Maps the latched hardware type to a fixed status text. Any other value
                        // shows just Online.
                        if (ucDataECUIdentHardwareType == 0x51)
                        {
                            statusbarMainConnection.Text = ("Online: Revo-E Torronix GH (Test-ECU)");
                        }
                        else if (ucDataECUIdentHardwareType == 0x52)
                        {
                            statusbarMainConnection.Text = ("Online: Revo-E Torronix EU6 (Test-ECU)");
                        }
                        else if (ucDataECUIdentHardwareType == 0x53)
                        {
                            statusbarMainConnection.Text = ("Online: Revo-E Torronix GH");
                        }
                        else if (ucDataECUIdentHardwareType == 0x54)
                        {
                            statusbarMainConnection.Text = ("Online: Revo-E Torronix EU6");
                        }
                        else if (ucDataECUIdentHardwareType == 0x55)
                        {
                            statusbarMainConnection.Text = ("Online: Revo-E 2G (Heat-Pump) Torronix");
                        }
                        else
                        {
                            statusbarMainConnection.Text = ("Online");
                        }
                    }
                else
                {
                    statusbarMainConnection.Text = "Offline";
                }
            }
            else
            {
                statusbarMainConnection.Text = "Offline";
            }

            // A zero relay handle shows the no-relay text. With a handle, switch values 0 and 1
            // pick the matching localized text, and any other value leaves the previous relay text
            // unchanged.
            if (ui32DataRelayHandle != 0)
            {
                if (ucDataRelayCANSwitch == 0)
                {
                    statusbarMainRelay.Text = LocRM.GetString("TEXT_DISCONNECTED_FROM_VEHICLE_CAN");
                }
                else if (ucDataRelayCANSwitch == 1)
                {
                    statusbarMainRelay.Text = LocRM.GetString("TEXT_CONNECTED_TO_VEHICLE_CAN");
                }
            }
            else
            {
                statusbarMainRelay.Text = LocRM.GetString("TEXT_NO_RELAY_AVAILABLE");
            }
        }





        /*************************************************************
         * @fn:     Core_ui_update_display
         * @brief:  Update display
         * @param:  --
         * @ret:    TRUE - OK, FALSE - Failed
         *************************************************************/
        private bool Core_ui_update_display()
        {
            // Mode and error indicators are refreshed first. Each measurement row is then redrawn
            // from the last decoded record values, whether or not they changed.
            Core_ui_torronix_update_hvac_mode();
            Core_ui_torronix_update_errors();

            Core_ui_measurement_torronix_pressure_update(aDataMsgSimulink1002.ui16CondenserPressure, valueMeasurementCondenserPressure, pbMeasurementCondenserPressure);
            Core_ui_measurement_torronix_condenser_temperature_update(aDataMsgSimulink1004.ui16CondenserTemperature, valueMeasurementCondenserTemperature, pbMeasurementCondenserTemperature);
            Core_ui_measurement_torronix_pwm_fans_update(aDataMsgSimulink1006.ucCondenserDutyCycle, valueMeasurementCondenserDutyCycle, pbMeasurementCondenserDutyCycle);
            Core_ui_measurement_torronix_pwm_fans_update(aDataMsgSimulink1006.ucEvaporatorDutyCycle, valueMeasurementEvaporatorDutyCycle, pbMeasurementEvaporatorDutyCycle);
            Core_ui_measurement_torronix_temperature_16bit_update(aDataMsgDELAC101.ui16DCabAcSupplyTemp, valueMeasurementDuctTemperature, pbMeasurementDuctTemperature);
            Core_ui_measurement_torronix_temperature_16bit_update(aDataMsgDELAC101.ui16DCabAcReturnTemp, valueMeasurementRoomTemperature, pbMeasurementRoomTemperature);
            Core_ui_measurement_torronix_flaps_update(aDataMsgDELAC101.ucDCabAcFlapsOpen, valueMeasurementFlapsPosition, pbMeasurementFlapsPosition);
            Core_ui_measurement_torronix_compressor_speed_update(aDataMsgDELAC100.ucDEIAcSpeed, valueMeasurementCompressorSpeed, pbMeasurementCompressorSpeed);
            Core_ui_measurement_simulink_hvil_update(aDataMsgSimulink1009.ui16Hvil, valueMeasurementHvil, pbMeasurementHvil);
            

            // The hardware type picks the suction-pressure formatter and decides whether body or
            // chassis temperature is fed. Type 0x55 uses the _2g suction variant and also updates
            // the reverse valve row.
            if ((ucDataECUIdentHardwareType == 0x51) || (ucDataECUIdentHardwareType == 0x53))
            {
                Core_ui_measurement_torronix_pressure_update(aDataMsgSimulink1003.ui16SuctionPressure, valueMeasurementSuctionPressure, pbMeasurementSuctionPressure);
                Core_ui_measurement_torronix_temperature_8bit_update(aDataMsgDCECU100.ucDChassisOutTemp, valueMeasurementChassiTemperature, pbMeasurementChassiTemperature);
            }
            else if ((ucDataECUIdentHardwareType == 0x52) || (ucDataECUIdentHardwareType == 0x54))
            {
                Core_ui_measurement_torronix_pressure_update(aDataMsgSimulink1003.ui16SuctionPressure, valueMeasurementSuctionPressure, pbMeasurementSuctionPressure);
                Core_ui_measurement_torronix_temperature_8bit_update(aDataMsgDCECMB100.ucDBodyOutTemp, valueMeasurementBodyTemperature, pbMeasurementBodyTemperature);
            }
            else if (ucDataECUIdentHardwareType == 0x55)
            {
                Core_ui_measurement_torronix_suction_pressure_2g_update(aDataMsgSimulink1003.ui16SuctionPressure, valueMeasurementSuctionPressure, pbMeasurementSuctionPressure);
                Core_ui_measurement_torronix_temperature_8bit_update(aDataMsgDCECMB100.ucDBodyOutTemp, valueMeasurementBodyTemperature, pbMeasurementBodyTemperature);
                Core_ui_measurement_torronix_reverse_valve_update(aDataMsgSimulink100A.ucReverseValve, valueMeasurementReverseValve, pbMeasurementReverseValve);                    
            }
            else
            {
                // For an unrecognized type, suction pressure uses the standard formatter and both
                // 8-bit temperature rows receive the constant 0xFF instead of a record value.
                Core_ui_measurement_torronix_pressure_update(aDataMsgSimulink1003.ui16SuctionPressure, valueMeasurementSuctionPressure, pbMeasurementSuctionPressure);
                Core_ui_measurement_torronix_temperature_8bit_update(0xFF, valueMeasurementBodyTemperature, pbMeasurementBodyTemperature);
                Core_ui_measurement_torronix_temperature_8bit_update(0xFF, valueMeasurementChassiTemperature, pbMeasurementChassiTemperature);
            }

            // Always returns true; this method has no failure path.
            return true;
        }





        /*************************************************************
         * @fn:     Core_ui_torronix_label_standard_set
         * @brief:  Set label to the standard visible or invisible
         * @param:  --
         * @ret:    --
         *************************************************************/
        private void Core_ui_torronix_label_standard_set(System.Windows.Forms.Label label, bool bVisible)
        {
            // Visible means bold black text, otherwise regular gray. Other style flags such as
            // italic are kept, because only the Bold bit is set or cleared, and a new Font is
            // built on every call.
            if (bVisible == true)
            {
                label.Font = new Font(label.Font, label.Font.Style | FontStyle.Bold);
                label.ForeColor = System.Drawing.Color.Black;
            }
            else
            {
                label.Font = new Font(label.Font, label.Font.Style & ~FontStyle.Bold);
                label.ForeColor = System.Drawing.Color.Gray;
            }
        }
    }
}

/*
 * Converts raw CAN signal values into text and progress-bar positions on the main form, and holds
 * the constants, message structures and signal code enums those conversions rely on. The update
 * helpers read decoded values, cached in struct fields such as aDataMsgDELAC101, aDataMsgDELAC102
 * and aDataMsgDCECMB212, and write to the label and progress bar passed in by the caller. Each
 * helper first checks validity, either by rejecting error and void codes or by testing the CAN
 * connection flag, then scales the raw number with a fixed formula. Temperatures are shown in
 * Celsius or Fahrenheit depending on ui32DataParamTemperatureMode. Progress bar writes are
 * clamped, and a try/catch falls back to the bar's Minimum, so an out-of-range value never leaves
 * a bar unset.
 */
using System;
using System.Windows.Forms;

namespace ZendaRen
{
    public partial class FormMain : Form
    {
        delegate void ReadDelegateHandler();        

        public enum RELAY_CAN_SWITCH : byte
        {
            CAN_VEHICLE_DISCONNECTED = 0,
            CAN_VEHICLE_CONNECTED = 1
        };

        /// <summary>
        /// Byte-sized version codes; the void value 255 is the same number as SIGNAL_DATA.UC_VOID,
        /// the code for an unavailable byte signal.
        /// </summary>
        public static readonly byte SIMULINK_ECU_SW_VERSION_COMPATIBLE   = 10; 
        public static readonly byte SIMULINK_ECU_SW_VERSION_VOID         = 255;

        /// <summary>
        /// Equals the number of PCAN handle constants declared below (8 PCI, 8 USB and 2 PCC) and
        /// sets the length of aDataPeakCANInterfaceHandles, so both must change together if a
        /// channel is added.
        /// </summary>
        private static readonly byte CAN_CHANNELS_MAX = 18;

        /// <summary>
        /// Channel handles of the PEAK adapters, in the order in which the channels are probed.
        /// </summary>
        private static readonly byte PCAN_PCIBUS1 = 0x41;
        private static readonly byte PCAN_PCIBUS2 = 0x42;
        private static readonly byte PCAN_PCIBUS3 = 0x43;
        private static readonly byte PCAN_PCIBUS4 = 0x44;
        private static readonly byte PCAN_PCIBUS5 = 0x45;
        private static readonly byte PCAN_PCIBUS6 = 0x46;
        private static readonly byte PCAN_PCIBUS7 = 0x47;
        private static readonly byte PCAN_PCIBUS8 = 0x48;
        private static readonly byte PCAN_USBBUS1 = 0x51;
        private static readonly byte PCAN_USBBUS2 = 0x52;
        private static readonly byte PCAN_USBBUS3 = 0x53;
        private static readonly byte PCAN_USBBUS4 = 0x54;
        private static readonly byte PCAN_USBBUS5 = 0x55;
        private static readonly byte PCAN_USBBUS6 = 0x56;
        private static readonly byte PCAN_USBBUS7 = 0x57;
        private static readonly byte PCAN_USBBUS8 = 0x58;
        private static readonly byte PCAN_PCCBUS1 = 0x61;
        private static readonly byte PCAN_PCCBUS2 = 0x62;
        /// <summary>
        /// The channel condition that the driver reports for a channel that can be opened.
        /// </summary>
        private static readonly UInt32 PCAN_CHANNEL_AVAILABLE = 1;
        /// <summary>
        /// A classic CAN frame carries at most 8 data bytes, so this is the full payload length of
        /// a standard frame.
        /// </summary>
        private static readonly byte CAN_MSG_DATA_LEN_8 = 8;
        /// <summary>
        /// Static, so every FormMain instance shares one array with one slot per probed channel;
        /// the runtime fills it with zeros until it is written.
        /// </summary>
        private static byte[] aDataPeakCANInterfaceHandles = new byte[CAN_CHANNELS_MAX];
        
        /// <summary>
        /// Each MSG_ struct holds the decoded signals of one message as plain fields. They are
        /// value types, so assigning one copies every field rather than sharing a reference. The uc
        /// and ui16 prefixes match the byte and UInt16 field types.
        /// </summary>
        public struct MSG_SIMULINK_0F02
        {
            public UInt16 ui16CondenserSpeed;
            public UInt16 ui16EvaporatorSpeed;
            public UInt16 ui16CompressorSpeed;
            public UInt16 ui16FreshAirFlaps;
        };

        public struct MSG_SIMULINK_0F06
        {
            public byte ucMagnetValve;
            public byte ucCompressorEnable;
            public byte ucManualControl;
            public byte ucReverseValve;
            public byte ucDeIcingValve;
        };

        public struct MSG_SIMULINK_0F0A
        {
            public UInt16 ui16BypassEnable;
            public UInt16 ui16BypassNTC1;
            public UInt16 ui16BypassNTC2;
        }

        public struct MSG_SIMULINK_1002
        {
            public UInt16 ui16CondenserPressure;
        };

        public struct MSG_SIMULINK_1003
        {
            public UInt16 ui16SuctionPressure;
        };

        public struct MSG_SIMULINK_1004
        {
            public UInt16 ui16CondenserTemperature;
        };

        public struct MSG_SIMULINK_1006
        {
            public byte ucCondenserDutyCycle;
            public byte ucEvaporatorDutyCycle;
        };

        public struct MSG_SIMULINK_1009
        {
            public UInt16 ui16Hvil;
        };

        public struct MSG_SIMULINK_100A
        {
            public byte ucReverseValve;
        };

        /// <summary>
        /// The byte fields in these D_ structs hold enumerated states that are compared against the
        /// SIGNAL_ enums by casting the enum member to byte, as the AC mode display does with
        /// ucDCabAcMode.
        /// </summary>
        public struct MSG_D_CECU_100
        {
            public byte ucDAltCharging;
            public byte ucDChassisOutTemp;
            public byte ucDParkBrActive;
        };        

        public struct MSG_D_CECMB_100
        {
            public byte ucDBodyOutTemp;
        };        
        
        public struct MSG_D_CECU_101
        {
            public UInt16 ui16DimmerLevel;            
        };
        
        public struct MSG_D_CECU_102
        {
            public byte ucDAuxiliaryPowerEnabled;
        };
        
        public struct MSG_D_CECU_103
        {
            public byte ucDEIAcMaxPowerAllowed;
            public byte ucDEIAcWasteEnergyReq;
        };
        
        public struct MSG_D_CECU_104
        {
            public byte ucDPreClimatisationAllowed;
            public byte ucDReqHVILMonitoring;
        };
        
        public struct MSG_D_ELAC_100
        {
            public byte ucDEIAcSpeed;
            public byte ucDEIAcPower;
            public byte ucDEIAcHvilStatus;
        };
        
        public struct MSG_D_CECU_200
        {
            public byte ucDAnyDoorOpenChassie;
        }

        public struct MSG_D_CECU_202
        {
            /// <summary>
            /// The only 32-bit field among these structures; every other signal fits in a byte or a
            /// UInt16.
            /// </summary>
            public UInt32 ui32DVehDist;
        };

        /// <summary>
        /// ucDCabAcMode drives the mode highlighting, and ucDCabAcHeatPumpAva counts as available
        /// only when it equals exactly 1.
        /// </summary>
        public struct MSG_D_ELAC_101
        {
            public UInt16 ui16DCabAcReturnTemp;
            public UInt16 ui16DCabAcSupplyTemp;
            public byte ucDCabAcMode;
            public byte ucDCabAcEvapFanSpeed;
            public byte ucDCabAcCondFanSpeed;
            public byte ucDCabAcFlapsOpen;
            public byte ucDCabAcCompSrvReq;
            public byte ucDCabAcHeatPumpAva;
        };
        
        /// <summary>
        /// ucDCabAcHeatReq is compared against SIGNAL_D_CAB_AC_HEAT_REQ.REQUESTED to light the heat
        /// pump requested label.
        /// </summary>
        public struct MSG_D_CECMB_212
        {
            public byte ucDCabAcWasteEnergyReq;
            public byte ucDCabAcCoolingReq;
            public byte ucDCabAcReheatReq;
            public byte ucDCabAcGasCgeReq;
            public UInt16 ui16DCabAcDeltaT;
            public byte ucDCabAcEvaFanSpeReq;
            public byte ucDCabAcRecircReq;
            public byte ucDCabAcFreshAirReq;
            public byte ucDCabAcHeatReq;
        };
        
        /// <summary>
        /// Every byte here is one fault flag read by Core_ui_torronix_update_errors, where exactly
        /// 1 means active and any other value, including error or void codes, means inactive.
        /// </summary>
        public struct MSG_D_ELAC_102
        {
            public byte ucDCabAcFcEcuInternal;
            public byte ucDCabAcFcPwmCondFan;
            public byte ucDCabAcFcPwmEvapFan;
            public byte ucDCabAcFcVoltSupply;
            public byte ucDCabAcFcCanBody;
            public byte ucDCabAcFcCanAuxPower;
            public byte ucDCabAcFcDuctSensorHighSCG;
            public byte ucDCabAcFcDuctSensorLowOC;
            public byte ucDCabAcFcRecircSensorHighSCG;
            public byte ucDCabAcFcRecircSensorLowOC;
            public byte ucDCabAcFcLiquidSensorHighSCG;
            public byte ucDCabAcFcLiquidSensorLowOC;
            public byte ucDCabAcFcPressSensorHigh;
            public byte ucDCabAcFcPressSensorLow;
            public byte ucDCabAcFcPressureHigh;
            public byte ucDCabAcFcPressureLow;
            public byte ucDCabAcFcIcing;
            public byte ucDCabAcFcCommonEDS;
            public byte ucDCabAcFcCanOutsideTempGH;
            public byte ucDCabAcFcCanAltCharging;
            public byte ucDCabAcFcCanParkBrake;
            public byte ucDCabAcFcCanDoor;
            public byte ucDCabAcFcCanMaxPower;
            public byte ucDCabAcFcInverter;
            public byte ucDCabAcFcWaterValve;
            public byte ucDCabAcFcHvil;
        };

        /// <summary>
        /// Modes run from 1 to 15 with no zero member, so a raw value of 0 or anything above 15
        /// matches no case in the mode display and leaves every mode label cleared.
        /// </summary>
        public enum SIGNAL_D_CAB_AC_MODE : byte
        { 
            VENTILATION                                     = 1,
            HEATING                                         = 2,
            REHEATING                                       = 3,
            COOLING                                         = 4,
            GAS_CHARGING                                    = 5,
            WASTE_ENERGY                                    = 6,
            SERVICE                                         = 7,
            WAITING_FOR                                     = 8,
            PREPARE_FOR_STANDBY                             = 9,
            STANDBY                                         = 10,
            WAITING_FOR_ON                                  = 11,
            READY_FOR_COOLING                               = 12,
            READY_FOR_COOLING_HEATING                       = 13,
            RAMPDOWN                                        = 14,
            DEICING                                         = 15
        };            

        public enum SIGNAL_D_ANY_DOOR_OPEN_CHASSIE : byte
        { 
            ALL_CLOSED                                      = 0,
            AT_LEAST_ONE_OPEN                               = 1,
            ERROR                                           = 2,
            VOID                                            = 3
        };

        /// <summary>
        /// The request and status enums in this group share one layout: 0 and 1 are the two states,
        /// and 2 and 3 mark error and void, covering every two-bit pattern.
        /// </summary>
        public enum SIGNAL_D_CAB_AC_GAS_CGE_REQ : byte
        { 
            NOT_REQUESTED                                   = 0,
            REQUESTED                                       = 1,
            ERROR                                           = 2,
            VOID                                            = 3
        };

        public enum SIGNAL_D_CAB_AC_RECIRC_REQ : byte
        { 
            NOT_REQUESTED                                   = 0,
            REQUESTED                                       = 1,
            ERROR                                           = 2,
            VOID                                            = 3
        };

        public enum SIGNAL_D_CAB_AC_COOLING_REQ : byte
        { 
            NOT_REQUESTED                                   = 0,
            REQUESTED                                       = 1,
            ERROR                                           = 2,
            VOID                                            = 3
        };

        public enum SIGNAL_D_CAB_AC_HEAT_REQ : byte
        { 
            NOT_REQUESTED                                   = 0,
            REQUESTED                                       = 1,
            ERROR                                           = 2,
            VOID                                            = 3
        };

        public enum SIGNAL_D_CAB_AC_FRESH_AIR_REQ : byte
        { 
            NOT_REQUESTED                                   = 0,
            REQUESTED                                       = 1,
            ERROR                                           = 2,
            VOID                                            = 3
        };

        public enum SIGNAL_D_ALT_CHARGE : byte
        { 
            NOT_CHARGING                                    = 0,
            CHARGING                                        = 1,
            ERROR                                           = 2,
            VOID                                            = 3
        };

        /// <summary>
        /// Error and void codes for byte signals are 0xFE and 0xFF, and for 16-bit signals 0xFEFE
        /// and 0xFFFF. The 8-bit and 16-bit temperature updates test these same numbers as
        /// literals, so changing a value here does not change those checks.
        /// </summary>
        public enum SIGNAL_DATA : ushort 
        { 
            UC_ERROR                                        = 254,
            UC_VOID                                         = 255,
            UI16_ERROR                                      = 65278,
            UI16_VOID                                       = 65535 
        };
               
        /// <summary>
        /// Only raw value 2 has a name; every other value of the auxiliary power signal has no
        /// member here.
        /// </summary>
        public enum SIGNAL_D_AUXILIARY_POWER_ENABLED : byte
        {
            FULL_POWER                                      = 2,
        }

        /// <summary>
        /// Members take the implicit values 0 and 1 in declaration order, for both this enum and
        /// RELAY_SWITCH.
        /// </summary>
        public enum RELAY_PORT : byte
        {
            CAN_L,
            CAN_H
        }

        public enum RELAY_SWITCH : byte
        {
            OPEN,
            CLOSED
        }

        public static readonly UInt16 COMPONENT_TEST_STAGE_PRESSURE_HIGH_COMPRESSOR_SPEED_UP        = 300;
        public static readonly UInt16 COMPONENT_TEST_STAGE_PRESSURE_HIGH_COMPRESSOR_SPEED_100       = 300; 
        public static readonly UInt16 COMPONENT_TEST_STAGE_PRESSURE_HIGH_WAIT_FOR_ERROR             = 1200;
        public static readonly UInt16 COMPONENT_TEST_STAGE_PRESSURE_HIGH_WAIT_FOR_SELF_HEALING      = 1200;
        public static readonly UInt16 COMPONENT_TEST_STAGE_PRESSURE_LOW_COMPRESSOR_SPEED_UP          = 600;
        public static readonly UInt16 COMPONENT_TEST_STAGE_PRESSURE_LOW_IDLE_CYCLE                   = 600;
        public static readonly UInt16 COMPONENT_TEST_STAGE_PRESSURE_LOW_WAIT_FOR_ERROR               = 1200;
        public static readonly UInt16 COMPONENT_TEST_STAGE_PRESSURE_LOW_WAIT_FOR_SELF_HEALING        = 1200;
        public static readonly UInt16 COMPONENT_TEST_STAGE_REVERSE_VALVE_COMPRESSOR_RAMP_UP          = 320;
        public static readonly UInt16 COMPONENT_TEST_STAGE_REVERSE_VALVE_COOLING_1                   = 300;
        public static readonly UInt16 COMPONENT_TEST_STAGE_REVERSE_VALVE_HEATING                     = 300;
        public static readonly UInt16 COMPONENT_TEST_STAGE_REVERSE_VALVE_COOLING_2                   = 100;
        public static readonly UInt16 COMPONENT_TEST_STAGE_REVERSE_VALVE_COMPRESSOR_RAMP_DOWN        = 320;
        public static readonly UInt16 COMPONENT_TEST_STAGE_RAMP_DOWN_COMPRESSOR_DEFAULT_TIME         = 500;
        public static readonly UInt16 COMPONENT_TEST_STAGE_RAMP_DOWN_COMPRESSOR_MIN_SPEED            = 5;

        public static readonly byte SC600_CAN_TIMEOUT = 50;        
        public static readonly UInt16 SC600_OPERATION_MODE_AC_TIMEOUT = 6000;

        public enum LANGUAGE : ulong
        {
            English = 1,
            German = 2
        };

        private static readonly string REGISTRY_SUBKEY_GALTEDOR              = "SOFTWARE\\Eltavel\\Eltavel Control Test 3.0";
        private static readonly string REGISTRY_KEY_DWORD_TEMPERATURE_MODE  = "TemperatureMode";
        private static readonly string REGISTRY_KEY_DWORD_LANGUAGE          = "Language";

        // ##############################################################################################
        // ##############################################################################################
        // Highlights the AC mode currently reported by the unit
        private void Core_ui_torronix_update_hvac_mode()
        {
            // Clears all fifteen mode labels first, so that at most one label is highlighted
            // afterwards and a mode left over from the previous message does not stay lit.
            Core_ui_torronix_label_standard_set(labelTorronixACModeWaitingFor, false);
            Core_ui_torronix_label_standard_set(labelTorronixACModeWaitingForOn, false);
            Core_ui_torronix_label_standard_set(labelTorronixACModeVentilation, false);
            Core_ui_torronix_label_standard_set(labelTorronixACModeCooling, false);
            Core_ui_torronix_label_standard_set(labelTorronixACModeHeating, false);
            Core_ui_torronix_label_standard_set(labelTorronixACModeReheating, false);
            Core_ui_torronix_label_standard_set(labelTorronixACModeWasteEnergy, false);
            Core_ui_torronix_label_standard_set(labelTorronixACModeService, false);
            Core_ui_torronix_label_standard_set(labelTorronixACModeGasCharging, false);
            Core_ui_torronix_label_standard_set(labelTorronixACModePrepareForStandby, false);
            Core_ui_torronix_label_standard_set(labelTorronixACModeStandby, false);
            Core_ui_torronix_label_standard_set(labelTorronixACModeReadyForCooling, false);
            Core_ui_torronix_label_standard_set(labelTorronixACModeReadyForCoolingHeating, false);
            Core_ui_torronix_label_standard_set(labelTorronixACModeRampdown, false);
            Core_ui_torronix_label_standard_set(labelTorronixACModeDeIcingActive, false);

            // Each case casts the enum member to byte to match the raw signal. There is no
            // default, so an unknown value leaves only the cleared state.
            switch(aDataMsgDELAC101.ucDCabAcMode)
            {
                case (byte)SIGNAL_D_CAB_AC_MODE.VENTILATION:
                    Core_ui_torronix_label_standard_set(labelTorronixACModeVentilation, true);
                    break;
                case (byte)SIGNAL_D_CAB_AC_MODE.HEATING:
                    Core_ui_torronix_label_standard_set(labelTorronixACModeHeating, true);
                    break;
                case (byte)SIGNAL_D_CAB_AC_MODE.REHEATING:
                    Core_ui_torronix_label_standard_set(labelTorronixACModeReheating, true);
                    break;
                case (byte)SIGNAL_D_CAB_AC_MODE.COOLING:
                    Core_ui_torronix_label_standard_set(labelTorronixACModeCooling, true);
                    break;
                case (byte)SIGNAL_D_CAB_AC_MODE.GAS_CHARGING:
                    Core_ui_torronix_label_standard_set(labelTorronixACModeGasCharging, true);
                    break;
                case (byte)SIGNAL_D_CAB_AC_MODE.WASTE_ENERGY:
                    Core_ui_torronix_label_standard_set(labelTorronixACModeWasteEnergy, true);
                    break;
                case (byte)SIGNAL_D_CAB_AC_MODE.SERVICE:
                    Core_ui_torronix_label_standard_set(labelTorronixACModeService, true);
                    break;
                case (byte)SIGNAL_D_CAB_AC_MODE.WAITING_FOR:
                    Core_ui_torronix_label_standard_set(labelTorronixACModeWaitingFor, true);
                    break;
                case (byte)SIGNAL_D_CAB_AC_MODE.PREPARE_FOR_STANDBY:
                    Core_ui_torronix_label_standard_set(labelTorronixACModePrepareForStandby, true);
                    break;
                case (byte)SIGNAL_D_CAB_AC_MODE.STANDBY:
                    Core_ui_torronix_label_standard_set(labelTorronixACModeStandby, true);
                    break;
                case (byte)SIGNAL_D_CAB_AC_MODE.WAITING_FOR_ON:
                    Core_ui_torronix_label_standard_set(labelTorronixACModeWaitingForOn, true);
                    break;
                case (byte)SIGNAL_D_CAB_AC_MODE.READY_FOR_COOLING:
                    Core_ui_torronix_label_standard_set(labelTorronixACModeReadyForCooling, true);
                    break;
                case (byte)SIGNAL_D_CAB_AC_MODE.READY_FOR_COOLING_HEATING:
                    Core_ui_torronix_label_standard_set(labelTorronixACModeReadyForCoolingHeating, true);
                    break;
                case (byte)SIGNAL_D_CAB_AC_MODE.RAMPDOWN:
                    Core_ui_torronix_label_standard_set(labelTorronixACModeRampdown, true);
                    break;
                case (byte)SIGNAL_D_CAB_AC_MODE.DEICING:
                    Core_ui_torronix_label_standard_set(labelTorronixACModeDeIcingActive, true);
                    break;
            }

            // The heat pump labels are driven from message data only when the stored hardware type
            // equals 85; for every other hardware type both are forced off.
            if(ucDataECUIdentHardwareType == 85)
            {
                // Ready requires the availability flag to equal exactly 1. Requested requires
                // HeatReq to equal REQUESTED (1), so NOT_REQUESTED, ERROR and VOID all show as not
                // requested.
                Core_ui_torronix_label_standard_set(labelTorronixACModeHeatPumpReady, aDataMsgDELAC101.ucDCabAcHeatPumpAva == 1);
                Core_ui_torronix_label_standard_set(labelTorronixACModeHeatPumpRequested, aDataMsgDCECMB212.ucDCabAcHeatReq == (byte)SIGNAL_D_CAB_AC_HEAT_REQ.REQUESTED);
            }
            else
            {
                // Explicitly clearing both labels keeps a state shown under the previous hardware
                // type from staying visible.
                Core_ui_torronix_label_standard_set(labelTorronixACModeHeatPumpReady, false);
                Core_ui_torronix_label_standard_set(labelTorronixACModeHeatPumpRequested, false);
            }
        }

        // ##############################################################################################
        // ##############################################################################################
        // Shows an error label bold and red when the error is active, otherwise regular and gray
        private void Core_ui_torronix_label_error_set(Label label, bool bVisible)
        {
            if(true == bVisible)
            {
                // Font objects cannot be changed in place, so a new Font is built from the current
                // one. OR-ing in Bold keeps the family, size and any other style bits such as
                // Italic.
                label.Font = new System.Drawing.Font(label.Font, label.Font.Style | System.Drawing.FontStyle.Bold);
                label.ForeColor = System.Drawing.Color.Red;
            }
            else
            {
                // AND with the complement of Bold removes only the bold bit and keeps every other
                // style flag the label already had.
                label.Font = new System.Drawing.Font(label.Font, label.Font.Style & ~System.Drawing.FontStyle.Bold);
                label.ForeColor = System.Drawing.Color.Gray;
            }
        }

        // ##############################################################################################
        // ##############################################################################################
        // Updates all error labels from the error flags reported by the unit
        private void Core_ui_torronix_update_errors()
        {
            // Each label reflects one flag of the cached fault message. Only a value of exactly 1
            // shows as an active error; 0, 2, 254 or 255 all show as inactive gray text.
            Core_ui_torronix_label_error_set(labelTorronixErrorECUInternal, aDataMsgDELAC102.ucDCabAcFcEcuInternal == 1);
            Core_ui_torronix_label_error_set(labelTorronixErrorPWMCondFan, aDataMsgDELAC102.ucDCabAcFcPwmCondFan == 1);
            Core_ui_torronix_label_error_set(labelTorronixErrorPWMEvapFan, aDataMsgDELAC102.ucDCabAcFcPwmEvapFan == 1);
            Core_ui_torronix_label_error_set(labelTorronixErrorVoltSupply, aDataMsgDELAC102.ucDCabAcFcVoltSupply == 1);
            Core_ui_torronix_label_error_set(labelTorronixErrorCANBody, aDataMsgDELAC102.ucDCabAcFcCanBody == 1);
            Core_ui_torronix_label_error_set(labelTorronixErrorCANAuxPower, aDataMsgDELAC102.ucDCabAcFcCanAuxPower == 1);
            Core_ui_torronix_label_error_set(labelTorronixErrorDuctSensorHighSCG, aDataMsgDELAC102.ucDCabAcFcDuctSensorHighSCG == 1);
            Core_ui_torronix_label_error_set(labelTorronixErrorDuctSensorLowOC, aDataMsgDELAC102.ucDCabAcFcDuctSensorLowOC == 1);
            Core_ui_torronix_label_error_set(labelTorronixErrorRecircSensorHighSCG, aDataMsgDELAC102.ucDCabAcFcRecircSensorHighSCG == 1);
            Core_ui_torronix_label_error_set(labelTorronixErrorRecircSensorLowOC, aDataMsgDELAC102.ucDCabAcFcRecircSensorLowOC == 1);
            Core_ui_torronix_label_error_set(labelTorronixErrorLiquidSensorHighSCG, aDataMsgDELAC102.ucDCabAcFcLiquidSensorHighSCG == 1);
            Core_ui_torronix_label_error_set(labelTorronixErrorLiquidSensorLowOC, aDataMsgDELAC102.ucDCabAcFcLiquidSensorLowOC == 1);
            Core_ui_torronix_label_error_set(labelTorronixErrorPressSensorHigh, aDataMsgDELAC102.ucDCabAcFcPressSensorHigh == 1);
            Core_ui_torronix_label_error_set(labelTorronixErrorPressSensorLow, aDataMsgDELAC102.ucDCabAcFcPressSensorLow == 1);
            Core_ui_torronix_label_error_set(labelTorronixErrorPressureHigh, aDataMsgDELAC102.ucDCabAcFcPressureHigh == 1);
            Core_ui_torronix_label_error_set(labelTorronixErrorPressureLow, aDataMsgDELAC102.ucDCabAcFcPressureLow == 1);
            Core_ui_torronix_label_error_set(labelTorronixErrorIcing, aDataMsgDELAC102.ucDCabAcFcIcing == 1);
            Core_ui_torronix_label_error_set(labelTorronixErrorCommonEDS, aDataMsgDELAC102.ucDCabAcFcCommonEDS == 1);
            Core_ui_torronix_label_error_set(labelTorronixErrorInverter, aDataMsgDELAC102.ucDCabAcFcInverter == 1);
            Core_ui_torronix_label_error_set(labelTorronixErrorCANOutsideTempGH, aDataMsgDELAC102.ucDCabAcFcCanOutsideTempGH == 1);
            Core_ui_torronix_label_error_set(labelTorronixErrorCANAltCharging, aDataMsgDELAC102.ucDCabAcFcCanAltCharging == 1);
            Core_ui_torronix_label_error_set(labelTorronixErrorCANParkBrake, aDataMsgDELAC102.ucDCabAcFcCanParkBrake == 1);
            Core_ui_torronix_label_error_set(labelTorronixErrorCANDoor, aDataMsgDELAC102.ucDCabAcFcCanDoor == 1);
            Core_ui_torronix_label_error_set(labelTorronixErrorCANMaxPower, aDataMsgDELAC102.ucDCabAcFcCanMaxPower == 1);
            Core_ui_torronix_label_error_set(labelTorronixErrorWaterValve, aDataMsgDELAC102.ucDCabAcFcWaterValve == 1);
            Core_ui_torronix_label_error_set(labelTorronixErrorHvil, aDataMsgDELAC102.ucDCabAcFcHvil == 1);
        }

        // ##############################################################################################
        // ##############################################################################################
        private void Core_ui_measurement_item_set_visible(Label label, Label value, ProgressBar pb, bool bVisible)
        {
            // Only the text colors change; the controls' Visible property is not touched. Gray
            // marks a measurement as unavailable while it stays on screen.
            if(true == bVisible)
            {
                label.ForeColor = System.Drawing.Color.Black;
                value.ForeColor = System.Drawing.Color.Black;
            }
            else
            {
                label.ForeColor = System.Drawing.Color.Gray;
                value.ForeColor = System.Drawing.Color.Gray;
            }
        }

        // ##############################################################################################
        // ##############################################################################################
        private void Core_ui_measurement_torronix_temperature_8bit_update(byte ucValue, Label label, ProgressBar pb)
        {
            // Skips the void (0xFF) and error (0xFE) codes, so only 0 to 253 are converted.
            if((ucValue != 0xFF) && (ucValue != 0xFE))
            {
                // The scale is 0.5 degrees per bit with an offset of -60, so raw 140 gives 140 / 2
                // - 60 = 10.0, and the valid range covers -60.0 to 66.5.
                double dResult = ((double)ucValue / 2.0) - 60.0;
                // Only modes 1 and 2 write the label; any other mode value leaves the previous
                // text in place while the progress bar is still updated.
                if(ui32DataParamTemperatureMode == 1) // celsius
                {
                    label.Text = String.Format("{0:0.0} {1}", dResult, UNIT_TEMPERATURE_CELSIUS);
                }
                else if(ui32DataParamTemperatureMode == 2) // fahrenheit
                {
                    double dResultFahrenheit = Core_ui_convert_celsius_to_fahrenheit(dResult);
                    label.Text = String.Format("{0:0.0} {1}", dResultFahrenheit, UNIT_TEMPERATURE_FAHRENHEIT);
                }

                try
                {
                    // The bar receives the raw byte, not the converted temperature, so its Minimum
                    // and Maximum are in raw units. Values above Maximum are clamped; a value
                    // below Minimum makes the Value setter throw ArgumentOutOfRangeException,
                    // which the catch turns into Minimum.
                    if(ucValue > pb.Maximum)
                        pb.Value = pb.Maximum;
                    else
                        pb.Value = (int)ucValue;
                }
                catch
                {
                    pb.Value = pb.Minimum;
                }
            }
            else
            {
                // For an invalid reading the label shows a fixed zero with a literal comma
                // separator instead of culture-formatted output, and the bar is reset to its
                // Minimum.
                if(ui32DataParamTemperatureMode == 1) // celsius
                {
                    label.Text = String.Format("0,0 {0}", UNIT_TEMPERATURE_CELSIUS);
                }
                else if(ui32DataParamTemperatureMode == 2) // fahrenheit
                {
                    label.Text = String.Format("0,0 {0}", UNIT_TEMPERATURE_FAHRENHEIT);
                }

                pb.Value = pb.Minimum;
            }
        }

        // ##############################################################################################
        // ##############################################################################################
        private void Core_ui_measurement_torronix_temperature_16bit_update(UInt16 ui16Value, Label label, ProgressBar pb)
        {
            // Rejects the 16-bit void (65535) and error (65278) codes before any conversion.
            if((ui16Value != 65535) && (ui16Value != 65278))
            {
                // The scale is 0.1 degrees per bit with an offset of -100, so raw 1253 gives 125.3
                // - 100 = 25.3 degrees Celsius, and raw 0 gives -100.0.
                double dResult = ((double)ui16Value / 10.0) - 100.0;

                if(ui32DataParamTemperatureMode == 1) // celsius
                {
                    label.Text = String.Format("{0:0.0} {1}", dResult, UNIT_TEMPERATURE_CELSIUS);
                }
                else if(ui32DataParamTemperatureMode == 2) // fahrenheit
                {
                    double dResultFahrenheit = Core_ui_convert_celsius_to_fahrenheit(dResult);
                    label.Text = String.Format("{0:0.0} {1}", dResultFahrenheit, UNIT_TEMPERATURE_FAHRENHEIT);
                }

                try
                {
                    // As in the 8-bit version, the bar is driven by the raw count, so a bar meant
                    // for this signal needs a Maximum in raw tenths, not degrees.
                    if(ui16Value > pb.Maximum)
                        pb.Value = pb.Maximum;
                    else
                        pb.Value = (int)ui16Value;
                }
                catch
                {
                    pb.Value = pb.Minimum;
                }
            }
            else
            {
                if(ui32DataParamTemperatureMode == 1) // celsius
                {
                    label.Text = String.Format("0,0 {0}", UNIT_TEMPERATURE_CELSIUS);
                }
                else if(ui32DataParamTemperatureMode == 2) // fahrenheit
                {
                    label.Text = String.Format("0,0 {0}", UNIT_TEMPERATURE_FAHRENHEIT);
                }

                pb.Value = pb.Minimum;
            }
        }

        // ##############################################################################################
        // ##############################################################################################
        private void Core_ui_measurement_torronix_compressor_speed_update(byte ucValue, Label label, ProgressBar pb)
        {
            if((ucValue != 0xFF) && (ucValue != 0xFE))
            {
                // Each bit counts 20 speed units, so raw 150 is shown as 3000 and the largest
                // valid raw value, 253, as 5060.
                double dResult = (double)ucValue * 20.0;

                label.Text = String.Format("{0} {1}", dResult, UNIT_SPEED);

                try
                {
                    // Unlike the temperature bars, this bar uses the scaled speed and is clamped
                    // at both ends before the cast to int.
                    if(dResult < pb.Minimum)
                        pb.Value = pb.Minimum;
                    else if(dResult > pb.Maximum)
                        pb.Value = pb.Maximum;
                    else
                        pb.Value = (int)dResult;
                }
                catch
                {
                    pb.Value = pb.Minimum;
                }
            }
            else
            {
                label.Text = String.Format("0 {0}", UNIT_SPEED);
                pb.Value = pb.Minimum;
            }
        }
        
        // ##############################################################################################
        // ##############################################################################################
        private void Core_ui_measurement_torronix_flaps_update(byte ucValue, Label label, ProgressBar pb)
        {
            // Raw 0 means recirculation and fills the bar; raw 1 means fresh air and empties it.
            // Every other value, including error and void codes, shows the unknown text with an
            // empty bar.
            switch(ucValue)
            {
                // Recirculation
                case 0:
                    {
                        label.Text = LocRM.GetString("TEXT_RECIRCULATION");
                        pb.Value = pb.Maximum;
                        break;
                    }
                // Fresh air
                case 1:
                    {
                        label.Text = LocRM.GetString("TEXT_FRESH_AIR");
                        pb.Value = pb.Minimum;
                        break;
                    }
                // Unknown, maybe error or void
                default:
                    {
                        label.Text = LocRM.GetString("TEXT_UNKNOWN");
                        pb.Value = pb.Minimum;
                        break;
                    }
            }
        }

        // ##############################################################################################
        // ##############################################################################################
        private void Core_ui_measurement_torronix_pwm_fans_update(byte ucValue, Label label, ProgressBar pb)
        {
            // Determine values and limitations
            byte ucValueF = 0;

            // Values above 100 (e.g. error = 254 and void = 255) are shown as 0
            if(ucValue <= 100) 
                ucValueF = ucValue; 
            else
                ucValueF = 0;

            // Update label
            label.Text = String.Format("{0:0} {1}", ucValueF, "%");

            // Update progress bar
            try
            {
                // After the step above ucValueF lies between 0 and 100, but the bar's range can be
                // narrower, so it is still clamped to Minimum and Maximum.
                if(ucValueF < pb.Minimum)
                    pb.Value = pb.Minimum;
                else if(ucValueF > pb.Maximum)
                    pb.Value = pb.Maximum;
                else
                    pb.Value = (int)ucValueF;
            }
            catch
            {
                pb.Value = pb.Minimum;
            }
        }
        
        // ##############################################################################################
        // ##############################################################################################
        private void Core_ui_measurement_torronix_condenser_temperature_update(UInt16 ui16Value, Label label, ProgressBar pb)
        {
            // Validity here depends on the CAN connection flag rather than on error or void codes,
            // so while connected even 65535 is converted, to about 128.0.
            if(bDataPeakCANConnected)
            {
                // The scale is 1/256 degree per bit with an offset of -128, so raw 38400 gives 150
                // - 128 = 22.0 degrees Celsius.
                double dResult = (double)ui16Value / 256.0 - 128.0;

                if(ui32DataParamTemperatureMode == 1) // celsius
                {
                    label.Text = String.Format("{0:0.0} {1}", dResult, UNIT_TEMPERATURE_CELSIUS);
                }
                else if(ui32DataParamTemperatureMode == 2) // fahrenheit
                {
                    double dResultFahrenheit = Core_ui_convert_celsius_to_fahrenheit(dResult);
                    label.Text = String.Format("{0:0.0} {1}", dResultFahrenheit, UNIT_TEMPERATURE_FAHRENHEIT);
                }

                try
                {
                    // The scaled value drives the bar, so readings below the bar's Minimum, such
                    // as negative temperatures on a bar starting at 0, are pinned to Minimum. The
                    // int cast truncates toward zero, so 22.9 becomes 22.
                    if(dResult < pb.Minimum)
                        pb.Value = pb.Minimum;
                    else if(dResult > pb.Maximum)
                        pb.Value = pb.Maximum;
                    else
                        pb.Value = (int)dResult;
                }
                catch
                {
                    pb.Value = pb.Minimum;
                }
            }
            else
            {
                if(ui32DataParamTemperatureMode == 1) // celsius
                {
                    label.Text = String.Format("0,0 {0}", UNIT_TEMPERATURE_CELSIUS);
                }
                else if(ui32DataParamTemperatureMode == 2) // fahrenheit
                {
                    label.Text = String.Format("0,0 {0}", UNIT_TEMPERATURE_FAHRENHEIT);
                }

                pb.Value = pb.Minimum;
            }
        }

        // ##############################################################################################
        // ##############################################################################################
        private void Core_ui_measurement_torronix_reverse_valve_update(byte ucValue, Label label, ProgressBar pb)
        {
            // Raw 0 is cooling with an empty bar and raw 1 is heating with a full bar; any other
            // value shows the not-available text with an empty bar.
            switch(ucValue)
            {
                // Cooling
                case 0:
                    {
                        label.Text = LocRM.GetString("TEXT_COOLING");
                        pb.Value = pb.Minimum;
                        break;
                    }
                // Heating
                case 1:
                    {
                        label.Text = LocRM.GetString("TEXT_HEATING");
                        pb.Value = pb.Maximum;
                        break;
                    }
                // Unknown, maybe error or void
                default:
                    {
                        label.Text = LocRM.GetString("TEXT_NA");
                        pb.Value = pb.Minimum;
                        break;
                    }
            }
        }
        
        // ##############################################################################################
        // ##############################################################################################
        private void Core_ui_measurement_torronix_pressure_update(UInt16 ui16Value, Label label, ProgressBar pb)
        {
            // Uses the same 1/256 scale and -128 offset as the condenser temperature but with no
            // validity check, so raw 33280 gives 130 - 128 = 2.0 and raw 65535 gives about
            // 127.996, displayed as 128.0.
            double dResult = (double)ui16Value / 256.0 - 128.0;

            label.Text = String.Format("{0:0.0} {1}", dResult, UNIT_PRESSURE);

            try
            {
                if(dResult < pb.Minimum)
                    pb.Value = pb.Minimum;
                else if(dResult > pb.Maximum)
                    pb.Value = pb.Maximum;
                else
                    pb.Value = (int)dResult;
            }
            catch
            {
                pb.Value = pb.Minimum;
            }
        }
        
        // ##############################################################################################
        // ##############################################################################################
        private void Core_ui_measurement_torronix_suction_pressure_2g_update(UInt16 ui16Value, Label label, ProgressBar pb)
        {
            // Equals 1/512, so every 512 raw counts add one pressure unit.
            const double RESOLUTION = 0.001953125;

            // There is no offset, so raw 1024 gives 2.0, raw 0 gives 0.0, and the largest raw
            // value, 65535, gives about 127.998.
            double dResult = ((double)ui16Value) * RESOLUTION;

            label.Text = String.Format("{0:0.0} {1}", dResult, UNIT_PRESSURE);

            try
            {
                if(dResult < pb.Minimum)
                    pb.Value = pb.Minimum;
                else if(dResult > pb.Maximum)
                    pb.Value = pb.Maximum;
                else
                    pb.Value = (int)dResult;
            }
            catch
            {
                pb.Value = pb.Minimum;
            }
        }
        
        // ##############################################################################################
        // ##############################################################################################
        private void Core_ui_measurement_simulink_hvil_update(UInt16 ui16Value, Label label, ProgressBar pb)
        {
            // Divides the raw count by 85 to get the displayed mA value, so raw 850 shows 10.00
            // mA. There is no validity check, so 65535 shows about 771.00.
            double dResult = (double)ui16Value / 85.0;

            label.Text = String.Format("{0:0.00} {1}", dResult, "mA");
            
            try
            {
                // The int cast drops the fraction, so a reading of 10.99 mA sets the bar to 10.
                if(dResult < pb.Minimum)
                    pb.Value = pb.Minimum;
                else if(dResult > pb.Maximum)
                    pb.Value = pb.Maximum;
                else
                    pb.Value = (int)dResult;
            }
            catch
            {
                pb.Value = pb.Minimum;
            }
        }

        // ##############################################################################################
        // ##############################################################################################
        private void buttonComponentTestDeIcingValve_Click(object sender, EventArgs e)
        {
            // Stores the main form's position before the dialog opens.
            Core_ui_main_form_get_position();
            FormDeIcingValve FormDeIcingValve = new FormDeIcingValve();
            // ShowDialog blocks until the de-icing valve dialog closes, so the next lines run only
            // afterwards.
            FormDeIcingValve.ShowDialog();
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here
            // explicitly to release its window resources.
            FormDeIcingValve.Dispose();
            // The stop-all call runs after every close of the dialog, whichever way the user
            // closed it.
            Core_component_test_stop_all();                                               
        }
    }
}

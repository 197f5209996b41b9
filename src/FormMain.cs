/*
 * Holds the class-level constants and shared state for the main window's CAN link to an ECU. It
 * defines 29-bit extended-frame identifiers for two message sets, one named Torronix and one named
 * Simulink, along with display unit strings and settings for language, temperature mode and window
 * position. It also keeps the PEAK PCAN-Basic connection state. Nearly every field is static, so
 * the message objects, flags and settings are shared by every FormMain instance and by any code
 * that reaches them through the class name. Most identifiers have a preallocated message object
 * with the same name suffix.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using System.Threading;
using System.Resources;
using Peak.Can.Basic;
using TPCANHandle = System.Byte;

namespace ZendaRen
{
    public partial class FormMain : Form
    {
        #region CAN Torronix ECU Constants

        /// <summary>
        /// Both frame-type constants are PCAN_MESSAGE_EXTENDED, so every identifier here is a
        /// 29-bit ID; values such as 0x17A00002 lie far above the 11-bit standard limit of 0x7FF
        /// and only fit an extended frame.
        /// </summary>
        private const TPCANMessageType ECU_CAN_TORRONIX_FRAME_TYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;

        /// <summary>
        /// TX and RX in each name mark the direction of the ID; in this group the three D_ELAC
        /// identifiers are the only ones named as received.
        /// </summary>
        private const UInt32 ECU_CAN_TORRONIX_D_CECMB_100_TX_ID = 0x17A00002;
        private const UInt32 ECU_CAN_TORRONIX_D_CECMB_212_TX_ID = 0x0F800004;
        private const UInt32 ECU_CAN_TORRONIX_D_CECU_100_TX_ID = 0x15020004;
        private const UInt32 ECU_CAN_TORRONIX_D_CECU_101_TX_ID = 0x15220004;
        private const UInt32 ECU_CAN_TORRONIX_D_CECU_102_TX_ID = 0x15420004;
        private const UInt32 ECU_CAN_TORRONIX_D_CECU_103_TX_ID = 0x15620004;
        private const UInt32 ECU_CAN_TORRONIX_D_CECU_104_TX_ID = 0x15820E04;
        private const UInt32 ECU_CAN_TORRONIX_D_CECU_200_TX_ID = 0x16000004;
        private const UInt32 ECU_CAN_TORRONIX_D_CECU_202_TX_ID = 0x16400004;
        private const UInt32 ECU_CAN_TORRONIX_D_ELAC_100_RX_ID = 0x19A00002;
        private const UInt32 ECU_CAN_TORRONIX_D_ELAC_101_RX_ID = 0x19C20002;
        private const UInt32 ECU_CAN_TORRONIX_D_ELAC_102_RX_ID = 0x19E20002;

        #endregion

        #region CAN Simulink Constants

        private const TPCANMessageType ECU_CAN_SIMULINK_FRAME_TYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;

        /// <summary>
        /// These identifiers would fit in 11 bits, yet ECU_CAN_SIMULINK_FRAME_TYPE marks them as
        /// extended frames too, so 0x0F02 is the 29-bit value 0x00000F02.
        /// </summary>
        private const UInt32 ECU_CAN_SIMULINK_0F02_TX_ID = 0x00000F02;
        private const UInt32 ECU_CAN_SIMULINK_0F06_TX_ID = 0x00000F06;
        private const UInt32 ECU_CAN_SIMULINK_0F09_TX_ID = 0x00000F09;
        private const UInt32 ECU_CAN_SIMULINK_0F0A_TX_ID = 0x00000F0A;

        private const UInt32 ECU_CAN_SIMULINK_1002_RX_ID = 0x00001002;
        private const UInt32 ECU_CAN_SIMULINK_1003_RX_ID = 0x00001003;
        private const UInt32 ECU_CAN_SIMULINK_1004_RX_ID = 0x00001004;
        private const UInt32 ECU_CAN_SIMULINK_1006_RX_ID = 0x00001006;
        private const UInt32 ECU_CAN_SIMULINK_1009_RX_ID = 0x00001009;
        private const UInt32 ECU_CAN_SIMULINK_100A_RX_ID = 0x0000100A;
        #endregion

        #region Units

        public const String UNIT_PRESSURE = "bar";
        public const String UNIT_TEMPERATURE_CELSIUS = "°C";
        public const String UNIT_TEMPERATURE_FAHRENHEIT = "°F";
        public const String UNIT_PROCENT = "%";
        /// <summary>
        /// UNIT_HVIL and UNIT_CURRENT are separate constants holding the same "mA" text, so
        /// changing one leaves the other as it is.
        /// </summary>
        public const String UNIT_HVIL = "mA";
        public const String UNIT_POWER = "kW";
        public const String UNIT_SPEED = "rpm";
        public const String UNIT_CURRENT = "mA";

        #endregion

        #region DebugReboot
        public const UInt16 SIMULINK_DEBUG_REBOOT_CODE = 4407;//0x1137

        #endregion

        #region GUI Attribute

        /// <summary>
        /// Static, so a single culture and resource manager serve the whole process rather than one
        /// per form.
        /// </summary>
        public static CultureInfo mCI;
        public static ResourceManager LocRM;

        public static String sDataLanguageType;
        public static Int32 iDataFormMainLocationX;
        public static Int32 iDataFormMainLocationY;

        /// <summary>
        /// Starts true, so the close confirmation is on until something clears it; the operation
        /// mode starts at 0x00.
        /// </summary>
        private static Boolean bDataShowCloseDialog = true;
        private static Byte ucDataOperationMode = 0x00;

        private static Boolean bDataUIUpdateInProgress = false;

        #endregion

        #region Control Attribute

        /// <summary>
        /// The private ui32DataParam pair is visible only inside FormMain, while the public
        /// ui32DataOptionsParam pair is reachable from other classes; all four start at 0.
        /// </summary>
        private static UInt32 ui32DataParamTemperatureMode = 0;
        private static UInt32 ui32DataParamLanguage = 0;

        public static UInt32 ui32DataOptionsParamTemperatureMode = 0;
        public static UInt32 ui32DataOptionsParamLanguage = 0;
        
        #endregion

        #region PEAK CAN Attribute

        //Peak CAN Relay
        public static UInt32 ui32DataRelayHandle = 0;
        /// <summary>
        /// Relay state is kept apart from the PCAN interface state, so bDataRelayInitialized and
        /// bDataPeakCANConnected change independently.
        /// </summary>
        public static Boolean bDataRelayInitialized = false;
        public static Byte ucDataRelayCANSwitch = 0;
        
        //Peak CAN Interface
        private static TPCANHandle[] aDataPeakCANPossbileHandles = { PCANBasic.PCAN_USBBUS1, PCANBasic.PCAN_USBBUS2, PCANBasic.PCAN_USBBUS3, PCANBasic.PCAN_USBBUS4, PCANBasic.PCAN_USBBUS5, PCANBasic.PCAN_USBBUS6, PCANBasic.PCAN_USBBUS7, PCANBasic.PCAN_USBBUS8 };
        /// <summary>
        /// The candidate handles above are the eight channels PCAN_USBBUS1 to PCAN_USBBUS8;
        /// TPCANHandle is aliased to Byte, so each handle, including ucDataPeakCANCurrentHandle, is
        /// one byte.
        /// </summary>
        public static ListBox listDataPeakCANAvailableInterfaces;
        public static Int32 iDataPeakCANCurrentInterfaceID;
        public static TPCANHandle ucDataPeakCANCurrentHandle;
        /// <summary>
        /// Connection, delegate and read-loop activity are three separate flags, all starting
        /// false.
        /// </summary>
        private static Boolean bDataPeakCANConnected = false;
        private static Boolean bDataPeakCANDelegateActive = false;
        private static Boolean bDataPeakCANReadActive = false;
        /// <summary>
        /// These three are instance fields, unlike the static state around them, so each FormMain
        /// owns its own read delegate, event and thread.
        /// </summary>
        ReadDelegateHandler aPeakCANDReadDelegateHandler;
        /// <summary>
        /// AutoResetEvent starts unsignaled: a thread waiting on it blocks until Set is called, and
        /// each Set releases one waiter before the event resets itself.
        /// </summary>
        AutoResetEvent eventReceive = new AutoResetEvent(false);
        Thread threadDataPeakCANRead;
        
        //Torronix ECU
        public static byte ucDataCANSC600Timeout = 0x00;
        public static ushort ui16DataSC600OperationModeACTimeout = 0x0000;

        /// <summary>
        /// Static message objects are constructed once, on first use of the class, and then live
        /// for the rest of the process.
        /// </summary>
        public static MSG_D_CECMB_100 aDataMsgDCECMB100 = new MSG_D_CECMB_100();
        public static MSG_D_CECMB_212 aDataMsgDCECMB212 = new MSG_D_CECMB_212();
        public static MSG_D_CECU_100 aDataMsgDCECU100 = new MSG_D_CECU_100();
        public static MSG_D_CECU_101 aDataMsgDCECU101 = new MSG_D_CECU_101();
        public static MSG_D_CECU_102 aDataMsgDCECU102 = new MSG_D_CECU_102();
        public static MSG_D_CECU_103 aDataMsgDCECU103 = new MSG_D_CECU_103();
        public static MSG_D_CECU_104 aDataMsgDCECU104 = new MSG_D_CECU_104();
        public static MSG_D_CECU_200 aDataMsgDCECU200 = new MSG_D_CECU_200();
        public static MSG_D_CECU_202 aDataMsgDCECU202 = new MSG_D_CECU_202();

        public static MSG_D_ELAC_100 aDataMsgDELAC100 = new MSG_D_ELAC_100();
        public static MSG_D_ELAC_101 aDataMsgDELAC101 = new MSG_D_ELAC_101();
        public static MSG_D_ELAC_102 aDataMsgDELAC102 = new MSG_D_ELAC_102();

        public static Byte ucDataTorronixHVILStatus = 0x00;

        //Simulink
        private static UInt16 ucDataCANSimulinkProtocolVersion = 0x0002;

        public static MSG_SIMULINK_0F02 aDataMsgSimulink0F02 = new MSG_SIMULINK_0F02();
        public static MSG_SIMULINK_0F06 aDataMsgSimulink0F06 = new MSG_SIMULINK_0F06();
        public static MSG_SIMULINK_0F0A aDataMsgSimulink0F0A = new MSG_SIMULINK_0F0A();

        public static MSG_SIMULINK_1002 aDataMsgSimulink1002 = new MSG_SIMULINK_1002();
        public static MSG_SIMULINK_1003 aDataMsgSimulink1003 = new MSG_SIMULINK_1003();
        public static MSG_SIMULINK_1004 aDataMsgSimulink1004 = new MSG_SIMULINK_1004();
        public static MSG_SIMULINK_1006 aDataMsgSimulink1006 = new MSG_SIMULINK_1006();
        public static MSG_SIMULINK_1009 aDataMsgSimulink1009 = new MSG_SIMULINK_1009();
        public static MSG_SIMULINK_100A aDataMsgSimulink100A = new MSG_SIMULINK_100A();

        #endregion

        #region ECU Ident Attribute

        /// <summary>
        /// Identification starts as not received with type and version 0x00, so a version of zero
        /// cannot be told apart from no data without checking bDataECUIdentReceived.
        /// </summary>
        public static Boolean bDataECUIdentReceived = false;
        public static Byte ucDataECUIdentHardwareType = 0x00;
        public static Byte ucDataECUIdentSoftwareVersion = 0x00;

        #endregion
    }
}

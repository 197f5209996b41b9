/*
 * Declares the raw values for actuator and vehicle signals as enums nested in FormMain. The D_
 * signals use small codes, where 3 (or 7 for HVIL) marks VOID, while the SIMULINK commands use
 * 0x55, 0xAA and 0xFF. The flaps and magnet valve dialogs write 85 and 170, the same values as
 * CLOSE and OPEN here.
 */
using System.IO.Ports;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Resources;

namespace ZendaRen
{
	public partial class FormMain : Form
	{
		#region Actuator Signals

		/// <summary>
		/// Backed by ulong, unlike the byte and ushort types of the other enums.
		/// </summary>
		public enum TEMPERATURE_MODE : ulong
		{
			Celsius = 1,
			Fahrenheit = 2,
		}
		public enum TOOL_OPERATION_MODE : byte
		{
			PASSIVE = 1,
			HV = 2,
			AC = 3,
			HEAT_PUMP = 4,
			TEST = 5,
		}
		/// <summary>
		/// Members without a value count on from the previous one, so REQUESTED is 1 and ERROR is
		/// 2.
		/// </summary>
		public enum SIGNAL_D_CAB_AC_REHEAT_REQ : byte
		{
			NOT_REQUESTED = 0,
			REQUESTED,
			ERROR,
			VOID = 3,
		}
		public enum SIGNAL_D_CAB_AC_WASTE_ENERGY_REQ : byte
		{
			NOT_REQUESTED = 0,
			REQUESTED,
			ERROR,
			VOID = 3,
		}
		public enum SIGNAL_D_CAB_COMP_SRV_REQ : byte
		{
			NOT_REQUESTED = 0,
			REQUESTED,
			ERROR,
			VOID = 3,
		}
		public enum SIGNAL_D_CAB_FLAPS : byte
		{
			CLOSED = 0,
			OPEN,
			ERROR,
			VOID = 3,
		}
		public enum SIGNAL_D_CAB_HEAT_PUMP_AVA : byte
		{
			NONE = 0,
			PRESENT,
			ERROR,
			VOID = 3,
		}
		/// <summary>
		/// The three members fit raw = 120 + 2 × the degrees in the name; for example, 30 gives 120
		/// + 60 = 180.
		/// </summary>
		public enum SIGNAL_D_CHASSI_OUT_TEMP : byte
		{
			TEMP_0 = 120,
			TEMP_30 = 180,
			TEMP_40 = 200,
		}
		public enum SIGNAL_D_EI_AC_HVIL_STATUS : byte
		{
			EQUAL_OVER_5V = 0,
			LESS_5V,
			DIFF,
			VOID = 7,
		}
		public enum SIGNAL_D_EI_AC_WASTE_ENERGY_REQ : byte
		{
			NOT_REQUESTED = 0,
			REQUESTED,
			ERROR,
			VOID = 3,
		}
		public enum SIGNAL_D_FAILURE : byte
		{
			NONE = 0,
			PRESENT,
			ERROR,
			VOID = 3,
		}
		public enum SIGNAL_D_PARK_BR : byte
		{
			RELEASED = 0,
			ACTIVE,
			ERROR,
			VOID = 3,
		}
		public enum SIGNAL_D_PRE_CLIMATISATION : byte
		{
			NONE = 0,
			PRESENT,
			ERROR,
			VOID = 3,
		}
		public enum SIGNAL_D_REQ_HVIL_MONITORING : byte
		{
			NONE = 0,
			PRESENT,
			ERROR,
			VOID = 3,
		}
		public enum SIGNAL_SIMULINK_COMPRESSOR_ENABLE : byte
		{
			OFF = 0x55,
			ON = 0xaa,
			AUTO = 0xff,
		}
		public enum SIGNAL_SIMULINK_ECU_HW_TYPE : byte
		{
			OLD_GH = 0x51,
			OLD_EU6 = 0x52,
			GEN1_GH = 0x53,
			GEN1_EU6 = 0x54,
			GEN2_EU6 = 0x55,
			VOID = 0xff,
		}
		public enum SIGNAL_SIMULINK_FRESH_AIR_FLAPS : byte
		{
			CLOSE = 0x55,
			OPEN = 0xaa,
			AUTO = 0xff,
		}
		public enum SIGNAL_SIMULINK_MAGNET_VALVE : byte
		{
			CLOSE = 0x55,
			OPEN = 0xaa,
			AUTO = 0xff,
		}
		public enum SIGNAL_SIMULINK_MANUAL_CONTROL : byte
		{
			DISABLED = 0x55,
			ENABLED = 0xaa,
		}
		public enum SIGNAL_SIMULINK_REVERSE_VALVE : byte
		{
			COOLING = 0x55,
			HEATING = 0xaa,
			AUTO = 0xff,
		}
		/// <summary>
		/// Raw values fall as the named temperature rises: 10 is 2600 and 40 is 1300, while 0xFFFF
		/// marks VOID.
		/// </summary>
		public enum SIGNAL_SIMULINK_SERVICE_BYPASS_NTC1 : ushort
		{
			TEMP_10 = 2600,
			TEMP_40 = 1300,
			VOID = 0xffff,
		}
		public enum SIGNAL_SIMULINK_SERVICE_BYPASS_NTC2 : ushort
		{
			TEMP_10 = 2600,
			VOID = 0xffff,
		}
		public enum SIGNAL_SIMULINK_SERVICE_BYPASS_SWITCH : ushort
		{
			DISABLED = 0,
			ENABLED = 1,
		}
		/// <summary>
		/// Reports the state as 0 or 1, unlike the 0x55/0xAA command in
		/// SIGNAL_SIMULINK_REVERSE_VALVE.
		/// </summary>
		public enum SIGNAL_SIMULINK_SERVICE_REVERSE_VALVE_STATE : byte
		{
			COOLING = 0,
			HEATING = 1,
			VOID = 0xff,
		}
		#endregion
	}
}

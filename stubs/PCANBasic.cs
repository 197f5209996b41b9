// Stand-in for the PEAK PCAN-Basic driver and the CAN bus behind the adapter. It is not the
// driver: it offers only the members that the program calls. One channel, PCAN_USBBUS1, is
// available. The bus is the text file that the environment variable PCAN_BUS_FILE names, one
// received frame a line ("00001009 55 0A 52 03": the ID, then the data bytes, in hex; a line that
// starts with # is a comment). Initialize reads the file from its start and then follows it as
// lines are appended; without PCAN_BUS_FILE the bus is silent. Each frame written is printed to
// standard output as "TX <ID> <bytes>".
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using Microsoft.Win32.SafeHandles;

namespace Peak.Can.Basic
{
    using TPCANHandle = System.Byte;

    [Flags]
    public enum TPCANStatus : uint
    {
        PCAN_ERROR_OK = 0x00000,
        PCAN_ERROR_QRCVEMPTY = 0x00020,
    }

    public enum TPCANMessageType : byte
    {
        PCAN_MESSAGE_EXTENDED = 0x02,
    }

    public enum TPCANBaudrate : ushort
    {
        PCAN_BAUD_250K = 0x011C,
    }

    public enum TPCANParameter : byte
    {
        PCAN_RECEIVE_EVENT = 0x03,
        PCAN_CHANNEL_CONDITION = 0x0D,
    }

    public struct TPCANMsg
    {
        public uint ID;
        public TPCANMessageType MSGTYPE;
        public byte LEN;
        public byte[] DATA;
    }

    public static class PCANBasic
    {
        public const TPCANHandle PCAN_USBBUS1 = 0x51;
        public const TPCANHandle PCAN_USBBUS2 = 0x52;
        public const TPCANHandle PCAN_USBBUS3 = 0x53;
        public const TPCANHandle PCAN_USBBUS4 = 0x54;
        public const TPCANHandle PCAN_USBBUS5 = 0x55;
        public const TPCANHandle PCAN_USBBUS6 = 0x56;
        public const TPCANHandle PCAN_USBBUS7 = 0x57;
        public const TPCANHandle PCAN_USBBUS8 = 0x58;

        private static readonly object oLock = new object();
        private static readonly Queue<TPCANMsg> aReceived = new Queue<TPCANMsg>();
        private static readonly AutoResetEvent eventOwn = new AutoResetEvent(false);
        private static AutoResetEvent eventReceive;
        private static Thread threadBus;
        private static volatile bool bBusActive;

        public static TPCANStatus Initialize(TPCANHandle Channel, TPCANBaudrate Btr0Btr1, uint HwType, uint IOPort, ushort Interrupt)
        {
            Uninitialize(Channel);
            string sBusFile = Environment.GetEnvironmentVariable("PCAN_BUS_FILE");
            if (!String.IsNullOrEmpty(sBusFile))
            {
                bBusActive = true;
                threadBus = new Thread(() => Bus_follow(sBusFile));
                threadBus.IsBackground = true;
                threadBus.Start();
            }
            return TPCANStatus.PCAN_ERROR_OK;
        }

        public static TPCANStatus Uninitialize(TPCANHandle Channel)
        {
            bBusActive = false;
            if (threadBus != null)
            {
                threadBus.Join();
                threadBus = null;
            }
            lock (oLock)
            {
                aReceived.Clear();
                eventReceive = null;
            }
            return TPCANStatus.PCAN_ERROR_OK;
        }

        public static TPCANStatus Read(TPCANHandle Channel, out TPCANMsg MessageBuffer)
        {
            lock (oLock)
            {
                if (aReceived.Count == 0)
                {
                    MessageBuffer = new TPCANMsg();
                    return TPCANStatus.PCAN_ERROR_QRCVEMPTY;
                }
                MessageBuffer = aReceived.Dequeue();
                return TPCANStatus.PCAN_ERROR_OK;
            }
        }

        public static TPCANStatus Write(TPCANHandle Channel, ref TPCANMsg MessageBuffer)
        {
            StringBuilder sLine = new StringBuilder();
            sLine.AppendFormat("TX {0:X8}", MessageBuffer.ID);
            for (int i = 0; i < MessageBuffer.LEN; i++)
            {
                sLine.AppendFormat(" {0:X2}", MessageBuffer.DATA[i]);
            }
            Console.WriteLine(sLine.ToString());
            Console.Out.Flush();
            return TPCANStatus.PCAN_ERROR_OK;
        }

        public static TPCANStatus GetValue(TPCANHandle Channel, TPCANParameter Parameter, out uint NumericBuffer, uint BufferLength)
        {
            // Only the condition of a channel is asked for: 1 (available) for the one adapter.
            NumericBuffer = (uint)((Channel == PCAN_USBBUS1) ? 1 : 0);
            return TPCANStatus.PCAN_ERROR_OK;
        }

        public static TPCANStatus SetValue(TPCANHandle Channel, TPCANParameter Parameter, ref uint NumericBuffer, uint BufferLength)
        {
            // The program hands over the low 32 bits of its event handle. Mono allocates wait
            // handles from one block, so the high 32 bits are those of an event made here.
            long lHandle = (eventOwn.SafeWaitHandle.DangerousGetHandle().ToInt64() & unchecked((long)0xFFFFFFFF00000000)) | NumericBuffer;
            AutoResetEvent aEvent = new AutoResetEvent(false);
            aEvent.SafeWaitHandle = new SafeWaitHandle(new IntPtr(lHandle), false);
            lock (oLock)
            {
                eventReceive = aEvent;
                if (aReceived.Count > 0) eventReceive.Set();
            }
            return TPCANStatus.PCAN_ERROR_OK;
        }

        private static void Bus_follow(string sBusFile)
        {
            using (FileStream aStream = new FileStream(sBusFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
            {
                StringBuilder sLine = new StringBuilder();
                while (bBusActive)
                {
                    int iChar = aStream.ReadByte();
                    if (iChar < 0)
                    {
                        Thread.Sleep(10);
                    }
                    else if (iChar != '\n')
                    {
                        sLine.Append((char)iChar);
                    }
                    else
                    {
                        Bus_receive(sLine.ToString().Trim());
                        sLine.Clear();
                    }
                }
            }
        }

        private static void Bus_receive(string sLine)
        {
            if (sLine.Length == 0 || sLine.StartsWith("#")) return;
            string[] aField = sLine.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            TPCANMsg aMsg = new TPCANMsg();
            aMsg.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;
            aMsg.DATA = new byte[8];
            aMsg.LEN = (byte)Math.Min(aField.Length - 1, 8);
            if (!uint.TryParse(aField[0], NumberStyles.HexNumber, CultureInfo.InvariantCulture, out aMsg.ID)) return;
            for (int i = 0; i < aMsg.LEN; i++)
            {
                if (!byte.TryParse(aField[i + 1], NumberStyles.HexNumber, CultureInfo.InvariantCulture, out aMsg.DATA[i])) return;
            }
            lock (oLock)
            {
                aReceived.Enqueue(aMsg);
                if (eventReceive != null) eventReceive.Set();
            }
        }
    }
}

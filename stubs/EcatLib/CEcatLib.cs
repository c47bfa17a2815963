// Stand-in for the EtherCAT master card's library, which cannot be had here: it simulates one card
// (number 0) with a bench of four modules, written from the calls that Form1 makes. The bench is
// wired in loopback: the ECAT-2028 output drives ECAT-2011H input channel 0, and the ECAT-2045-32
// outputs drive the ECAT-2051-32 inputs. ECAT_SLAVES (0 to 4, read when the card is opened) sets
// how many of the modules, the first N, are on the bus; all four when it is unset.
using System;
using System.Collections.Generic;
using System.Text;

namespace EcatLib
{
    public enum ecat_err_code
    {
        ECAT_ERR_NONE_OPENDED = -1,
    }

    public static class CEcatLib
    {
        private const int ERR_NO_DEVICE = -2;
        private const int ERR_ALREADY_OPENED = -3;
        private const int ERR_NO_SLAVE = -4;
        private const int ERR_NOT_OP = -5;
        private const uint SDO_ABORT_TIMEOUT = 0x05040000;
        private const uint STATE_PREOP = 2;
        private const uint STATE_OP = 8;
        private const uint VENDOR_ID = 0x0000ECA7;

        private static readonly string[] Names = { "ECAT-2011H", "ECAT-2028", "ECAT-2051-32", "ECAT-2045-32" };
        private static readonly uint[] ProductCodes = { 0x2011, 0x2028, 0x2051, 0x2045 };

        private static bool opened;
        private static uint state;
        private static int slaveCnt;
        private static byte[][] rxPdo;
        private static byte[][] txPdo;
        private static Dictionary<(ushort, ushort, byte), uint> sdo;

        public static int ECAT_GetDeviceCnt(ref ushort DevCnt, byte[] DevList)
        {
            DevCnt = 1;
            DevList[0] = 0;
            return 0;
        }

        public static int ECAT_OpenDevice(ushort DeviceNo)
        {
            if (DeviceNo != 0) return ERR_NO_DEVICE;
            if (opened) return ERR_ALREADY_OPENED;
            string wired = Environment.GetEnvironmentVariable("ECAT_SLAVES");
            slaveCnt = wired == null ? Names.Length : int.Parse(wired);
            rxPdo = new byte[slaveCnt][];
            txPdo = new byte[slaveCnt][];
            for (int i = 0; i < slaveCnt; i++)
            {
                rxPdo[i] = new byte[4];
                txPdo[i] = new byte[4];
            }
            sdo = new Dictionary<(ushort, ushort, byte), uint>();
            state = STATE_PREOP;
            opened = true;
            return 0;
        }

        public static int ECAT_CloseDevice(ushort DeviceNo)
        {
            if (!IsOpen(DeviceNo)) return (int)ecat_err_code.ECAT_ERR_NONE_OPENDED;
            opened = false;
            return 0;
        }

        public static int ECAT_GetDeviceState(ushort DeviceNo, ref uint ErrCode, ref uint SlaveCnt, ref uint States, ref uint ProductCode)
        {
            if (!IsOpen(DeviceNo)) return (int)ecat_err_code.ECAT_ERR_NONE_OPENDED;
            ErrCode = slaveCnt > 0 ? 1u : 0u;
            SlaveCnt = (uint)slaveCnt;
            States = state;
            // The working counter of the cycle: every module on the bus exchanges process data in OP.
            ProductCode = state == STATE_OP ? (uint)slaveCnt : 0;
            return 0;
        }

        public static int ECAT_GetSlaveInfo(ushort DeviceNo, ushort Index, ref ushort SlaveNo, ref uint VendorID, ref uint ProductCode, ref uint RevNo, ref uint SerialNumber, ref byte Port, ref uint CoeDetail, StringBuilder Name)
        {
            if (!IsOpen(DeviceNo)) return (int)ecat_err_code.ECAT_ERR_NONE_OPENDED;
            if (Index >= slaveCnt) return ERR_NO_SLAVE;
            SlaveNo = Index;
            VendorID = VENDOR_ID;
            ProductCode = ProductCodes[Index];
            RevNo = 1;
            SerialNumber = 1000u + Index;
            Port = 1;
            CoeDetail = 1;
            Name.Clear().Append(Names[Index]);
            return 0;
        }

        public static int ECAT_SetSlaveSdoObject(ushort DeviceNo, ushort SlaveNo, ushort Index, byte SubIndex, ushort Size, uint Value, ref uint AbortCode)
        {
            if (!IsOpen(DeviceNo)) return (int)ecat_err_code.ECAT_ERR_NONE_OPENDED;
            if (SlaveNo >= slaveCnt)
            {
                AbortCode = SDO_ABORT_TIMEOUT;
                return ERR_NO_SLAVE;
            }
            sdo[(SlaveNo, Index, SubIndex)] = Value;
            AbortCode = 0;
            return 0;
        }

        public static int ECAT_StartDeviceOpTask(ushort DeviceNo, ushort Period, byte ErrandWork, uint Relax)
        {
            if (!IsOpen(DeviceNo)) return (int)ecat_err_code.ECAT_ERR_NONE_OPENDED;
            state = STATE_OP;
            return 0;
        }

        public static int ECAT_StopDeviceOpTask(ushort DeviceNo)
        {
            if (!IsOpen(DeviceNo)) return (int)ecat_err_code.ECAT_ERR_NONE_OPENDED;
            state = STATE_PREOP;
            return 0;
        }

        public static int ECAT_GetSlaveTxPdoData(ushort DeviceNo, ushort SlaveNo, ushort Offset, ushort Size, ref byte Data)
        {
            int ret = CheckPdo(DeviceNo, SlaveNo);
            if (ret != 0) return ret;
            // The loopback: output bytes of one module copied onto input bytes of another.
            Wire(1, 0, 0, 2, 2);
            Wire(3, 0, 2, 0, 4);
            Copy(txPdo[SlaveNo], Offset, Size, ref Data, false);
            return 0;
        }

        public static int ECAT_GetSlaveRxPdoData(ushort DeviceNo, ushort SlaveNo, ushort Offset, ushort Size, ref byte Data)
        {
            int ret = CheckPdo(DeviceNo, SlaveNo);
            if (ret != 0) return ret;
            Copy(rxPdo[SlaveNo], Offset, Size, ref Data, false);
            return 0;
        }

        public static int ECAT_SetSlaveRxPdoData(ushort DeviceNo, ushort SlaveNo, ushort Offset, ushort Size, ref byte Data)
        {
            int ret = CheckPdo(DeviceNo, SlaveNo);
            if (ret != 0) return ret;
            Copy(rxPdo[SlaveNo], Offset, Size, ref Data, true);
            return 0;
        }

        private static bool IsOpen(ushort DeviceNo)
        {
            return opened && DeviceNo == 0;
        }

        private static int CheckPdo(ushort DeviceNo, ushort SlaveNo)
        {
            if (!IsOpen(DeviceNo)) return (int)ecat_err_code.ECAT_ERR_NONE_OPENDED;
            if (SlaveNo >= slaveCnt) return ERR_NO_SLAVE;
            if (state != STATE_OP) return ERR_NOT_OP;
            return 0;
        }

        // A module that is not on the bus drives nothing.
        private static void Wire(int from, int fromOffset, int to, int toOffset, int size)
        {
            if (from < slaveCnt && to < slaveCnt)
                Array.Copy(rxPdo[from], fromOffset, txPdo[to], toOffset, size);
        }

        // Data is the first of Size bytes in the caller's buffer.
        private static unsafe void Copy(byte[] image, ushort Offset, ushort Size, ref byte Data, bool toImage)
        {
            fixed (byte* data = &Data)
            {
                for (int i = 0; i < Size; i++)
                {
                    if (toImage) image[Offset + i] = data[i];
                    else data[i] = image[Offset + i];
                }
            }
        }
    }
}

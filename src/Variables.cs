/*
 * Static fields shared by the form's methods: the device number passed to every library call, the
 * flag that gates process-data reads, the start time for the retry loops, the last decoded slave
 * values and the volts-per-count scale factors.
 */
using System;

namespace ECAT_M801_DEMO_IO
{
    public class Variables
    {
        /// <summary>
        /// Set by InitDevice from the first entry of the device list; it stays 0 until then.
        /// </summary>
        public static UInt16 DeviceNo;
        public static bool isOP;

        public static bool bDevOpen;
        public static bool bStateOP;

        public static ushort ecat_2011h_Value = 0;
        public static ushort ecat_2028_Output = 0;
        public static UInt32 ecat_2051_32_DI = 0;
        public static UInt32 ecat_2045_32_DO = 0;

        public static bool bInitMotion;
        public static bool bInitLoop;
        public static bool bLoopRun;
        public static UInt16 ReqLoopCase;
        public static UInt16 CurLoopCase;
        public static UInt16 LoopWaitCnt;

        public static UInt16 SlaveCnt;
        public static UInt16 AxisCnt;
        public static UInt16 nLastCheckAxis;
        public static bool bLastCheckStatus;
        public static UInt16 nCheckedAxisCnt;

        /// <summary>
        /// Reset just before each retry loop, since both loops share this field.
        /// </summary>
        public static DateTime startTime;

        public static bool bRecordStart;

        public static uint nRcdCnt;


        public static byte[] DoData;
        public static byte[] DiData;
        public static UInt16 DoBitSize;
        public static UInt16 DoByteSize;
        public static UInt16 DiBitSize;
        public static UInt16 DiByteSize;

        public static Boolean[] rxbitstate;
        public static Boolean[] enablerx;


        public static Boolean[] txbitstate;
        public static Boolean[] enabletx;

        // 增加运行模式 cyclic/dc
        public static int DevRunMode;
        /// <summary>
        /// Set only by InitModules; each stays 0.0 until its SDO writes succeed.
        /// </summary>
        public static Double ecat_2011h_Scale;
        public static Double ecat_2028_Scale;
    }
}

/*
 * Brings up one EtherCAT master device through EcatLib and shows the live process data of four
 * slaves. The constructor runs InitDevice, Opendevice, InitModules and Startoptask in that order,
 * and stops at the first one that returns a negative value; Opendevice also starts timer1. Each
 * tick polls the device state, and ModuleProcess reads the slaves' PDO data into the text boxes
 * only while that state is 8. The two Set buttons write output data to slaves 1 and 3, and closing
 * the form stops the op task and closes the device. The device number, the OP flag and the scale
 * factors live in the static Variables class.
 */
using System;
using System.Linq;
using System.Text;
using System.Threading;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;
using EcatLib;


namespace ECAT_M801_DEMO_IO
{
    public partial class Form1 : System.Windows.Forms.Form
    {

        // Win32 API声明
        private const int STD_OUTPUT_HANDLE = -11;
        private const int MY_CODE_PAGE = 437;

        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern IntPtr GetStdHandle(int nStdHandle);

        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern int AllocConsole();  // 显式声明为 int (对应 BOOL)
        /// <summary>
        /// Opens a console window and points Console.Out at it, so the Console.WriteLine messages
        /// from InitModules and the Set buttons have somewhere to appear. The standard output
        /// handle is wrapped as a writable FileStream, and AutoFlush makes each line appear at once
        /// instead of waiting for a buffer to fill.
        /// </summary>
        private void InitConsole()
        {
            // 创建控制台窗口
            AllocConsole();

            // 重定向标准输出到控制台
            IntPtr stdHandle = GetStdHandle(STD_OUTPUT_HANDLE);
            // The true argument makes the SafeFileHandle own the console handle, so disposing it
            // releases that handle.
            Microsoft.Win32.SafeHandles.SafeFileHandle safeFileHandle = new Microsoft.Win32.SafeHandles.SafeFileHandle(stdHandle, true);
            FileStream fileStream = new FileStream(safeFileHandle, FileAccess.Write);
            Encoding encoding = System.Text.Encoding.GetEncoding(MY_CODE_PAGE);
            StreamWriter standardOutput = new StreamWriter(fileStream, encoding);
            standardOutput.AutoFlush = true;
            Console.SetOut(standardOutput);

            // 输出到控制台
            Console.WriteLine("This text you can see in console window.");
        }
        /// <summary>
        /// Controls built by InitializeComponent. ModuleProcess fills the _IN and _OUT boxes, the
        /// Set buttons read the _SET boxes, timer1_Tick writes four of the bottom boxes, and the
        /// start-up steps write text_state.
        /// </summary>
        private ListView lstV_SlaveList;
        private TextBox text_SlavesResp;
        private TextBox text_AlStates;
        private TextBox text_Wc;
        private TextBox text_LinkUp;
        private TextBox text_state;
        private GroupBox groupBox1;
        private TextBox text_E2011H_IN;
        private Label label1;
        private GroupBox groupBox2;
        private Button btn_E2028_SET;
        private TextBox text_E2028_SET;
        private Label label4;
        private TextBox text_E2028_OUT;
        private Label label3;
        private GroupBox groupBox3;
        private Button btn_E2045_SET;
        private TextBox text_E2045_SET;
        private Label label5;
        private Label label6;
        private TextBox text_E2045_OUT;
        private GroupBox groupBox4;
        private TextBox text_E2051_IN;
        private Label label2;
        private System.Windows.Forms.Timer timer1;

        /// <summary>
        /// Columns are sized to 20% and 80% of the list width; with the designer width of 204 that
        /// gives 40 and 163 pixels after truncation.
        /// </summary>
        public Form1()
        {
            InitializeComponent();
            
            InitConsole();  // 初始化控制台

            lstV_SlaveList.View = View.Details;

            lstV_SlaveList.Columns.Add("NO.");
            lstV_SlaveList.Columns.Add("Slave Name.");
            // 设置列的宽度
            lstV_SlaveList.Columns[0].Width = (int)(lstV_SlaveList.Width * 0.20); // 第一列占20%
            lstV_SlaveList.Columns[1].Width = (int)(lstV_SlaveList.Width * 0.80); // 第二列占80%

            // BeginUpdate stops repainting while Opendevice fills the list; EndUpdate after the
            // loop turns it back on whichever step failed.
            lstV_SlaveList.BeginUpdate();

            // Cleared so that ModuleProcess stays off until a timer tick actually reports state 8.
            Variables.isOP = false;
            // The loop body runs once. Each break after a negative result skips the remaining
            // steps, and the last break ends it when all four succeed. The order matters:
            // Opendevice needs the DeviceNo chosen by InitDevice, and the later steps need the
            // device open.
            while (true)
            {
                int ret;
                ret = InitDevice();
                if (ret < 0)
                    break;

                // timer1 is enabled inside Opendevice, but a Windows Forms timer only delivers
                // ticks through the message loop, so the first tick comes after this constructor
                // returns.
                ret = Opendevice();
                if (ret < 0)
                    break;

                ret = InitModules();
                if (ret < 0)
                    break;

                ret = Startoptask();
                if (ret < 0)
                    break;
                break;
            }
            lstV_SlaveList.EndUpdate();
        }

        /// <summary>
        /// Returns true once more than 3 ms have passed since startTime. For example, a start 2 ms
        /// ago gives false and one 4 ms ago gives true. The open and start retry loops use it to
        /// stop retrying.
        /// </summary>
        public bool timeoutfunc(DateTime startTime)
        {
            DateTime endTime = DateTime.Now;

            ///得到时间间隔
            TimeSpan ts = new TimeSpan(endTime.Ticks - startTime.Ticks);

            if (ts.TotalMilliseconds > 3)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Asks the library for its device list and takes the first entry of the 16-byte list as
        /// Variables.DeviceNo. Only a negative return counts as failure, shown in text_state and
        /// returned as -1.
        /// </summary>
        public int InitDevice()
        {
            int ret;
            UInt16 DevCnt = 0;
            byte[] DevList = new byte[16];

            for (int i = 0; i < DevList.Count(); i++)
            {
                DevList[i] = 0;
            }

            ret = CEcatLib.ECAT_GetDeviceCnt(ref DevCnt, DevList);

            if (ret < 0)
            {
                text_state.Text = "InitDevice Failed";
                return -1;
            }
            else
            {
                text_state.Text = "InitDevice";
                Variables.DeviceNo = DevList[0];
                return 0;
            }
        }
        /// <summary>
        /// Opens the device, starts the 30 ms status timer, then fills the slave list.
        /// ECAT_OpenDevice is retried while it returns ECAT_ERR_NONE_OPENDED, but timeoutfunc ends
        /// the loop after about 3 ms and leaves the last return value in ret; only a negative value
        /// is treated as failure.
        /// </summary>
        private int Opendevice()
        {
            int ret = 0;
            string retstr;
            ushort SlaveNo = 0;
            UInt32 VendorID = 0;
            UInt32 ProductCode = 0;
            UInt32 RevNo = 0;
            UInt32 SerialNumber = 0;
            UInt32 CoeDetail = 0;
            byte Port = 0;
            StringBuilder Name = new StringBuilder("", 64);

            Variables.startTime = DateTime.Now;
            do
            {
                ret = CEcatLib.ECAT_OpenDevice(Variables.DeviceNo);
                if (timeoutfunc(Variables.startTime)) break;
            } while (ret == (int)ecat_err_code.ECAT_ERR_NONE_OPENDED);

            if (ret < 0)
            {
                retstr = "Open Device failed, DeviceNo:" + Variables.DeviceNo.ToString("") + ", ret:" + ret.ToString("");
                text_state.Text = retstr;
                return -1;
            }
            else
            {
                text_state.Text = "Open Device";
            }

            // Polling starts only after a successful open, because every tick queries
            // Variables.DeviceNo.
            timer1.Interval = 30;
            timer1.Enabled = true;

            UInt32 nErrcode = 0;
            UInt32 nProductCode = 0;
            UInt32 nSlavecnt = 0;
            UInt32 nStates = 0;
            ret = CEcatLib.ECAT_GetDeviceState(Variables.DeviceNo, ref nErrcode, ref nSlavecnt, ref nStates, ref nProductCode);

            // If the state query fails, the list is left as it was and the method still returns 0.
            if (ret == 0)
            {
                lstV_SlaveList.Items.Clear();

                // One row per slave counted in nSlavecnt. Each row's key and text are its index,
                // so slave 2 gets key and text "2".
                for (ushort Index = 0; Index < nSlavecnt; Index++)
                {
                    ret = CEcatLib.ECAT_GetSlaveInfo(Variables.DeviceNo, Index, ref SlaveNo, ref VendorID, ref ProductCode, ref RevNo, ref SerialNumber, ref Port, ref CoeDetail, Name);

                    lstV_SlaveList.Items.Add(Index.ToString("D"), Index.ToString("D"), 0);
                    // The name column is added by looking the row up through that key; if
                    // ECAT_GetSlaveInfo failed, the row keeps only its number.
                    if (ret == 0)
                        lstV_SlaveList.Items[Index.ToString("D")].SubItems.Add(Name.ToString());
                }
            }
            return 0;
        }

        /// <summary>
        /// Writes three SDO objects before the op task starts. On slave 0 it writes 0 to subindex 9
        /// (1 byte) and to subindex 25 (2 bytes) of index 0x8000, and on slave 1 it writes 3 to
        /// subindex 9 (1 byte). A nonzero return stops at that write, prints ret and AbortCode to
        /// the console and returns -1, which skips the later writes and scale settings.
        /// </summary>
        private int InitModules()
        {
            int ret = 0;
            string retstr = "";
            ushort Index;
            byte Subindex;
            ushort Size;
            UInt32 Value;
            UInt32 AbortCode = 0;
            Index = 0x8000;
            Subindex = 9;
            Size = 1;
            Value = 0;
            ret = CEcatLib.ECAT_SetSlaveSdoObject(Variables.DeviceNo, 0, Index, Subindex, Size, Value, ref AbortCode);
            if (ret != 0)
            {
                retstr = "Failed to Set ECAT-2011H, ret:" + ret.ToString("") + ", AbortCode:" + AbortCode.ToString("");
                Console.WriteLine(retstr);
                return -1;
            }

            Index = 0x8000;
            Subindex = 25;
            Size = 2;
            Value = 0;
            ret = CEcatLib.ECAT_SetSlaveSdoObject(Variables.DeviceNo, 0, Index, Subindex, Size, Value, ref AbortCode);
            if (ret != 0)
            {
                retstr = "Failed to Set ECAT-2011H, ret:" + ret.ToString("") + ", AbortCode:" + AbortCode.ToString("");
                Console.WriteLine(retstr);
                return -1;
            }

            // Volts per count for slave 0's input: a signed count of 32767 shows as 10.000, and
            // 16384 as about 5.000.
            Variables.ecat_2011h_Scale = 10.000 / 32767;

            Index = 0x8000;
            Subindex = 9;
            Size = 1;
            Value = 3;
            ret = CEcatLib.ECAT_SetSlaveSdoObject(Variables.DeviceNo, 1, Index, Subindex, Size, Value, ref AbortCode);
            if (ret != 0)
            {
                retstr = "Failed to Set ECAT-2028, ret:" + ret.ToString("") + ", AbortCode:" + AbortCode.ToString("");
                Console.WriteLine(retstr);
                return -1;
            }
            // The same scale for slave 1. It is used both to show that slave's output and, in
            // btn_E2028_SET_Click, to turn volts into counts.
            Variables.ecat_2028_Scale = 10.000 / 32767;
            return 0;
        }
        /// <summary>
        /// Starts the device's op task with Period 0, ErrandWork 0 and Relax 3, retrying for up to
        /// about 3 ms while the library returns ECAT_ERR_NONE_OPENDED, as Opendevice does. Only a
        /// negative result is a failure; timer1_Tick detects OP later, not this method.
        /// </summary>
        private int Startoptask()
        {
            int ret = 0;
            UInt16 Period = 0;
            byte ErrandWork = 0;
            UInt32 Relax = 3;

            Variables.startTime = DateTime.Now;
            do
            {
                ret = CEcatLib.ECAT_StartDeviceOpTask(Variables.DeviceNo, Period, ErrandWork, Relax);
                if (timeoutfunc(Variables.startTime)) break;
            } while (ret == (int)ecat_err_code.ECAT_ERR_NONE_OPENDED);

            if (ret < 0)
            {
                text_state.Text = "Op Failed";
                return -1;
            }
            else
            {
                text_state.Text = "Oping...";
            }
            return 0;
        }
        /// <summary>
        /// Copies each slave's process data into its text box; timer1_Tick calls it only while
        /// Variables.isOP is true. One 4-byte buffer is reused for all four reads, and each value
        /// is decoded only when its own read returned 0, so a failed read leaves the last shown
        /// value in place.
        /// </summary>
        private void ModuleProcess()
        {
            int iret;
            byte[] IOData = new byte[4];


            // 获取各从站数据...
            iret = CEcatLib.ECAT_GetSlaveTxPdoData(Variables.DeviceNo, 0, 0, 4, ref IOData[0]);
            if (iret == 0)
            {
                // Slave 0's input is the 16-bit value in bytes 2 and 3. Casting it to Int16 makes
                // it signed, so raw 0x8000 becomes -32768 times the scale and shows as -10.000.
                Variables.ecat_2011h_Value = BitConverter.ToUInt16(IOData, 2);
                Double temp = ((Int16)Variables.ecat_2011h_Value) * Variables.ecat_2011h_Scale;
                text_E2011H_IN.Text = temp.ToString("#0.000");
            }

            // Slave 1 is read from its RxPdo, the output image, so the box shows the value last
            // written, decoded the same way from bytes 0 and 1.
            iret = CEcatLib.ECAT_GetSlaveRxPdoData(Variables.DeviceNo, 1, 0, 4, ref IOData[0]);
            if (iret == 0)
            {
                Variables.ecat_2028_Output = BitConverter.ToUInt16(IOData, 0);
                Double temp = ((Int16)Variables.ecat_2028_Output) * Variables.ecat_2028_Scale;
                text_E2028_OUT.Text = temp.ToString("#0.000");
            }

            // Slaves 2 and 3 carry 32 bits, shown as unsigned decimals; for example, with only bit
            // 0 set the box shows "1".
            iret = CEcatLib.ECAT_GetSlaveTxPdoData(Variables.DeviceNo, 2, 0, 4, ref IOData[0]);
            if (iret == 0)
            {
                Variables.ecat_2051_32_DI = BitConverter.ToUInt32(IOData, 0);
                text_E2051_IN.Text = Variables.ecat_2051_32_DI.ToString();
            }

            iret = CEcatLib.ECAT_GetSlaveRxPdoData(Variables.DeviceNo, 3, 0, 4, ref IOData[0]);
            if (iret == 0)
            {
                Variables.ecat_2045_32_DO = BitConverter.ToUInt32(IOData, 0);
                text_E2045_OUT.Text = Variables.ecat_2045_32_DO.ToString();
            }
        }


        /// <summary>
        /// Shows the slave count and a state name for States: 0 INIT, 2 PREOP, 4 SAFEOP, 8 OP, and
        /// anything else Unknown. Variables.isOP is set only for 8. The WC box shows the
        /// ProductCode output, and the link box reads Up when ErrCode is nonzero and Down when it
        /// is zero.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            int ret;
            string Msg;
            UInt32 ErrCode = 0;
            UInt32 ProductCode = 0;
            UInt32 SlaveCnt = 0;
            UInt32 States = 0;

            ret = CEcatLib.ECAT_GetDeviceState(Variables.DeviceNo, ref ErrCode, ref SlaveCnt, ref States, ref ProductCode);
            if (ret == 0)
            {
                text_SlavesResp.Text = "Slave(s):" + SlaveCnt.ToString();
                if (States == 0) { Msg = "INIT"; Variables.isOP = false; }
                else if (States == 2) { Msg = "PREOP"; Variables.isOP = false; }
                else if (States == 4) { Msg = "SAFEOP"; Variables.isOP = false; }
                else if (States == 8)
                {
                    if (!Variables.isOP) text_AlStates.Text = "Op";
                    Msg = "OP";
                    Variables.isOP = true;
                }
                else { Msg = "Unknown"; Variables.isOP = false; }

                text_AlStates.Text = Msg;
                text_Wc.Text = "WC:" + ProductCode;
                if (ErrCode != 0)
                {
                    text_LinkUp.Text = "Up";
                }
                else
                {
                    text_LinkUp.Text = "Down";
                }
            }
            // This check sits outside the query's if, so when a query fails, the flag from an
            // earlier tick still decides whether process data is read.
            if (Variables.isOP)
            {
                ModuleProcess();
            }
        }

        private void btn_E2028_SET_Click(object sender, EventArgs e)
        {
            string Msg;
            int Ret = 0;
            byte[] Temp = new byte[4];
            ushort Volts;
            // The text must be a whole number of volts from 0 to 10: above 10 the count would pass
            // 32767 and wrap. Example: "5" / (10/32767) = 16383.5, which truncates to 16383.
            if (!UInt16.TryParse(text_E2028_SET.Text, out Volts) || Volts > 10)
            {
                Console.WriteLine("Failed to set ECAT-2028 ,the value must be 0 to 10");
                return;
            }
            // The count is packed low byte first into bytes 0 and 1, with bytes 2 and 3 left 0,
            // and the 4 bytes go to slave 1's output at offset 0. For 5 volts, 16383 = 0x3FFF
            // gives bytes FF 3F 00 00.
            ushort temp1 = (ushort)(Volts / Variables.ecat_2028_Scale);
            Temp[0] = (byte)((temp1) & 0x00ff);
            Temp[1] = (byte)((temp1 >> 8) & 0x00ff);
            Ret = CEcatLib.ECAT_SetSlaveRxPdoData(Variables.DeviceNo, 1, 0, 4, ref Temp[0]);

            if (Ret != 0)
            {
                Msg = "Failed to set ECAT-2028 ,ret:" + Ret.ToString();
                Console.WriteLine(Msg);
            }
        }

        /// <summary>
        /// Accepts any text that parses as a UInt32, splits it into 4 bytes lowest first and writes
        /// them to slave 3's output; 0x12345678 becomes 78 56 34 12. A nonzero return is only
        /// printed to the console.
        /// </summary>
        private void btn_E2045_SET_Click(object sender, EventArgs e)
        {
            string Msg;
            int Ret = 0;
            byte[] Temp = new byte[4];
            UInt32 temp1;
            if (!UInt32.TryParse(text_E2045_SET.Text, out temp1))
            {
                Console.WriteLine("Failed to set ECAT-2045 ,the value must be 0 to 4294967295");
                return;
            }
            Temp[0] = (byte)((temp1) & 0x00ff);
            Temp[1] = (byte)((temp1 >> 8) & 0x00ff);
            Temp[2] = (byte)((temp1 >> 16) & 0x00ff);
            Temp[3] = (byte)((temp1 >> 24) & 0x00ff);
            Ret = CEcatLib.ECAT_SetSlaveRxPdoData(Variables.DeviceNo, 3, 0, 4, ref Temp[0]);

            if (Ret != 0)
            {
                Msg = "Failed to set ECAT-2045 ,ret:" + Ret.ToString();

                Console.WriteLine(Msg);
            }
        }

        /// <summary>
        /// Stops the op task before closing the device, and the form closes whatever the two calls
        /// return.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            CEcatLib.ECAT_StopDeviceOpTask(Variables.DeviceNo);
            CEcatLib.ECAT_CloseDevice(Variables.DeviceNo);
        }
    }
}

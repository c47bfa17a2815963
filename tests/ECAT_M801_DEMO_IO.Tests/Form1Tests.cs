/*
 * Drives Form1 end to end against the simulated card. Each test opens a form, which opens card 0.
 * It then checks what the form lists, or types values into its boxes and clicks its buttons, and
 * waits for the form's timer to show the looped-back results. Forms are kept per test and closed
 * in Dispose, so the card is free again when the next test opens it. ECAT_SLAVES is changed only
 * inside the theory and restored in its finally block, because the card reads it when it is
 * opened.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using EcatLib;
using Xunit;

namespace ECAT_M801_DEMO_IO.Tests
{
    public class Form1Tests : IDisposable
    {
        // Each Form1 points Console.Out at the shared standard output handle and owns it: the
        // earlier writers stay reachable, or their finalizers close the handle the newer one uses.
        private static readonly List<TextWriter> Writers = new List<TextWriter>();

        // Closed after each test, the newest first, so that a failed test leaves the card closed.
        private readonly List<Form1> forms = new List<Form1>();

        public void Dispose()
        {
            // Enumerable.Reverse is needed here, since forms.Reverse() would call the in-place
            // List method, which returns nothing; forms already closed by a test are disposed and
            // skipped.
            foreach (Form1 form in Enumerable.Reverse(forms))
                if (!form.IsDisposed) form.Close();
        }

        private Form1 Start()
        {
            // Taken before the constructor replaces Console.Out, so this is the writer the
            // previous form installed, or the process's own writer on the first start.
            Writers.Add(Console.Out);
            Form1 form = new Form1();
            forms.Add(form);
            form.Show();
            return form;
        }

        // Lets the 30 ms timer tick until the control shows the expected text, for 5 s at the most.
        private static void Shows(Form form, string name, string expected)
        {
            DateTime end = DateTime.Now.AddSeconds(5);
            // DoEvents pumps this thread's message queue, which is what lets the form's timer
            // ticks run inside a test; Sleep(5) keeps the loop from spinning.
            while (Find(form, name).Text != expected && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
            // Asserting once more after the loop reports the last text shown when the 5 s run out.
            Assert.Equal(expected, Find(form, name).Text);
        }

        private static Control Find(Form form, string name)
        {
            // The search goes through nested containers, and Single throws when the name matches
            // no control or more than one.
            return form.Controls.Find(name, true).Single();
        }

        private static void Set(Form form, string box, string button, string value)
        {
            Find(form, box).Text = value;
            ((Button)Find(form, button)).PerformClick();
        }

        [Fact]
        public void StartUpListsTheBenchAndStartsTheOpTask()
        {
            Form1 form = Start();
            ListView list = (ListView)Find(form, "lstV_SlaveList");
            // Each row becomes its first two columns joined by a space, such as "1 ECAT-2028".
            string[] rows = list.Items.Cast<ListViewItem>().Select(item => item.SubItems[0].Text + " " + item.SubItems[1].Text).ToArray();
            Assert.Equal(new[] { "0 ECAT-2011H", "1 ECAT-2028", "2 ECAT-2051-32", "3 ECAT-2045-32" }, rows);
            Assert.Equal("Oping...", Find(form, "text_state").Text);
        }

        [Fact]
        public void StatusLineShowsTheBusInOp()
        {
            Form1 form = Start();
            Shows(form, "text_SlavesResp", "Slave(s):4");
            Shows(form, "text_AlStates", "OP");
            Shows(form, "text_Wc", "WC:4");
            Shows(form, "text_LinkUp", "Up");
        }

        [Fact]
        public void E2011HShowsItsInputInVolts()
        {
            Form1 form = Start();
            Set(form, "text_E2028_SET", "btn_E2028_SET", "3");
            Shows(form, "text_E2011H_IN", "3.000");
        }

        [Fact]
        public void E2028SetShowsTheOutputInVolts()
        {
            Form1 form = Start();
            Set(form, "text_E2028_SET", "btn_E2028_SET", "5");
            Shows(form, "text_E2028_OUT", "5.000");

            // Above 10 V the count would pass 32767 and wrap to a negative voltage, so the output
            // keeps its 5 V count.
            Set(form, "text_E2028_SET", "btn_E2028_SET", "11");
            byte[] image = new byte[4];
            // The image of slave 1 is read straight from the library; this works only while the
            // card is in OP, which the form has reached.
            CEcatLib.ECAT_GetSlaveRxPdoData(Variables.DeviceNo, 1, 0, 4, ref image[0]);
            // 16383 is about half of 32767, the count that 5 V set earlier.
            Assert.Equal(16383, BitConverter.ToInt16(image, 0));
        }

        [Fact]
        public void E2051ShowsItsInputsAsANumber()
        {
            Form1 form = Start();
            // 4042322160 is above int.MaxValue, so it only comes back unchanged if all 32 bits are
            // carried and shown as unsigned.
            Set(form, "text_E2045_SET", "btn_E2045_SET", "4042322160");
            Shows(form, "text_E2051_IN", "4042322160");
        }

        [Fact]
        public void E2045SetShowsTheOutputs()
        {
            Form1 form = Start();
            // 305419896 is 0x12345678, four different bytes, so a swapped byte order would show as
            // another number.
            Set(form, "text_E2045_SET", "btn_E2045_SET", "305419896");
            Shows(form, "text_E2045_OUT", "305419896");
        }

        [Fact]
        public void ClosingReleasesTheCardForTheNextStart()
        {
            // Unless Close closes the card, the second open returns the already-opened error, and
            // text_state would not read "Oping...".
            Start().Close();
            Form1 form = Start();
            Assert.Equal("Oping...", Find(form, "text_state").Text);
        }

        [Theory]
        [InlineData("1", "Up")]
        [InlineData("0", "Down")]
        public void StartUpOnABenchThatLacksModulesStaysInPreop(string slaves, string link)
        {
            string wired = Environment.GetEnvironmentVariable("ECAT_SLAVES");
            // Set before Start, because the stub reads ECAT_SLAVES only when the card is opened.
            Environment.SetEnvironmentVariable("ECAT_SLAVES", slaves);
            try
            {
                Form1 form = Start();
                Assert.Equal(int.Parse(slaves), ((ListView)Find(form, "lstV_SlaveList")).Items.Count);
                Assert.Equal("Open Device", Find(form, "text_state").Text);
                Shows(form, "text_SlavesResp", "Slave(s):" + slaves);
                Shows(form, "text_AlStates", "PREOP");
                // The link shows Up with one module on the bus and Down with none.
                Shows(form, "text_LinkUp", link);
                // In PREOP the stub refuses PDO reads, and the input box is expected to stay
                // empty.
                Assert.Equal("", Find(form, "text_E2011H_IN").Text);
            }
            finally
            {
                // Restoring a null value removes the variable again when it was unset before the
                // test.
                Environment.SetEnvironmentVariable("ECAT_SLAVES", wired);
            }
        }

        [Fact]
        public void OpeningACardThatIsHeldOpenFails()
        {
            // The first form keeps card 0 open, so the second form's open must fail.
            Start();
            Form1 second = Start();
            string state = Find(second, "text_state").Text;
            Assert.StartsWith("Open Device failed, DeviceNo:0, ret:", state);
            // Only the sign of the code after the last colon is checked; the stub returns -3 for a
            // card that is already open.
            Assert.True(int.Parse(state.Substring(state.LastIndexOf(':') + 1)) < 0);
        }
    }
}

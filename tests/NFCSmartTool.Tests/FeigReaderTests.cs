using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace NFCSmartTool.Tests
{
    /// <summary>
    /// Read, write one driver and write automatically through the FEIG readers' stand-in.
    /// </summary>
    public class FeigReaderTests
    {
        /// <summary>
        /// Panel controls in the order the expected value arrays list them: current, the lower and
        /// upper current limits, then the four colour temperatures from physical cool down to
        /// physical warm.
        /// </summary>
        private static readonly string[] PANEL = { "numCurrent", "numLower", "numUpper", "numPhyCool", "numCool", "numWarm", "numPhyWarm" };

        [Fact]
        public void ReadFillsThePanelFromTheDriver()
        {
            using (App app = new App("ID CPR30.xx", "dt8"))
            {
                app.Call("btnRead_Click");

                Assert.Equal("Success", app.Text("labResult"));
                Assert.Equal("NFC DT8 A+ 60W", app.Text("labName"));
                Assert.Equal(new decimal[] { 700, 150, 1050, 6500, 6000, 3000, 2700 }, PANEL.Select(app.Value));
                Assert.Equal("Output current [150 - 1050mA]", app.Text("labCurrent"));
                Assert.False(app.Get<bool>("bColorLock"));
                Assert.True(app.Get<RadioButton>("radioDpsOn").Checked);
                Assert.True(app.Get<RadioButton>("radioAplusOn").Checked);
                DataGridView grid = app.Get<DataGridView>("dataGridView1");
                Assert.Equal(14, grid.RowCount);
                // The first table row pairs CMD 2700, the physical warm value, with the ACT 2660
                // held on the driver.
                Assert.Equal(new object[] { 2700, 2660 }, new[] { grid[0, 0].Value, grid[1, 0].Value });
            }
        }

        [Fact]
        public void ReadFailsOnTwoTagsOrAnUnknownDriver()
        {
            using (App app = new App("ID CPR30.xx", "dt8", "pwm"))
            {
                app.Call("btnRead_Click");
                Assert.Equal("Fail", app.Text("labResult"));

                File.Delete(app.TagPath("pwm"));
                // With the second tag gone, changing block 60 makes the one driver read as an
                // unsupported model. The read then shows a single message, answered with OK, and
                // leaves labName empty.
                app.SetTag("dt8", "60", "12345678");
                Assert.StartsWith("This model is not supported", Assert.Single(app.Call("btnRead_Click", App.Ok)));
                Assert.Equal("Fail", app.Text("labResult"));
                Assert.Equal("", app.Text("labName"));
            }
        }

        [Fact]
        public void WriteOneDriverWritesThePanelAndReadsBack()
        {
            using (App app = new App("ID CPR30.xx", "dt8"))
            {
                app.Call("btnRead_Click");
                app.Get<NumericUpDown>("numCurrent").Value = 900;
                app.Get<NumericUpDown>("numPhyWarm").Value = 3000;
                app.Get<RadioButton>("radioDpsOff").Checked = true;
                // After this click and the write, the driver reads back with bColorLock set.
                app.Call("picHepxnfc_Click");

                app.Call("btnManual_Click");

                Assert.Equal("Success", app.Text("labResult"));
                // 900 is 0x384, so block 0 holds 00000384.
                Assert.Equal("00000384", app.Block("dt8", 0));
                Assert.Equal("0000014D", app.Block("dt8", 25));
                Assert.Equal("01FFFF01", app.Block("dt8", 26));
                app.Call("btnRead_Click");
                // The read back keeps the changed current 900 and physical warm 3000, and every
                // other value as first read.
                Assert.Equal(new decimal[] { 900, 150, 1050, 6500, 6000, 3000, 3000 }, PANEL.Select(app.Value));
                Assert.True(app.Get<bool>("bColorLock"));
                Assert.True(app.Get<RadioButton>("radioDpsOff").Checked);
            }
        }

        [Fact]
        public void WriteOneDriverWritesThePwmWordsOfAPeriodModel()
        {
            using (App app = new App("ID CPR30.xx", "pwm"))
            {
                app.Call("btnRead_Click");
                app.Call("btnManual_Click");

                Assert.Equal("Success", app.Text("labResult"));
                Assert.Equal("E8037F81", app.Block("pwm", 248));
                Assert.Equal("E8036B81", app.Block("pwm", 249));
                Assert.Equal("FF0001FF", app.Block("pwm", 26));
            }
        }

        [Fact]
        public void WriteOneDriverFailsWhenAnotherDriverIsInTheField()
        {
            using (App app = new App("ID CPR30.xx", "dt8"))
            {
                app.Call("btnRead_Click");
                // The driver that was read is replaced by a different one, so the manual write
                // fails and the dali tag keeps its example value 0x15E in block 0.
                File.Delete(app.TagPath("dt8"));
                app.PutTag("dali");

                app.Call("btnManual_Click");

                Assert.Equal("Fail", app.Text("labResult"));
                Assert.Equal("0000015E", app.Block("dali", 0));
            }
        }

        [Fact]
        public void WriteAutomaticallyCountsEachNewDriverOnce()
        {
            using (App app = new App("ID CPR30.xx", "dali"))
            {
                app.Call("btnRead_Click");
                app.Get<NumericUpDown>("numCurrent").Value = 400;
                app.Call("btnAuto_Click");

                // With the delay box empty, the first tick writes 400 (0x190) and leaves the timer
                // running at 4000 ms.
                app.Get<TextBox>("txtDelay").Text = "";
                app.Call("timer_Tick_1");
                Assert.Equal("00000190", app.Block("dali", 0));
                Assert.True(app.Get<Timer>("timer").Enabled);
                Assert.Equal(4000, app.Get<Timer>("timer").Interval);
                // Clearing block 0 of the same UID shows that the next tick writes it again but
                // does not count it a second time.
                app.SetTag("dali", "0", "00000000");
                app.Call("timer_Tick_1");
                Assert.Equal("00000190", app.Block("dali", 0));
                Assert.Equal("1", app.Text("labPassCnt"));

                // A new UID counts as a new driver.
                app.SetTag("dali", "UID", "E002260000000004");
                app.Call("timer_Tick_1");
                Assert.Equal("2", app.Text("labPassCnt"));

                // Pressing Auto again stops the run and enables the manual button again.
                app.Call("btnAuto_Click");
                Assert.Equal("Stop", app.Text("labResult"));
                Assert.True(app.Get<Button>("btnManual").Enabled);
            }
        }

        [Fact]
        public void ClearingTheCountLetsEveryDriverCountAgain()
        {
            using (App app = new App("ID CPR30.xx", "dali"))
            {
                app.Call("btnRead_Click");
                app.Call("btnAuto_Click");
                app.Call("timer_Tick_1");
                app.Call("btnAuto_Click");

                // Deleting the count resets it to 0, and the same driver then counts again.
                app.Call("btnDelete_Click");
                Assert.Equal("0", app.Text("labPassCnt"));
                app.Call("btnAuto_Click");
                app.Call("timer_Tick_1");
                Assert.Equal("1", app.Text("labPassCnt"));
            }
        }

        [Fact]
        public void BoxProgrammingOnTheLr1002WritesAndCountsTheWholeBox()
        {
            using (App app = new App("ID ISC.LR1002", "dali"))
            {
                Assert.Equal("Reader : ID ISC.LR1002 CONNECTED", app.Text("labUsb"));
                Assert.True(app.Get<CheckBox>("chkBox").Enabled);
                app.Call("btnRead_Click");
                app.Get<NumericUpDown>("numCurrent").Value = 600;
                // A copy of the tag under a second UID puts two drivers in the field for a box of
                // 2. One tick writes 600 (0x258) to both of them and counts both.
                File.Copy(app.TagPath("dali"), app.TagPath("dali2"));
                app.SetTag("dali2", "UID", "E002260000000005");
                app.Get<CheckBox>("chkBox").Checked = true;
                app.Get<TextBox>("txtBox").Text = "2";

                app.Call("btnAuto_Click");
                app.Call("timer_Tick_1");

                Assert.Equal("2", app.Text("labPassCnt"));
                Assert.Equal("00000258", app.Block("dali", 0));
                Assert.Equal("00000258", app.Block("dali2", 0));
            }
        }
    }
}

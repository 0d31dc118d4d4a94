using System.Windows.Forms;
using Xunit;

namespace NFCSmartTool.Tests
{
    /// <summary>
    /// Read, write one driver and write automatically through the CR95HF stand-in (libCR95HF.so).
    /// </summary>
    public class Cr95hfReaderTests
    {
        [Fact]
        public void ReadAndWriteThroughTheCr95hfReadBackThroughTheFeig()
        {
            using (App app = new App("CR95HF", "dt8"))
            {
                Assert.Equal("Reader : SANF CONNECTED", app.Text("labUsb"));
                app.Call("btnRead_Click");
                Assert.Equal("NFC DT8 A+ 60W", app.Text("labName"));
                Assert.Equal(6000, app.Value("numCool"));
                Assert.Equal(14, app.Get<DataGridView>("dataGridView1").RowCount);
                app.Get<NumericUpDown>("numCurrent").Value = 800;
                app.Get<NumericUpDown>("numWarm").Value = 3500;
                app.Get<DataGridView>("dataGridView1")[1, 13].Value = 6480;

                app.Call("btnManual_Click");
                Assert.Equal("Success", app.Text("labResult"));
                // 800 is 0x320, so block 0 holds 00000320 once the manual write succeeds.
                Assert.Equal("00000320", app.Block("dt8", 0));

                using (App feig = new App("ID CPR30.xx"))
                {
                    // The second App pointed NFC_TAG_DIR at its own empty folder. Pointing it back
                    // at the first folder lets the FEIG form read the tag the CR95HF just wrote.
                    System.Environment.SetEnvironmentVariable("NFC_TAG_DIR", app.Field);
                    feig.Call("btnRead_Click");
                    Assert.Equal(800, feig.Value("numCurrent"));
                    Assert.Equal(3500, feig.Value("numWarm"));
                    Assert.Equal(6480, feig.Get<DataGridView>("dataGridView1")[1, 13].Value);
                }
            }
        }

        [Fact]
        public void ReadFailsOnAWrongPassword()
        {
            using (App app = new App("CR95HF", "dali"))
            {
                // Replacing the PASSWORD line gives the tag a password that the one presented does
                // not match, so the read fails and labName stays empty.
                app.SetTag("dali", "PASSWORD", "0000000000000001");

                app.Call("btnRead_Click");

                Assert.Equal("Fail", app.Text("labResult"));
                Assert.Equal("", app.Text("labName"));
            }
        }

        [Fact]
        public void WriteAutomaticallyCountsANewDriverOnceAndWritesItsPwmWords()
        {
            using (App app = new App("CR95HF", "pwm"))
            {
                app.Call("btnRead_Click");
                app.Call("btnAuto_Click");

                app.Call("timer_Tick_1");
                // The second tick finds the same driver again, so the count stays at 1.
                app.Call("timer_Tick_1");

                Assert.Equal("Success", app.Text("labResult"));
                Assert.Equal("1", app.Text("labPassCnt"));
                Assert.Equal("E8037F81", app.Block("pwm", 248));
                Assert.Equal("E8036B81", app.Block("pwm", 249));
            }
        }
    }
}

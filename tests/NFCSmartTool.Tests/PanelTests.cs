/*
 * Drives the main form through App, which sets controls, calls private handlers by name and reads
 * private fields, then checks how the panel's editing rules react. Tests that need tag data read
 * it first with btnRead_Click. Dialogs are answered with values such as App.Ok or App.Input, and
 * Call's result holds the message texts that the asserts compare.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace NFCSmartTool.Tests
{
    /// <summary>
    /// Editing the settings, the A+ DT8 table, the lock and the WORK page fields.
    /// </summary>
    public class PanelTests
    {
        [Fact]
        public void EditingKeepsCurrentsAndColoursInOrder()
        {
            using (App app = new App("ID CPR30.xx", "dt8"))
            {
                app.Call("btnRead_Click");

                // Each assignment runs the form's change handlers. Once the upper limit is 800,
                // the later 900 and 1000 are both pulled down to 800, and the minimum label's
                // range ends at 800.
                app.Get<NumericUpDown>("numUpper").Value = 800;
                app.Get<NumericUpDown>("numCurrent").Value = 900;
                app.Get<NumericUpDown>("numLower").Value = 1000;
                Assert.Equal(new decimal[] { 800, 800, 800 }, new[] { "numCurrent", "numLower", "numUpper" }.Select(app.Value));
                Assert.Equal("Minimum value [150 - 800mA]", app.Text("labMinCurrent"));

                // A physical cool value of 2500 ends at 2700 and takes the cool, warm and physical
                // warm fields with it. Warm then cannot rise to 3000, and the cool label's range
                // narrows to 2700 - 2700K.
                app.Get<NumericUpDown>("numPhyCool").Value = 2500;
                Assert.Equal(new decimal[] { 2700, 2700, 2700, 2700 }, new[] { "numPhyCool", "numCool", "numWarm", "numPhyWarm" }.Select(app.Value));
                app.Get<NumericUpDown>("numWarm").Value = 3000;
                Assert.Equal(2700, app.Value("numWarm"));
                Assert.Equal("Maximum colour temperature [2700 - 2700K]", app.Text("labCool"));

                // Each click flips the private bColorLock field, so a second click returns it to
                // false.
                app.Call("picHepxnfc_Click");
                Assert.True(app.Get<bool>("bColorLock"));
                app.Call("picHepxnfc_Click");
                Assert.False(app.Get<bool>("bColorLock"));
            }
        }

        [Fact]
        public void SwitchingAplusDt8OnBuildsTheTableFromTheRangeAndInterval()
        {
            using (App app = new App("ID CPR30.xx", "dt8"))
            {
                app.Call("btnRead_Click");
                DataGridView grid = app.Get<DataGridView>("dataGridView1");

                // Off empties the table; on rebuilds it, with 14 rows at the values read.
                app.Get<RadioButton>("radioAplusOff").Checked = true;
                Assert.Equal(0, grid.RowCount);
                app.Get<RadioButton>("radioAplusOn").Checked = true;
                Assert.Equal(14, grid.RowCount);
                // With step 1000 the rows run 2700, 3700, 4700, 5700 from the warm end, and the
                // last row stops at the cool end of 6500. The measured column starts equal to the
                // nominal one. A cool end of 5000 makes 5000 the last row.
                app.Get<NumericUpDown>("numStep").Value = 1000;
                Assert.Equal(new object[] { 2700, 3700, 4700, 5700, 6500 }, Column(grid, 0));
                Assert.Equal(Column(grid, 0), Column(grid, 1));
                app.Get<NumericUpDown>("numPhyCool").Value = 5000;
                Assert.Equal(new object[] { 2700, 3700, 4700, 5000 }, Column(grid, 0));

                // The decimal key filter marks a letter handled, which drops it, and lets a digit
                // through.
                KeyPressEventArgs letter = new KeyPressEventArgs('a');
                KeyPressEventArgs digit = new KeyPressEventArgs('7');
                app.Call("TextBoxDec_KeyPress", letter);
                app.Call("TextBoxDec_KeyPress", digit);
                Assert.True(letter.Handled);
                Assert.False(digit.Handled);
            }
        }

        [Fact]
        public void AnEditedTableIsCheckedWrittenAndReadBack()
        {
            using (App app = new App("ID CPR30.xx", "dt8"))
            {
                app.Call("btnRead_Click");
                DataGridView grid = app.Get<DataGridView>("dataGridView1");

                // A zero and a 2600 in the measured column are refused with different messages,
                // and the block read back for 66 keeps its contents.
                grid[1, 1].Value = 0;
                Assert.Equal("The color temperature measurement value is wrong, the value cannot be zero.", Assert.Single(app.Call("btnManual_Click", App.Ok)));
                grid[1, 1].Value = 2600;
                Assert.Equal("The color temperature measurement value is invalid.", Assert.Single(app.Call("btnManual_Click", App.Ok)));
                Assert.Equal("0BB80B90", app.Block("dt8", 66));

                // Only 3010 is written, which changes the block, and a fresh read puts 3010 back
                // in the cell.
                grid[1, 1].Value = 3010;
                app.Call("btnManual_Click");
                Assert.Equal("0BB80BC2", app.Block("dt8", 66));
                app.Call("btnRead_Click");
                Assert.Equal(3010, grid[1, 1].Value);
            }
        }

        [Fact]
        public void OnlyTheSamePasswordUnlocksThePanel()
        {
            using (App app = new App("ID CPR30.xx"))
            {
                // An empty password leaves the panel open, while 1234 disables the open and read
                // buttons and the current group.
                app.Call("btnLock_Click", App.Input(""));
                Assert.True(app.Get<Button>("btnOpen").Enabled);

                app.Call("btnLock_Click", App.Input("1234"));
                Assert.False(app.Get<Button>("btnOpen").Enabled);
                Assert.False(app.Get<Button>("btnRead").Enabled);
                Assert.False(app.Get<GroupBox>("groupCurrent").Enabled);

                // The error is the second entry, the one paired with App.Ok after App.Input. Only
                // 1234 again re-enables the controls.
                Assert.Equal("The password is incorrect.", app.Call("btnLock_Click", App.Input("4321"), App.Ok)[1]);
                Assert.False(app.Get<Button>("btnRead").Enabled);
                app.Call("btnLock_Click", App.Input("1234"));
                Assert.True(app.Get<Button>("btnRead").Enabled);
                Assert.True(app.Get<GroupBox>("groupCurrent").Enabled);
            }
        }

        [Fact]
        public void WorkPageFieldsTakeDigitsAndFallBackToTheirDefaults()
        {
            using (App app = new App("ID CPR30.xx"))
            {
                // Each WORK field's key filter drops a letter but lets backspace through.
                foreach (string field in new[] { "txtBox", "txtBatch", "txtDelay" })
                {
                    KeyPressEventArgs letter = new KeyPressEventArgs('x');
                    KeyPressEventArgs backspace = new KeyPressEventArgs('\b');
                    app.Call(field + "_KeyPress", letter);
                    app.Call(field + "_KeyPress", backspace);
                    Assert.True(letter.Handled);
                    Assert.False(backspace.Handled);
                }

                app.Get<TextBox>("txtBox").Text = "101";
                app.Get<TextBox>("txtBatch").Text = "";
                app.Get<TextBox>("txtDelay").Text = "2999";
                // On leaving, 101 and the empty batch both become 1, and a delay of 2999 becomes
                // 4000, while a delay of 5000 is kept.
                app.Call("txtBox_Leave");
                app.Call("txtBatch_Leave");
                app.Call("txtDelay_Leave");
                Assert.Equal(new[] { "1", "1", "4000" }, new[] { "txtBox", "txtBatch", "txtDelay" }.Select(app.Text));

                app.Get<TextBox>("txtDelay").Text = "5000";
                app.Call("txtDelay_Leave");
                Assert.Equal("5000", app.Text("txtDelay"));
            }
        }

        /// <summary>
        /// Collects one column's cell values, top row first, so a whole table column can be
        /// compared in one assert.
        /// </summary>
        private static object[] Column(DataGridView grid, int column)
        {
            return Enumerable.Range(0, grid.RowCount).Select(row => grid[column, row].Value).ToArray();
        }
    }
}

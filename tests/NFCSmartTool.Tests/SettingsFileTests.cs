/*
 * Saves the panel to a .vellanex file and opens it again, checking that the values, colour lock,
 * radio choices and edited table come back. A file with one altered character, or one naming an
 * unlisted model, is refused. Encode builds such a file by hand, with a checksum and the character
 * encoding that the tool accepts.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace NFCSmartTool.Tests
{
    /// <summary>
    /// Saving the panel to a .vellanex file and opening it again.
    /// </summary>
    public class SettingsFileTests
    {
        /// <summary>
        /// The numeric fields compared before saving and after opening.
        /// </summary>
        private static readonly string[] PANEL = { "numCurrent", "numLower", "numUpper", "numPhyCool", "numCool", "numWarm", "numPhyWarm", "numStep" };

        [Fact]
        public void ASavedFileOpensAsItWasSaved()
        {
            using (App app = new App("ID CPR30.xx", "dt8"))
            {
                string file = Path.Combine(app.Field, "settings.vellanex");
                app.Call("btnRead_Click");
                // The values are changed after the read and the tag is read again before opening,
                // so the asserted values can only come from the file.
                app.Get<NumericUpDown>("numCurrent").Value = 800;
                app.Get<RadioButton>("radioDpsOff").Checked = true;
                app.Call("picHepxnfc_Click");
                app.Get<DataGridView>("dataGridView1")[1, 2].Value = 3350;
                decimal[] saved = PANEL.Select(app.Value).ToArray();

                app.Call("btnSave_Click", App.File(file));
                Assert.Equal("Success", app.Text("labResult"));
                // The saved text is encoded, so the plain XML root tag does not appear.
                Assert.DoesNotContain("<DATA>", File.ReadAllText(file));

                app.Call("btnRead_Click");
                app.Call("btnOpen_Click", App.File(file));

                Assert.Equal("Success", app.Text("labResult"));
                Assert.Equal("NFC DT8 A+ 60W", app.Text("labName"));
                Assert.Equal(saved, PANEL.Select(app.Value));
                Assert.True(app.Get<bool>("bColorLock"));
                Assert.True(app.Get<RadioButton>("radioDpsOff").Checked);
                Assert.True(app.Get<RadioButton>("radioAplusOn").Checked);
                DataGridView grid = app.Get<DataGridView>("dataGridView1");
                Assert.Equal(14, grid.RowCount);
                Assert.Equal(3350, grid[1, 2].Value);
            }
        }

        [Fact]
        public void OpenRefusesAChangedFileAndAnUnknownModel()
        {
            using (App app = new App("ID CPR30.xx", "dali"))
            {
                string file = Path.Combine(app.Field, "settings.vellanex");
                app.Call("btnRead_Click");
                app.Call("btnSave_Click", App.File(file));
                string text = File.ReadAllText(file);
                // Flipping the lowest bit of character 60 makes opening fail with the corrupt
                // message and Fail.
                File.WriteAllText(file, text.Substring(0, 60) + (char)(text[60] ^ 1) + text.Substring(61));

                Assert.Equal("The file is corrupt.", app.Call("btnOpen_Click", App.File(file), App.Ok)[1]);
                Assert.Equal("Fail", app.Text("labResult"));

                // A properly encoded file with a matching checksum, but for model NFC OLD 10W, is
                // refused as unsupported and leaves the name label empty.
                File.WriteAllText(file, Encode("<?xml version=\"1.0\" encoding=\"UTF-8\"?><DATA><NAME>NFC OLD 10W</NAME>", "<NAME>NFC OLD 10W</NAME>"));
                Assert.StartsWith("This model is not supported", app.Call("btnOpen_Click", App.File(file), App.Ok)[1]);
                Assert.Equal("", app.Text("labName"));
            }
        }

        /// <summary>
        /// A settings file in the .vellanex format: the checksum over the one element, the text
        /// encoded char by char with the format's key.
        /// </summary>
        private static string Encode(string head, string element)
        {
            // This is the 16-bit negation of the element's character sum, so sum plus checksum is
            // 0 mod 65536. A sum of 100 gives 65436, written FF9C. A sum whose low 16 bits are 0
            // gives 10000.
            int sum = ((~element.Sum(c => (int)c)) & 0xFFFF) + 1;
            string xml = head + "<CHECKSUM>" + Convert.ToString(sum, 16).ToUpper() + "</CHECKSUM></DATA>";
            // Each character is XORed with the key character at its position mod 4, so applying
            // this twice restores the text.
            return new string(xml.Select((c, i) => (char)(c ^ "3609"[i % 4])).ToArray());
        }
    }
}

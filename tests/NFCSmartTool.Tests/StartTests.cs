/*
 * Starts the form in three situations and checks what it shows: a connected CPR30 reader, no
 * reader, and a model library with one altered character. In the last two cases the single message
 * is answered with Ok and the form ends hidden.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace NFCSmartTool.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartWithCpr30ShowsTheReaderAndNoBoxOption()
        {
            using (App app = new App("ID CPR30.xx"))
            {
                Assert.Equal("Reader : ID CPR30.xx CONNECTED", app.Text("labUsb"));
                Assert.StartsWith("NFCSmartTool   v", app.Form.Text);
                // With this reader the box option is disabled and no message is shown at start.
                Assert.False(app.Get<CheckBox>("chkBox").Enabled);
                Assert.Empty(app.Messages);
            }
        }

        [Fact]
        public void StartWithoutReaderSaysSoAndEnds()
        {
            // Passes a null reader name with the normal folder, plus one Ok answer for the single
            // expected message.
            using (App app = new App(null, App.Dir, new Func<Form, string>[] { App.Ok }))
            {
                Assert.Equal("NOT CONNECTED", app.Text("labUsb"));
                Assert.StartsWith("No reader detected", Assert.Single(app.Messages));
                Assert.False(app.Form.Visible);
            }
        }

        [Fact]
        public void StartWithADamagedModelLibrarySaysSoAndEnds()
        {
            // A fresh temporary folder holds a copy of the library with character 300 altered, and
            // the finally block deletes the folder whatever the outcome.
            string dir = Path.Combine(Path.GetTempPath(), "nfc-lib-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string library = File.ReadAllText(Path.Combine(App.Dir, "modellib.vellanex"));
            File.WriteAllText(Path.Combine(dir, "modellib.vellanex"), library.Substring(0, 300) + (char)(library[300] ^ 1) + library.Substring(301));
            try
            {
                using (App app = new App("ID CPR30.xx", dir, new Func<Form, string>[] { App.Ok }))
                {
                    Assert.StartsWith("The program file is damaged", Assert.Single(app.Messages));
                    Assert.False(app.Form.Visible);
                }
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}

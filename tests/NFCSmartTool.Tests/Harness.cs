using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NFCSmartTool.Tests
{
    /// <summary>
    /// The program as a person starts it: the stand-in reader that NFC_READER names, a folder of
    /// tag files as the reader's field, and the NFCSmartTool form shown, its handlers called
    /// through reflection. Dialogs are answered from a timer on the form's thread.
    /// </summary>
    internal sealed class App : IDisposable
    {
        public static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory;
        private const BindingFlags ANY = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        public readonly string Field = Path.Combine(Path.GetTempPath(), "nfc-field-" + Guid.NewGuid().ToString("N"));
        public readonly NFCSmartTool Form;
        public readonly List<string> Messages = new List<string>();

        public App(string reader, params string[] tags) : this(reader, Dir, new Func<Form, string>[0], tags)
        {
        }

        public App(string reader, string workDir, Func<Form, string>[] answers, params string[] tags)
        {
            Directory.CreateDirectory(Field);
            foreach (string tag in tags)
            {
                PutTag(tag);
            }
            Environment.SetEnvironmentVariable("NFC_READER", reader);
            Environment.SetEnvironmentVariable("NFC_TAG_DIR", Field);
            Environment.CurrentDirectory = workDir;
            Form = new NFCSmartTool();
            Do(() =>
            {
                Form.Show();
                Application.DoEvents();
            }, answers);
        }

        /// <summary>
        /// Puts an example tag (stubs/tags) into the reader's field.
        /// </summary>
        public void PutTag(string name)
        {
            System.IO.File.Copy(Path.Combine(Dir, "tags", name + ".tag"), TagPath(name), true);
        }

        /// <summary>
        /// Changes one line of a tag file in the field: "UID", "PASSWORD" or a block number.
        /// </summary>
        public void SetTag(string tag, string key, string value)
        {
            string[] lines = System.IO.File.ReadAllLines(TagPath(tag)).Where(l => !l.StartsWith(key + " ")).ToArray();
            System.IO.File.WriteAllLines(TagPath(tag), lines.Concat(new[] { key + " " + value }));
        }

        public string TagPath(string name)
        {
            return Path.Combine(Field, name + ".tag");
        }

        /// <summary>
        /// A block of a tag in the field as 8 hex digits, byte 0 first.
        /// </summary>
        public string Block(string tag, int block)
        {
            string line = System.IO.File.ReadAllLines(TagPath(tag)).FirstOrDefault(l => l.StartsWith(block + " "));
            return line == null ? "00000000" : line.Split(' ')[1];
        }

        public T Get<T>(string field)
        {
            return (T)typeof(NFCSmartTool).GetField(field, ANY).GetValue(Form);
        }

        public string Text(string control)
        {
            return Get<Control>(control).Text;
        }

        public decimal Value(string control)
        {
            return Get<NumericUpDown>(control).Value;
        }

        /// <summary>
        /// Calls a handler of the form; the dialogs it opens get the answers in order, and every
        /// message it shows is added to Messages and returned.
        /// </summary>
        public List<string> Call(string handler, params Func<Form, string>[] answers)
        {
            return Call(handler, EventArgs.Empty, answers);
        }

        public List<string> Call(string handler, EventArgs e, params Func<Form, string>[] answers)
        {
            return Do(() => Invoke(handler, e), answers);
        }

        public void Invoke(string handler, EventArgs e)
        {
            typeof(NFCSmartTool).GetMethod(handler, ANY).Invoke(Form, new object[] { null, e });
        }

        public List<string> Do(Action action, params Func<Form, string>[] answers)
        {
            List<string> shown = new List<string>();
            Queue<Func<Form, string>> queue = new Queue<Func<Form, string>>(answers);
            HashSet<Form> answered = new HashSet<Form>();
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f != Form && f.Visible && !answered.Contains(f));
                if (dialog != null)
                {
                    answered.Add(dialog);
                    shown.Add(queue.Count > 0 ? queue.Dequeue()(dialog) : "Unexpected: " + Close(dialog));
                }
            };
            timer.Start();
            try
            {
                action();
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
            Assert.Empty(queue);
            Messages.AddRange(shown);
            return shown;
        }

        /// <summary>
        /// Pumps the form's messages until the condition holds, at most 20 seconds.
        /// </summary>
        public void WaitFor(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(20);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            Assert.True(condition());
        }

        /// <summary>
        /// Presses OK on a message box and gives its text.
        /// </summary>
        public static string Ok(Form dialog)
        {
            return Answer(dialog, DialogResult.OK);
        }

        public static string Yes(Form dialog)
        {
            return Answer(dialog, DialogResult.Yes);
        }

        private static string Close(Form dialog)
        {
            return Answer(dialog, DialogResult.Cancel);
        }

        private static string Answer(Form dialog, DialogResult result)
        {
            FieldInfo text = dialog.GetType().GetField("msgbox_text", ANY);
            dialog.DialogResult = result;
            return text == null ? dialog.Text : (string)text.GetValue(dialog);
        }

        /// <summary>
        /// Types into an input box and presses OK.
        /// </summary>
        public static Func<Form, string> Input(string answer)
        {
            return dialog =>
            {
                dialog.Controls.OfType<TextBox>().First().Text = answer;
                ((Button)dialog.AcceptButton).PerformClick();
                return "Input: " + answer;
            };
        }

        /// <summary>
        /// Chooses a file in an open or save dialog.
        /// </summary>
        public static Func<Form, string> File(string path)
        {
            return dialog =>
            {
                object fileDialog = dialog.GetType().GetField("owner", ANY).GetValue(dialog);
                ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", ANY).GetValue(fileDialog)).Text = path;
                ((Button)typeof(FileDialog).GetField("openSaveButton", ANY).GetValue(fileDialog)).PerformClick();
                return "File: " + path;
            };
        }

        /// <summary>
        /// Chooses a folder in a folder dialog.
        /// </summary>
        public static Func<Form, string> Folder(string path)
        {
            return dialog =>
            {
                ((FolderBrowserDialog)dialog.GetType().GetField("owner", ANY).GetValue(dialog)).SelectedPath = path;
                dialog.DialogResult = DialogResult.OK;
                return "Folder: " + path;
            };
        }

        public void Dispose()
        {
            if (!Form.IsDisposed)
            {
                Form.Close();
                Form.Dispose();
            }
            Directory.Delete(Field, true);
        }
    }
}

/*
 * Tests the update button against a local HTTP server that announces a version relative to the
 * running one and may or may not serve the zip. A newer version is downloaded into the chosen
 * folder after the Yes, folder and Ok answers. An equal version is reported as latest, and a
 * missing file or an absent server ends in Fail with the controls enabled again.
 */
using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace NFCSmartTool.Tests
{
    /// <summary>
    /// The update button against an update server on this machine, at the address of the tests'
    /// App.config, serving the files of a folder.
    /// </summary>
    public class UpdateTests
    {
        /// <summary>
        /// The assembly version at Application.ExecutablePath; every version the server offers is
        /// built from it.
        /// </summary>
        private static readonly Version RUNNING = AssemblyName.GetAssemblyName(Application.ExecutablePath).Version;

        [Fact]
        public void ANewerVersionIsDownloadedIntoTheChosenFolder()
        {
            // One minor version higher counts as newer.
            using (Server server = new Server(new Version(RUNNING.Major, RUNNING.Minor + 1), true))
            using (App app = new App("ID CPR30.xx"))
            {
                DownloadInto(app);

                // The third message follows the Yes and folder answers. The zip's content is the
                // server's body text.
                Assert.StartsWith("The program download is complete", app.Messages[2]);
                Assert.Equal("new version", File.ReadAllText(Path.Combine(app.Field, "NFCSmartTool.zip")));
                Assert.True(app.Get<TabControl>("tabControl1").Enabled);
            }
        }

        [Fact]
        public void TheSameVersionIsAlreadyTheLatest()
        {
            using (Server server = new Server(RUNNING, true))
            using (App app = new App("ID CPR30.xx"))
            {
                Assert.Equal("It is already the latest version.", Assert.Single(app.Call("btnUpdate_Click", App.Ok)));
            }
        }

        [Fact]
        public void AFailedDownloadSaysSo()
        {
            // Offers a newer major version but serves no zip, so the download gets a 404.
            using (Server server = new Server(new Version(RUNNING.Major + 1, 0), false))
            using (App app = new App("ID CPR30.xx"))
            {
                DownloadInto(app);

                Assert.StartsWith("The file download failed", app.Messages[2]);
                Assert.Equal("Fail", app.Text("labResult"));
            }
        }

        [Fact]
        public void AnUnreachableServerShowsTheErrorAndGivesTheControlsBack()
        {
            // No Server runs here, so the request fails and its error text is shown.
            using (App app = new App("ID CPR30.xx"))
            {
                string message = Assert.Single(app.Call("btnUpdate_Click", App.Ok));

                Assert.NotEmpty(message);
                Assert.Equal("Fail", app.Text("labResult"));
                Assert.True(app.Get<Button>("btnUpdate").Enabled);
                Assert.True(app.Get<TabControl>("tabControl1").Enabled);
            }
        }

        /// <summary>
        /// Presses the update button, agrees to the download into the app's field folder and waits
        /// for the download's message.
        /// </summary>
        private static void DownloadInto(App app)
        {
            // Do runs the action while answering the dialogs in order: Yes to the download, the
            // field folder, then Ok. Waiting until btnUpdate is enabled again keeps the asserts
            // from running before the download ends.
            app.Do(() =>
            {
                app.Invoke("btnUpdate_Click", EventArgs.Empty);
                app.WaitFor(() => app.Get<Button>("btnUpdate").Enabled);
            }, App.Yes, App.Folder(app.Field), App.Ok);
        }

        /// <summary>
        /// Serves update.xml naming the given version, and NFCSmartTool.zip when withFile.
        /// </summary>
        private sealed class Server : IDisposable
        {
            private readonly HttpListener listener = new HttpListener();

            public Server(Version version, bool withFile)
            {
                string description = "<UPDATE><SOFT NAME=\"NFCSmartTool\" VERSION=\"" + version + "\" URL=\"NFCSmartTool.zip\" /></UPDATE>";
                // Listens on the scheme, host and port of the configured UpdateUrl at the root
                // path, so requests for any path there arrive.
                listener.Prefixes.Add(new Uri(System.Configuration.ConfigurationManager.AppSettings["UpdateUrl"]).GetLeftPart(UriPartial.Authority) + "/");
                listener.Start();
                // Closing the listener in Dispose makes GetContext throw. The catch lets the loop
                // recheck IsListening and end, and the background flag keeps the thread from
                // holding the process open.
                new Thread(() =>
                {
                    while (listener.IsListening)
                    {
                        try
                        {
                            HttpListenerContext context = listener.GetContext();
                            string path = context.Request.Url.AbsolutePath;
                            // update.xml gets the description, and the zip gets its text only when
                            // withFile. Any other path gets a 404 with an empty body.
                            string body = path == "/update.xml" ? description : path == "/NFCSmartTool.zip" && withFile ? "new version" : null;
                            context.Response.StatusCode = body == null ? 404 : 200;
                            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(body ?? "");
                            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                            context.Response.Close();
                        }
                        catch (Exception)
                        {
                        }
                    }
                }) { IsBackground = true }.Start();
            }

            public void Dispose()
            {
                // Closing frees the address for the next test's Server.
                listener.Close();
            }
        }
    }
}

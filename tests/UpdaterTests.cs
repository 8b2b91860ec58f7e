using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using BelvaTra.Updater.Class;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace PointlessResistance.Tests
{
    /// <summary>
    /// Update against the stand-in update server, in a temporary working folder.
    /// </summary>
    public class UpdaterTests : IDisposable
    {
        private readonly string releases = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        private readonly string work = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        /// <summary>
        /// Environment.CurrentDirectory is process-wide, so it is saved here for Dispose to put
        /// back.
        /// </summary>
        private readonly string previousFolder = Environment.CurrentDirectory;
        private readonly UpdateServer.UpdateServer server;
        private readonly string address;

        public UpdaterTests()
        {
            Directory.CreateDirectory(releases);
            Directory.CreateDirectory(Path.Combine(work, "sub"));
            int port = LoopbackServer.FreePort();
            address = "http://localhost:" + port + "/";
            server = new UpdateServer.UpdateServer(port, releases);
            server.Start();
            Release("1.1.0.0", "new");
            File.WriteAllText(Path.Combine(releases, "changelog.xml"),
                "<changelog><!-- newest last --><version number=\"1.0.0.0\" date=\"2026-01-01\"><change><type>Bug</type><author>old</author><description>old</description></change></version>" +
                "<version number=\"1.1.0.0\" date=\"2026-12-01\"><!-- two changes --><change><type>Feature</type><author>anna</author><description>faster search</description></change>" +
                "<change><type>KnownBug</type><author>ben</author><description>slow print</description></change></version></changelog>");
            File.WriteAllText(Path.Combine(work, "app.txt"), "old");
            File.WriteAllText(Path.Combine(work, "sub", "data.txt"), "old");
            // Update works in the current directory, so switching here makes it install into the
            // work folder that Read inspects.
            Environment.CurrentDirectory = work;
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = previousFolder;
            server.Stop();
            Directory.Delete(releases, true);
            Directory.Delete(work, true);
        }

        private void Release(string version, string content)
        {
            // Both entries of a release zip get the same content word, so tests can tell versions
            // apart by that word alone.
            using (ZipOutputStream zip = new ZipOutputStream(File.Create(Path.Combine(releases, version + ".zip"))))
            {
                foreach (string name in new[] { "app.txt", "sub/data.txt" })
                {
                    zip.PutNextEntry(new ZipEntry(name));
                    byte[] data = Encoding.UTF8.GetBytes(content);
                    zip.Write(data, 0, data.Length);
                }
            }
        }

        private string Read(string path) { return File.ReadAllText(Path.Combine(work, path)); }

        [Fact]
        public void CheckFindsANewerReleaseOnly()
        {
            Update update = new Update("1.0.0.0", address);
            Assert.True(update.Check());
            Assert.True(update.IsAvailable);

            update = new Update("1.1.0.0", address);
            Assert.True(update.Check());
            Assert.False(update.IsAvailable);

            // A freshly probed free port has no listener, so Check fails with ServerNotAvailable.
            update = new Update("1.0.0.0", "http://127.0.0.1:" + LoopbackServer.FreePort() + "/");
            Assert.False(update.Check());
            Assert.Equal(UpdateErrorStatus.ServerNotAvailable, update.LastError);
        }

        [Fact]
        public void DoUpdateInstallsAndKeepsTheReplacedFiles()
        {
            Update update = new Update("1.0.0.0", address);
            // DoUpdate before Check fails with FirstCheckBeforeUpdate.
            Assert.False(update.DoUpdate(true));
            Assert.Equal(UpdateErrorStatus.FirstCheckBeforeUpdate, update.LastError);

            update.Check();
            Assert.True(update.DoUpdate(true));
            Assert.Equal("new", Read("app.txt"));
            Assert.Equal("new", Read("sub/data.txt"));
            Assert.Equal("old", Read("_TMPUpdater/app.txt"));
            Assert.Equal("old", Read("_TMPUpdater/sub/data.txt"));
            // After extraction, the downloaded zip is removed from the work folder.
            Assert.False(File.Exists(Path.Combine(work, "1.1.0.0.zip")));

            // The next update clears _TMPUpdater first, then keeps the files it replaces again.
            Release("1.2.0.0", "newer");
            update = new Update("1.1.0.0", address);
            update.Check();
            Assert.True(update.DoUpdate(true));
            Assert.Equal("newer", Read("app.txt"));
            Assert.Equal("new", Read("_TMPUpdater/app.txt"));
        }

        [Fact]
        public void FailedDownloadSaysSoAndInstallsNothing()
        {
            Update update = new Update("1.0.0.0", address);
            update.Check();
            // Deleting the zip after Check makes the download fail. MessageBoxCloser collects and
            // closes the resulting message box so the test does not block.
            File.Delete(Path.Combine(releases, "1.1.0.0.zip"));
            using (MessageBoxCloser closer = new MessageBoxCloser())
            {
                Assert.False(update.DoUpdate(true));
                Assert.Equal(new[] { "The update could not be downloaded." }, closer.TakeMessages());
            }
            // The failed download is recorded as UserAbort, and the old files stay in place.
            Assert.Equal(UpdateErrorStatus.UserAbort, update.LastError);
            Assert.Equal("old", Read("app.txt"));
        }

        [Fact]
        public void InstallUrlForcesAnUpdateAndIsRemoved()
        {
            string config = Path.Combine(work, "Updater.config");
            // installURL entries make Check report an update even at the current version. DoUpdate
            // then removes those entries but keeps other settings such as language, and app.txt is
            // still "old" afterwards.
            File.WriteAllText(config, "<?xml version=\"1.0\" encoding=\"utf-8\"?><root><settings><installURL>a</installURL><installURL>b</installURL><language>en</language></settings></root>");
            Update update = new Update("1.1.0.0", address);
            Assert.True(update.Check());
            Assert.True(update.IsAvailable);

            Assert.True(update.DoUpdate(true));
            Assert.DoesNotContain("installURL", File.ReadAllText(config));
            Assert.Contains("<language>en</language>", File.ReadAllText(config));
            Assert.Equal("old", Read("app.txt"));
        }

        [Fact]
        public void FormUpdateListsTheNewerChangesUnderTheirDates()
        {
            Form shown = null;
            ListView list = null;
            // A WinForms timer ticks on the UI thread during ShowUpdateForm's modal loop, checking
            // every 50 ms. Once the FormUpdate is open, it stops, keeps the list and clicks
            // cancel, so ShowUpdateForm returns false.
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += (sender, e) =>
            {
                shown = Application.OpenForms.OfType<Form>().FirstOrDefault(form => form.GetType().Name == "FormUpdate");
                if (shown == null)
                    return;
                timer.Stop();
                list = (ListView)shown.Controls.Find("listView1", true)[0];
                ((Button)shown.Controls.Find("btnAbbrechen", true)[0]).PerformClick();
            };
            timer.Start();
            Update update = new Update("1.0.0.0", address);
            Assert.False(update.ShowUpdateForm());

            Assert.Equal("1.0.0.0", shown.Controls.Find("labelAktuellVersion", true)[0].Text);
            Assert.Equal("1.1.0.0", shown.Controls.Find("labelNeuVersion", true)[0].Text);
            // Only the newer version forms a group, headed by its date, and both of its changes
            // belong to it.
            ListViewGroup group = Assert.Single(list.Groups.Cast<ListViewGroup>());
            Assert.Equal("2026-12-01", group.Header);
            Assert.Equal(2, list.Items.Count);
            Assert.Equal(new[] { "Feature", "anna", "faster search" }, list.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
            // The KnownBug type from the changelog is displayed as "Known bug".
            Assert.Equal("Known bug", list.Items[1].Text);
            Assert.Same(group, list.Items[1].Group);
            Assert.True(shown.Controls.Find("btnOkay", true)[0].Enabled);
        }
    }
}

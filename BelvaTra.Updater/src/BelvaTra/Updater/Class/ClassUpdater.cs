/*
 * Checks a server for the next program version, shows its change log and, with administrator
 * rights, downloads and unpacks the update archive into the working folder. Check must run first:
 * it sets IsChecked and IsAvailable, which DoUpdate depends on, and ShowUpdateForm calls DoUpdate
 * in silent mode. Without administrator rights the flow offers to restart this executable elevated
 * with the -update argument and then exits. An installURL entry in Updater.config forces an
 * update, and the elevated DoUpdate removes it. Files replaced during extraction are moved to
 * _TMPUpdater.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Diagnostics;
using System.Xml;

using ICSharpCode.SharpZipLib.Zip;

using BelvaTra.Logger;
using BelvaTra.MyWebRequest;
using BelvaTra.Updater.Gui;
using BelvaTra.Downloader.Gui;

namespace BelvaTra.Updater.Class
{
    public static class WindowsUAC
    {
        [System.Runtime.InteropServices.DllImport("user32")]
        public static extern UInt32 SendMessage(
            IntPtr hWnd,
            UInt32 msg,
            UInt32 wParam,
            UInt32 lParam
            );

        /// <summary>
        /// Compares only the major number: version 6.0 gives true, 5.1 gives false.
        /// </summary>
        public static bool IsVistaOrHigher()
        {
            return (Environment.OSVersion.Version.Major > 5);
        }

        public static bool IsAdmin()
        {
            System.Security.Principal.WindowsIdentity id =
                System.Security.Principal.WindowsIdentity.GetCurrent();

            System.Security.Principal.WindowsPrincipal p =
                new System.Security.Principal.WindowsPrincipal(id);

            return p.IsInRole(
                System.Security.Principal.WindowsBuiltInRole.Administrator);
        }

        public static void AddShieldToButton(Button b)
        {
            // System style lets the native button do its own drawing, which the message sent next
            // relies on; reading b.Handle creates the window handle if it does not exist yet.
            b.FlatStyle = FlatStyle.System;
            SendMessage(b.Handle, 0x1600 + 12, 0, 0xFFFFFFFF);
        }

        /// <summary>
        /// If Process.Start throws Win32Exception, as when the elevation prompt is declined, this
        /// returns without exiting; the callers in Update still call Application.Exit afterwards.
        /// </summary>
        public static void RestartElevated()
        {
            var psi = new ProcessStartInfo();
            // The runas verb only takes effect with shell execute.
            psi.UseShellExecute = true;
            psi.WorkingDirectory = Environment.CurrentDirectory;
            psi.FileName = Application.ExecutablePath;
            psi.Arguments = "-update";
            psi.Verb = "runas";

            try
            {
                Process.Start(psi);
            }
            catch (System.ComponentModel.Win32Exception)
            {
                return;
            }
            Application.Exit();
        }
    }

    public class Update
    {
        private static readonly SmallLogger Log = SmallLogger.GetLogger(@"Update");

        private string _server;
        private string _username;
        private string _password;

        /// <summary>
        /// _oldVersion is set by every constructor; _newVersion stays null until Check or
        /// ShowUpdateForm asks the server.
        /// </summary>
        private Version _oldVersion;
        private Version _newVersion;
        private bool _available;
        private bool _checked;
        private UpdateErrorStatus _lasterror;

        /// <summary>
        /// Replaced by a fresh read of Updater.config at each step, so changes written to the file
        /// in between are seen.
        /// </summary>
        private ConfigFileReader _oConfig;

        /// <summary>
        /// version must parse as System.Version with two to four numeric parts, otherwise this
        /// throws; username and password go with every server request and may be null.
        /// </summary>
        public Update(string version, string server, string username, string password)
        {
            _oldVersion    = new Version(version);
            _server = server;
            _username = username;
            _password = password;

            IsAvailable = false;
            IsChecked = false;
            LastError = UpdateErrorStatus.None;
        }

        // **********************************************************************************

        public Update(Version version, string server, string username, string password) : this(version.ToString(), server, username, password)
        {}

        public Update(Version version, string server) : this(version.ToString(), server, null, null)
        {}

        public Update(string version, string server) : this(version, server, null, null)
        {}

        /// <summary>
        /// Uses the file version of the assembly file on disk.
        /// </summary>
        public Update(Assembly oAssembly, string server) : this(FileVersionInfo.GetVersionInfo(oAssembly.Location).FileVersion, server, null, null)
        {}

        public bool IsAvailable
        {
            get
            {
                return _available;
            }
            private set
            {
                _available = value;
            }
        }

        public bool IsChecked
        {
            get
            {
                return _checked;
            }
            private set
            {
                _checked = value;
            }
        }

        /// <summary>
        /// A false return can still leave None, as when the user declines elevation in DoUpdate.
        /// </summary>
        public UpdateErrorStatus LastError
        {
            get
            {
                return _lasterror;
            }
            private set
            {
                _lasterror = value;
            }
        }

        public bool Check()
        {
            LastError = UpdateErrorStatus.None;
            IsChecked = false;
            IsAvailable = false;

            _newVersion = getVersionFromServer();
            if (_newVersion.ToString() == "0.0.0.0")
            {
                LastError = UpdateErrorStatus.ServerNotAvailable;
                return false;
            }

            _oConfig = new ConfigFileReader("Updater.config");
            if (_oConfig.HasInstallURL())
            {
                IsChecked = true;
                IsAvailable = true;
                return true;
            }            

            if (_oldVersion < _newVersion)
            {
                IsChecked = true;
                IsAvailable = true;
                return true;
            }

            IsChecked = true;
            IsAvailable = false;

            return true;
        }

        public bool DoUpdate(bool silent)
        {
            LastError = UpdateErrorStatus.None;

            // Only a Check that reached the server sets IsChecked, so ShowUpdateForm without an
            // earlier Check also ends here.
            if (!IsChecked)
            {
                LastError = UpdateErrorStatus.FirstCheckBeforeUpdate;
                return false;
            }

            _oConfig = new ConfigFileReader("Updater.config");

            // Without admin rights nothing is changed: the user either restarts elevated or the
            // call returns false.
            if (!WindowsUAC.IsAdmin())
            {
                var uacForm = new AdminForm();

                if (_oConfig.HasInstallURL())
                {
                    uacForm.InfoText = MessageResources.UAC_InstallInfo;
                }

                if (uacForm.ShowDialog() == DialogResult.OK)
                {
                    Log.Info(@"try elevating this process!");
                    WindowsUAC.RestartElevated();

                    Application.Exit();
                    return true;
                }

                Log.Info(@"User decient to elevate process!");
                return false;
            }

            // Must run before ExtractZip, because File.Move throws when a backup of the same name
            // already sits in _TMPUpdater.
            RemoveOldUpdater();

            if (_oConfig.HasInstallURL())
            {
                // RemoveInstallURL drops one entry per call and saves the file, so this repeats
                // until none is left.
                while (_oConfig.HasInstallURL())
                {
                    Log.Info(@"Remove installURL from config");
                    _oConfig.RemoveInstallURL();
                }
            }

            // With only an installURL and no newer version, the call ends after this block with
            // true.
            if (_newVersion != null && _oldVersion != null && _oldVersion < _newVersion)
            {
                if (!silent)
                {
                    var updateForm = new FormUpdate(getVersionHistory(), _oldVersion, _newVersion);
                    // OK continues, Retry restarts elevated, and any other result such as Cancel
                    // aborts with UserAbort.
                    switch (updateForm.ShowDialog())
                    {
                        case DialogResult.OK:
                            {
                                break;
                            }
                        case DialogResult.Retry:
                            {
                                WindowsUAC.RestartElevated();

                                Application.Exit();
                                return true;
                            }
                        default:
                            {
                                LastError = UpdateErrorStatus.UserAbort;
                                return false;
                            }
                    }
                }
                // The download address is the server value followed directly by the version and
                // .zip, e.g. 1.3.0.0.zip, saved in the working folder.
                FormDownload downloadUpdateForm = new FormDownload(_server + _newVersion.ToString() + ".zip", @".\");
                if (downloadUpdateForm.ShowDialog() != DialogResult.OK)
                {
                    MessageBox.Show(MessageResources.Update_DownloadUpdateFaild, @"Update - Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    LastError = UpdateErrorStatus.UserAbort;
                    return false;
                }

                ExtractZip(@".\", _newVersion.ToString() + ".zip");

                if (File.Exists(_newVersion + ".zip")) {
                    File.Delete(_newVersion + ".zip");
                }

                // Read again because the extracted files can include a new Updater.config; an
                // installURL in it restarts the updated program elevated.
                _oConfig = new ConfigFileReader(@"Updater.config");
                if (_oConfig.HasInstallURL())
                {
                    Log.Info(@"Restart updated Programm via call: ");
                    WindowsUAC.RestartElevated();

                    Application.Exit();
                }
            }

            return true;
        }

        /// <summary>
        /// Show only the Updatehistory
        /// </summary>
        /// <returns>true if available otherwise false</returns>
        public bool ShowUpdateForm()
        {
            // Fetched before anything else, so a change log that is not valid XML throws out of
            // this method.
            XmlDocument xmlDoc = getVersionHistory();
            LastError = UpdateErrorStatus.None;

            if (_newVersion == null)
            {
                _newVersion = getVersionFromServer();
            }

            if (_oldVersion == null)
            {
                LastError = UpdateErrorStatus.NotDefined;
                return false;
            }

            var updateForm = new FormUpdate(xmlDoc, _oldVersion, _newVersion);
            switch (updateForm.ShowDialog())
            {
                case DialogResult.OK:
                    {
                        // Silent mode skips the second dialog inside DoUpdate, but DoUpdate still
                        // needs an earlier Check.
                        return DoUpdate(true);
                    }
                case DialogResult.Retry:
                    {
                        WindowsUAC.RestartElevated();

                        Application.Exit();
                        return true;
                    }
                default:
                    {
                        LastError = UpdateErrorStatus.NotDefined;
                        return false;
                    }
            }
        }

        
#region helper methods

        private void RemoveOldUpdater()
        {
            if (Directory.Exists(@"_TMPUpdater") && WindowsUAC.IsAdmin())
            {
                Directory.Delete(@"_TMPUpdater", true);
            }
        }

        private XmlDocument getVersionHistory() {
            string url = _server + "api/GetChangeLog/" + _oldVersion.ToString() + "/" + MessageResources.ChangeLogLanguage;
            string changeLog = MyWebRequest.MyWebRequest.GetUrlResponse(url, _username, _password, true);

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(changeLog);

            return xmlDoc;
        }

        /// <summary>
        /// Entries landing outside path are skipped. Example with path .\ and entry bin/app.dll:
        /// directoryName is bin and fileName is app.dll, an existing .\bin/app.dll moves to
        /// .\_TMPUpdater/bin/app.dll, and the new file is written in its place.
        /// </summary>
        private void ExtractZip(string path, string zip)
        {
            using (var s = new ZipInputStream(File.OpenRead(path + zip)))
            {
                ZipEntry entry;
                while ((entry = s.GetNextEntry()) != null)
                {
                    if (!IsInsideFolder(path, entry.Name))
                    {
                        Log.Info(@"Skip zip entry outside of target folder: " + entry.Name);
                        continue;
                    }

                    string directoryName = Path.GetDirectoryName(entry.Name);
                    string fileName = Path.GetFileName(entry.Name);

                    if (directoryName.Length > 0 && !Directory.Exists(path + directoryName))
                    {
                        Directory.CreateDirectory(directoryName);
                    }

                    if (directoryName != string.Empty)
                    {
                        directoryName += @"/";
                    }

                    if (File.Exists(path + directoryName + fileName))
                    {
                        if (!Directory.Exists(@"_TMPUpdater/" + directoryName))
                        {
                            Directory.CreateDirectory(@"_TMPUpdater/" + directoryName);
                        }
                        File.Move(path + directoryName + fileName, path + @"_TMPUpdater/" + directoryName + fileName);
                    }

                    // Folder entries such as bin/ give an empty fileName and write nothing.
                    if (fileName != string.Empty)
                    {
                        using (FileStream writer = File.Create(path + directoryName + fileName))
                        {
                            int size = 2048;
                            var data = new byte[2048];
                            while (true)
                            {
                                // Read returns only the current entry's data and 0 at its end,
                                // which ends the copy for this file.
                                size = s.Read(data, 0, data.Length);
                                if (size > 0)
                                {
                                    writer.Write(data, 0, size);
                                }
                                else
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The trailing separator keeps C:\app from accepting C:\apps\x. Example: root C:\app\ and
        /// entry ..\x.dll resolve to C:\x.dll, which is rejected; a rooted entry replaces root in
        /// Path.Combine and passes only if it lies inside. Case is ignored.
        /// </summary>
        private static bool IsInsideFolder(string baseFolder, string entryName)
        {
            string root = Path.GetFullPath(string.IsNullOrEmpty(baseFolder) ? @"." : baseFolder);
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                root += Path.DirectorySeparatorChar;
            }
            string target = Path.GetFullPath(Path.Combine(root, entryName));
            return target.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        private Version getVersionFromServer()
        {
            string strVersion = string.Empty;
            try
            {
                string urlPath = _server + "/api/GetNextVersion/" + _oldVersion.ToString();
                strVersion = MyWebRequest.MyWebRequest.GetUrlResponse(urlPath, _username, _password);
            }
            catch
            {
                strVersion = @"0.0.0.0";
            }

            return new Version(strVersion);
        }
#endregion
    }
}

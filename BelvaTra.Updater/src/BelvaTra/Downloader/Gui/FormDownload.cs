using System;
using System.ComponentModel;
using System.Net;
using System.Windows.Forms;
using BelvaTra.Logger;
using BelvaTra.Updater.Gui;

namespace BelvaTra.Downloader.Gui
{
    /// <summary>
    /// Downloads an address into a folder, under the address's last segment, and shows the progress.
    /// Closes with DialogResult.OK once the file is there; a failed download closes with Abort, and
    /// closing the window cancels the download.
    /// </summary>
    public class FormDownload : FormUpdateStatus
    {
        private static readonly SmallLogger Log = SmallLogger.GetLogger(@"Download");

        private readonly WebClient _client = new WebClient();
        private readonly Uri _url;
        private readonly string _file;

        public FormDownload(string url, string folder)
        {
            _url = new Uri(url);
            _file = folder + _url.Segments[_url.Segments.Length - 1];
            _client.DownloadProgressChanged += (sender, e) => SetStatus(e.ProgressPercentage);
            _client.DownloadFileCompleted += Completed;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            Log.Info(@"Download {0} to {1}", _url, _file);
            _client.DownloadFileAsync(_url, _file);
        }

        private void Completed(object sender, AsyncCompletedEventArgs e)
        {
            if (e.Cancelled)
                return;
            if (e.Error != null)
            {
                Log.Error(@"Download failed: {0}", e.Error.Message);
                DialogResult = DialogResult.Abort;
                return;
            }
            SetStatus(100);
            DialogResult = DialogResult.OK;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (DialogResult != DialogResult.OK)
                _client.CancelAsync();
            base.OnFormClosing(e);
        }
    }
}

/*
 * Plays a comma-separated list of audio items taken from the play button's Tag, one after another
 * on a background thread. Items containing ".wav" are downloaded into memory and played; any other
 * item is escaped into a URL, downloaded to a temp file and played on the UI thread. The busy flag
 * and the disabled button stop a second run until the thread resets them through Invoke.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Media;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using TelsaRio.Properties;

namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        private void BookingServiceFrm_Load(object sender, EventArgs e)
        {
            Cursor = Cursors.Default;
        }
        private void btnPlay_Click(object sender, EventArgs e)
        {
            // Clicks are ignored while a run is active; only the worker thread clears busy.
            if (busy) return;
            string msg = AppShared.SafeString(btnPlay.Tag);
            if (string.IsNullOrEmpty(msg)) return;
            // Example: "a.wav,,hi" gives "a.wav" and "hi"; the empty item is dropped.
            string[] _audios = msg.Split(new char[]{','}, StringSplitOptions.RemoveEmptyEntries);

            btnPlay.Enabled = false;
            busy = true;

            thread = new Thread(() =>
            {
                foreach (var _audio in _audios)
                {
                    // The match is case-insensitive and can fall anywhere in the item.
                    if (_audio.ToLower().Contains(".wav"))
                        PlayWav(_audio.Trim());
                    else
                        GoogleTTS(_audio.Trim());
                }

                // The form may have closed during playback, so these exceptions from Invoke are
                // swallowed and the thread simply ends.
                try
                {
                    if (!IsDisposed)
                        Invoke((MethodInvoker)delegate
                        {
                            btnPlay.Enabled = true;
                            busy = false;
                        });
                }
                catch (ObjectDisposedException) { }
                catch (InvalidOperationException) { }

            })
            {
                // A background thread does not keep the process alive after the form closes.
                IsBackground = true
            };

            thread.Start();
        }
        private void PlayWav(string filePath)
        {
            try
            {
                using (WebClient client = new WebClient())
                using (MemoryStream ms = new MemoryStream(client.DownloadData(filePath)))
                using (SoundPlayer player = new SoundPlayer(ms))
                {
                    player.Load();
                    // PlaySync blocks until the clip ends, so the items play strictly in order.
                    player.PlaySync();
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("Error PlayWav >> " + ex.Message);
            }
        }
        private void GoogleTTS(string text)
        {
            try
            {
                // Spaces become '+' before escaping, e.g. "good day" becomes "good+day".
                string url = Uri.EscapeUriString(text.Replace(" ", "+").Trim());
                string filePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + ".mp3");

                using (WebClient client = new WebClient())
                {
                    client.DownloadFile(url, filePath);
                }

                // The clip plays synchronously on the UI thread, so the form stays blocked until
                // it ends.
                this.Invoke((MethodInvoker)delegate
                {
                    using (SoundPlayer player = new SoundPlayer(filePath))
                    {
                        player.Load();
                        player.PlaySync();
                    }
                });

            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("Error GoogleTTS >> " + ex.Message);
            }
        }
        private void ShowReport()
        {
            // The report is queued on the UI thread, and this method returns without waiting.
            this.BeginInvoke((MethodInvoker)DisplayReport);
        }
        private void btnPrint_Click(object sender, MouseEventArgs e)
        {
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

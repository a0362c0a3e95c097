/*
 * Provides helper members of the booking form: six certificate callbacks that accept a server
 * certificate only when SSL policy reports no errors, a route selection handler, small row and
 * string predicates, and nested classes that carry their own state for matching, label movement,
 * file import and audio playback. SelectRoute stores the chosen origin and destination ids in
 * LastFromId and LastToId before loading route times. FileImportWorker passes each file to the
 * form according to its extension, then switches to the form's thread to reset a control and a
 * field. AudioPlayer runs a file through a sequence of MCI commands and deletes it once playback
 * succeeds.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.Data.OleDb;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Serialization;
using System.Data.SqlClient;
using System.Net.Mail;
using System.Net.NetworkInformation;
using System.Management;
using System.Runtime.CompilerServices;


namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        /// <summary>
        /// Plain holder for three string properties with no logic of its own.
        /// </summary>
        public class authpera
        {
            public string AppName { get; set; }

            public string AppInfo { get; set; }

            public string SecretCode { get; set; }
        }

        /// <summary>
        /// Returns true, letting the TLS handshake continue, only when the policy errors value is
        /// exactly None; a name mismatch, chain error or missing certificate rejects the
        /// connection.
        /// </summary>
        private static bool ValidateServerCertificate(object sender, X509Certificate cert, X509Chain chain, SslPolicyErrors error) { return error == SslPolicyErrors.None; }

        /// <summary>
        /// Same check as ValidateServerCertificate; all six callbacks behave identically.
        /// </summary>
        private static bool ValidateServerCertificate2(object sender, X509Certificate cert, X509Chain chain, SslPolicyErrors error) { return error == SslPolicyErrors.None; }

        private static bool ValidateServerCertificate3(object sender, X509Certificate cert, X509Chain chain, SslPolicyErrors error) { return error == SslPolicyErrors.None; }

        private static bool ValidateServerCertificate4(object sender, X509Certificate cert, X509Chain chain, SslPolicyErrors error) { return error == SslPolicyErrors.None; }

        private static bool ValidateServerCertificate5(object sender, X509Certificate cert, X509Chain chain, SslPolicyErrors error) { return error == SslPolicyErrors.None; }

        private static bool ValidateServerCertificate6(object sender, X509Certificate cert, X509Chain chain, SslPolicyErrors policyErrors) { return policyErrors == SslPolicyErrors.None; }

        private void SelectRoute()
        {
            try
            {
                // Both ids are written to the form fields before the threshold check, so they
                // update even when no route list is loaded.
                LastFromId = AppShared.ConvertToInt32(cmbFromCity.SelectedValue);
                LastToId = AppShared.ConvertToInt32(cmbToCity.SelectedValue);
                bool focused = cmbToCity.Focus();

                // Each id must be greater than its own numeric threshold; if either fails, nothing
                // is loaded and the cursor is left unchanged.
                if (LastFromId > A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(187134) && LastToId > A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(187138))
                {
                    DataTable routeTable = FillRouteTimeList(LastFromId, LastToId);
                    // The cursor is reset only on this success path, not when an exception is
                    // caught.
                    Cursor.Current = Cursors.Default;
                }
            }
            catch (Exception ex)
            {
                // Any exception from the steps above is written to the error log with its full
                // text, including the stack trace, and is not shown to the user.
                AppShared.SetErrorLog(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(297038) + ex.ToString());
            }
        }

        /// <summary>
        /// A DBNull cell gives an empty string through ToString, while a missing column throws.
        /// </summary>
        private static string GetRowText(DataRow row) { return row[A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(9398)].ToString(); }

        /// <summary>
        /// Emptiness is compared against a flag taken from a numeric lookup: if the flag is nonzero
        /// this returns true for null or empty strings, and if it is zero it returns true for
        /// non-empty ones.
        /// </summary>
        private static bool HasText(string val) { return string.IsNullOrEmpty(val) == (A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(187118) != 0); }

        /// <summary>
        /// Places a fixed separator between the two parts; string concatenation treats a null part
        /// as empty.
        /// </summary>
        private static string JoinWithSeparator(string a, string b) { return a + A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(7349) + b; }

        private static string GetRowText2(DataRow row) { return row[A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(9398)].ToString(); }

        /// <summary>
        /// Same comparison as HasText, but with its own flag lookup, so the two results may differ.
        /// </summary>
        private static bool HasText2(string val) { return string.IsNullOrEmpty(val) == (A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(187122) != 0); }

        private static string JoinWithSeparator2(string a, string b) { return a + A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(7349) + b; }

        /// <summary>
        /// Field&lt;string&gt; yields null for DBNull, so a DBNull key counts as empty in the same
        /// flag-dependent comparison.
        /// </summary>
        private static bool HasKeyValue(DataRow row) { return string.IsNullOrEmpty(row.Field<string>(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(16192))) == (A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(187126) != 0); }

        /// <summary>
        /// Returns null rather than an empty string when the key cell is DBNull.
        /// </summary>
        private static string GetKeyValue(DataRow row) { return row.Field<string>(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(16192)); }

        /// <summary>
        /// Identity projection that passes each string through unchanged when used as a selector.
        /// </summary>
        private static string SelectSelf(string str) { return str; }

        /// <summary>
        /// Same flag-dependent emptiness test as HasKeyValue, applied to a different column.
        /// </summary>
        private static bool HasDetailValue(DataRow row) { return string.IsNullOrEmpty(row.Field<string>(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(44726))) == (A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(187130) != 0); }

        private static string GetDetailValue(DataRow row) { return row.Field<string>(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(44726)); }

        private static string SelectSelf2(string str) { return str; }

        /// <summary>
        /// Carries a key so that Matches can serve as a row predicate; the comparison is ordinal
        /// and case-sensitive against the SafeString form of the key column.
        /// </summary>
        private sealed class KeyMatcher
        {
            public string key;

            public bool Matches(DataRow row)
            {
                return AppShared.SafeString(row[A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(16192)]) == key;
            }
        }

        private sealed class KeyMatcher2
        {
            public string key;

            public bool Matches(DataRow row)
            {
                return AppShared.SafeString(row[A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(16192)]) == key;
            }
        }

        /// <summary>
        /// Matches calls Equals on the incoming value, so a null value throws, while a null text
        /// simply gives false.
        /// </summary>
        private sealed class TextMatcher
        {
            public string text;

            public bool Matches(string value)
            {
                return value.Equals(text);
            }
        }

        /// <summary>
        /// Shifts a label sideways by step pixels per call and can reset it to either edge; Y never
        /// changes.
        /// </summary>
        private sealed class LabelMover
        {
            public Label label;
            public Panel panel;
            public int step;

            public void MoveToRightEdge()
            {
                // The right edge is measured from the panel's width, that is, inside the panel's
                // own coordinates, minus a fixed offset.
                label.Location = new Point(panel.Width - A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(248014), label.Location.Y);
            }

            public void MoveLeft()
            {
                // Nothing limits the movement, so the label keeps going past an edge until one of
                // the reset methods is called; a negative step reverses the direction.
                label.Location = new Point(label.Location.X - step, label.Location.Y);
            }

            public void MoveToLeftEdge()
            {
                // The left edge is based on the panel's Location.X, its position within its
                // parent, plus a fixed offset.
                label.Location = new Point(panel.Location.X + A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(248018), label.Location.Y);
            }

            public void MoveRight()
            {
                label.Location = new Point(label.Location.X + step, label.Location.Y);
            }
        }

        /// <summary>
        /// Reads button.Text on every call, so matching follows the button's current caption; a
        /// null value throws.
        /// </summary>
        private sealed class ButtonTextMatcher
        {
            public Button button;

            public bool Matches(string value)
            {
                return value.Equals(button.Text);
            }
        }

        private sealed class FileImportWorker
        {
            public string[] files;
            public ITSBooking form;

            public void Run()
            {
                foreach (string file in files)
                {
                    // Entries are trimmed and blank ones skipped, so empty or whitespace-only
                    // lines never reach the handlers.
                    string path = file.Trim();
                    if (string.IsNullOrEmpty(path))
                    {
                        continue;
                    }

                    // Lowercasing makes the extension match case-insensitive; a path with no
                    // extension yields an empty string and matches neither branch.
                    string extension = Path.GetExtension(path).ToLower();
                    if (extension == A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(277031))
                    {
                        form.PlaySoundFile(path);
                    }
                    else if (extension == A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(354026))
                    {
                        form.QueueAnnouncementLines(path);
                    }
                }
                // Invoke runs Finish synchronously on the thread that owns the form, and does so
                // exactly once after the loop, even when no file matched.
                form.Invoke(new MethodInvoker(Finish));
            }

            private void Finish()
            {
                // Both the enabled state and the field value come from numeric flags, compared
                // against zero.
                form.c44f9eb49170bcb323e44a0bbdda29c5d.Enabled = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(248030) != 0;
                form.c339f7bb8b08af8ffa16d65eb5a1ff5f2 = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(248034) != 0;
            }
        }

        private sealed class AudioPlayer
        {
            public string filePath;
            public ITSBooking form;

            public void Play()
            {
                try
                {
                    // The same command is sent again after playback; its result is not checked in
                    // either place.
                    MciSendString(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(354035), null, A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(248038), IntPtr.Zero);
                    string openCommand = string.Format(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(354054), filePath);
                    // mciSendString returns zero on success; a nonzero code is logged, playback
                    // stops, and the file stays on disk.
                    int openResult = MciSendString(openCommand, null, A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(248042), IntPtr.Zero);
                    if (openResult != 0)
                    {
                        form.LogAudioError(openResult);
                        return;
                    }

                    // A failed play is handled the same way: the error is logged, the method
                    // returns early, and no deletion happens.
                    int playResult = MciSendString(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(354125), null, A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(248046), IntPtr.Zero);
                    if (playResult != 0)
                    {
                        form.LogAudioError(playResult);
                        return;
                    }

                    MciSendString(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(354035), null, A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(248050), IntPtr.Zero);
                    // The file is deleted only after open and play have both reported success; the
                    // Exists check skips deletion if it is already gone.
                    if (File.Exists(filePath))
                    {
                        File.Delete(filePath);
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions here, such as a file lock during deletion, are logged by message
                    // only, without the stack trace.
                    AppShared.SetErrorLog(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(354152) + ex.Message);
                }
            }
        }
    }
}

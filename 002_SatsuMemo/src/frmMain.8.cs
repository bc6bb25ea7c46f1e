/*
 * Exports the selected captures and checks for updates. Each capture is first rendered to a
 * temporary output image: the current capture's shapes are saved, CreateImageFileForOutput writes
 * the file, and the file is registered for deletion at exit. That file is then saved to disk in a
 * chosen format, attached to a new mail, handed to ENScript as a note, or uploaded with a message,
 * and the returned URL goes to the clipboard. Failures of the mail, note and upload calls are
 * shown through ShowOutputError. UpdateCheck records the check time, downloads the version text
 * and compares its first line with the running product version.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Windows.Forms;
using SatsuMemo.Exchange;
using SatsuMemo.Properties;
using SatsuMemoLib;
using SatsuMemoLib.Exchange;

namespace SatsuMemo
{
    /// <summary>
    /// キャプチャの出力(ディスク、メール、Evernote、Twitter)と更新の確認。
    /// </summary>
    public partial class frmMain
    {
        // saveFileDialog1 のフィルタの順(FilterIndex は 1 から)
        private static readonly ImageFormat[] sSaveFormats = { ImageFormat.Png, ImageFormat.Jpeg, ImageFormat.Gif, ImageFormat.Tiff, ImageFormat.Bmp };
        /// <summary>
        /// Pairs by index with sSaveFormats and with the save dialog's filter list, and both are
        /// read at FilterIndex - 1. For example, FilterIndex 2 gives Jpeg and ".jpg", so a new
        /// filter needs an entry at the same position in both arrays.
        /// </summary>
        private static readonly string[] sSaveExtensions = { ".png", ".jpg", ".gif", ".tif", ".bmp" };

        /// <summary>
        /// 更新の確認先から最新のバージョン(答えの一行目)を読み、この版より新しいかを伝える。
        /// </summary>
        private void UpdateCheck()
        {
            // Stored and saved before the download, so a check that fails still counts as the last
            // check.
            Settings.Default.LastUpdateCheck = DateTime.Now;
            Settings.Default.Save();
            Version latest;
            try
            {
                using (WebClient client = new WebClient())
                {
                    // Only the first line of the reply is used, and Trim drops a trailing '\r'.
                    // For example, "1.4.2\r\n..." gives 1.4.2. Text that is not a version makes
                    // the Version constructor throw, and the catch reports that like a network
                    // failure.
                    latest = new Version(client.DownloadString(Settings.Default.UpdateURL).Split('\n')[0].Trim());
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(this, "更新を確認できませんでした。\n" + e.Message, ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // 情報バージョンに付く "+コミット" などは比べない
            Version current = new Version(Application.ProductVersion.Split('+', '-')[0]);
            // Version compares its components in order, and a missing component counts as lower.
            // So a latest of "1.2.0" is newer than a current "1.2", and "1.10" is newer than
            // "1.9".
            if (latest > current)
            {
                MessageBox.Show(this, string.Format("新しいバージョン {0} が公開されています(お使いのバージョンは {1})。", latest, current), ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show(this, string.Format("お使いのバージョン {0} は最新です。", current), ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 図形を保存してから、キャプチャの出力画像(図形、保存範囲、透かし入り)を一時ファイルに作る。
        /// </summary>
        private List<KeyValuePair<CaptureItem, string>> CreateOutputFiles()
        {
            // Without this save, shapes still being edited on the current capture would be missing
            // from its output image.
            SaveShapeObjects(mCurrentCaptureID);
            List<KeyValuePair<CaptureItem, string>> files = new List<KeyValuePair<CaptureItem, string>>();
            ForeachSelectedCaptureItem(delegate(CaptureItem item)
            {
                string file = item.CreateImageFileForOutput();
                // The temporary file must outlive this method, because the mail, note or upload
                // step reads it afterwards. It is therefore deleted at program exit rather than
                // here.
                Common.DeleteFileOnTerminate(file);
                files.Add(new KeyValuePair<CaptureItem, string>(item, file));
            });
            return files;
        }

        /// <summary>
        /// The warning box shows the given message with the exception's message on the next line.
        /// </summary>
        private void ShowOutputError(string inMessage, Exception inError)
        {
            MessageBox.Show(this, inMessage + "\n" + inError.Message, ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// タイトルのうちファイル名に使えない文字を置き換える。
        /// </summary>
        private static string ToFileName(string inTitle)
        {
            // Each character the platform forbids in file names becomes '_'. For example, "a/b"
            // gives "a_b", and an empty title stays empty.
            foreach (char c in Path.GetInvalidFileNameChars())
            {
                inTitle = inTitle.Replace(c, '_');
            }
            return inTitle;
        }

        private static void SaveImageFile(string inOutputFile, string inFile, int inFilterIndex)
        {
            // Image.FromFile holds the file open until disposal, which the using ends.
            // inFilterIndex must be 1 to 5, or the array access throws.
            using (Image image = Image.FromFile(inOutputFile))
            {
                image.Save(inFile, sSaveFormats[inFilterIndex - 1]);
            }
        }

        /// <summary>
        /// 一つならファイル名を尋ね、選んだ種類の形式で保存する。複数ならフォルダを尋ね、
        /// 前回の種類でタイトルを名前にして一つずつ保存する。
        /// </summary>
        private void menuSavetoDisk_Click(object sender, EventArgs e)
        {
            if (!IsListSelected)
            {
                return;
            }
            List<KeyValuePair<CaptureItem, string>> files = CreateOutputFiles();
            // With one capture, the chosen filter is kept in SaveFileType, and the multi-capture
            // path below saves in that type next time.
            if (files.Count == 1)
            {
                saveFileDialog1.FileName = ToFileName(files[0].Key.Title);
                if (saveFileDialog1.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                Settings.Default.SaveFileType = saveFileDialog1.FilterIndex;
                SaveImageFile(files[0].Value, saveFileDialog1.FileName, saveFileDialog1.FilterIndex);
                return;
            }
            if (folderBrowserDialog1.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }
            // This is the type chosen in the last single save. It must be 1 to 5 to index both
            // arrays.
            int type = Settings.Default.SaveFileType;
            foreach (KeyValuePair<CaptureItem, string> pair in files)
            {
                // 同じタイトルのキャプチャが上書きし合わないよう番号を付ける
                string name = Path.Combine(folderBrowserDialog1.SelectedPath, ToFileName(pair.Key.Title));
                string file = name + sSaveExtensions[type - 1];
                // Each name is checked against files already on disk, including ones saved earlier
                // in this loop. If "Shot.png" exists, the next is "Shot (2).png", then "Shot
                // (3).png".
                for (int i = 2; File.Exists(file); i++)
                {
                    file = string.Format("{0} ({1}){2}", name, i, sSaveExtensions[type - 1]);
                }
                SaveImageFile(pair.Value, file, type);
            }
        }

        /// <summary>
        /// 選んだキャプチャの出力画像を添付した新しいメールを作る。
        /// </summary>
        private void menuSendMail_Click(object sender, EventArgs e)
        {
            if (!IsListSelected)
            {
                return;
            }
            // Titles become the subject joined by ", ", so "A" and "B" give "A, B". The body is
            // empty and every output file is attached.
            List<string> titles = new List<string>();
            List<string> files = new List<string>();
            foreach (KeyValuePair<CaptureItem, string> pair in CreateOutputFiles())
            {
                titles.Add(pair.Key.Title);
                files.Add(pair.Value);
            }
            try
            {
                MapiMail.SendMail(Handle, string.Join(", ", titles.ToArray()), string.Empty, files.ToArray());
            }
            catch (Exception ex)
            {
                ShowOutputError("メールを作れませんでした。", ex);
            }
        }

        /// <summary>
        /// 選んだキャプチャごとに、出力画像とタイトルのノートを Evernote に作る。
        /// </summary>
        private void menuSavetoEvernote_Click(object sender, EventArgs e)
        {
            if (!IsListSelected)
            {
                return;
            }
            // One note is made per capture, in output order. An exception stops the loop, so notes
            // already made stay and later ones are not made.
            ENLib.ENScript script = new ENLib.ENScript(Settings.Default.ENScriptPath);
            try
            {
                foreach (KeyValuePair<CaptureItem, string> pair in CreateOutputFiles())
                {
                    script.CreateNote(pair.Value, pair.Key.Title);
                }
            }
            catch (Exception ex)
            {
                ShowOutputError("Evernote にノートを作れませんでした。", ex);
            }
        }

        /// <summary>
        /// メッセージを尋ねて、フォーカスのあるキャプチャの出力画像を投稿する。投稿した画像の
        /// URL はクリップボードに置いて知らせる。
        /// </summary>
        private void menuSaveToTwitPic_Click(object sender, EventArgs e)
        {
            // Only the focused capture is posted, not the whole selection.
            CaptureItem item = GetCurrentCaptureItem();
            if (item == null)
            {
                return;
            }
            using (dlgPostMessage dlg = new dlgPostMessage(item.Title))
            {
                if (dlg.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                // Shapes are saved and the image is made only after the dialog returns OK, by the
                // same steps CreateOutputFiles takes for one item.
                SaveShapeObjects(mCurrentCaptureID);
                string file = item.CreateImageFileForOutput();
                Common.DeleteFileOnTerminate(file);
                string url;
                try
                {
                    url = PictureUploader.Upload(Settings.Default.UploadURL, file, dlg.Message);
                }
                catch (Exception ex)
                {
                    ShowOutputError("画像を投稿できませんでした。", ex);
                    return;
                }
                // The URL reaches the clipboard only when the upload returned without an
                // exception.
                Clipboard.SetText(url);
                MessageBox.Show(this, "画像を投稿しました。URL をクリップボードにコピーしました。\n" + url, ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
    }
}

/*
 * Reads images, cursors and the application icon from files embedded in the assembly, each found
 * under the SatsuMemo.Resources. prefix plus its file name. Every property access opens the
 * resource stream again and builds a new object, so each caller gets its own Icon or Bitmap and
 * each access decodes the file anew. Cursors are handed back as the raw bytes of the .cur file
 * rather than as Cursor objects.
 */
using System.Drawing;
using System.IO;

namespace SatsuMemo.Properties
{
    /// <summary>
    /// プログラムの画像・カーソル・アイコン。絵はまだ無いので、Resources フォルダの各ファイルは単色の
    /// 仮のもの(ボタンの絵は縁の透けた四角で、押したツールは縁の色で分かる。カーソルは小さな白い四角、
    /// アイコンは赤い四角)。
    /// </summary>
    internal class Resources
    {
        internal static Icon App
        {
            get { return new Icon(Load("App.ico")); }
        }

        /// <summary>
        /// Raw .cur file bytes, which still have to be made into a Cursor before use.
        /// </summary>
        internal static byte[] CursorOpenHand
        {
            get { return Bytes("CursorOpenHand.cur"); }
        }

        internal static byte[] CursorCloseHand
        {
            get { return Bytes("CursorCloseHand.cur"); }
        }

        internal static byte[] CursorTrimming
        {
            get { return Bytes("CursorTrimming.cur"); }
        }

        internal static Bitmap Ascending
        {
            // The stream is not disposed, because a Bitmap built from a stream reads from it for
            // the whole lifetime of the bitmap.
            get { return new Bitmap(Load("Ascending.png")); }
        }

        internal static Bitmap Bold
        {
            get { return new Bitmap(Load("Bold.png")); }
        }

        internal static Bitmap Capture
        {
            get { return new Bitmap(Load("Capture.png")); }
        }

        internal static Bitmap Descending
        {
            get { return new Bitmap(Load("Descending.png")); }
        }

        internal static Bitmap DragScroll
        {
            get { return new Bitmap(Load("DragScroll.png")); }
        }

        internal static Bitmap Evernote
        {
            get { return new Bitmap(Load("Evernote.png")); }
        }

        internal static Bitmap Italic
        {
            get { return new Bitmap(Load("Italic.png")); }
        }

        internal static Bitmap Protect
        {
            get { return new Bitmap(Load("Protect.png")); }
        }

        internal static Bitmap ProtectColor
        {
            get { return new Bitmap(Load("ProtectColor.png")); }
        }

        internal static Bitmap Redo
        {
            get { return new Bitmap(Load("Redo.png")); }
        }

        internal static Bitmap SendToApp
        {
            get { return new Bitmap(Load("SendToApp.png")); }
        }

        /// <summary>
        /// Toolbar background picture, loaded like the button images and returned as a new Bitmap
        /// each time.
        /// </summary>
        internal static Bitmap ToolBarBack
        {
            get { return new Bitmap(Load("ToolBarBack.png")); }
        }

        internal static Bitmap Trimming
        {
            get { return new Bitmap(Load("Trimming.png")); }
        }

        internal static Bitmap Twitter
        {
            get { return new Bitmap(Load("Twitter.png")); }
        }

        internal static Bitmap UnProtect
        {
            get { return new Bitmap(Load("UnProtect.png")); }
        }

        internal static Bitmap Underline
        {
            get { return new Bitmap(Load("Underline.png")); }
        }

        internal static Bitmap Undo
        {
            get { return new Bitmap(Load("Undo.png")); }
        }

        /// <summary>
        /// The lower-case names match their embedded files exactly; manifest resource lookup is
        /// case-sensitive, so renaming a file means changing this string too.
        /// </summary>
        internal static Bitmap copy
        {
            get { return new Bitmap(Load("copy.png")); }
        }

        internal static Bitmap cut
        {
            get { return new Bitmap(Load("cut.png")); }
        }

        internal static Bitmap delete
        {
            get { return new Bitmap(Load("delete.png")); }
        }

        internal static Bitmap ftp
        {
            get { return new Bitmap(Load("ftp.png")); }
        }

        internal static Bitmap paste
        {
            get { return new Bitmap(Load("paste.png")); }
        }

        internal static Bitmap search
        {
            get { return new Bitmap(Load("search.png")); }
        }

        /// <summary>
        /// Japanese property names load files of the same names, so the string must equal the
        /// embedded file name character for character.
        /// </summary>
        internal static Bitmap クリップボード保存
        {
            get { return new Bitmap(Load("クリップボード保存.png")); }
        }

        internal static Bitmap マウスカーソル
        {
            get { return new Bitmap(Load("マウスカーソル.png")); }
        }

        internal static Bitmap マスキング
        {
            get { return new Bitmap(Load("マスキング.png")); }
        }

        internal static Bitmap メール送信
        {
            get { return new Bitmap(Load("メール送信.png")); }
        }

        /// <summary>
        /// Names ending in _別バージョン are resources of their own, read from separate files in the same
        /// way.
        /// </summary>
        internal static Bitmap メール送信_別バージョン
        {
            get { return new Bitmap(Load("メール送信_別バージョン.png")); }
        }

        internal static Bitmap 保存_別バージョン
        {
            get { return new Bitmap(Load("保存_別バージョン.png")); }
        }

        internal static Bitmap 囲み_別バージョン
        {
            get { return new Bitmap(Load("囲み_別バージョン.png")); }
        }

        internal static Bitmap 文字
        {
            get { return new Bitmap(Load("文字.png")); }
        }

        internal static Bitmap 直線
        {
            get { return new Bitmap(Load("直線.png")); }
        }

        internal static Bitmap 矢印
        {
            get { return new Bitmap(Load("矢印.png")); }
        }

        internal static Bitmap 記号
        {
            get { return new Bitmap(Load("記号.png")); }
        }

        internal static Bitmap 設定
        {
            get { return new Bitmap(Load("設定.png")); }
        }

        private static Stream Load(string inName)
        {
            // The manifest name is the namespace, the folder and the file name joined by dots;
            // GetManifestResourceStream returns null when no resource has that name.
            return typeof(Resources).Assembly.GetManifestResourceStream("SatsuMemo.Resources." + inName);
        }

        private static byte[] Bytes(string inName)
        {
            // CopyTo reads the resource stream to its end, and ToArray copies the buffer out
            // before the MemoryStream is disposed, so the returned array stays valid.
            using (MemoryStream stream = new MemoryStream())
            {
                Load(inName).CopyTo(stream);
                return stream.ToArray();
            }
        }
    }
}

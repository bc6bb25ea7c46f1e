using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using SatsuMemoLib;

namespace SatsuMemo
{
    /// <summary>
    /// キャプチャの出力(ディスク、メール、Evernote、Twitter)と更新の確認。
    /// </summary>
    public partial class frmMain
    {
        private void UpdateCheck()
        {
            throw new NotImplementedException();
        }

        private void menuSavetoDisk_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException();
        }

        private void menuSendMail_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException();
        }

        private void menuSavetoEvernote_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException();
        }

        private void menuSaveToTwitPic_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException();
        }
    }
}

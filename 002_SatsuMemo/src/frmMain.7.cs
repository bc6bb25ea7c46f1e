using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using SatsuMemoLib;

namespace SatsuMemo
{
    /// <summary>
    /// 撮影とアプリへの送信(キャプチャエージェントを通す)。
    /// </summary>
    public partial class frmMain
    {
        /// <summary>
        /// エージェントが知っている連携アプリ。エージェントが答えなければ空。
        /// </summary>
        private List<SatsuMemoAPI.APIUserClient> GetAPIClients(IAgentController controller)
        {
            List<SatsuMemoAPI.APIUserClient> clients = null;
            Common.IgnoreError(delegate { clients = controller.GetAPIClients(); });
            return clients ?? new List<SatsuMemoAPI.APIUserClient>();
        }

        private void SendImageToAPIClient(SatsuMemoAPI.APIUserClient inClient)
        {
            throw new NotImplementedException();
        }


        private void menuCaptureDesktop_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException();
        }

        private void menuCaptureActiveWindow_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException();
        }

        private void menuCaptureSelect_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException();
        }

        private void pdmDesktop_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException();
        }

        private void pdmActive_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException();
        }

        private void pdmSelect_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException();
        }

        private void btnCapture_ButtonClick(object sender, EventArgs e)
        {
            throw new NotImplementedException();
        }

        private void menuitem_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException();
        }
    }
}

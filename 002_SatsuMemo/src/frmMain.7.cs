/*
 * Sends captured images to linked applications and starts new captures, both through the capture
 * agent's controller. Sending saves the shape objects, makes an output image file from the current
 * capture item and hands it to the chosen client. Capturing minimizes the window and asks the
 * agent to write into the captures root folder; the split-button items also store the chosen mode
 * as the default.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using SatsuMemo.Properties;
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
            // When the call leaves clients unset, whether it failed or answered null, an empty
            // list is returned.
            Common.IgnoreError(delegate { clients = controller.GetAPIClients(); });
            return clients ?? new List<SatsuMemoAPI.APIUserClient>();
        }

        /// <summary>
        /// 編集中のキャプチャを図形を描いた出力画像にして連携アプリに送り、次の既定の送り先にする。
        /// </summary>
        private void SendImageToAPIClient(SatsuMemoAPI.APIUserClient inClient)
        {
            // Shapes are saved before the item is read, so the output file is made after the
            // editor's shapes are stored.
            SaveShapeObjects(mCurrentCaptureID);
            CaptureItem item = GetCurrentCaptureItem();
            if (item == null)
            {
                return;
            }
            string file = item.CreateImageFileForOutput();
            AgentController.GetController("jp.co.bravonix.SatsuMemoAgent").SendImage(inClient, file);
            // Remembered only after the send call has returned.
            _LastSelectedAPIClient = inClient;
        }

        private void menuitem_Click(object sender, EventArgs e)
        {
            // Each client menu item carries its client in Tag.
            SendImageToAPIClient((SatsuMemoAPI.APIUserClient)((ToolStripItem)sender).Tag);
        }

        /// <summary>
        /// 窓を最小化して、保存フォルダへの撮影をエージェントに頼む。できたキャプチャは
        /// NotifyCaptureResult に届き、そこで窓が戻り一覧が読み直される。
        /// </summary>
        private void StartCapture(string inMode)
        {
            mNeedNormalize = true;
            WindowState = FormWindowState.Minimized;
            AgentController.GetController("jp.co.bravonix.SatsuMemoAgent").Capture(inMode, mCaptures.RootFolder);
        }

        /// <summary>
        /// 撮影ボタンの既定のモードを選んで撮影する。
        /// </summary>
        private void StartCaptureAsDefault(ToolStripMenuItem inItem, string inMode)
        {
            // Exactly one of the three default-mode items ends up checked.
            pdmDesktop.Checked = inItem == pdmDesktop;
            pdmActive.Checked = inItem == pdmActive;
            pdmSelect.Checked = inItem == pdmSelect;
            // The mode is also stored in the settings.
            Settings.Default.LastCaptureMode = inMode;
            StartCapture(inMode);
        }

        private void menuCaptureDesktop_Click(object sender, EventArgs e)
        {
            // Menu captures do not change the capture button's default.
            StartCapture("Desktop");
        }

        private void menuCaptureActiveWindow_Click(object sender, EventArgs e)
        {
            StartCapture("Active");
        }

        private void menuCaptureSelect_Click(object sender, EventArgs e)
        {
            StartCapture("Select");
        }

        private void pdmDesktop_Click(object sender, EventArgs e)
        {
            StartCaptureAsDefault(pdmDesktop, "Desktop");
        }

        private void pdmActive_Click(object sender, EventArgs e)
        {
            StartCaptureAsDefault(pdmActive, "Active");
        }

        private void pdmSelect_Click(object sender, EventArgs e)
        {
            StartCaptureAsDefault(pdmSelect, "Select");
        }

        private void btnCapture_ButtonClick(object sender, EventArgs e)
        {
            // Active wins over Select; with neither checked, the desktop is captured.
            StartCapture(pdmActive.Checked ? "Active" : (pdmSelect.Checked ? "Select" : "Desktop"));
        }
    }
}

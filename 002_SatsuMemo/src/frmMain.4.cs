/*
 * Builds and drives the form's send-to-application split button from the API clients reported by
 * the agent controller. Opening the dropdown rebuilds one menu entry per application name, adds a
 * submenu when that application has several clients, and marks the entry that matches
 * _LastSelectedAPIClient. Clicking the button itself, and its icon, both use
 * GetLastSelectedAPIClient, which picks the remembered client or falls back to the first one
 * found. Each menu item carries its client in Tag for menuitem_Click.
 */
namespace SatsuMemo
{
    public partial class frmMain : SatsuMemoLib.frmBase
    {
        private void btnSendToApp_DropDownOpening(object sender, System.EventArgs e)
        {
            // The items are rebuilt on every opening so they match the clients running now;
            // clearing first stops entries from earlier openings piling up.
            this.btnSendToApp.DropDown.Items.Clear();

            var controller = SatsuMemoLib.AgentController.GetController("jp.co.bravonix.SatsuMemoAgent");
            System.Collections.Generic.List<SatsuMemoLib.SatsuMemoAPI.APIUserClient> clients = this.GetAPIClients(controller);
            // With no clients the dropdown is left empty.
            if(clients.Count > 0)
            {
                // Groups clients by AppName: for clients A, A, B this yields two entries, A
                // holding two clients and B holding one.
                System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<SatsuMemoLib.SatsuMemoAPI.APIUserClient>> menu = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<SatsuMemoLib.SatsuMemoAPI.APIUserClient>>();
                foreach(var c in clients)
                {
                    if(!menu.ContainsKey(c.AppName)) {
                        menu[c.AppName] = new System.Collections.Generic.List<SatsuMemoLib.SatsuMemoAPI.APIUserClient>();
                    }
                    menu[c.AppName].Add(c);
                }

                System.Windows.Forms.ToolStripItemCollection itemc = this.btnSendToApp.DropDown.Items;
                foreach(System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.List<SatsuMemoLib.SatsuMemoAPI.APIUserClient>> pair in menu)
                {
                    string menuTitle = string.Format("{0}に送る", pair.Key);
                    System.Windows.Forms.ToolStripMenuItem parentMenuItem = new System.Windows.Forms.ToolStripMenuItem(menuTitle);
                    // The icon comes from the first client's window only; the Icon is disposed
                    // once it has been copied to a bitmap.
                    if(pair.Value.Count > 0) {
                        System.Drawing.Icon icon = this.GetApplicationIconFromWindow(pair.Value[0].WindowHandle);
                        if(icon != null) {
                            parentMenuItem.Image = icon.ToBitmap();
                            icon.Dispose();
                        }
                    }
                    itemc.Add(parentMenuItem);

                    // A single-client application gets a clickable parent item that carries the
                    // client in Tag and is checked when it matches the last selection.
                    if(pair.Value.Count == 1)
                    {
                        parentMenuItem.Click += this.menuitem_Click;
                        parentMenuItem.Tag = pair.Value[0];
                        parentMenuItem.Checked = pair.Value[0].IsSameClient(this._LastSelectedAPIClient);
                    }
                    else
                    {
                        // For several clients the parent only opens a submenu; the |= leaves the
                        // parent checked if any child matches the last selection.
                        foreach(SatsuMemoLib.SatsuMemoAPI.APIUserClient c in pair.Value)
                        {
                            System.Windows.Forms.ToolStripMenuItem menuItem = new System.Windows.Forms.ToolStripMenuItem(SatsuMemoLib.SatsuMemoAPI.GetClientTitle(c));
                            menuItem.Click += this.menuitem_Click;
                            menuItem.Tag = c;
                            parentMenuItem.DropDownItems.Add(menuItem);
                            parentMenuItem.Checked |= c.IsSameClient(this._LastSelectedAPIClient);
                        }
                    }
                }
            }
        }

        // ウインドウハンドルからアプケーションのExeを取ってきてアイコンをゲット
        private System.Drawing.Icon GetApplicationIconFromWindow(System.IntPtr inWindowHandle)
        {
            // result is set only by the delegate's last step, so it stays null if an earlier step
            // fails.
            System.Drawing.Icon result = null;
            SatsuMemoLib.Common.IgnoreError(delegate()
            {
                uint processId;
                // The Win32 call fills in the id of the process that owns the window; it is cast
                // to int because GetProcessById takes an int.
                GetWindowThreadProcessId(inWindowHandle, out processId);
                string exe;
                using (System.Diagnostics.Process inProcess = System.Diagnostics.Process.GetProcessById((int)processId))
                {
                    // Only the executable path is kept, so the Process can be disposed before the
                    // icon is extracted.
                    exe = inProcess.MainModule.FileName;
                }

                // ExtractAssociatedIcon returns a new Icon, which the callers here dispose.
                result = System.Drawing.Icon.ExtractAssociatedIcon(exe);
            }
            );

            return result;
        }

        private void btnSendToApp_MouseEnter(object sender, System.EventArgs e)
        {
            // Refreshing on hover keeps the icon in step with the client a click would target.
            UpdateSendToAppIcon();
        }

        private void UpdateSendToAppIcon()
        {
            System.Drawing.Icon icon = null;
            SatsuMemoLib.SatsuMemoAPI.APIUserClient client = this.GetLastSelectedAPIClient();
            if (client != null)
            {
                icon = this.GetApplicationIconFromWindow(client.WindowHandle);
            }

            // Every image the button shows is made for it alone, so the one replaced is disposed.
            System.Drawing.Image previous = this.btnSendToApp.Image;
            if (icon != null)
            {
                // Both the extracted icon and the intermediate bitmap are disposed; only the 24×24
                // copy is kept on the button.
                using (icon)
                using (System.Drawing.Bitmap bitmap = icon.ToBitmap())
                {
                    this.btnSendToApp.Image = new System.Drawing.Bitmap(bitmap, 24, 24);
                }
            }
            else
            {
                this.btnSendToApp.Image = SatsuMemo.Properties.Resources.SendToApp;
            }
            // The old image is disposed only after the new one is assigned, so the button never
            // holds a disposed image.
            if (previous != null)
            {
                previous.Dispose();
            }
        }

        private SatsuMemoLib.SatsuMemoAPI.APIUserClient GetLastSelectedAPIClient()
        {
            var controller = SatsuMemoLib.AgentController.GetController("jp.co.bravonix.SatsuMemoAgent");
            System.Collections.Generic.List<SatsuMemoLib.SatsuMemoAPI.APIUserClient> clients = this.GetAPIClients(controller);
            // If clients are X and Y and Y was last selected, Y is returned; if the remembered
            // client is gone, X is returned; an empty list gives null.
            SatsuMemoLib.SatsuMemoAPI.APIUserClient target = clients.Find((SatsuMemoLib.SatsuMemoAPI.APIUserClient X) => { return X.IsSameClient(this._LastSelectedAPIClient); });
            if (target == null && clients.Count > 0)
            {
                target = clients[0];
            }
            return target;
        }

        private void btnSendToApp_ButtonClick(object sender, System.EventArgs e)
        {
            SatsuMemoLib.SatsuMemoAPI.APIUserClient target = GetLastSelectedAPIClient();
            // target is null only when no client is available.
            if (target != null)
            {
                SendImageToAPIClient(target);
            }
            else
            {
                string message = "この機能は、撮メモと連携するアプリケーションが起動しているときに使用できます。\r\n\r\n連携アプリケーションの使用方法はサポートサイトをご覧ください。";
                System.Windows.Forms.DialogResult result = System.Windows.Forms.MessageBox.Show(this, message, this.ProductName, System.Windows.Forms.MessageBoxButtons.OKCancel);
                // Choosing OK opens the support page; Cancel just closes the box.
                if(result == System.Windows.Forms.DialogResult.OK) {
                    string url = "http://support.example/memo/app.html";
                    System.Diagnostics.Process.Start(url);

                }
            }
        }

        #region Windows フォーム デザイナで生成されたコード
        // ------------------------------------------------------------------------
        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit Dispose, not from a finaliser call with
            // disposing false.
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

    }
}

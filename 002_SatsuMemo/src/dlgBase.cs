/*
 * Base dialog that builds its layout in code: a two-column table of label and control rows above a
 * right-to-left row of buttons. Subclasses call AddRow, AddMessage and AddButton in their
 * constructor, because OnLoad measures whatever rows and buttons exist when the form loads and
 * sizes the window to them. AddButton also chooses AcceptButton and CancelButton from the results
 * it is given.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SatsuMemo
{
    /// <summary>
    /// ダイアログの台紙: 上に見出しと入力欄の行、下にボタンを並べる。
    /// </summary>
    public class dlgBase : Form
    {
        private readonly TableLayoutPanel mRows = new TableLayoutPanel();
        private readonly FlowLayoutPanel mButtons = new FlowLayoutPanel();

        public dlgBase(string inTitle)
        {
            Text = inTitle;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Padding = new Padding(8);
            mRows.AutoSize = true;
            mRows.ColumnCount = 2;
            mRows.Dock = DockStyle.Top;
            mButtons.AutoSize = true;
            mButtons.FlowDirection = FlowDirection.RightToLeft;
            mButtons.Dock = DockStyle.Top;
            // With Dock Top, the control added last is docked first and ends up uppermost, so
            // adding mButtons before mRows places the buttons under the rows.
            Controls.Add(mButtons);
            Controls.Add(mRows);
        }

        /// <summary>
        /// 行とボタンが収まる大きさにする。
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Size buttons = mButtons.GetPreferredSize(Size.Empty);
            // The window is as wide as the wider of the row table and the button row.
            int width = Math.Max(mRows.GetPreferredSize(Size.Empty).Width, buttons.Width);
            // Mono の TableLayoutPanel は二列にまたがる欄(メッセージなど)を幅に数えない
            foreach (Control control in mRows.Controls)
            {
                if (mRows.GetColumnSpan(control) == 2)
                {
                    // A spanning control's own preferred width plus its left and right margins,
                    // for example 300 + 6 = 306, can raise the width.
                    width = Math.Max(width, control.GetPreferredSize(Size.Empty).Width + control.Margin.Horizontal);
                }
            }
            // 幅を決めてから並べ直し、折り返したメッセージの高さで行の高さを取る
            ClientSize = new Size(width + Padding.Horizontal, ClientSize.Height);
            // Lays out again at the new width so wrapped labels report their real height before
            // mRows.Height is read below.
            PerformLayout();
            // For example rows 150 high, buttons 29, padding 8 + 8 and margins 3 + 3 on each panel
            // give a client height of 150 + 29 + 16 + 6 + 6 = 207.
            ClientSize = new Size(ClientSize.Width, mRows.Height + buttons.Height + Padding.Vertical + mRows.Margin.Vertical + mButtons.Margin.Vertical);
        }

        /// <summary>
        /// 見出し inLabel と入力欄の一行。見出しが null なら入力欄が行いっぱいに広がる。
        /// </summary>
        protected T AddRow<T>(string inLabel, T inControl) where T : Control
        {
            // The table fills cells in order, so the label takes the left column and the control
            // the right one.
            if (inLabel != null)
            {
                mRows.Controls.Add(new Label { Text = inLabel, AutoSize = true, Anchor = AnchorStyles.Left });
            }
            else
            {
                // The span is set before Add, so the control occupies both columns of a row by
                // itself.
                mRows.SetColumnSpan(inControl, 2);
            }
            mRows.Controls.Add(inControl);
            return inControl;
        }

        protected Label AddMessage(string inMessage)
        {
            // A width cap of 420 with no height cap makes a long message wrap, and the 12-pixel
            // bottom margin separates it from the next row.
            return AddRow(null, new Label { Text = inMessage, AutoSize = true, MaximumSize = new Size(420, 0), Margin = new Padding(3, 3, 3, 12) });
        }

        /// <summary>
        /// 右から順に並ぶボタン。inResult が None のボタンはダイアログを閉じない。
        /// </summary>
        protected Button AddButton(string inText, DialogResult inResult)
        {
            Button button = new Button { Text = inText, AutoSize = true, DialogResult = inResult };
            mButtons.Controls.Add(button);
            // An OK button always becomes AcceptButton, replacing any earlier one. Otherwise the
            // first button that is not Cancel takes it, so Yes then OK ends with OK, while a lone
            // Cancel leaves it unset.
            if (inResult == DialogResult.OK || (AcceptButton == null && inResult != DialogResult.Cancel))
            {
                AcceptButton = button;
            }
            // Escape triggers the Cancel button, and the last one added wins.
            if (inResult == DialogResult.Cancel)
            {
                CancelButton = button;
            }
            return button;
        }
    }
}

/*
 * Dialogs built on dlgBase by adding message text, labeled rows and buttons: the trial notice, the
 * expiry dialog, license key entry, editing of a capture's info entries, and the options page.
 * Each button carries the DialogResult it closes with. Where OK must also store data, its Click
 * handler writes the values before the dialog returns. dlgExpired closes with OK only when
 * RegisterAction reports success.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SatsuMemo.Properties;
using SatsuMemoLib;

namespace SatsuMemo
{
    /// <summary>
    /// 試用期間が終わったときのダイアログ。ライセンスの登録に成功したときだけ OK で閉じる。
    /// </summary>
    public class dlgExpired : dlgBase
    {
        /// <summary>
        /// Receives this dialog as its argument. Returning true closes the dialog with OK; false,
        /// or an unset action, leaves it open for another try or for 終了.
        /// </summary>
        public Func<object, bool> RegisterAction;

        public dlgExpired() : base(Application.ProductName)
        {
            AddMessage("試用期間が終了しました。引き続きお使いいただくには、ライセンスを登録してください。");
            AddButton("終了", DialogResult.Cancel);
            // DialogResult.None keeps this button from closing the dialog by itself, so only the
            // handler's success path sets OK.
            AddButton("ライセンスを登録(&R)...", DialogResult.None).Click += delegate
            {
                if (RegisterAction != null && RegisterAction(this))
                {
                    DialogResult = DialogResult.OK;
                }
            };
        }
    }

    /// <summary>
    /// 試用中の案内。OK = 購入、Retry = ライセンスの登録、Cancel = 試用を続ける。
    /// </summary>
    public class dlgTrialAlert : dlgBase
    {
        public dlgTrialAlert() : base(Application.ProductName)
        {
            // The 30 days in this text is a literal of its own, separate from
            // ProductLicense.cTrialDays, so the two must be changed together.
            AddMessage("この製品は試用版です。試用期間は最初の起動から 30 日間で、出力する画像には透かしが入ります。");
            AddButton("試用を続ける", DialogResult.Cancel);
            AddButton("ライセンスを登録(&R)...", DialogResult.Retry);
            AddButton("購入する(&B)...", DialogResult.OK);
        }
    }

    /// <summary>
    /// ライセンスキーの入力。
    /// </summary>
    public class dlgLicenseKey : dlgBase
    {
        private readonly TextBox mKey;

        public dlgLicenseKey() : base("ライセンスの登録")
        {
            mKey = AddRow("ライセンスキー(&K):", new TextBox { Width = 260 });
            AddButton("キャンセル", DialogResult.Cancel);
            AddButton("OK", DialogResult.OK);
        }

        public string Key
        {
            get { return mKey.Text.Trim(); }
        }
    }

    /// <summary>
    /// キャプチャの付加情報の修正。OK で CaptureItem.Info に書き込む(保存は呼び出し側)。
    /// </summary>
    public class dlgCaptureInfo : dlgBase
    {
        /// <summary>
        /// sKeys and sLabels are parallel: label i belongs to key i, so both arrays must keep the
        /// same order and length.
        /// </summary>
        private static readonly string[] sKeys = { CaptureItem.InfoKey.Title, CaptureItem.InfoKey.Application, CaptureItem.InfoKey.URL, CaptureItem.InfoKey.UserMemo, CaptureItem.InfoKey.TextCapture };
        private static readonly string[] sLabels = { "タイトル(&T):", "アプリケーション(&A):", "URL(&U):", "メモ(&M):", "テキスト(&X):" };

        public dlgCaptureInfo(CaptureItem inItem) : base("キャプチャ情報の修正")
        {
            TextBox[] boxes = new TextBox[sKeys.Length];
            for (int i = 0; i < sKeys.Length; i++)
            {
                // Indexes 3 and 4, memo and text, get 60-pixel multi-line boxes with a vertical
                // scroll bar; the first three stay single-line at 20 pixels.
                bool multiline = i >= 3;
                boxes[i] = AddRow(sLabels[i], new TextBox { Width = 320, Multiline = multiline, Height = multiline ? 60 : 20, ScrollBars = multiline ? ScrollBars.Vertical : ScrollBars.None });
                boxes[i].Text = Common.GetValueDef(inItem.Info, sKeys[i], string.Empty);
            }
            AddButton("キャンセル", DialogResult.Cancel);
            // The Click handler runs before the dialog closes with OK, so by the time ShowDialog
            // returns, all five keys in Info have been set to the box texts.
            AddButton("OK", DialogResult.OK).Click += delegate
            {
                for (int i = 0; i < sKeys.Length; i++)
                {
                    inItem.Info[sKeys[i]] = boxes[i].Text;
                }
            };
        }
    }

    /// <summary>
    /// オプション: 保存フォルダ、外観の色、外部ツールと送り先、自動削除の上限。OK で設定に書き込む。
    /// </summary>
    public class dlgOption : dlgBase
    {
        /// <summary>
        /// Each entry is a Settings property name used as an indexer key, so it must match exactly;
        /// an unknown name throws SettingsPropertyNotFoundException.
        /// </summary>
        private static readonly string[] sColors = { "BorderColor1", "BorderColor2", "ClientColor1", "ClientColor2", "ToolBarColor", "ToolBarBackColor" };
        private static readonly string[] sColorLabels = { "枠の色 1:", "枠の色 2:", "背景色 1:", "背景色 2:", "ツールバーの色:", "ツールバーの背景色:" };

        public dlgOption() : base("オプション")
        {
            // The box starts from the SaveFolder getter, so an empty setting shows the resolved
            // default folder, and OK stores that full path.
            TextBox folder = AddRow("保存フォルダ(&F):", new TextBox { Width = 320, Text = Product.Default.SaveFolder });
            AddRow(null, new Button { Text = "参照(&B)...", AutoSize = true, Anchor = AnchorStyles.Right }).Click += delegate
            {
                using (FolderBrowserDialog dlg = new FolderBrowserDialog { SelectedPath = folder.Text })
                {
                    if (dlg.ShowDialog(this) == DialogResult.OK)
                    {
                        folder.Text = dlg.SelectedPath;
                    }
                }
            };
            // Maximum is set before Value in the initializer because the default Maximum of 100
            // would reject the default of 1024; a Value outside 0 to 1,000,000 throws
            // ArgumentOutOfRangeException.
            NumericUpDown limit = AddRow("自動削除する容量(MB)(&L):", new NumericUpDown { Maximum = 1000000, Value = Product.Default.AutoDeleteLimit });
            Button[] colors = new Button[sColors.Length];
            for (int i = 0; i < sColors.Length; i++)
            {
                Button button = colors[i] = AddRow(sColorLabels[i], new Button { Width = 60, BackColor = (Color)Settings.Default[sColors[i]] });
                // button is declared inside the loop body, so each handler captures its own button
                // rather than the last one.
                button.Click += delegate
                {
                    using (ColorDialog dlg = new ColorDialog { Color = button.BackColor })
                    {
                        if (dlg.ShowDialog(this) == DialogResult.OK)
                        {
                            button.BackColor = dlg.Color;
                        }
                    }
                };
            }
            TextBox enscript = AddRow("ENScript のパス(&E):", new TextBox { Width = 320, Text = Settings.Default.ENScriptPath });
            TextBox upload = AddRow("画像の投稿先 URL(&P):", new TextBox { Width = 320, Text = Settings.Default.UploadURL });
            TextBox update = AddRow("更新の確認先 URL(&U):", new TextBox { Width = 320, Text = Settings.Default.UpdateURL });
            AddButton("キャンセル", DialogResult.Cancel);
            AddButton("OK", DialogResult.OK).Click += delegate
            {
                Product.Default.SaveFolder = folder.Text;
                Product.Default.AutoDeleteLimit = (int)limit.Value;
                for (int i = 0; i < sColors.Length; i++)
                {
                    Settings.Default[sColors[i]] = colors[i].BackColor;
                }
                Settings.Default.ENScriptPath = enscript.Text;
                Settings.Default.UploadURL = upload.Text;
                Settings.Default.UpdateURL = update.Text;
                // Product and Settings are separate stores, so each needs its own Save for the
                // changes to persist.
                Product.Default.Save();
                Settings.Default.Save();
            };
        }
    }
}

/*
 * Dialog that asks for the message sent with a posted image, prefilled with the given text and
 * limited to 140 characters. The caller reads Message after ShowDialog returns OK.
 */
using System.Windows.Forms;

namespace SatsuMemo.Exchange
{
    /// <summary>
    /// 画像を Twitter に投稿するときに添えるメッセージ(140 文字まで)。
    /// </summary>
    public class dlgPostMessage : dlgBase
    {
        private readonly TextBox mMessage;

        public dlgPostMessage(string inMessage) : base("Twitter に投稿")
        {
            mMessage = AddRow("メッセージ(&M):", new TextBox { Width = 320, Height = 80, Multiline = true, MaxLength = 140, Text = inMessage });
            AddButton("キャンセル", DialogResult.Cancel);
            // Added after Cancel, so with right-to-left flow it sits left of Cancel, and as the OK
            // result it becomes the AcceptButton.
            AddButton("投稿(&P)", DialogResult.OK);
        }

        public string Message
        {
            get { return mMessage.Text; }
        }
    }
}

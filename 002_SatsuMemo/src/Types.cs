/*
 * Small shared types for the editor. They cover an undo snapshot that keeps the shapes as one
 * string with the selection as positions, the images and placement of toolbar buttons, and the
 * three optional mouse callbacks for one drag, each given the view Matrix. The last is the enum of
 * drag meanings.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SatsuMemo
{
    /// <summary>
    /// 元に戻す/やり直しの一回分。図形は文字列で、選択は mObjects の中の位置で持つ。
    /// </summary>
    public class UndoData
    {
        public string ObjectData;
        public Rectangle ClipArea;
        public int[] Selected;
    }

    /// <summary>
    /// 描画ツールのボタンと、その通常時と押下時の画像。
    /// </summary>
    public struct ToolButtonItem
    {
        public ToolStripItem mToolItem;
        public Image mNormalImage;
        public Image mSelectedImage;
    }

    /// <summary>
    /// ツールバーを並べ直すときの置き場所。
    /// </summary>
    public struct ToolStripData
    {
        public ToolStrip strip;
        public int parantNo;
        public Point pos;
    }

    public delegate void MouseHandler(Matrix mtx, MouseEventArgs e);

    /// <summary>
    /// 一回のドラッグでのマウスの押下・移動・離す処理。どれも null でよい。
    /// </summary>
    public class MouseHandlerSet
    {
        public MouseHandler OnDown;
        public MouseHandler OnMove;
        public MouseHandler OnUp;
    }

    /// <summary>
    /// 編集画面でのドラッグの意味。
    /// </summary>
    public enum DragMode
    {
        Normal,
        Scroll,
        Trimming,
    }
}

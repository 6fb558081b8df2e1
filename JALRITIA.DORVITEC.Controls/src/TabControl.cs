using System;
using System.Drawing;
using System.Windows.Forms;

namespace JALRITIA.DORVITEC.Controls
{
    /// <summary>
    /// 选项卡带关闭按钮的 TabControl。
    /// </summary>
    public class TabControl : System.Windows.Forms.TabControl
    {
        /// <summary>
        /// 绘制关闭按钮之前的参数，Cancel 为 true 时该选项卡不显示关闭按钮。
        /// </summary>
        public class CancelEventArgs : System.ComponentModel.CancelEventArgs
        {
            public CancelEventArgs(int tabIndex)
            {
                TabIndex = tabIndex;
            }

            /// <summary>
            /// 选项卡的索引。
            /// </summary>
            public int TabIndex { get; private set; }
        }

        /// <summary>
        /// 决定某个选项卡是否有关闭按钮。
        /// </summary>
        public event EventHandler<CancelEventArgs> CloseButtonDrawing;

        /// <summary>
        /// 关闭按钮的图示。
        /// </summary>
        public Image TabCloseImage { get; set; }

        public TabControl()
        {
            DrawMode = TabDrawMode.OwnerDrawFixed;
        }

        private bool HasCloseButton(int index)
        {
            if (TabCloseImage == null)
            {
                return false;
            }
            var e = new CancelEventArgs(index);
            if (CloseButtonDrawing != null) CloseButtonDrawing(this, e);
            return !e.Cancel;
        }

        /// <summary>
        /// 关闭按钮位于选项卡的右侧，垂直居中。
        /// </summary>
        private Rectangle GetCloseRect(int index)
        {
            Rectangle tab = GetTabRect(index);
            int size = Math.Min(TabCloseImage.Height, tab.Height - 2);
            return new Rectangle(tab.Right - size - 2, tab.Top + (tab.Height - size) / 2, size, size);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            base.OnDrawItem(e);
            if (e.Index < 0 || e.Index >= TabPages.Count)
            {
                return;
            }
            TabPage page = TabPages[e.Index];
            Rectangle textRect = e.Bounds;
            if (HasCloseButton(e.Index))
            {
                Rectangle close = GetCloseRect(e.Index);
                e.Graphics.DrawImage(TabCloseImage, close);
                textRect.Width -= close.Width + 2;
            }
            TextRenderer.DrawText(e.Graphics, page.Text, Font, textRect, page.ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            for (int i = 0; i < TabPages.Count; i++)
            {
                if (HasCloseButton(i) && GetCloseRect(i).Contains(e.Location))
                {
                    // As the tab menu's close does: the tab to the right (or else the left) gets
                    // the selection before the tab is removed.
                    if (i == SelectedIndex)
                    {
                        if (i != TabPages.Count - 1)
                        {
                            SelectedIndex = i + 1;
                        }
                        else if (i > 0)
                        {
                            SelectedIndex = i - 1;
                        }
                    }
                    TabPages.RemoveAt(i);
                    break;
                }
            }
        }
    }
}

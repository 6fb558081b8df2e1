using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace JALRITIA.DORVITEC.Controls
{
    /// <summary>
    /// 翻页的方式。
    /// </summary>
    public enum TurnPageType
    {
        First,
        Previous,
        Next,
        Last,
        Goto,
        PageSize
    }

    /// <summary>
    /// 分页工具条。翻页时发出 <see cref="Paged"/> 事件（Data1 = start，Data2 = limit），
    /// 查询结果回来后由调用者设置 Start、Limit 和 TotalSize。
    /// </summary>
    public class TurnPageControl : ToolStrip
    {
        private int start;
        private int limit = 20;
        private int totalSize;

        private ToolStripButton firstButton;
        private ToolStripButton previousButton;
        private ToolStripLabel pageLabel;
        private ToolStripButton nextButton;
        private ToolStripButton lastButton;
        private ToolStripTextBox pageTextBox;
        private ToolStripButton gotoButton;
        private ToolStripLabel perPageLabel;
        private ToolStripComboBox limitComboBox;

        /// <summary>
        /// 翻页事件，Data1 为开始记录，Data2 为每页记录数。
        /// </summary>
        public event EventHandler<DataEventArgs<int, int, TurnPageType>> Paged;

        public TurnPageControl()
        {
            InitializeComponent();
            ShowPage();
        }

        /// <summary>
        /// 当前页的开始记录（从 0 开始）。
        /// </summary>
        [DefaultValue(0)]
        public int Start
        {
            get { return start; }
            set { start = value; ShowPage(); }
        }

        /// <summary>
        /// 每页记录数。
        /// </summary>
        [DefaultValue(20)]
        public int Limit
        {
            get { return limit; }
            set
            {
                // A limit of 0 or less (an empty result) keeps the current page size.
                if (value > 0)
                {
                    limit = value;
                }
                ShowPage();
            }
        }

        /// <summary>
        /// 记录总数。
        /// </summary>
        public int TotalSize
        {
            get { return totalSize; }
            set { totalSize = value; ShowPage(); }
        }

        /// <summary>
        /// 当前页码（从 1 开始）。
        /// </summary>
        private int PageIndex
        {
            get { return start / limit + 1; }
        }

        /// <summary>
        /// 总页数。
        /// </summary>
        private int PageCount
        {
            get { return (totalSize + limit - 1) / limit; }
        }

        private void ShowPage()
        {
            int count = PageCount;
            int index = count == 0 ? 0 : PageIndex;
            pageLabel.Text = string.Format("{0}/{1}页 共{2}条", index, count, totalSize);
            firstButton.Enabled = previousButton.Enabled = index > 1;
            nextButton.Enabled = lastButton.Enabled = index < count;
            gotoButton.Enabled = count > 0;
            limitComboBox.Text = limit.ToString();
        }

        /// <summary>
        /// 翻到指定开始记录处。
        /// </summary>
        private void Turn(int newStart, TurnPageType type)
        {
            if (Paged != null) Paged(this, new DataEventArgs<int, int, TurnPageType>(newStart, limit, type));
        }

        private void FirstButton_Click(object sender, EventArgs e)
        {
            Turn(0, TurnPageType.First);
        }

        private void PreviousButton_Click(object sender, EventArgs e)
        {
            Turn(Math.Max(0, (PageIndex - 2) * limit), TurnPageType.Previous);
        }

        private void NextButton_Click(object sender, EventArgs e)
        {
            Turn(PageIndex * limit, TurnPageType.Next);
        }

        private void LastButton_Click(object sender, EventArgs e)
        {
            Turn((PageCount - 1) * limit, TurnPageType.Last);
        }

        private void GotoButton_Click(object sender, EventArgs e)
        {
            int page;
            // Pages outside 1..PageCount are brought to the nearest end.
            if (int.TryParse(pageTextBox.Text.Trim(), out page))
            {
                page = Math.Max(1, Math.Min(page, PageCount));
                Turn((page - 1) * limit, TurnPageType.Goto);
            }
        }

        private void LimitComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            int value;
            if (int.TryParse(limitComboBox.Text, out value) && value != limit)
            {
                limit = value;
                Turn(0, TurnPageType.PageSize);
            }
        }

        private void PageTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                GotoButton_Click(sender, e);
            }
        }

        private void InitializeComponent()
        {
            firstButton = new ToolStripButton();
            previousButton = new ToolStripButton();
            pageLabel = new ToolStripLabel();
            nextButton = new ToolStripButton();
            lastButton = new ToolStripButton();
            pageTextBox = new ToolStripTextBox();
            gotoButton = new ToolStripButton();
            perPageLabel = new ToolStripLabel();
            limitComboBox = new ToolStripComboBox();
            SuspendLayout();
            // 
            // firstButton
            // 
            firstButton.Image = Properties.Resources.PageFirst;
            firstButton.Name = "firstButton";
            firstButton.Text = "首页";
            firstButton.Click += FirstButton_Click;
            // 
            // previousButton
            // 
            previousButton.Image = Properties.Resources.PageUp;
            previousButton.Name = "previousButton";
            previousButton.Text = "上一页";
            previousButton.Click += PreviousButton_Click;
            // 
            // pageLabel
            // 
            pageLabel.Name = "pageLabel";
            // 
            // nextButton
            // 
            nextButton.Image = Properties.Resources.PageDown;
            nextButton.Name = "nextButton";
            nextButton.Text = "下一页";
            nextButton.Click += NextButton_Click;
            // 
            // lastButton
            // 
            lastButton.Image = Properties.Resources.PageEnd;
            lastButton.Name = "lastButton";
            lastButton.Text = "尾页";
            lastButton.Click += LastButton_Click;
            // 
            // pageTextBox
            // 
            pageTextBox.Name = "pageTextBox";
            pageTextBox.Size = new System.Drawing.Size(40, 25);
            pageTextBox.KeyDown += PageTextBox_KeyDown;
            // 
            // gotoButton
            // 
            gotoButton.Image = Properties.Resources.PageTo;
            gotoButton.Name = "gotoButton";
            gotoButton.Text = "转到";
            gotoButton.Click += GotoButton_Click;
            // 
            // perPageLabel
            // 
            perPageLabel.Image = Properties.Resources.PerPage;
            perPageLabel.Name = "perPageLabel";
            perPageLabel.Text = "每页";
            // 
            // limitComboBox
            // 
            limitComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            limitComboBox.Items.AddRange(new object[] { "10", "20", "50", "100" });
            limitComboBox.Name = "limitComboBox";
            limitComboBox.Size = new System.Drawing.Size(50, 25);
            limitComboBox.SelectedIndexChanged += LimitComboBox_SelectedIndexChanged;
            // 
            // TurnPageControl
            // 
            GripStyle = ToolStripGripStyle.Hidden;
            Items.AddRange(new ToolStripItem[] { firstButton, previousButton, pageLabel, nextButton, lastButton, pageTextBox, gotoButton, perPageLabel, limitComboBox });
            ResumeLayout(false);
            PerformLayout();
        }
    }
}

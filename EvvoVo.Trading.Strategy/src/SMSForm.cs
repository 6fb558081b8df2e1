/*
 * Edits one SMSCollections through a list whose rows each keep the Value they show in Tag. Add,
 * modify and delete change datas first and then the matching row. Selecting a row copies its time,
 * action types and mobile text into the top-row editors, which add and modify read back. The error
 * numbers go into datas.ErrorMobile when their box loses focus, and datas is saved once, when the
 * form closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace EvvoVo.Trading.Strategy
{
    /// <summary>
    /// Dialog that edits the scheduled text-message entries and error-alert numbers held in one
    /// SMSCollections; changes go to that collection at once and are saved when the form closes.
    /// </summary>
    public class SMSForm : Form
    {
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mobileTextBox = new System.Windows.Forms.TextBox();
            this.sendPositionCheckBox = new System.Windows.Forms.CheckBox();
            this.sendFundCheckBox = new System.Windows.Forms.CheckBox();
            this.dateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.errMobileTextBox = new System.Windows.Forms.TextBox();
            this.addButton = new System.Windows.Forms.Button();
            this.modifyButton = new System.Windows.Forms.Button();
            this.deleteButton = new System.Windows.Forms.Button();
            this.timeColumn = new System.Windows.Forms.ColumnHeader();
            this.doingColumn = new System.Windows.Forms.ColumnHeader();
            var panel1 = new Panel();
            var panel2 = new Panel();

            panel1.SuspendLayout();
            panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            panel1.Controls.Add(this.mobileTextBox);
            panel1.Controls.Add(this.sendPositionCheckBox);
            panel1.Controls.Add(this.sendFundCheckBox);
            panel1.Controls.Add(this.dateTimePicker);
            panel1.Dock = DockStyle.Top;
            panel1.Location = new Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new Size(392, 21);
            panel1.TabIndex = 1;
            panel1.Margin = new Padding(0);
            // 
            // mobileTextBox
            // 
            this.mobileTextBox.Dock = DockStyle.Left;
            this.mobileTextBox.Location = new System.Drawing.Point(216, 0);
            this.mobileTextBox.Margin = new System.Windows.Forms.Padding(0);
            this.mobileTextBox.Name = "mobileTextBox";
            this.mobileTextBox.Size = new System.Drawing.Size(168, 21);
            this.mobileTextBox.TabIndex = 3;
            // 
            // sendPositionCheckBox
            // 
            this.sendPositionCheckBox.AutoSize = true;
            this.sendPositionCheckBox.Dock = DockStyle.Left;
            this.sendPositionCheckBox.Location = new System.Drawing.Point(144, 0);
            this.sendPositionCheckBox.Margin = new System.Windows.Forms.Padding(0);
            this.sendPositionCheckBox.Name = "sendPositionCheckBox";
            this.sendPositionCheckBox.Size = new System.Drawing.Size(72, 21);
            this.sendPositionCheckBox.TabIndex = 2;
            this.sendPositionCheckBox.Text = "发送持仓";
            this.sendPositionCheckBox.UseVisualStyleBackColor = true;
            // 
            // sendFundCheckBox
            // 
            this.sendFundCheckBox.AutoSize = true;
            this.sendFundCheckBox.Dock = DockStyle.Left;
            this.sendFundCheckBox.Location = new System.Drawing.Point(72, 0);
            this.sendFundCheckBox.Margin = new System.Windows.Forms.Padding(0);
            this.sendFundCheckBox.Name = "sendFundCheckBox";
            this.sendFundCheckBox.Size = new System.Drawing.Size(72, 21);
            this.sendFundCheckBox.TabIndex = 1;
            this.sendFundCheckBox.Text = "发送资金";
            this.sendFundCheckBox.UseVisualStyleBackColor = true;
            // 
            // dateTimePicker
            // 
            this.dateTimePicker.CustomFormat = "HH:mm:ss";
            this.dateTimePicker.Dock = DockStyle.Left;
            this.dateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker.Location = new System.Drawing.Point(0, 0);
            this.dateTimePicker.Name = "dateTimePicker";
            this.dateTimePicker.ShowUpDown = true;
            this.dateTimePicker.Size = new System.Drawing.Size(72, 21);
            this.dateTimePicker.TabIndex = 0;
            // 
            // timeColumn
            // 
            this.timeColumn.Text = "时间";
            this.timeColumn.Width = 58;
            // 
            // doingColumn
            // 
            this.doingColumn.Text = "动作";
            this.doingColumn.Width = 318;
            // 
            // panel2
            // 
            panel2.Controls.Add(this.errMobileTextBox);
            panel2.Controls.Add(this.addButton);
            panel2.Controls.Add(this.modifyButton);
            panel2.Controls.Add(this.deleteButton);
            panel2.Dock = DockStyle.Top;
            panel2.Location = new Point(0, 21);
            panel2.Name = "panel2";
            panel2.Size = new Size(392, 21);
            panel2.TabIndex = 2;
            panel2.Margin = new Padding(0);
            // 
            // errMobileTextBox
            // 
            this.errMobileTextBox.Dock = DockStyle.Left;
            this.errMobileTextBox.Location = new System.Drawing.Point(0, 0);
            this.errMobileTextBox.Margin = new System.Windows.Forms.Padding(0);
            this.errMobileTextBox.Name = "errMobileTextBox";
            this.errMobileTextBox.Size = new System.Drawing.Size(168, 21);
            this.errMobileTextBox.TabIndex = 4;
            this.errMobileTextBox.LostFocus += new EventHandler(OnErrMobileTextBox_LostFocus);
            // 
            // addButton
            // 
            this.addButton.AutoSize = true;
            this.addButton.Dock = DockStyle.Right;
            this.addButton.Location = new System.Drawing.Point(167, 0);
            this.addButton.Margin = new System.Windows.Forms.Padding(0);
            this.addButton.Name = "addButton";
            this.addButton.Size = new System.Drawing.Size(75, 21);
            this.addButton.TabIndex = 2;
            this.addButton.Text = "添加";
            this.addButton.UseVisualStyleBackColor = true;
            this.addButton.Click += new System.EventHandler(this.addButton_Click);
            // 
            // modifyButton
            // 
            this.modifyButton.Dock = DockStyle.Right;
            this.modifyButton.Location = new System.Drawing.Point(242, 0);
            this.modifyButton.Name = "modifyButton";
            this.modifyButton.Size = new System.Drawing.Size(75, 21);
            this.modifyButton.TabIndex = 1;
            this.modifyButton.Text = "修改";
            this.modifyButton.UseVisualStyleBackColor = true;
            this.modifyButton.Click += new System.EventHandler(this.modifyButton_Click);
            // 
            // deleteButton
            // 
            this.deleteButton.Dock = DockStyle.Right;
            this.deleteButton.Location = new System.Drawing.Point(317, 0);
            this.deleteButton.Margin = new System.Windows.Forms.Padding(0);
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Size = new System.Drawing.Size(75, 21);
            this.deleteButton.TabIndex = 0;
            this.deleteButton.Text = "删除";
            this.deleteButton.UseVisualStyleBackColor = true;
            this.deleteButton.Click += new System.EventHandler(this.deleteButton_Click);

            this.listView = new ListView();
            this.listView.Columns.AddRange(new ColumnHeader[] { this.timeColumn, this.doingColumn });
            this.listView.Dock = DockStyle.Fill;
            this.listView.FullRowSelect = true;
            this.listView.GridLines = true;
            this.listView.Location = new System.Drawing.Point(0, 42);
            this.listView.Margin = new System.Windows.Forms.Padding(0);
            this.listView.Name = "listView";
            this.listView.Size = new System.Drawing.Size(392, 121);
            this.listView.TabIndex = 0;
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.View = System.Windows.Forms.View.Details;
            this.listView.SelectedIndexChanged += new System.EventHandler(this.listView_SelectedIndexChanged);
            // 
            // SMSForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(392, 163);
            this.Controls.Add(this.listView);
            this.Controls.Add(panel2);
            this.Controls.Add(panel1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "SMSForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "短信发送设置";
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private ListView listView;
        private ColumnHeader timeColumn;
        private ColumnHeader doingColumn;
        private DateTimePicker dateTimePicker;
        private CheckBox sendFundCheckBox;
        private CheckBox sendPositionCheckBox;
        private TextBox mobileTextBox;
        private Button addButton;
        private Button modifyButton;
        private Button deleteButton;
        private TextBox errMobileTextBox;

        #region 其他
        /// <summary>
        /// Set once by the constructor; every handler below reads and writes this collection
        /// directly rather than a copy held by the form.
        /// </summary>
        private SMSCollections datas = null;

        public SMSForm(SMSCollections datas)
        {
            InitializeComponent();
            this.datas = datas;

            // Reads datas.Name at once, so the constructor needs a non-null collection; the name
            // is appended in 【】 brackets to the fixed title.
            this.Text += "【" + this.datas.Name + "】";
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // Filled synchronously, so the error numbers show before the posted list fill runs.
            errMobileTextBox.Text = datas.ErrorMobileString;

            // Rows are posted after the dialog is shown, so the form paints before the list fills.
            listView.BeginInvoke(new MethodInvoker(() =>
            {
                datas.Foreach((v) => listView.Items.Add(CreateItem(v)));
            }));
        }

        /// <summary>
        /// Builds a two-column row: time, then the Value's ToString text. The subitems are named
        /// "time" and "doing" so ModifyItem can find the action column by key.
        /// </summary>
        private ListViewItem CreateItem(Value v)
        {
            var item = new ListViewItem(new[] { 
                        new ListViewItem.ListViewSubItem { Text = v.Time, Name = "time" }, 
                        new ListViewItem.ListViewSubItem { Text = v.ToString(), Name = "doing" }
                    }, 0);
            // Modify and delete read the entry's time back from Tag.
            item.Tag = v;
            return item;
        }

        private void ModifyItem(ListViewItem item, Value v)
        {
            // item.Text is the first subitem, the time column.
            item.Text = v.Time;
            // Looked up by the "doing" name that CreateItem gives the subitem.
            item.SubItems["doing"].Text = v.ToString();
            item.Tag = v;
        }
        #endregion

        #region 保存
        /// <summary>
        /// Adds an entry from the editor row only if at least one action box is ticked, the mobile
        /// text holds a digit and the time is not yet in datas. Any failed check returns with
        /// nothing changed.
        /// </summary>
        private void addButton_Click(object sender, EventArgs e)
        {
            var time = dateTimePicker.Text;
            // Types are gathered in a fixed order: with both boxes ticked the array is [SendFund,
            // SendPosition].
            var doingTs = new List<DoingType>();
            if (sendFundCheckBox.Checked)
                doingTs.Add(DoingType.SendFund);
            if (sendPositionCheckBox.Checked)
                doingTs.Add(DoingType.SendPosition);
            // With no action ticked the click is ignored silently, with no focus change or
            // message.
            if (0 == doingTs.Count)
                return;

            var mobile = mobileTextBox.Text;
            // Passes when the text holds at least one digit anywhere, since the pattern is not
            // anchored; empty text fails.
            if (string.IsNullOrEmpty(mobile) || !Regex.IsMatch(mobile, @"\d+,?"))
            {
                mobileTextBox.Focus();
                mobileTextBox.SelectAll();
                return;
            }

            // The picker text ("HH:mm:ss", e.g. "09:30:00") is the entry's key, so a second entry
            // at the same time is refused.
            if (datas.Contains(time))
            {
                dateTimePicker.Focus();
                return;
            }

            // datas.Add runs now; only the list row is appended later on the UI thread.
            listView.BeginInvoke(new Action<Value>((v) => listView.Items.Add(CreateItem(v))), datas.Add(time, mobile, doingTs.ToArray()));
        }

        /// <summary>
        /// Replaces the selected entry with the editor values under the same checks as add, except
        /// that the time may equal the entry's own old time. For example, keeping 09:30:00 passes,
        /// but moving to 10:00:00 when another row holds 10:00:00 returns.
        /// </summary>
        private void modifyButton_Click(object sender, EventArgs e)
        {
            if (0 == listView.SelectedItems.Count)
                return;

            // Only the first selected row is edited, even when several are selected.
            var item = listView.SelectedItems[0];
            var time = dateTimePicker.Text;
            var doingTs = new List<DoingType>();
            if (sendFundCheckBox.Checked)
                doingTs.Add(DoingType.SendFund);
            if (sendPositionCheckBox.Checked)
                doingTs.Add(DoingType.SendPosition);
            if (0 == doingTs.Count)
                return;

            var mobile = mobileTextBox.Text;
            if (string.IsNullOrEmpty(mobile) || !Regex.IsMatch(mobile, @"\d+,?"))
            {
                mobileTextBox.Focus();
                mobileTextBox.SelectAll();
                return;
            }

            // The old entry is removed before adding so that keeping the same time does not meet
            // the entry itself in datas.
            var oldTime = (item.Tag as Value).Time;
            if (time != oldTime && datas.Contains(time))
            {
                dateTimePicker.Focus();
                return;
            }

            // The row is updated in place, so it keeps its list position even when its time
            // changes.
            datas.Remove(oldTime);
            var v = datas.Add(time, mobile, doingTs.ToArray());
            ModifyItem(item, v);
        }

        /// <summary>
        /// Removes the first selected row's entry from datas by its time, then the row itself; with
        /// nothing selected it does nothing.
        /// </summary>
        private void deleteButton_Click(object sender, EventArgs e)
        {
            if (0 == listView.SelectedItems.Count)
                return;

            var item = listView.SelectedItems[0];
            datas.Remove((item.Tag as Value).Time);
            item.Remove();
        }
        #endregion

        #region 临时数据
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);

            // Edits live only in datas until this save.
            datas.Save();
        }

        /// <summary>
        /// Runs on every focus loss of the error box, so the numbers in datas change as soon as the
        /// user leaves the box, not at save time.
        /// </summary>
        private void OnErrMobileTextBox_LostFocus(object sender, EventArgs e)
        {
            var mobile = errMobileTextBox.Text;
            // Focus returns to the box until its text holds a digit.
            if (string.IsNullOrEmpty(mobile) || !Regex.IsMatch(mobile, @"\d+,?"))
            {
                errMobileTextBox.Focus();
                errMobileTextBox.SelectAll();
                return;
            }

            // The list is emptied and refilled under a lock on itself; "138,139" gives two
            // numbers, and a trailing comma adds an empty one.
            lock (datas.ErrorMobile)
            {
                datas.ErrorMobile.Clear();
                datas.ErrorMobile.AddRange(mobile.Split(new[] { ',' }));
            }
        }

        /// <summary>
        /// Loads the selected row's Value into the editors, so that modify starts from the entry's
        /// current settings.
        /// </summary>
        private void listView_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (0 == listView.SelectedItems.Count)
                return;

            var v = listView.SelectedItems[0].Tag as Value;
            // The stored time uses the picker's own "HH:mm:ss" text, so it sets back into the
            // picker.
            dateTimePicker.Text = v.Time;
            // Both boxes are cleared first so that only the selected entry's types stay ticked.
            sendFundCheckBox.Checked = sendPositionCheckBox.Checked = false;
            foreach (var doingT in v.DoingTypes)
            {
                switch (doingT)
                {
                    case DoingType.SendFund:
                        sendFundCheckBox.Checked = true;
                        break;
                    case DoingType.SendPosition:
                        sendPositionCheckBox.Checked = true;
                        break;
                }
            }
            // Shows the entry's numbers as one string through MobileString.
            mobileTextBox.Text = v.MobileString;
        }
        #endregion
    }
}

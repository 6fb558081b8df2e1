/*
 * A WinForms dialog that edits a ServerTimeCollections, whose entries map a time-of-day string to
 * a value with an optional state, close type and valid setting plus two clear flags. The
 * constructor fills the three combo boxes, and OnShown loads every entry into the list through
 * Init. The add, modify and delete handlers change the collection at once and mirror the change in
 * the list. Selecting a row copies its key and settings back into the editors so they can be
 * changed, and the collection is saved when the form closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;

namespace EvvoVo.Trading.Strategy
{
    public class ServerTimesForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// The collection supplied by the caller. Every handler changes it in place, and OnClosed
        /// saves it.
        /// </summary>
        private EvvoVo.Trading.Strategy.ServerTimeCollections times;
        private IContainer components;
        private DateTimePicker datetime;
        private ComboBox states;
        private Button deleteButton;
        private Button addButton;
        private Button modifyButton;
        private ListView listView;
        /// <summary>
        /// Header of the second list column, which shows each value's ToString text.
        /// </summary>
        private ColumnHeader done;
        private ComboBox closetypes;
        private ComboBox valids;
        private CheckBox clearDealCheckBox;
        private CheckBox clearInvalidOrderCheckBox;

        /// <summary>
        /// The two flags only set Visible. The add and modify handlers read all three combo boxes
        /// whether or not they are shown.
        /// </summary>
        public ServerTimesForm(EvvoVo.Trading.Strategy.ServerTimeCollections times, bool showCloseType, bool showValids)
        {
            InitializeComponent();
            this.times = times;
            // The collection's Name is added to the designer title inside 【】 brackets.
            this.Text = this.Text + "【" + this.times.Name + "】";

            // Index 0 of each combo box is the Empty entry. The selection handler selects index 0
            // when an entry has no value for that setting.
            this.states.Items.Add(ServerTimeStatesUtils.Empty);
            this.states.Items.AddRange(ServerTimeStatesUtils.GetStates());

            this.closetypes.Items.Add(ServerTimeStatesUtils.Empty);
            this.closetypes.Items.AddRange(ServerTimeStatesUtils.GetCloseTypes());
            this.closetypes.Visible = showCloseType;

            this.valids.Items.Add(ServerTimeStatesUtils.Empty);
            this.valids.Items.AddRange(ServerTimeStatesUtils.GetValids());
            this.valids.Visible = showValids;
        }
        /// <summary>
        /// Init runs here and not in the constructor because Control.BeginInvoke needs the window
        /// handle, which exists once the form has been shown.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            this.Init();
        }

        protected override void OnClosed(EventArgs e)
        {
            // Edits go to the collection as they are made, but they are only persisted here when
            // the dialog closes.
            this.times.Save();
            base.OnClosed(e);
        }

        private void Init()
        {
            List<ListViewItem> all = new List<ListViewItem>();
            // The rows are built first from the pairs that ForEachAll passes in. They are handed
            // to the list in one posted call.
            this.times.ForEachAll(kv =>
                all.Add(new ListViewItem(new ListViewItem.ListViewSubItem[]{
                    new ListViewItem.ListViewSubItem(){Text = kv.Key, Name = "time"},
                    new ListViewItem.ListViewSubItem(){Text = kv.Value.ToString(), Name = "state"}},0)
                {
                    // The Tag must always be a KeyValuePair of key and Value, because the modify,
                    // delete and selection handlers cast it to that type.
                    Tag = kv,
                    Name = kv.Key
                }));
            // The fill is posted to the message queue rather than run inline, and it replaces the
            // whole list each time.
            this.listView.BeginInvoke(new Action<List<ListViewItem>>(o =>
            {
                this.listView.Items.Clear();
                this.listView.Items.AddRange(o.ToArray());
            }), all);
        }

        private void addButton_Click(object sender, EventArgs e)
        {

            // Each as-cast yields null when nothing is selected or when the selected item is not a
            // ComboBoxValue of that type. Each null becomes a null argument to Add.
            var state = this.states.SelectedItem as ComboBoxValue<ServerTimeStates>;
            var closetype = this.closetypes.SelectedItem as ComboBoxValue<CloseTypes>;
            var valid = this.valids.SelectedItem as ComboBoxValue<Valids>;
            var invalid = this.clearInvalidOrderCheckBox.Checked;
            var deal = this.clearDealCheckBox.Checked;
            // If no action is chosen, the state list is dropped down as a prompt and nothing is
            // stored.
            if (state == null && closetype == null && valid == null && !invalid && !deal)
            {
                this.states.DroppedDown = true;
                return;
            }
            // The key is the picker text in "HH:mm:ss" form, for example "09:30:00". It is also
            // used as the item Name, so entries are identified by that string.
            var key = this.datetime.Text;
            // A time that already exists is ignored without any message. Changing an existing
            // entry goes through the modify button.
            if (!this.times.ContainsKey(key))
            {
                // Add returns the stored Value, which supplies both the row text and the Tag.
                ServerTimeCollections.Value value = this.times.Add(key,
                    state == null?(ServerTimeStates?)null:state.Value,
                    closetype==null?(CloseTypes?)null:closetype.Value,
                    valid == null?(Valids?)null:valid.Value,
                    invalid,
                    deal);
                // The posted delegate captures key and value, so the new row matches what was
                // stored.
                this.listView.BeginInvoke(new MethodInvoker(() =>
                {
                    this.listView.Items.Add(new ListViewItem(new ListViewItem.ListViewSubItem[]{
                        new ListViewItem.ListViewSubItem(){Text = key, Name = "time"},
                        new ListViewItem.ListViewSubItem(){Text = value.ToString(), Name = "state"}},0)
                    {
                        // This Tag keeps the same KeyValuePair shape as the ones built in Init,
                        // for the same casts.
                        Name = key,
                        Tag = new KeyValuePair<string, ServerTimeCollections.Value>(key,
                            value)
                    });
                }));
            }
        }

        private void modifyButton_Click(object sender, EventArgs e)
        {
            // With no row selected the click does nothing, and no prompt is shown.
            if (this.listView.SelectedItems.Count > 0)
            {
                // Only the first selected item is changed, even when several are selected.
                var item = this.listView.SelectedItems[0];
                // kv holds the row's old key, which is needed to delete the old entry.
                var kv = (KeyValuePair<string, ServerTimeCollections.Value>)item.Tag;
                var state = this.states.SelectedItem as ComboBoxValue<ServerTimeStates>;
                var closetype = this.closetypes.SelectedItem as ComboBoxValue<CloseTypes>;
                var valid = this.valids.SelectedItem as ComboBoxValue<Valids>;
                var invalid = this.clearInvalidOrderCheckBox.Checked;
                var deal = this.clearDealCheckBox.Checked;
                if (state == null && closetype == null && valid == null && !invalid && !deal)
                {
                    this.states.DroppedDown = true;
                    return;
                }
                var key = this.datetime.Text;
                // Example: moving "09:30:00" to "10:00:00" when "10:00:00" already exists returns
                // with nothing changed. Keeping "09:30:00" passes because the key equals kv.Key.
                if (key != kv.Key && this.times.ContainsKey(key))
                {
                    return;
                }
                // The old key is removed before adding, so an entry whose time is left unchanged
                // is re-added under the same key instead of colliding with itself.
                this.times.Delete(kv.Key);
                // The new Value is built only from the editors, so settings left at their empty
                // choice are stored as null rather than kept from the old entry.
                var value = this.times.Add(key, 
                    state==null?(ServerTimeStates?)null:state.Value,
                    closetype==null?(CloseTypes?)null:closetype.Value,
                    valid==null?(Valids?)null:valid.Value,
                    invalid,
                    deal);
                // The Tag is replaced so that later casts see the new key and value instead of the
                // deleted entry.
                item.Tag = new KeyValuePair<string, ServerTimeCollections.Value>(key, value);
                // Item.Text is the first sub-item, the time column. Name is kept equal to the new
                // key as well.
                item.Text = key;
                // The sub-item is found by the Name "state" given to it when the row was built.
                item.SubItems["state"].Text = value.ToString();
                item.Name = key;
            }
        }

        private void deleteButton_Click(object sender, EventArgs e)
        {
            // Items are collected first and removed afterwards, because removing them while
            // enumerating SelectedItems would change that collection mid-loop.
            List<ListViewItem> toDelete = new List<ListViewItem>();
            // Each selected row's key is deleted from the collection before its row is queued for
            // removal.
            foreach (ListViewItem item in this.listView.SelectedItems)
            {
                var kv = (KeyValuePair<string, ServerTimeCollections.Value>)item.Tag;
                this.times.Delete(kv.Key);
                toDelete.Add(item);
            }

            foreach (ListViewItem item in toDelete)
            {
                item.Remove();
            }
        }

        /// <summary>
        /// Fills the editors from the first selected row. When the selection becomes empty, the
        /// editors keep their current values.
        /// </summary>
        private void listView_SelectedIndexChanged(object sender, EventArgs e)
        {

            if (this.listView.SelectedItems.Count > 0)
            {
                var item = this.listView.SelectedItems[0];
                var kv = (KeyValuePair<string, ServerTimeCollections.Value>)item.Tag;
                // The picker is set from the stored key string, for example "09:30:00", so a
                // modify that leaves the time alone keeps the same key.
                this.datetime.Text = kv.Key;
                var sts = kv.Value.ServerTimeState;
                if (sts.HasValue)
                {
                    // This selects a row only if GetState returns an item equal to one added to
                    // the combo box in the constructor.
                    this.states.SelectedItem = ServerTimeStatesUtils.GetState(kv.Value.ServerTimeState.Value);
                }
                else
                {
                    this.states.SelectedIndex = 0;
                }
                var cs = kv.Value.CloseType;
                if (cs.HasValue)
                {
                    this.closetypes.SelectedItem = ServerTimeStatesUtils.GetCloseType(kv.Value.CloseType.Value);
                }
                else
                {
                    this.closetypes.SelectedIndex = 0;
                }
                var vt = kv.Value.Valid;
                if (vt.HasValue)
                {
                    this.valids.SelectedItem = ServerTimeStatesUtils.GetValid(kv.Value.Valid.Value);
                }
                else
                {
                    this.valids.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// The designer components are disposed only on an explicit Dispose, not from a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The top panel holds the picker and combo boxes docked left and the buttons docked right,
        /// and the list fills the remaining space. The picker's "HH:mm:ss" custom format with
        /// up-down editing produces the key strings used throughout.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.Panel panel1;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ServerTimesForm));
            System.Windows.Forms.ColumnHeader columnHeader1;
            this.clearDealCheckBox = new System.Windows.Forms.CheckBox();
            this.clearInvalidOrderCheckBox = new System.Windows.Forms.CheckBox();
            this.valids = new System.Windows.Forms.ComboBox();
            this.closetypes = new System.Windows.Forms.ComboBox();
            this.addButton = new System.Windows.Forms.Button();
            this.modifyButton = new System.Windows.Forms.Button();
            this.deleteButton = new System.Windows.Forms.Button();
            this.states = new System.Windows.Forms.ComboBox();
            this.datetime = new System.Windows.Forms.DateTimePicker();
            this.listView = new System.Windows.Forms.ListView();
            this.done = new System.Windows.Forms.ColumnHeader();
            panel1 = new System.Windows.Forms.Panel();
            columnHeader1 = new System.Windows.Forms.ColumnHeader();
            panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            panel1.Controls.Add(this.clearDealCheckBox);
            panel1.Controls.Add(this.clearInvalidOrderCheckBox);
            panel1.Controls.Add(this.valids);
            panel1.Controls.Add(this.closetypes);
            panel1.Controls.Add(this.addButton);
            panel1.Controls.Add(this.modifyButton);
            panel1.Controls.Add(this.deleteButton);
            panel1.Controls.Add(this.states);
            panel1.Controls.Add(this.datetime);
            panel1.Dock = System.Windows.Forms.DockStyle.Top;
            panel1.Location = new System.Drawing.Point(0, 0);
            panel1.Margin = new System.Windows.Forms.Padding(0);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(788, 21);
            panel1.TabIndex = 0;
            // 
            // clearDealCheckBox
            // 
            this.clearDealCheckBox.AutoSize = true;
            this.clearDealCheckBox.Dock = System.Windows.Forms.DockStyle.Left;
            this.clearDealCheckBox.Location = new System.Drawing.Point(504, 0);
            this.clearDealCheckBox.Margin = new System.Windows.Forms.Padding(0);
            this.clearDealCheckBox.Name = "clearDealCheckBox";
            this.clearDealCheckBox.Size = new System.Drawing.Size(72, 21);
            this.clearDealCheckBox.TabIndex = 8;
            this.clearDealCheckBox.Text = "清除成交";
            this.clearDealCheckBox.UseVisualStyleBackColor = true;
            // 
            // clearInvalidOrderCheckBox
            // 
            this.clearInvalidOrderCheckBox.AutoSize = true;
            this.clearInvalidOrderCheckBox.Dock = System.Windows.Forms.DockStyle.Left;
            this.clearInvalidOrderCheckBox.Location = new System.Drawing.Point(408, 0);
            this.clearInvalidOrderCheckBox.Margin = new System.Windows.Forms.Padding(0);
            this.clearInvalidOrderCheckBox.Name = "clearInvalidOrderCheckBox";
            this.clearInvalidOrderCheckBox.Size = new System.Drawing.Size(96, 21);
            this.clearInvalidOrderCheckBox.TabIndex = 7;
            this.clearInvalidOrderCheckBox.Text = "清除无效报单";
            this.clearInvalidOrderCheckBox.UseVisualStyleBackColor = true;
            // 
            // valids
            // 
            this.valids.Dock = System.Windows.Forms.DockStyle.Left;
            this.valids.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.valids.FormattingEnabled = true;
            this.valids.Location = new System.Drawing.Point(288, 0);
            this.valids.Margin = new System.Windows.Forms.Padding(0);
            this.valids.Name = "valids";
            this.valids.Size = new System.Drawing.Size(120, 20);
            this.valids.TabIndex = 6;
            // 
            // closetypes
            // 
            this.closetypes.Dock = System.Windows.Forms.DockStyle.Left;
            this.closetypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.closetypes.FormattingEnabled = true;
            this.closetypes.Location = new System.Drawing.Point(168, 0);
            this.closetypes.Margin = new System.Windows.Forms.Padding(0);
            this.closetypes.Name = "closetypes";
            this.closetypes.Size = new System.Drawing.Size(120, 20);
            this.closetypes.TabIndex = 5;
            // 
            // addButton
            // 
            this.addButton.AutoSize = true;
            this.addButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.addButton.Location = new System.Drawing.Point(608, 0);
            this.addButton.Margin = new System.Windows.Forms.Padding(0);
            this.addButton.Name = "addButton";
            this.addButton.Size = new System.Drawing.Size(60, 21);
            this.addButton.TabIndex = 4;
            this.addButton.Text = "添加";
            this.addButton.UseVisualStyleBackColor = true;
            this.addButton.Click += new System.EventHandler(this.addButton_Click);
            // 
            // modifyButton
            // 
            this.modifyButton.AutoSize = true;
            this.modifyButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.modifyButton.Location = new System.Drawing.Point(668, 0);
            this.modifyButton.Margin = new System.Windows.Forms.Padding(0);
            this.modifyButton.Name = "modifyButton";
            this.modifyButton.Size = new System.Drawing.Size(60, 21);
            this.modifyButton.TabIndex = 3;
            this.modifyButton.Text = "修改";
            this.modifyButton.UseVisualStyleBackColor = true;
            this.modifyButton.Click += new System.EventHandler(this.modifyButton_Click);
            // 
            // deleteButton
            // 
            this.deleteButton.AutoSize = true;
            this.deleteButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.deleteButton.Location = new System.Drawing.Point(728, 0);
            this.deleteButton.Margin = new System.Windows.Forms.Padding(0);
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Size = new System.Drawing.Size(60, 21);
            this.deleteButton.TabIndex = 2;
            this.deleteButton.Text = "删除";
            this.deleteButton.UseVisualStyleBackColor = true;
            this.deleteButton.Click += new System.EventHandler(this.deleteButton_Click);
            // 
            // states
            // 
            this.states.Dock = System.Windows.Forms.DockStyle.Left;
            this.states.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.states.FormattingEnabled = true;
            this.states.Location = new System.Drawing.Point(88, 0);
            this.states.Margin = new System.Windows.Forms.Padding(0);
            this.states.Name = "states";
            this.states.Size = new System.Drawing.Size(80, 20);
            this.states.TabIndex = 1;
            // 
            // datetime
            // 
            this.datetime.CustomFormat = "HH:mm:ss";
            this.datetime.Dock = System.Windows.Forms.DockStyle.Left;
            this.datetime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.datetime.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.datetime.Location = new System.Drawing.Point(0, 0);
            this.datetime.Margin = new System.Windows.Forms.Padding(0);
            this.datetime.Name = "datetime";
            this.datetime.ShowUpDown = true;
            this.datetime.Size = new System.Drawing.Size(88, 21);
            this.datetime.TabIndex = 0;
            // 
            // columnHeader1
            // 
            columnHeader1.Text = "时间";
            columnHeader1.Width = 100;
            // 
            // listView
            // 
            this.listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            columnHeader1,
            this.done});
            this.listView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView.FullRowSelect = true;
            this.listView.GridLines = true;
            this.listView.Location = new System.Drawing.Point(0, 21);
            this.listView.Margin = new System.Windows.Forms.Padding(0);
            this.listView.Name = "listView";
            this.listView.Size = new System.Drawing.Size(788, 240);
            this.listView.TabIndex = 1;
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.View = System.Windows.Forms.View.Details;
            this.listView.SelectedIndexChanged += new System.EventHandler(this.listView_SelectedIndexChanged);
            // 
            // done
            // 
            this.done.Text = "动作";
            this.done.Width = 347;
            // 
            // ServerTimesForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(788, 261);
            this.Controls.Add(this.listView);
            this.Controls.Add(panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ServerTimesForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "时间状态维护";
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}

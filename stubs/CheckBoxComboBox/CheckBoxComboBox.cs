// Stand-in for the third-party PresentationControls.CheckBoxComboBox (a combo box whose drop-down
// lists its items with check boxes; no package serves it). Only the members that Manage.Enquiry
// (BrokerMemberDealControl) and Manage.Member (GoodsMemberControl) use: Items / DisplayMember /
// ValueMember of the ComboBox, CheckBoxItems (Count, [i].Checked, [i].Value) and
// CheckBoxProperties (ForeColor). The drop-down is a checked list; the text shows the checked items.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace PresentationControls
{
    /// <summary>Look of the check boxes of the drop-down.</summary>
    public class CheckBoxProperties
    {
        public Color ForeColor { get; set; } = SystemColors.ControlText;
    }

    /// <summary>One item of the combo box with its check state.</summary>
    public class CheckBoxComboBoxItem
    {
        private readonly CheckBoxComboBox owner;
        private bool isChecked;

        internal CheckBoxComboBoxItem(CheckBoxComboBox owner, object item)
        {
            this.owner = owner;
            ComboBoxItem = item;
        }

        /// <summary>The object in the combo box's Items.</summary>
        public object ComboBoxItem { get; }

        /// <summary>The item's ValueMember property (the item itself without one).</summary>
        public object Value
        {
            get { return Member(owner.ValueMember); }
        }

        internal string Text
        {
            get { return Convert.ToString(Member(owner.DisplayMember)); }
        }

        public bool Checked
        {
            get { return isChecked; }
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                owner.UpdateText();
            }
        }

        private object Member(string name)
        {
            if (string.IsNullOrEmpty(name) || ComboBoxItem == null) return ComboBoxItem;
            var p = ComboBoxItem.GetType().GetProperty(name);
            return p == null ? ComboBoxItem : p.GetValue(ComboBoxItem, null);
        }
    }

    public class CheckBoxComboBox : ComboBox
    {
        private readonly List<CheckBoxComboBoxItem> items = new List<CheckBoxComboBoxItem>();
        private ToolStripDropDown popup;
        private CheckedListBox list;

        public CheckBoxProperties CheckBoxProperties { get; set; } = new CheckBoxProperties();

        /// <summary>One check item per entry of Items, in the same order.</summary>
        public IList<CheckBoxComboBoxItem> CheckBoxItems
        {
            get
            {
                Sync();
                return items;
            }
        }

        private void Sync()
        {
            bool same = items.Count == Items.Count;
            for (int i = 0; same && i < items.Count; i++)
                same = ReferenceEquals(items[i].ComboBoxItem, Items[i]);
            if (same) return;
            var old = new List<CheckBoxComboBoxItem>(items);
            items.Clear();
            foreach (object o in Items)
            {
                var kept = old.Find(x => ReferenceEquals(x.ComboBoxItem, o));
                items.Add(kept ?? new CheckBoxComboBoxItem(this, o));
            }
            UpdateText();
        }

        internal void UpdateText()
        {
            var names = new List<string>();
            foreach (var it in items)
                if (it.Checked) names.Add(it.Text);
            string text = string.Join(",", names);
            if (Text != text) Text = text;
        }

        protected override void OnDropDown(EventArgs e)
        {
            base.OnDropDown(e);
            Sync();
            if (popup == null)
            {
                list = new CheckedListBox { CheckOnClick = true, BorderStyle = BorderStyle.None };
                list.ItemCheck += (s, a) => items[a.Index].Checked = a.NewValue == CheckState.Checked;
                popup = new ToolStripDropDown { Padding = Padding.Empty };
                popup.Items.Add(new ToolStripControlHost(list) { Padding = Padding.Empty, AutoSize = false });
            }
            list.ForeColor = CheckBoxProperties.ForeColor;
            list.Items.Clear();
            foreach (var it in items)
                list.Items.Add(it.Text, it.Checked);
            var host = (ToolStripControlHost)popup.Items[0];
            host.Size = list.Size = new Size(Width, Math.Min(200, Math.Max(1, items.Count) * list.ItemHeight + 4));
            BeginInvoke(new Action(() =>
            {
                DroppedDown = false;
                popup.Show(this, 0, Height);
            }));
        }
    }
}

/*
 * A combo box that replaces the built-in autocomplete with a ListBox of its own. Each text change
 * fills the list with custom-source entries that contain the typed text, ignoring case. The list
 * is added to the parent form on demand and placed just under the combo box. Up and Down move the
 * list's selection. Return or a mouse click copies the selected entry into the text and hides the
 * list. The list also hides when focus leaves both controls. The shadowed autocomplete properties
 * keep their own copies, while the base AutoCompleteMode stays None.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace JALRITIA.DORVITEC.Controls
{
    public class FuzzySearchComBox : ComboBox
    {
        private AutoCompleteMode autoCompleteMode;
        private AutoCompleteStringCollection autoCompleteCustomSource;
        private AutoCompleteSource autoCompleteSource;
        private ListBox listBox;
        private string text;

        public FuzzySearchComBox()
        {
            listBox = new ListBox();
            text = string.Empty;
            // Keeps the list level with the combo box's bottom edge in the form's client
            // coordinates: its screen point minus the form's client origin; for example, a combo
            // box at screen (300,200) that is 21 high, with the form's client origin at (100,150),
            // puts the list at (200,71).
            SizeChanged += new EventHandler((s, e) =>
            {
                listBox.Width = this.Width;
                Point p = this.PointToScreen(new System.Drawing.Point(0, 0));
                p.Y = p.Y + this.Height;
                Point p2 = new Point(0, 0);
                if (FindForm() != null)
                    p2 = FindForm().PointToScreen(new System.Drawing.Point(0, 0));
                p.X = p.X - p2.X;
                p.Y = p.Y - p2.Y;
                listBox.Location = new Point(p.X, p.Y);
            });
            LocationChanged += new EventHandler((s, e) =>
            {
                Point p = this.PointToScreen(new System.Drawing.Point(0, 0));
                p.Y = p.Y + this.Height;
                Point p2 = new Point(0, 0);
                if (FindForm() != null)
                    p2 = FindForm().PointToScreen(new System.Drawing.Point(0, 0));
                p.X = p.X - p2.X;
                p.Y = p.Y - p2.Y;
                listBox.Location = new Point(p.X, p.Y);
            });
            // The list is hidden when focus leaves either control, unless focus has gone into the
            // list itself, so clicking an entry does not close the list before the click lands.
            base.LostFocus += new EventHandler(LostFocus);
            listBox.LostFocus += new EventHandler(LostFocus);
            listBox.MouseClick += new MouseEventHandler(listBox_MouseClick);
            listBox.Visible = false;
            listBox.Width = Width;
            listBox.Sorted = true;
            // The shadow fields start as copies of the base values, because OnTextChanged checks
            // the base source but enumerates the field.
            autoCompleteCustomSource = base.AutoCompleteCustomSource;
            autoCompleteSource = base.AutoCompleteSource;
            AutoCompleteMode autoCompleteModeTemp = AutoCompleteMode.None;
            base.AutoCompleteMode = AutoCompleteMode.None;
            autoCompleteMode = autoCompleteModeTemp;
        }

        protected override ImeMode ImeModeBase
        {
            get
            {
                return base.ImeModeBase;
            }

            set
            {
                // Any requested IME mode is replaced with Disable.
                base.ImeModeBase = ImeMode.Disable;
            }
        }

        public new AutoCompleteMode AutoCompleteMode
        {
            get { return autoCompleteMode; }
            set
            {
                autoCompleteMode = value;
                // Only the requested mode is stored; the base mode stays None so the built-in
                // suggestion dropdown never competes with the custom list.
                base.AutoCompleteMode = AutoCompleteMode.None;
            }
        }

        public new string Text
        {
            get { return this.text; }
            set
            {
                text = base.Text = value;
            }
        }

        public new AutoCompleteStringCollection AutoCompleteCustomSource
        {
            set
            {
                autoCompleteCustomSource = base.AutoCompleteCustomSource = value;
            }

            get { return autoCompleteCustomSource; }
        }

        public new AutoCompleteSource AutoCompleteSource
        {
            set
            {
                autoCompleteSource = base.AutoCompleteSource = value;
            }

            get { return autoCompleteSource; }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            // Refreshes the cached text that the shadowing Text getter returns.
            text = base.Text;
            // Filtering is skipped while the native dropdown is open, though the base handler
            // still runs at the end.
            if (!this.DroppedDown)
            {
                string autoCompleteSrc = Text;

                if (base.AutoCompleteMode != AutoCompleteMode.None)
                    base.AutoCompleteMode = AutoCompleteMode.None;
                if (string.IsNullOrEmpty(autoCompleteSrc))
                {
                    base.OnTextChanged(e);
                    listBox.Visible = false;
                    return;
                }

                // With no source configured, the list is left as it was and no filtering happens.
                if (base.AutoCompleteSource == AutoCompleteSource.None || base.AutoCompleteCustomSource == null)
                {
                    base.OnTextChanged(e);
                    return;
                }
                if (listBox.Items.Count > 0)
                    listBox.Items.Clear();
                else
                    hideResults();
                // Matching is a case-insensitive substring test, so "ab" matches "CAB" and "Abc";
                // Sorted on the list orders the results.
                foreach (string listItem in autoCompleteCustomSource)
                {
                    if (listItem.ToUpper().Contains(autoCompleteSrc.ToUpper()))
                        listBox.Items.Add(listItem);
                }
                // Results are shown only while the combo box itself has focus, so setting Text
                // from code does not pop up the list.
                if (listBox.Items.Count > 0 && base.Focused)
                {
                    var f = FindForm();
                    if (f != null)
                        if (!f.Contains(listBox))
                            f.Controls.Add(listBox);
                    Point p = this.PointToScreen(new System.Drawing.Point(0, 0));
                    p.Y = p.Y + this.Height;
                    Point p2 = new Point(0, 0);
                    if (FindForm() != null)
                        p2 = FindForm().PointToScreen(new System.Drawing.Point(0, 0));
                    p.X = p.X - p2.X;
                    p.Y = p.Y - p2.Y;
                    listBox.Location = p;
                    listBox.Width = this.Width;
                    // Two spare rows are added and the height is capped at 300; with ItemHeight
                    // 13, 3 matches give 65 and 30 matches give 416, cut to 300.
                    int height = (listBox.Items.Count + 2) * listBox.ItemHeight;
                    listBox.Height = height >= 300 ? 300 : height;
                    listBox.Visible = true;
                    listBox.BringToFront();
                }
                else
                    hideResults();
            }
            base.OnTextChanged(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (listBox.Visible)
            {
                if (e.KeyCode.Equals(Keys.Up))
                {
                    // Marked handled so the combo box does not also change its own selection; the
                    // index stays within 0 to Count-1.
                    e.Handled = true;
                    if (listBox != null && listBox.SelectedIndex > 0)
                        listBox.SelectedIndex -= 1;
                }
                else if (e.KeyCode.Equals(Keys.Down))
                {
                    e.Handled = true;
                    if (listBox != null && listBox.SelectedIndex < listBox.Items.Count - 1)
                        listBox.SelectedIndex += 1;
                }
                else if (e.KeyCode.Equals(Keys.Return))
                {
                    if (listBox != null && listBox.SelectedItem != null)
                    {
                        // Return is not marked handled, so the base combo box still gets the key
                        // after the text has been replaced.
                        Text = base.Text = listBox.SelectedItem.ToString();
                        hideResults();
                    }
                }
            }
            base.OnKeyDown(e);
        }

        void listBox_MouseClick(object sender, MouseEventArgs e)
        {
            if (listBox.SelectedIndex >= 0)
            {
                // Writes the cache and the base text directly; the resulting text change filters
                // the list again, and hideResults then hides it.
                text = base.Text = listBox.Items[listBox.SelectedIndex].ToString();
                hideResults();
            }
        }

        void LostFocus(object sender, EventArgs e)
        {
            if (!listBox.Focused)
                hideResults();
        }

        void hideResults()
        {
            listBox.Visible = false;
        }

    }
}

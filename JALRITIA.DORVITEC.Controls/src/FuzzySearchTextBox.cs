/*
 * A TextBox that replaces the built-in autocomplete with its own dropdown. Typing filters the
 * custom source by case-insensitive substring and shows the matches in a sorted ListBox, placed on
 * the owning form just below the box. The base autocomplete mode is kept at None so the native
 * dropdown never shows, while the shadowing properties return what callers set. Up and Down move
 * the selection, and Enter or a mouse click copies the chosen item into the text and hides the
 * list. Losing focus hides the list unless focus moved into it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace JALRITIA.DORVITEC.Controls {
    /// <summary>
    /// 仅适用Autocomplete.CustomSource.
    /// </summary>
    public class FuzzySearchTextBox : TextBox {
        /// <summary>
        /// Returned by the getter only; filtering in OnTextChanged runs whatever mode is stored
        /// here.
        /// </summary>
        AutoCompleteMode autoCompleteMode;
        AutoCompleteStringCollection autoCompleteCustomSource;
        AutoCompleteSource autoCompleteSource;
        ListBox listBox;
        /// <summary>
        /// Mirrors base.Text; updated in OnTextChanged, the Text setter and selection handlers.
        /// </summary>
        string text;

        public FuzzySearchTextBox() : base() {
            listBox = new ListBox();
            text = string.Empty;

            // Form coordinates are found by subtracting the form's screen point for (2,2).
            // Example: box at screen (500,300) with height 20 and that form point at (410,240)
            // puts the list at (90,80).
            SizeChanged += (s, e) => {
                listBox.Width = Width;
                Point loc = PointToScreen(new Point(0, 0));
                loc.Y += Height;
                Point f = new Point(0, 0);
                if (FindForm() != null)
                    f = FindForm().PointToScreen(new Point(2, 2));
                loc.X -= f.X;
                loc.Y -= f.Y;
                listBox.Location = new Point(loc.X, loc.Y);
            };
            // Same placement as on resize, without touching the width.
            LocationChanged += (s, e) => {
                Point loc = PointToScreen(new Point(0, 0));
                loc.Y += Height;
                Point f = new Point(0, 0);
                if (FindForm() != null)
                    f = FindForm().PointToScreen(new Point(2, 2));
                loc.X -= f.X;
                loc.Y -= f.Y;
                listBox.Location = new Point(loc.X, loc.Y);
            };
            // The box and the list share one handler, so the list can take focus without being
            // hidden.
            base.LostFocus += LostFocus;
            listBox.LostFocus += LostFocus;
            listBox.MouseClick += listBox_MouseClick;

            listBox.Visible = false;
            listBox.Width = Width;
            // Matches show alphabetically, whatever the source order.
            listBox.Sorted = true;

            // Captures the base values so the getters return them before any setter runs.
            autoCompleteCustomSource = base.AutoCompleteCustomSource;
            autoCompleteSource = base.AutoCompleteSource;
            base.AutoCompleteMode = AutoCompleteMode.None;
            autoCompleteMode = AutoCompleteMode.None;
        }

        protected override ImeMode ImeModeBase {
            get { return base.ImeModeBase; }
            // The assigned value is ignored and the base IME mode is set to Disable.
            set { base.ImeModeBase = ImeMode.Disable; }
        }

        public new AutoCompleteMode AutoCompleteMode {
            get { return autoCompleteMode; }
            // The base mode stays None so only this control's dropdown appears.
            set { base.AutoCompleteMode = AutoCompleteMode.None; autoCompleteMode = value; }
        }

        public new string Text {
            get { return text; }
            set { text = base.Text = value; }
        }

        public new AutoCompleteStringCollection AutoCompleteCustomSource {
            get { return autoCompleteCustomSource; }
            set { autoCompleteCustomSource = base.AutoCompleteCustomSource = value; }
        }

        public new AutoCompleteSource AutoCompleteSource {
            get { return autoCompleteSource; }
            set { autoCompleteSource = base.AutoCompleteSource = value; }
        }

        protected override void OnTextChanged(EventArgs e) {
            string tt = text = base.Text;
            // Puts the base mode back to None if it was changed directly.
            if (base.AutoCompleteMode!=AutoCompleteMode.None) 
                base.AutoCompleteMode = AutoCompleteMode.None;

            if (String.IsNullOrEmpty(tt)) {
                base.OnTextChanged(e);
                listBox.Visible = false;
                return;
            }
            if (autoCompleteCustomSource == null) {
                base.OnTextChanged(e);
                return;
            }
            // An empty list is just hidden; otherwise old matches are cleared before filtering
            // again.
            if (listBox.Items.Count <= 0)
                hideResults();
            else
                listBox.Items.Clear();

            foreach (string item in autoCompleteCustomSource) {
                // Case-insensitive substring test, so "ab" matches "CABIN".
                if (item.ToUpper().Contains(tt.ToUpper()))
                    listBox.Items.Add(item);
            }
            // Requiring focus keeps text set in code while the box is unfocused from opening the
            // list.
            if (listBox.Items.Count > 0 && Focused) {
                var f = FindForm();
                if (f != null && !f.Contains(listBox))
                    f.Controls.Add(listBox);

                Point loc = PointToScreen(new Point(0, 0));
                loc.Y += Height;
                Point fp = new Point(0, 0);
                if (FindForm() != null)
                    fp = FindForm().PointToScreen(new Point(2, 2));
                loc.X -= fp.X;
                loc.Y -= fp.Y;
                listBox.Location = loc;
                listBox.Width = Width;
                // Height is (count+2) item heights, capped at 300 and at the form height below
                // loc.Y. Example: 5 items of 13 px give 91; a 400 px form with loc.Y 150 caps at
                // 250, so 91.
                int hItem = (listBox.Items.Count + 2) * listBox.ItemHeight;
                int hForm = listBox.FindForm().Height - loc.Y;
                listBox.Height = hItem >= Math.Min(300, hForm) ? Math.Min(300, hForm) : hItem;
                listBox.Visible = true;
                listBox.BringToFront();
            }
            else
                hideResults();

            base.OnTextChanged(e);
        }

        protected override void OnKeyDown(KeyEventArgs e) {
            if (listBox.Visible) {
                // Arrow keys are marked handled and the index is clamped to the list bounds.
                if (e.KeyCode.Equals(Keys.Up)) {
                    e.Handled = true;
                    if (listBox != null && listBox.SelectedIndex > 0)
                        listBox.SelectedIndex--;
                }
                else if (e.KeyCode.Equals(Keys.Down)) {
                    e.Handled = true;
                    if (listBox != null && listBox.SelectedIndex < listBox.Items.Count - 1)
                        listBox.SelectedIndex++;
                }
                else if (e.KeyCode.Equals(Keys.Enter)) {
                    if (listBox != null && listBox.SelectedItem != null) {
                        base.Text = Text = listBox.SelectedItem.ToString();
                        hideResults();
                    }
                }
            }
            base.OnKeyDown(e); ;
        }

        private void listBox_MouseClick(object sender, MouseEventArgs e) {
            // A click that leaves no item selected changes nothing.
            if (listBox.SelectedIndex >= 0) {
                base.Text = text = listBox.Items[listBox.SelectedIndex].ToString();
                hideResults();
            }
        }

        private void LostFocus(object sender, EventArgs e) {
            // Focus moving into the list keeps it open so it can be clicked.
            if (!listBox.Focused)
                hideResults();
        }

        private void hideResults() {
            listBox.Visible = false;
        }
    }
}

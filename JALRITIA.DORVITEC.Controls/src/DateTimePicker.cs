/*
 * Wraps the framework date picker so it can hold no date: a nullable field keeps the real value,
 * while base.Value always holds some date. When empty, the base picker switches to a custom format
 * equal to NullText, so only that text shows. When a date is set or picked, the saved Format and
 * CustomFormat come back. Those two are kept in fields and reach the base only while a date is
 * held.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;

namespace JALRITIA.DORVITEC.Controls
{
    /// <summary>
    /// 支持null的日期控件
    /// </summary>
    public class DateTimePicker : System.Windows.Forms.DateTimePicker
    {
        public DateTimePicker()
        {
            this.nullText = " ";
            this.format = base.Format;
            // CustomFormat here resolves to the hiding property below, which returns this same
            // field, so formatString starts null.
            this.formatString = this.CustomFormat;
            this.SetNullText();
            // Mono raises no CloseUp (and its DropDown skips OnDropDown): there the empty control takes base.Value as it opens.
            this.DropDown += (s, e) => { if (!this.value.HasValue) this.OnValueChanged(e); };
        }
        private DateTimePickerFormat format;
        private string formatString;
        private bool valueChanged;
        private string nullText;
        private DateTime? value = null;
        [Description("空日期显示")]
        [DefaultValue(" ")]
        [Browsable(true)]
        [Category("扩展属性")]
        public string NullText
        {
            get { return nullText; }
            set
            {
                if (string.IsNullOrEmpty(value)) value = " ";
                nullText = value;
                if (!this.value.HasValue) this.SetNullText();
            }
        }
        public new DateTimePickerFormat Format
        {
            get { return this.format; }
            set { this.format = value; if (this.value.HasValue) base.Format = value; }
        }
        public new string CustomFormat
        {
            get { return this.formatString; }
            set { this.formatString = value; if (this.value.HasValue) base.CustomFormat = value; }
        }
        public new DateTime? Value
        {
            get { return this.value; }
            set
            {
                // Null never stores anything: SetNullText clears the field and raises ValueChanged
                // only if a date was held.
                if (!value.HasValue) { SetNullText(); return; }
                this.value = value;
                // Setting base.Value to a new date calls the OnValueChanged override, which
                // assigns this.Value again; that nested assignment passes the same date, so the
                // recursion ends there.
                base.Format = this.format; base.CustomFormat = this.formatString; base.Value = value.Value;
                this.Invalidate();   // Mono's picker does not redraw on a format change
            }
        }

        private void SetNullText()
        {
            base.Format = DateTimePickerFormat.Custom;
            base.CustomFormat = this.NullText;
            this.Invalidate();
            // base.OnValueChanged is called directly, skipping the override, which would copy
            // base.Value back and undo the clearing.
            if (this.value.HasValue) { this.value = null; base.OnValueChanged(new EventArgs()); }
        }

        protected override void OnValueChanged(EventArgs eventargs)
        {
            base.Format = this.format; base.CustomFormat = this.formatString;
            this.Value = base.Value;
            base.OnValueChanged(eventargs);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Back || e.KeyCode == Keys.Delete)
            {
                this.Value = null; this.SetNullText();
            }
            base.OnKeyDown(e);
        }

        protected override void OnCloseUp(EventArgs eventargs)
        {
            // When empty, closing the calendar takes base.Value as the value even if nothing new
            // was picked, and the CloseUp event is not raised in that case.
            if (!this.value.HasValue) { this.OnValueChanged(eventargs); return; }
            base.OnCloseUp(eventargs);
        }
    }
}

/*
 * Builds and shows a modal, custom-styled message dialog with caller-supplied button captions, and
 * returns the zero-based index of the clicked button, or -1 when the dialog closes any other way.
 * Every public Show overload fills in defaults and forwards to the eight-argument Show. That Show
 * picks the owner's icon, calls Create to build the window, and blocks in ShowDialog while a
 * button's click handler writes the index into a captured local. Create sizes the window from the
 * measured text and adds an optional image strip, a filling label with an optional system icon and
 * a bottom button panel. The static appearance properties are shared state read on each Create
 * call, so set them before showing a dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace JALRITIA.DORVITEC.Controls
{
    public static class MessageBox
    {
        /// <summary>
        /// Dialog window whose only change is closing on Escape; the key reaches this handler
        /// through the form's KeyPreview, which Create ties to canClose.
        /// </summary>
        private class Form : JALRITIA.DORVITEC.Controls.Form
        {
            protected override void OnKeyDown(KeyEventArgs e)
            {
                if (e.KeyCode == Keys.Escape)
                {
                    Close();
                }

                // The base handler still runs after Close, so any KeyDown subscribers of the form
                // see the key too.
                base.OnKeyDown(e);
            }
        }

        /// <summary>
        /// Static and shared: every dialog built afterwards copies this into its top bar, together
        /// with the layout below.
        /// </summary>
        public static Image TopWindowBackgroundImage
        {
            get;
            set;
        }

        public static ImageLayout TopWindowBackgroundLayout
        {
            get;
            set;
        }

        /// <summary>
        /// When set, Create adds a stretched strip docked under the top bar, as tall as this
        /// image's pixel height.
        /// </summary>
        public static Image TopWindowBottomBackgroundImage
        {
            get;
            set;
        }

        /// <summary>
        /// Copied only when non-null, so a null leaves the form's own background image in place.
        /// </summary>
        public static Image BackgroundImage
        {
            get;
            set;
        }

        public static ImageLayout BackgroundImageLayout
        {
            get;
            set;
        }

        /// <summary>
        /// Copied unconditionally into each dialog, including the default empty Color.
        /// </summary>
        public static Color BackColor
        {
            get;
            set;
        }

        private static Form Create(string text, string title, Icon icon, MessageBoxIcon type, Action<int> callback, string[] buttons, int defaultButtonIndex, bool canClose)
        {
            Form form = new Form();

            // With KeyPreview off, the form does not see keys before the focused button, so Escape
            // handling depends on canClose.
            form.KeyPreview = canClose;
            form.CanSaveAttribute = false;
            form.MaximizeBox = false;
            form.MinimizeBox = false;
            form.CloseableBox = canClose;
            // Base client area of 300 by 150; the text lines and the image strip then add to the
            // window height.
            form.ClientSize = new Size(300, 150);
            form.ShowInTaskbar = false;
            form.Resizeable = false;
            form.BackColor = BackColor;
            form.Text = title;

            if (BackgroundImage != null)
            {
                form.BackgroundImage = BackgroundImage;
            }

            // None is treated as "not set", so the form keeps its own default layout instead of
            // being forced to None.
            if (BackgroundImageLayout != ImageLayout.None)
            {
                form.BackgroundImageLayout = BackgroundImageLayout;
            }

            using (Graphics g = form.CreateGraphics())
            {
                SizeF textSize = g.MeasureString(text, form.Font);
                float textHeight = textSize.Height;
                float textWidth = textSize.Width;
                int maxWidth = form.ClientSize.Width;
                // Rounds the unwrapped text width up to whole 300-pixel lines: a width of 450
                // gives 1.5 + 1 = 2.5, cast to 2; a width of 600 gives 2 + 0 = 2; a width of 100
                // gives 1; a width of 0 gives 0.
                int lines = (int)((textWidth / maxWidth) + ((textWidth % maxWidth) == 0 ? 0 : 1));

                // Grows the window by one measured text height per estimated line, so longer
                // messages get a taller dialog.
                form.Height += (int)(lines * textHeight);
            }

            form.TopWindowBackgroundImage = TopWindowBackgroundImage;
            form.TopWindowBackgroundImageLayout = TopWindowBackgroundLayout;

            PictureBox topWindowImageBox = null;

            if (TopWindowBottomBackgroundImage != null)
            {
                topWindowImageBox = new PictureBox();
                topWindowImageBox.Margin = new Padding(0);
                topWindowImageBox.Padding = new Padding(0);
                topWindowImageBox.BackgroundImage = TopWindowBottomBackgroundImage;
                topWindowImageBox.BackgroundImageLayout = ImageLayout.Stretch;
                topWindowImageBox.Height = TopWindowBottomBackgroundImage.Height;
                topWindowImageBox.Dock = DockStyle.Top;

                form.Height += topWindowImageBox.Height;
            }

            // Without a caller or owner icon, the dialog shows the icon associated with the
            // running executable.
            form.Icon = icon ?? Icon.ExtractAssociatedIcon(Application.ExecutablePath);

            Label textBox = new Label();
            textBox.Margin = new Padding(0);
            textBox.Padding = new Padding(0);
            textBox.AutoSize = false;
            textBox.TextAlign = ContentAlignment.MiddleCenter;
            textBox.Location = new Point(0, 0);
            textBox.Dock = DockStyle.Fill;
            textBox.BackColor = Color.Transparent;
            // The leading line break pushes the message down one line inside the centred label.
            textBox.Text = "\r\n" + text;

            if (type != MessageBoxIcon.None)
            {
                Icon ic = null;

                // Information, Exclamation, Hand and Stop share values with Asterisk, Warning and
                // Error, so they match these cases too.
                switch (type)
                {
                    case MessageBoxIcon.Asterisk:
                        ic = SystemIcons.Information;
                        break;
                    case MessageBoxIcon.Question:
                        ic = SystemIcons.Question;
                        break;
                    case MessageBoxIcon.Warning:
                        ic = SystemIcons.Warning;
                        break;
                    case MessageBoxIcon.Error:
                        ic = SystemIcons.Error;
                        break;
                }

                if (ic != null)
                {
                    textBox.Paint += (s, e) =>
                    {
                        // Centres the icon horizontally in the repainted area: with a
                        // 300-pixel-wide area and a 32-pixel icon, x is left + 134.
                        int x = e.ClipRectangle.Left + (e.ClipRectangle.Width - ic.Width) / 2;
                        e.Graphics.DrawIcon(ic, x, e.ClipRectangle.Top + 20);
                    };
                }
            }

            Panel buttonPanel = null;

            // With an empty buttons array, no panel is built and no click can set the result.
            if (buttons.Length > 0)
            {
                buttonPanel = new Panel();
                buttonPanel.Padding = new Padding(0);
                buttonPanel.Margin = new Padding(0);
                buttonPanel.Dock = DockStyle.Bottom;
                buttonPanel.Height = 37;
                buttonPanel.BackColor = Color.Transparent;

                int buttonWidth = 80;
                int buttonHeight = 23;
                int buttonMargin = 4;
                int buttonY = 2;

                #region 绘制按钮
                // Total width of the button row: three buttons give 3 × 80 + 2 × 4 = 248 pixels.
                int buttonsWidth = (buttons.Length * buttonWidth) + ((buttons.Length - 1) * buttonMargin);
                // Centres the row on the panel's width at this point, before the panel is docked,
                // and shifts it by the form's left padding.
                int buttonX = ((buttonPanel.Width - buttonsWidth) / 2) + form.Padding.Left;

                for (int i = 0; i < buttons.Length; i++)
                {
                    Button bt = new Button();
                    bt.Width = buttonWidth;
                    bt.Height = buttonHeight;
                    bt.Location = new Point(buttonX, buttonY);
                    bt.Text = buttons[i];
                    // Anchoring to Bottom only, without Left or Right, makes WinForms move each
                    // button by half of any panel width change, so the row stays centred once
                    // docking resizes the panel.
                    bt.Anchor = AnchorStyles.Bottom;
                    // The tag carries the button's position in the captions array; the click
                    // handler reports it.
                    bt.Tag = i;
                    buttonX += (buttonWidth + buttonMargin);

                    bt.Click += (s, e) =>
                    {
                        // The callback runs before Close, so the index is stored before ShowDialog
                        // returns to Show.
                        callback((int)(s as Button).Tag);
                        form.Close();
                    };

                    buttonPanel.Controls.Add(bt);
                }

                form.Load += (s, e) =>
                {
                    // Runs when the form loads so the default button has focus; defaultButtonIndex
                    // must index into buttons.
                    buttonPanel.Controls[defaultButtonIndex].Select();
                };
                #endregion
            }

            if (topWindowImageBox != null)
            {
                form.Controls.Add(topWindowImageBox);
            }

            form.Controls.Add(textBox);

            if (buttonPanel != null)
            {
                form.Controls.Add(buttonPanel);
            }

            // Child order sets the order in which the docked controls are laid out, from the last
            // child to the first. The final order is button panel, text label, image strip, then
            // the top bar: the strip docks under the top bar, the label fills the space below the
            // strip, and the panel docks over the label's bottom, which the window height leaves
            // free of text. Keep this in step with the Dock settings.
            if (topWindowImageBox != null)
            {
                form.Controls.SetChildIndex(topWindowImageBox, 0);
            }

            form.Controls.SetChildIndex(textBox, 0);

            if (buttonPanel != null)
            {
                form.Controls.SetChildIndex(buttonPanel, 0);
            }

            return form;
        }

        /// <summary>
        /// Returns -1 unless a button was clicked, because only the button callback writes index.
        /// </summary>
        public static int Show(IWin32Window window, Icon ic, string text, string title, MessageBoxIcon icon, string[] buttons, int defaultButtonIndex, bool canClose)
        {
            int index = -1;

            if (window != null)
            {
                // An owner form's icon replaces ic, even when the caller passed an icon.
                if (window is Controls.Form)
                {
                    ic = (window as Controls.Form).Icon;
                }
                else if (window is System.Windows.Forms.Form)
                {
                    ic = (window as System.Windows.Forms.Form).Icon;
                }
            }

            Form form = Create(text, title, ic, icon, s => { index = s; }, buttons, defaultButtonIndex, canClose);

            // On loading, a minimized owner is restored, and the dialog takes on the owner's
            // TopMost setting.
            form.Loading += (s, e) =>
            {
                try
                {
                    System.Windows.Forms.Form frm = s as System.Windows.Forms.Form;

                    if (frm.Owner != null && frm.Owner.WindowState == FormWindowState.Minimized)
                    {
                        frm.Owner.WindowState = FormWindowState.Normal;
                        frm.TopMost = frm.Owner.TopMost;
                    }
                }
                catch
                {
                }
            };

            if (window == null)
            {
                // Without an owner, the dialog is forced on top so it is not hidden behind other
                // windows.
                form.TopMost = true;
                form.ShowDialog();
            }
            else
            {
                // Copies TopMost from the form that contains the owner's window handle, so the
                // dialog stacks like its owner.
                form.TopMost = System.Windows.Forms.Control.FromHandle(window.Handle).FindForm().TopMost;

                // Blocks until the dialog closes; index is read only afterwards.
                form.ShowDialog(window);
            }

            return index;
        }

        public static int Show(IWin32Window window, string text, string title, MessageBoxIcon icon, string[] buttons, int defaultButtonIndex, bool canClose)
        {
            // Passes a null icon; an owner form's icon is used when window is a form, otherwise
            // the executable's icon.
            return Show(window, null, text, title, icon, buttons, defaultButtonIndex, canClose);
        }

        public static int Show(IWin32Window window, string text, string title, string[] buttons, int defaultButtonIndex)
        {
            return Show(window, null, text, title, MessageBoxIcon.None, buttons, defaultButtonIndex, false);
        }

        /// <summary>
        /// Captions come as params; the first button is the default, and canClose is false.
        /// </summary>
        public static int Show(IWin32Window window, string text, string title, params string[] buttons)
        {
            return Show(window, null, text, title, MessageBoxIcon.None, buttons, 0, false);
        }

        public static int Show(IWin32Window window, string text, string title, MessageBoxIcon icon, params string[] buttons)
        {
            return Show(window, null, text, title, icon, buttons, 0, false);
        }

        public static int Show(IWin32Window window, string text, string title, MessageBoxIcon icon, string[] buttons, int defaultButtonIndex)
        {
            return Show(window, null, text, title, icon, buttons, defaultButtonIndex, false);
        }

        public static int Show(IWin32Window window, string text, string title, string[] buttons, int defaultButtonIndex, bool canClose)
        {
            return Show(window, null, text, title, MessageBoxIcon.None, buttons, defaultButtonIndex, canClose);
        }

        /// <summary>
        /// Ownerless variants pass a null window, so the dialog is shown topmost with no owner.
        /// </summary>
        public static int Show(string text, string title, MessageBoxIcon icon, params string[] buttons)
        {
            return Show((IWin32Window)null, (Icon)null, text, title, icon, buttons, 0, false);
        }

        /// <summary>
        /// Here the icon argument is kept, since no owner form overrides it.
        /// </summary>
        public static int Show(string text, string title, Icon icon, MessageBoxIcon type, string[] buttons, int defaultButtonIndex, bool canClose)
        {
            return Show((IWin32Window)null, icon, text, title, type, buttons, defaultButtonIndex, canClose);
        }

        public static int Show(string text, string title, Icon icon, MessageBoxIcon type, string[] buttons, int defaultButtonIndex)
        {
            return Show((IWin32Window)null, icon, text, title, type, buttons, defaultButtonIndex, false);
        }

        public static int Show(string text, string title, Icon icon, MessageBoxIcon type, params string[] buttons)
        {
            return Show((IWin32Window)null, icon, text, title, type, buttons, 0, false);
        }

        public static int Show(string text, string title, string[] buttons, int defaultButtonIndex, bool canClose)
        {
            return Show((IWin32Window)null, (Icon)null, text, title, MessageBoxIcon.None, buttons, defaultButtonIndex, canClose);
        }

        public static int Show(string text, string title, string[] buttons, int defaultButtonIndex)
        {
            return Show((IWin32Window)null, (Icon)null, text, title, MessageBoxIcon.None, buttons, defaultButtonIndex, false);
        }

        /// <summary>
        /// Simplest form: no owner, no system icon, first button as default, and Escape not
        /// previewed.
        /// </summary>
        public static int Show(string text, string title, params string[] buttons)
        {
            return Show((IWin32Window)null, (Icon)null, text, title, MessageBoxIcon.None, buttons, 0, false);
        }
    }
}

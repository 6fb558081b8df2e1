using System;
using System.Drawing;
using System.Windows.Forms;

using MessageBox = JALRITIA.DORVITEC.Controls.MessageBox;

namespace JALRITIA.DORVITEC.Trade
{
	/// <summary>
	/// Asks the old password and the new one twice for Datas.ChangePassword.
	/// </summary>
	internal class PasswordForm : JALRITIA.DORVITEC.Controls.Form
	{
		private TextBox oldBox = new TextBox();
		private TextBox newBox = new TextBox();
		private TextBox confirmBox = new TextBox();

		public PasswordForm()
		{
			Text = "修改密码";
			Icon = Properties.Resources.exbxg;
			TopWindowBackgroundImage = Properties.Resources.TopBackImage;
			MaximizeBox = false;
			MinimizeBox = false;
			Resizeable = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(300, 180);

			int y = 40;
			foreach (var p in new[] { Tuple.Create("原密码", oldBox), Tuple.Create("新密码", newBox), Tuple.Create("确认新密码", confirmBox) })
			{
				Controls.Add(new Label { Text = p.Item1, Location = new Point(12, y + 3), AutoSize = true });
				p.Item2.UseSystemPasswordChar = true;
				p.Item2.Location = new Point(100, y);
				p.Item2.Width = 180;
				Controls.Add(p.Item2);
				y += 32;
			}
			Button ok = new Button { Text = "确定", Location = new Point(124, y + 4) };
			Button cancel = new Button { Text = "取消", Location = new Point(205, y + 4), DialogResult = DialogResult.Cancel };
			ok.Click += ok_Click;
			Controls.Add(ok);
			Controls.Add(cancel);
			AcceptButton = ok;
			CancelButton = cancel;
		}

		public string OldPassword { get { return oldBox.Text; } }

		public string NewPassword { get { return newBox.Text; } }

		private void ok_Click(object sender, EventArgs e)
		{
			if (oldBox.Text.Length == 0 || newBox.Text.Length == 0)
				MessageBox.Show(this, "密码不能为空", "提示", MessageBoxIcon.Warning, "确定");
			else if (newBox.Text != confirmBox.Text)
				MessageBox.Show(this, "两次输入的新密码不一致", "提示", MessageBoxIcon.Warning, "确定");
			else
				DialogResult = DialogResult.OK;
		}
	}
}

/*
 * Handles part of a member-editing control's input behaviour: it checks a typed market broker
 * against the combo's list, shows or hides required-field markers and validates required fields by
 * member type, and manages attachment images in a grid. The member type flows from the mtype combo
 * through GetSelectValue into SetTip whenever the selection changes. ValidateInputMemberType uses
 * the same numeric codes (1, 2, 4) to decide which fields must be filled. Grid clicks on columns
 * 3, 4 and 5 preview, replace or clear the MemberSlaveInfo held in the row's Tag, keeping row
 * cells 1 and 2 in step with that object.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.DORVITEC.Manage.Data;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Controls;
using JALRITIA.Utils;
using JALRITIA.DORVITEC.Manage.Data.Member;

namespace JALRITIA.DORVITEC.Manage.Member
{
    public partial class ClientControl : DORVITECControl
    {
        /// <summary>
        /// Runs when focus leaves the broker box. Empty text is accepted. Otherwise the trimmed
        /// text must equal some item's "Name[ID]" form; for example, Name "Li" with ID 7 must be
        /// typed as "Li[7]". If nothing matches, the text is cleared and focus returns to the box.
        /// </summary>
        private void marketFborker_Leave(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(marketFborker.Text.Trim()))
            {
                return;
            }

            // With an empty list no text can match, so it is rejected before the loop.
            if (marketFborker.Items.Count <= 0)
            {
                JALRITIA.DORVITEC.Controls.MessageBox.Show(this, "输入的市场人员名称不存在!", "提示", "确定");
                marketFborker.Text = string.Empty;
                marketFborker.Focus();
                return;
            }

            bool find = false;

            // The foreach casts every item to FBrokerInfo, so an item of any other type throws
            // InvalidCastException.
            foreach (BrokerInformation.FBrokerInfo fBrokerInfo in marketFborker.Items)
            {
                // Null items and items with an empty Name are skipped and can never match.
                if (fBrokerInfo != null && !string.IsNullOrEmpty(fBrokerInfo.Name)
                    && (fBrokerInfo.Name + "[" + fBrokerInfo.ID + "]").Equals(marketFborker.Text.Trim()))
                {
                    find = true;
                    break;
                }
            }

            if (!find)
            {
                JALRITIA.DORVITEC.Controls.MessageBox.Show(this, "输入的市场人员名称不存在!", "提示", "确定");
                marketFborker.Text = string.Empty;
                marketFborker.Focus();
            }
        }

        /// <summary>
        /// Hides most markers and resets the license caption first, so markers from a previous type
        /// do not linger; the switch then turns on only those for the chosen type. lblContactor is
        /// not part of this reset and is hidden only in the default branch.
        /// </summary>
        private void SetTip(int type)
        {
            this.lblBasePostAddr.Visible = false;
            this.lblContactMobile.Visible = false;
            this.lblLicense.Visible = false;
            this.label58.Text = "营业执照号:";
            this.lblCompanyCode.Visible = false;
            this.lblLegalEmail.Visible = false;

            // Only type 2 shows the legal email and company code markers, and only type 4 renames
            // the license caption.
            switch (type)
            {
                case 1:             //个人
                    this.lblBasePostAddr.Visible = true;
                    this.lblContactMobile.Visible = true;
                    this.lblContactor.Visible = true;
                    break;
                case 2:             //企业
                    this.lblBasePostAddr.Visible = true;
                    this.lblLegalEmail.Visible = true;
                    this.lblCompanyCode.Visible = true;
                    this.lblLicense.Visible = true;
                    this.lblContactMobile.Visible = true;
                    this.lblContactor.Visible = true;
                    break;
                case 4:             //个体
                    this.lblBasePostAddr.Visible = true;
                    this.lblContactMobile.Visible = true;
                    this.lblLicense.Visible = true;
                    this.lblContactor.Visible = true;
                    this.label58.Text = "个体营业执照号:";
                    break;
                // Reached for any other code, including -1 from GetSelectValue when nothing is
                // selected.
                default:
                    this.lblBasePostAddr.Visible = false;
                    this.lblContactMobile.Visible = false;
                    this.lblContactor.Visible = false;
                    this.lblLicense.Visible = false;
                    this.label58.Text = "营业执照号:";
                    break;
            }

        }

        /// <summary>
        /// Checks fields in a fixed order and returns false at the first empty one, after showing
        /// its message, so each call shows at most one message. Types other than 1, 2 and 4 require
        /// nothing and return true. The required fields match the markers SetTip shows, except that
        /// type 1 has no license requirement and type 4 requires the license rather than the
        /// company code.
        /// </summary>
        private bool ValidateInputMemberType(int memberType)
        {
            switch (memberType)
            {
                case 1:             //个人
                    if (string.IsNullOrEmpty(mailAddress.Text.Trim()))
                    {
                        JALRITIA.DORVITEC.Controls.MessageBox.Show(this, "会员类型为个人户时,基本信息邮寄地址为必填项!", "提示", "确定");
                        return false;
                    }

                    if (string.IsNullOrEmpty(contactor.Text.Trim()))
                    {
                        JALRITIA.DORVITEC.Controls.MessageBox.Show(this, "联系人不能为空!", "提示", "确定");
                        return false;
                    }

                    if (string.IsNullOrEmpty(this.contactorMobile.Text.Trim()))
                    {
                        JALRITIA.DORVITEC.Controls.MessageBox.Show(this, "联系人移动电话不能为空!", "提示", "确定");
                        return false;
                    }

                    break;
                case 2:             //企业
                    if (string.IsNullOrEmpty(mailAddress.Text.Trim()))
                    {
                        JALRITIA.DORVITEC.Controls.MessageBox.Show(this, "会员类型为企业户时,基本信息邮寄地址为必填项!", "提示", "确定");
                        return false;
                    }
                    if (string.IsNullOrEmpty(legalEmail.Text.Trim()))
                    {
                        JALRITIA.DORVITEC.Controls.MessageBox.Show(this, "会员类型为企业户时,法人信息邮件为必填项!", "提示", "确定");
                        return false;
                    }
                    if (string.IsNullOrEmpty(companyCode.Text.Trim()))
                    {
                        JALRITIA.DORVITEC.Controls.MessageBox.Show(this, "企业户的企业组织机构代码不能为空!", "提示", "确定");
                        return false;
                    }

                    if (string.IsNullOrEmpty(contactor.Text.Trim()))
                    {
                        JALRITIA.DORVITEC.Controls.MessageBox.Show(this, "联系人不能为空!", "提示", "确定");
                        return false;
                    }

                    if (string.IsNullOrEmpty(this.contactorMobile.Text.Trim()))
                    {
                        JALRITIA.DORVITEC.Controls.MessageBox.Show(this, "联系人移动电话不能为空!", "提示", "确定");
                        return false;
                    }

                    break;
                case 4:             //个体
                    if (string.IsNullOrEmpty(mailAddress.Text.Trim()))
                    {
                        JALRITIA.DORVITEC.Controls.MessageBox.Show(this, "会员类型为个体经营户时,基本信息邮寄地址为必填项!", "提示", "确定");
                        return false;
                    }

                    if (string.IsNullOrEmpty(txtBusinessLicense.Text.Trim()))
                    {
                        JALRITIA.DORVITEC.Controls.MessageBox.Show(this, "会员类型为个体经营户时,其他信息个体营业执照为必填项!", "提示", "确定");
                        return false;
                    }

                    if (string.IsNullOrEmpty(contactor.Text.Trim()))
                    {
                        JALRITIA.DORVITEC.Controls.MessageBox.Show(this, "联系人不能为空!", "提示", "确定");
                        return false;
                    }

                    if (string.IsNullOrEmpty(this.contactorMobile.Text.Trim()))
                    {
                        JALRITIA.DORVITEC.Controls.MessageBox.Show(this, "联系人移动电话不能为空!", "提示", "确定");
                        return false;
                    }

                    break;
                default:
                    break;
            }
            return true;
        }

        private void mtype_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A cleared selection (-1) leaves the current markers as they are.
            if (this.mtype.SelectedIndex != -1)
            {
                SetTip(GetSelectValue());
            }
        }

        /// <summary>
        /// Returns -1 when no item is selected; otherwise it returns the selected ComboBoxData's
        /// DataValue converted to an int.
        /// </summary>
        private int GetSelectValue()
        {
            ComboBoxData selected = (ComboBoxData)this.mtype.SelectedItem;
            if (selected == null)
            {
                return -1;
            }
            return Convert.ToInt32(selected.DataValue);
        }

        /// <summary>
        /// Clicks on the header row (RowIndex -1) are ignored. Column 3 previews, 4 replaces and 5
        /// clears the attachment; rows whose Tag is not a MemberSlaveInfo are ignored in every
        /// case.
        /// </summary>
        private void dgvSlave_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }

            if (e.ColumnIndex == 3)
            {
                MemberSlaveInfo slave = this.dgvSlave.Rows[e.RowIndex].Tag as MemberSlaveInfo;
                if (slave == null)
                {
                    return;
                }
                // The attachment is stored as a string in slave.Data and turned back into an image
                // here; if that gives null, no preview opens.
                Image img = MemberSlave.GetImageFromString(slave.Data);
                if (img != null)
                {
                    // The preview copies its icon and backgrounds from the hosting form so it
                    // matches the host's look.
                    MemberPicForm MemberPicForm = new MemberPicForm
                    { Icon = (this.FindForm() as JALRITIA.DORVITEC.Controls.Form).Icon, BackgroundImage = this.FindForm().BackgroundImage, BackgroundImageLayout = this.FindForm().BackgroundImageLayout, TopWindowBackgroundImage = (this.FindForm() as JALRITIA.DORVITEC.Controls.Form).TopWindowBackgroundImage, TopWindowBackgroundImageLayout = (this.FindForm() as JALRITIA.DORVITEC.Controls.Form).TopWindowBackgroundImageLayout, StartPosition = FormStartPosition.CenterScreen, MinimizeBox = false, MaximizeBox = false, Text = "预览-" + DataUtil.GetMemberSlaveTypeName(slave.Type), MemberPic = img };
                    Size max = new Size(800, 600);
                    // The bar height is added on top of 600, so with a 30-pixel bar the window is
                    // 800×630.
                    MemberPicForm.Size = new Size(max.Width, max.Height + MemberPicForm.TopWindowBarHeight);
                    // Show is non-modal, so several previews can be open together and the grid
                    // stays usable.
                    MemberPicForm.Show();
                }
            }

            if (e.ColumnIndex == 4)
            {
                MemberSlaveInfo slave = this.dgvSlave.Rows[e.RowIndex].Tag as MemberSlaveInfo;
                if (slave == null)
                {
                    return;
                }

                OpenFileDialog openFile = new OpenFileDialog();
                openFile.Title = "选择图片";
                openFile.Multiselect = false;
                openFile.Filter = "图片文件(*.bmp;*.jpg;*.jpeg;*.gif;*.png)|*.jpg;*.jpeg;*.gif;*.png;*.bmp";

                try
                {
                    // The file is read into a string and converted back to an image before
                    // anything is assigned, so if either step throws, neither the slave nor the
                    // row changes and only the failure message appears.
                    if (openFile.ShowDialog() == DialogResult.OK)
                    {
                        System.IO.FileInfo fileInfo = new System.IO.FileInfo(openFile.FileName);
                        string data = MemberSlave.GetStringFromFile(fileInfo.FullName);
                        Image image = MemberSlave.GetImageFromString(data);
                        slave.Name = fileInfo.Name;
                        slave.Data = data;
                        // Cell 1 holds the file name and cell 2 the thumbnail image; both mirror
                        // the fields just set on slave.
                        this.dgvSlave.Rows[e.RowIndex].Cells[1].Value = slave.Name;
                        this.dgvSlave.Rows[e.RowIndex].Cells[2].Value = image;
                    }
                }
                catch (Exception)
                {
                    JALRITIA.DORVITEC.Controls.MessageBox.Show(this, "读取图片文件失败!", "提示", "确定");
                }
            }

            if (e.ColumnIndex == 5)
            {
                MemberSlaveInfo slave = this.dgvSlave.Rows[e.RowIndex].Tag as MemberSlaveInfo;
                if (slave == null)
                {
                    return;
                }

                // The cells and the object's fields are cleared together, while the row and its
                // Tag stay in place so a new image can be picked later.
                this.dgvSlave.Rows[e.RowIndex].Cells[1].Value = null;
                this.dgvSlave.Rows[e.RowIndex].Cells[2].Value = null;
                slave.Name = null;
                slave.Data = null;
            }
        }

        private void txtSocialCreditCode_TextChanged(object sender, EventArgs e)
        {
            // The chained assignment copies the social credit code into companyCode and then into
            // txtBusinessLicense on every keystroke, overwriting anything typed in those boxes.
            this.txtBusinessLicense.Text = this.companyCode.Text = this.txtSocialCreditCode.Text;
        }

        /// <summary>
        /// The components container is released only when disposing managed resources; base.Dispose
        /// runs in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}

/*
 * Shows one user's settings as check boxes and saves each change back to storage. OnActive loads
 * the user's UserSet into the shared set field and copies its flags into the boxes. Each box's
 * CheckedChanged goes to OnUserSetCheckedChanged, which copies that box's state into the same set
 * object and saves it. OnActive must run before any box changes, because the handler writes into
 * set.
 */
using System;
using System.Windows.Forms;
using JALRITIA.DORVITEC.Trade.Data;
using JALRITIA.DORVITEC.Controls;

namespace JALRITIA.DORVITEC.Trade.Controls
{
    public partial class UserSetPage : TradeControl
    {

        UserSet set;
        /// <summary>
        /// Stays false during the first load, so the CheckedChanged events raised by setting
        /// Checked in OnActive update set without saving it again.
        /// </summary>
        bool inited = false;

        public UserSetPage()
        {
            InitializeComponent();
        }

        protected override void OnActive(object sender, object messageSender, object datas, ControlEvents events)
        {
            base.OnActive(sender, messageSender, datas, events);

            // The user id comes from casting Datas to IUserData. The returned object is kept, and
            // the handler changes it before each save.
            set = UserSetData.GetUserSet(((IUserData)Datas).UserId);

            autoSaveAttributes.Checked = set.IsAutoSaveAttributes;
            keepOrderPrice.Checked = set.IsKeepOrderPrice;
            keepOrderQtt.Checked = set.IsKeepOrderQtt;
            checkOnOrder.Checked = set.IsCheckOnOrder;
            checkOnCancel.Checked = set.IsCheckOnCancel;
            positionLinkage.Checked = set.IsPositionLinkage;
            quotationLinkage.Checked = set.IsQotationLinkage;
            checkShowMyselfOrder.Checked = set.IsShowMyselfOrder;
            checkShowMyselfDeal.Checked = set.IsShowMyselfDeal;
            flashingEnable.Checked = set.IsFlashingUI;

            inited = true;

        }

        protected override void OnInactive(object sender)
        {
            base.OnInactive(sender);
        }

        static string FullName(string name)
        {
            if (!string.IsNullOrEmpty(name))
                return UserConfig.HOME + name;
            return string.Empty;
        }

        private void OnUserSetCheckedChanged(object sender, EventArgs e)
        {
            if (sender == autoSaveAttributes)
                set.IsAutoSaveAttributes = autoSaveAttributes.Checked;
            if (sender == keepOrderPrice)
                set.IsKeepOrderPrice = keepOrderPrice.Checked;
            if (sender == keepOrderQtt)
                set.IsKeepOrderQtt = keepOrderQtt.Checked;
            if (sender == checkOnOrder)
                set.IsCheckOnOrder = checkOnOrder.Checked;
            if (sender == checkOnCancel)
                set.IsCheckOnCancel = checkOnCancel.Checked;
            if (sender == positionLinkage)
                set.IsPositionLinkage = positionLinkage.Checked;
            if (sender == quotationLinkage)
                set.IsQotationLinkage = quotationLinkage.Checked;
            if (sender == checkShowMyselfOrder)
                set.IsShowMyselfOrder = checkShowMyselfOrder.Checked;
            if (sender == checkShowMyselfDeal)
                set.IsShowMyselfDeal = checkShowMyselfDeal.Checked;
            if (sender == flashingEnable)
            {
                set.IsFlashingUI = flashingEnable.Checked;
                // Also sets the static flashing flag on both flashing control types, so the change
                // applies at once and not only in the saved set.
                FlashingLabel.IsFlashing = FlashingTextBox.IsFlashing = flashingEnable.Checked;
            }

            // Saves the whole set, not just the flag that changed, under the same user id used to
            // load it.
            if (inited)
                UserSetData.Save(((IUserData)Datas).UserId, set);

        }

    }
}

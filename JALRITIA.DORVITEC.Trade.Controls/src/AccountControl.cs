/*
 * Shows a trader's account summary: one AccountPage per currency, the designer's position and
 * receipt tabs, and three buttons at the bottom right. OnActive stores the message sender, labels
 * the bank button and asks AccountItems.Look to hand the current accounts to OnAccountInit.
 * OnAccountInit creates or refreshes a page for each CurId and then subscribes to AccountChanged,
 * which OnInactive removes. The accounts dictionary routes every later change to the page already
 * built for that currency. The buttons open the bank-fund window and two helper forms; each helper
 * form is built lazily and reused until it is closed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using JALRITIA.DORVITEC.Controls;
using JALRITIA.DORVITEC.Trade.Data;
using BankData;

namespace JALRITIA.DORVITEC.Trade.Controls
{
    public partial class AccountControl : TradeControl
    {
        /// <summary>
        /// One AccountPage per currency id, so that init and change events update the existing page
        /// instead of adding another.
        /// </summary>
        Dictionary<string, AccountPage> accounts = new Dictionary<string, AccountPage>();
        /// <summary>
        /// Set in OnActive from the message sender using an `as` cast, so it is null when the
        /// sender is not a Datas. It is forwarded to the pages of the helper forms when they are
        /// shown.
        /// </summary>
        Datas datas;
        /// <summary>
        /// Created only for the first account laid out as a tab. This is separate from the
        /// designer's tabControl1.
        /// </summary>
        System.Windows.Forms.TabControl tabControl;
        /// <summary>
        /// The open adjust-allocation window, or null when there is none. Its close handler resets
        /// it so the next click builds a fresh form.
        /// </summary>
        JALRITIA.DORVITEC.Controls.Form adjustForm;
        JALRITIA.DORVITEC.Controls.Form discountForm;

        public AccountControl()
        {
            InitializeComponent();
            // Overrides the designer, which turns the delivery button on.
            positionPage1.DeliveryButtonVisble = false;
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            // When the control is removed from its parent, Parent is null and the tab backgrounds
            // are left as they were.
            if (Parent != null)
            {
                foreach (TabPage page in tabControl1.TabPages)
                {
                    page.BackgroundImage = Parent.BackgroundImage;
                }
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // Under Mono the base constructor's font autoscale already resizes, before InitializeComponent made the buttons.
            if (bankButton == null) return;
            // Packs the buttons flush against the bottom right corner. Example: a 500x300 control
            // with 90x28 buttons puts bank at (410,272), adjust at (320,272) and discount at
            // (230,272).
            bankButton.Location = new System.Drawing.Point(Width - bankButton.Width, Height - bankButton.Height);
            adjustButton.Location = new System.Drawing.Point(Width - bankButton.Width - adjustButton.Width, Height - adjustButton.Height);
            btnDiscount.Location = new System.Drawing.Point(adjustButton.Location.X - adjustButton.Width, adjustButton.Location.Y);
        }

        protected override void OnActive(object sender, object messageSender, object datas, ControlEvents events)
        {
            // The field is set before the base call, so it is ready before any child form is
            // activated.
            this.datas = messageSender as Datas;
            base.OnActive(sender, messageSender, datas, events);
            bankButton.Text = Datas.MemberInfo.BankName;
            Datas.AccountItems.Look(OnAccountInit);  
        }

        protected override void OnInactive(object sender)
        {
            base.OnInactive(sender);
            // Undoes the subscription that OnAccountInit adds.
            Datas.AccountItems.AccountChanged -= OnAccountChanged;
        }

        /// <summary>
        /// Builds the page for one currency. In tab mode it is wrapped in a tab titled with CurAb
        /// inside the shared top-docked tabControl; otherwise it is docked at the top directly. The
        /// page is registered under CurId before its AccountInfo is set.
        /// </summary>
        private void InitAccount0(AccountInfo info, bool inTabPage)
        {
            TabPage page;
            AccountPage control = new AccountPage() { Location = new System.Drawing.Point(0, 0), };
            if (inTabPage)
            {
                page = new TabPage(info.CurrencyInfo.CurAb);
                control.Dock = DockStyle.Fill;
                page.Controls.Add(control);
                if (tabControl == null)
                {
                    tabControl = new System.Windows.Forms.TabControl() { Padding = new System.Drawing.Point(0, 0), Dock = DockStyle.Top };
                    Controls.Add(tabControl);
                }
                tabControl.TabPages.Add(page);
            }
            else
            {
                control.Dock = DockStyle.Top;
                Controls.Add(control);
            }
            accounts[info.CurId] = control;
            control.AccountInfo = info;
        }

        private void OnAccountInit(ICollection<AccountInfo> infos)
        {
            // One account is shown as a plain panel, and two or more each get a tab. The choice
            // applies only to pages created in this call, so pages that already exist keep their
            // layout.
            bool inGroup = infos.Count > 1;
            AccountPage control;
            foreach (AccountInfo info in infos)
            {
                if (accounts.TryGetValue(info.CurId, out control))
                {
                    control.AccountInfo = info;
                }
                else
                {
                    InitAccount0(info, inGroup);
                }
            }
            // Subscribing after the pages exist lets each change event find its page.
            Datas.AccountItems.AccountChanged += OnAccountChanged;
        }

        private void OnAccountChanged(object sender, DataEventArgs<AccountInfo> e)
        {
            AccountPage control;
            // Changes for a CurId with no page are ignored; no page is created here.
            if (accounts.TryGetValue(e.Data.CurId, out control))
            {
                control.AccountInfo = e.Data;
            }
        }

        private void bankButton_Click(object sender, EventArgs e)
        {
            // IsClearing is true when BankId is nonzero. PassWord is empty when the member already
            // has a password; otherwise it carries the fixed text.
            BankFund.ClientShow.OperateParam operateParam
                = new BankFund.ClientShow.OperateParam()
                {
                    MarketId = Datas.LocalExchange.ExchangeId,
                    IsClearing = Datas.MemberInfo.BankId != 0,
                    ClientId = Datas.MemberInfo.ToClientId,
                    ClientName = Datas.MemberInfo.ToAccountName,
                    MerchantId = Datas.MemberInfo.CenterAccount,
                    MerchantName = Datas.MemberInfo.CenterAccountName,
                    PassWord = Datas.MemberInfo.HasPassword ? string.Empty : "editPassword",
                    OperatorId = Datas.OperatorId.ToString(),
                    ContractMobile = Datas.MemberInfo.ContractMobile,
                    MemberType = Datas.MemberInfo.MemberType
                };
            // The same BankId is cast to the bank enum.
            operateParam.BankType = (BankFund.ClientShow.BankClassEnum)Datas.MemberInfo.BankId;
            // Datas must cast to BankData.Client. The window takes the hosting form's icon and
            // opens centred on the screen.
            BankFund.ClientShow.Show(this, (BankData.Client)Datas, operateParam, new BankFund.ClientShow.WindowAttributes() { Icon = this.FindForm().Icon, FormStartPosition = FormStartPosition.CenterScreen });
        }

        private void adjustButton_Click(object sender, EventArgs e)
        {
            if (adjustForm == null)
            {
                // The window is 600x400, without minimize or maximize boxes, and its title
                // includes the UserId.
                adjustForm = new JALRITIA.DORVITEC.Controls.Form() { Height = 400, Width = 600, Padding = new Padding(0), StartPosition = FormStartPosition.CenterScreen, Text = string.Format("资金调整分配[交易员:{0}]", Datas.UserId), MaximumSize = FindForm().MaximumSize, MaximizeBox = false, MinimizeBox = false };                
                adjustForm.Icon = (FindForm() as JALRITIA.DORVITEC.Controls.Form).Icon;
                adjustForm.Icon = FindForm().Icon;
                // These `as` casts require the hosting form to be the library's Form type, so that
                // its background settings can be copied.
                adjustForm.BackgroundImage = (FindForm() as JALRITIA.DORVITEC.Controls.Form).BackgroundImage;
                adjustForm.BackgroundImageLayout = (FindForm() as JALRITIA.DORVITEC.Controls.Form).BackgroundImageLayout;
                adjustForm.TopWindowBackgroundImageLayout = (FindForm() as JALRITIA.DORVITEC.Controls.Form).TopWindowBackgroundImageLayout;
                adjustForm.TopWindowBackgroundImage = (FindForm() as JALRITIA.DORVITEC.Controls.Form).TopWindowBackgroundImage;

                // The page fills the client area below the custom title bar: its height is 400
                // minus TopWindowBarHeight and it starts at that offset, anchored on all sides so
                // it resizes with the form.
                AdjustAllotPage page = new AdjustAllotPage()
                {
                    Height = adjustForm.Height - adjustForm.TopWindowBarHeight,
                    Width = adjustForm.Width,
                    Location = new System.Drawing.Point(0, adjustForm.TopWindowBarHeight),
                    Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                };
                // Closing deactivates the page and clears the field, so the next click builds a
                // new form.
                adjustForm.FormClosed += (ss, ee) => {
                     DORVITECControl.FireInactive(page, this);
                     adjustForm = null;
                };
                // Activation waits until the form is shown, and it passes the stored field and the
                // Datas property on to the page.
                adjustForm.Shown += (ss, ee) => {
                    TradeControl.FireActive(page, this, datas, Datas, ControlEvents);
                };
                adjustForm.Controls.Add(page);
                // Runs after the page is added to the form.
                page.SetBackgroundImage();
                adjustForm.Show();
            }
            else
            {
                // An existing form is shown again if it is hidden, then brought to focus.
                if (!adjustForm.Visible) adjustForm.Show();
                adjustForm.Focus();
            }
        }

        /// <summary>
        /// Uses the same single-instance pattern as adjustButton_Click, except that the page's
        /// background is not set.
        /// </summary>
        private void btnDiscount_Click(object sender, EventArgs e)
        {
            if (discountForm == null)
            {
                discountForm = new JALRITIA.DORVITEC.Controls.Form()
                { Height = 400, Width = 600, Padding = new Padding(0), StartPosition = FormStartPosition.CenterScreen, Text = string.Format("优惠券信息[交易员:{0}]", Datas.UserId), MaximumSize = FindForm().MaximumSize, MaximizeBox = false, MinimizeBox = false };                
                discountForm.Icon = (FindForm() as JALRITIA.DORVITEC.Controls.Form).Icon;
                discountForm.Icon = FindForm().Icon;
                discountForm.BackgroundImage = (FindForm() as JALRITIA.DORVITEC.Controls.Form).BackgroundImage;
                discountForm.BackgroundImageLayout = (FindForm() as JALRITIA.DORVITEC.Controls.Form).BackgroundImageLayout;
                discountForm.TopWindowBackgroundImageLayout = (FindForm() as JALRITIA.DORVITEC.Controls.Form).TopWindowBackgroundImageLayout;
                discountForm.TopWindowBackgroundImage = (FindForm() as JALRITIA.DORVITEC.Controls.Form).TopWindowBackgroundImage;

                DiscountControl page = new DiscountControl()
                {
                    Height = discountForm.Height - discountForm.TopWindowBarHeight,
                    Width = discountForm.Width,
                    Location = new System.Drawing.Point(0, discountForm.TopWindowBarHeight),
                    Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                };
                discountForm.FormClosed += (ss, ee) =>
                {
                    DORVITECControl.FireInactive(page, this);
                    // Clearing the field lets the next click open a fresh discount form.
                    discountForm = null;
                };
                discountForm.Shown += (ss, ee) =>
                {
                    TradeControl.FireActive(page, this, datas, Datas, ControlEvents);
                };
                discountForm.Controls.Add(page);
                discountForm.Show();
            }
            else
            {
                if (!discountForm.Visible) discountForm.Show();
                discountForm.Focus();
            }
        }
    }
}

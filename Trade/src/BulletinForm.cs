/*
 * Shows a list of notices one at a time in a dialog, with Next and Back buttons moving an index
 * through the list. ShowOne is the only method that moves ShowIndex; it fills the notice control
 * and checkbox, then sets Back's visibility through Index and the Next/Close label through
 * SetCloseFlag. ShowNextOne and ShowLastOne check the bounds before calling it. The closeFlag that
 * SetCloseFlag records decides whether a Next click steps forward or closes the form. For
 * bulletins, a ticked checkbox makes UnPop pass the shown entry's ID to Datas.BulletinUnPop.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace JALRITIA.DORVITEC.Trade {
    public class BulletinForm : DORVITEC.Controls.Form {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnNext;
        private Controls.NoticeControl noticeControl;
        private System.Windows.Forms.CheckBox cboxUpPop;
        private System.Windows.Forms.Button btnLast;
        /// <summary>
        /// Used only by UnPop, to report the entry whose box was ticked.
        /// </summary>
        private Datas datas;
        /// <summary>
        /// The entry on screen, or null before the first step or when the list slot itself is null.
        /// </summary>
        private ShowData nowShowData;

        public BulletinForm( List<ShowData> list, ShowTypeEnum type, Datas da ) {
            InitializeComponent();
            // These run after InitializeComponent, so they override the values set there, such as
            // MaximizeBox and MinimizeBox being true.
            Padding = new Padding( 2 );
            MaximizeBox = false;
            MinimizeBox = false;
            Icon = DORVITEC.Properties.Resources.WindowIcon;
            this.Icon = DORVITEC.Properties.Resources.TradeLogo;
            TopWindowBackgroundImage = DORVITEC.Properties.Resources.TopBackImage;

            // -1 means nothing is shown yet, so the first ShowNextOne lands on index 0.
            ShowIndex = -1;

            this.datas = da;

            ShowList = list;
            ShowType = type;
            // The checkbox exists only for bulletins, so UnPop's Visible check also rules out
            // RemindFundIn.
            if( ShowType == ShowTypeEnum.Bulletin ) {
                cboxUpPop.Visible = true;
                cboxUpPop.Checked = false;
            }
            else {
                cboxUpPop.Visible = false;
            }
            // The label starts as Next; OnShown then flips it to Close when the list is null or
            // empty.
            SetCloseFlag( false );

            ShowTime = true;
        }

        protected override void Dispose( bool disposing ) {
            if( disposing && ( components != null ) ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( BulletinForm ) );
            this.panel1 = new System.Windows.Forms.Panel();
            this.cboxUpPop = new System.Windows.Forms.CheckBox();
            this.btnNext = new System.Windows.Forms.Button();
            this.noticeControl = new Controls.NoticeControl();
            this.btnLast = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add( this.btnLast );
            this.panel1.Controls.Add( this.cboxUpPop );
            this.panel1.Controls.Add( this.btnNext );
            resources.ApplyResources( this.panel1, "panel1" );
            this.panel1.Name = "panel1";
            // 
            // cboxUpPop
            // 
            resources.ApplyResources( this.cboxUpPop, "cboxUpPop" );
            this.cboxUpPop.Name = "cboxUpPop";
            this.cboxUpPop.UseVisualStyleBackColor = true;
            // 
            // btnNext
            // 
            resources.ApplyResources( this.btnNext, "btnNext" );
            this.btnNext.Name = "btnNext";
            this.btnNext.TabStop = false;
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler( this.btnNext_Click );
            // 
            // noticeControl
            // 
            resources.ApplyResources( this.noticeControl, "noticeControl" );
            this.noticeControl.Name = "noticeControl";
            this.noticeControl.NoticeText = null;
            // 
            // btnLast
            // 
            resources.ApplyResources( this.btnLast, "btnLast" );
            this.btnLast.Name = "btnLast";
            this.btnLast.TabStop = false;
            this.btnLast.UseVisualStyleBackColor = true;
            this.btnLast.Click += new System.EventHandler( this.btnLast_Click );
            // 
            // BulletinForm
            // 
            resources.ApplyResources( this, "$this" );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CloseableBox = true;
            this.Controls.Add( this.noticeControl );
            this.Controls.Add( this.panel1 );
            this.IconVisible = true;
            this.MaximizeBox = true;
            this.MinimizeBox = true;
            this.Name = "BulletinForm";
            this.Resizeable = false;
            this.TopWindowBarSize = new System.Drawing.Size( 429, 29 );
            this.TopWindowBarVisible = true;
            this.TopWindowBarWidth = 429;
            this.Controls.SetChildIndex( this.panel1, 0 );
            this.Controls.SetChildIndex( this.noticeControl, 0 );
            this.panel1.ResumeLayout( false );
            this.panel1.PerformLayout();
            this.ResumeLayout( false );
            this.PerformLayout();
        }

        /// <summary>
        /// Passes straight through to the notice control; the constructor turns it on.
        /// </summary>
        public bool ShowTime{
            get {
                return noticeControl.ShowTime;
            }
            set {
                noticeControl.ShowTime = value;
            }
        }

        /// <summary>
        /// Checkbox text, filled with the entry's InvalidTime in the current culture's default
        /// format.
        /// </summary>
        const string FORMAT = "在失效时间{0}前不再显示";

        public enum ShowTypeEnum : int {
            Bulletin = 1,
            RemindFundIn = 2
        }
        public class ShowData {
            public long ID { get; set; }
            public string Title { get; set; }
            public string Content { get; set; }
            public DateTime Time { get; set; }
            public DateTime InvalidTime { get; set; }
            public bool IsRtf { get; set; }
        }

        public List<ShowData> ShowList { get; private set; }
        public ShowTypeEnum ShowType { get; private set; }
        public int ShowIndex { get; private set; }

        protected override void OnShown( EventArgs e ) {
            base.OnShown( e );
            // The first entry is loaded only once the form is on screen; with a null or empty list
            // the Next button just closes.
            ShowNextOne();
        }

        /// <summary>
        /// Does no bounds check of its own, so callers must leave ShowIndex ± 1 inside the list.
        /// With 3 entries at index 1, up gives 2 and down gives 0.
        /// </summary>
        private void ShowOne( bool up ) {
            if( up ) {
                ShowIndex = ShowIndex + 1;
            }
            else {
                ShowIndex = ShowIndex - 1;
            }


            nowShowData = ShowList[ShowIndex];
            // Clears the tick on every step so it does not carry over to the next entry.
            cboxUpPop.Checked = false;

            // A null entry shows empty text, and UnPop skips it.
            if( nowShowData == null ) {
                this.noticeControl.NoticeText = null;
                cboxUpPop.Text = string.Empty;
            }
            else {

                this.noticeControl.SetNoticeText( nowShowData.Title, nowShowData.Time, nowShowData.Content, nowShowData.IsRtf, nowShowData.InvalidTime );
                cboxUpPop.Text = string.Format( FORMAT, nowShowData.InvalidTime );
            }

            Index( ShowIndex );

            // True when the current entry is the last one, so the Next button turns into Close;
            // with 3 entries this holds at index 2.
            if( ShowIndex + 1 > ShowList.Count - 1 ) {
                SetCloseFlag( true );
            }
            else {
                SetCloseFlag( false );
            }
        }

        /// <summary>
        /// With 3 entries at index 2, 2 + 1 &gt; 2 holds, so this only sets Close and does not step
        /// past the end.
        /// </summary>
        private void ShowNextOne() {
            if( ShowList == null || ShowList.Count <= 0
                || ShowIndex + 1 > ShowList.Count - 1 ) {
                SetCloseFlag( true );
                return;
            }

            ShowOne( true );
        }

        private void ShowLastOne() {
            // At the first entry, Back only refreshes its own visibility.
            if( ShowList == null || ShowList.Count <= 0 || ShowIndex <= 0 ) {
                Index( ShowIndex );
                return;
            }

            ShowOne( false );
        }

        /// <summary>
        /// Set only through SetCloseFlag, which also keeps the Next button's text in step with it.
        /// </summary>
        bool closeFlag;
        private void SetCloseFlag( bool flag ) {
            if( flag ) {
                closeFlag = true;
                btnNext.Text = "关闭";
            }
            else {
                closeFlag = false;
                btnNext.Text = "下一条";
            }
        }

        private void Index( int index ) {
            // Back is shown only from the second entry on.
            if( ShowList != null && ShowList.Count > 0 && index > 0 ) {
                btnLast.Visible = true;
            }
            else {
                btnLast.Visible = false;
            }
        }

        /// <summary>
        /// Reports the shown notice only when the box is visible and ticked, and never for
        /// RemindFundIn.
        /// </summary>
        private void UnPop() {
            if( this.nowShowData != null && cboxUpPop.Visible
                && cboxUpPop.Checked && ShowType == ShowTypeEnum.Bulletin )
            datas.BulletinUnPop( this.nowShowData.ID, null, null );
        }


        private void btnNext_Click( object sender, EventArgs e ) {
            // Must run before stepping, because UnPop reports nowShowData, which is still the
            // entry the box was ticked on.
            UnPop();
            // On the last entry this closes the form; otherwise it steps forward, which may turn
            // this flag on for the next click.
            if( closeFlag ) {
                Close();
            }
            else {
                ShowNextOne();
            }
        }
        protected override void OnClosing( System.ComponentModel.CancelEventArgs e ) {
            // Also covers closing by the caption close box; after the Next button closes the form,
            // this sends the same ID a second time.
            UnPop();//保险
            base.OnClosing( e );
        }

        /// <summary>
        /// Back never changes the checkbox report; only Next and closing call UnPop.
        /// </summary>
        private void btnLast_Click( object sender, EventArgs e ) {
            ShowLastOne();
        }
    }
}

/*
 * Drives a member search screen. The constructor fills the bank list; OnActive sets up
 * autocomplete, subscribes two response handlers on the shared Datas object and sends a member
 * level request. queryButton_Click copies the filter fields into the shared queryCondition, and
 * QueryMember sends it; page turns and export reuse that same object with a new Start and Limit.
 * Every member response enters QueryMemberResponse, which uses btnExport.Enabled as the mode flag:
 * enabled means a grid page, disabled means an export run. Handlers build rows off the UI thread
 * and hand display work to BeginInvoke.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using JALRITIA.DORVITEC.Manage.Data;
using JALRITIA.DORVITEC.Controls;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Data.Member;
using MessageBox = JALRITIA.DORVITEC.Controls.MessageBox;
using DataRow = System.Data.DataRow;

namespace JALRITIA.DORVITEC.Manage.Member {
    public partial class MemberQueryControl : DORVITECControl {
        /// <summary>
        /// Lock object taken only around the BeginInvoke call that re-enables the control when the
        /// level response arrives.
        /// </summary>
        private object initLocker = new object();
        private Datas datas;
        private Sender sender;
        /// <summary>
        /// Level id to level name, filled by QueryMemberLevelResponse and read by
        /// GetMemberLevelName while rows are built. Every access locks the dictionary itself,
        /// because both sides run in response handlers rather than on the UI thread.
        /// </summary>
        private Dictionary<long, string> memberLevels = new Dictionary<long, string>();
        
        public MemberQueryControl() {
            InitializeComponent();
            // An empty BankInfo at index 0 acts as the "no bank filter" entry. queryButton_Click
            // and members_SelectionChanged both treat index 0 as that placeholder and skip it.
            this.bank.Items.Add(new BankInfo());
            this.bank.Items.AddRange(DataInit.Banks);
            this.bank.SelectedIndex = 0;
            // Created here so that paging and querying never see null; both handlers still check
            // for null before using it.
            queryCondition = new QueryCondition();
            turnPageControl.Paged += new EventHandler<DataEventArgs<int, int, TurnPageType>>(TurnPageControl_Paged);
        }

        /// <summary>
        /// A page turn reuses the filters stored by the last query and changes only the window:
        /// Data1 becomes Start and Data2 becomes Limit. Edits made to the text boxes since then are
        /// not applied until the query button is pressed.
        /// </summary>
        private void TurnPageControl_Paged(object sender, DataEventArgs<int, int, TurnPageType> e) {
            if (queryCondition == null)
                return;
            queryCondition.Start = e.Data1;
            queryCondition.Limit = e.Data2;
            QueryMember();
        }

        /// <summary>
        /// Runs each time the control becomes active. It stores the sender and data hub passed in,
        /// reloads the id autocomplete lists from DataInit, subscribes the response handlers and
        /// requests the member levels.
        /// </summary>
        protected override void OnActive(object sender, object messageSender, object datas) {
            base.OnActive(sender, messageSender, datas);
            this.sender = messageSender as Sender;
            this.datas = datas as Datas;
            this.memberId.AutoCompleteCustomSource.Clear();
            this.memberId.AutoCompleteCustomSource.AddRange(DataInit.MemberIds);
            this.memberId.AutoCompleteMode = AutoCompleteMode.Suggest;
            this.memberId.AutoCompleteSource = AutoCompleteSource.CustomSource;
            // Typing a member id fills fullName with the name that DataInit.GetClearingNameById
            // returns for it, so the full-name filter follows the id field.
            this.memberId.TextChanged += (s, e) => fullName.Text = DataInit.GetClearingNameById(this.memberId.Text, null);
            this.clearingMemberId.AutoCompleteCustomSource.Clear();
            this.clearingMemberId.AutoCompleteCustomSource.AddRange(DataInit.ClearingIds);
            this.clearingMemberId.AutoCompleteMode = AutoCompleteMode.Suggest;
            this.clearingMemberId.AutoCompleteSource = AutoCompleteSource.CustomSource;
            // Responses are looked up on the data hub by the keys "258" and "254". OnInactive
            // removes these same two handlers.
            this.datas["258"] += QueryMemberLevelResponse;
            this.datas["254"] += QueryMemberResponse;
            // The sequence id returned by Send is recorded with AddSequence, so that
            // QueryMemberLevelResponse can match the reply through RemoveSequence.
            this.AddSequence(this.sender.Send(MemberInformation.MemberLevelRequest.Request.Create(), null, null), null);
        }

        protected override void OnInactive(object sender) {
            base.OnInactive(sender);
            this.datas["258"] -= QueryMemberLevelResponse;
            this.datas["254"] -= QueryMemberResponse;
        }

        /// <summary>
        /// Returns null when the id is not among the loaded levels, for example before the level
        /// response has arrived. In that case the grid cell stays empty.
        /// </summary>
        private string GetMemberLevelName(long levelId) {
            string name;
            lock (memberLevels)
                memberLevels.TryGetValue(levelId, out name);
            return name;
        }

        /// <summary>
        /// Handles the member level reply. It re-enables the control, then either loads the level
        /// dictionary and the clientLevel combo box or shows the result code as an error.
        /// </summary>
        private void QueryMemberLevelResponse(object sender, System.EventArgs ea) {
            DataEventArgs<object,long,int> e = ea as DataEventArgs<object,long,int>;
            // Replies whose sequence id was not registered by this control are ignored.
            if (RemoveSequence(e.Data2)) {
                lock (initLocker) {
                    this.BeginInvoke(
                        new Action<object>((o) => {
                            Enabled = true;
                        }), this);
                }
                // Data3 is the result code, and 0 is treated as success. Data1 then holds the list
                // of levels.
                if (e.Data3 == 0) {
                    List<Data.Member.MemberInformation.MemberLevelRequest.Response> levels = e.Data1 as List<Data.Member.MemberInformation.MemberLevelRequest.Response>;
                    lock (memberLevels) {
                        memberLevels.Clear();
                        foreach (MemberInformation.MemberLevelRequest.Response level in levels)
                            memberLevels[level.Id] = level.Name;
                    }
                    // The combo box is filled on its UI thread. The empty Response is inserted at
                    // index 0 only after the dictionary was filled, so that placeholder never
                    // enters memberLevels but still gives the combo box its "no level filter"
                    // entry.
                    this.clientLevel.BeginInvoke(
                        new Action<List<Data.Member.MemberInformation.MemberLevelRequest.Response>>((o) => {
                            clientLevel.Items.Clear();
                            o.Insert(0, new Data.Member.MemberInformation.MemberLevelRequest.Response());
                            clientLevel.Items.AddRange(o.ToArray());
                            clientLevel.SelectedIndex = 0;
                        }), levels);
                } else {
                    this.BeginInvoke(
                        new Action<object>((o) => {
                            MessageBox.Show(this, "错误:" + Resources.GetResultCode(e.Data3), "错误", MessageBoxIcon.Error, "确定");
                        }), this);
                }
            }
        }

        private QueryCondition queryCondition = null;
        private void queryButton_Click(object sender, EventArgs e) {
            if (queryCondition == null)
                return;
            // Index 0 is the placeholder, so only an index above 0 yields an id. For example,
            // SelectedIndex 0 gives null (no filter), and SelectedIndex 2 gives the Id of the
            // second real bank.
            long? bankId = bank.SelectedIndex > 0 ? (long?)(bank.SelectedItem as BankInfo).Id : null;
            long? levelId = clientLevel.SelectedIndex > 0 ? (long?)(clientLevel.SelectedItem as MemberInformation.MemberLevelRequest.Response).Id : null;
            // A new search always starts at the first record, with the page size currently set on
            // the pager.
            queryCondition.Start = 0;
            queryCondition.Limit = turnPageControl.Limit;
            queryCondition.MemberId = this.memberId.Text.Trim();
            queryCondition.ClearingMemberId = this.clearingMemberId.Text.Trim();
            queryCondition.FullName = this.fullName.Text.Trim();
            queryCondition.ShortName = this.shortName.Text.Trim();
            queryCondition.TaxNo = this.taxNo.Text.Trim();
            queryCondition.BankId = bankId;
            queryCondition.LevelId = levelId;
            queryCondition.valid = this.valid.Checked;
            // A blank broker field is sent as null. Otherwise the trimmed text is sent as a
            // one-element list.
            if (string.IsNullOrEmpty(this.marketFbrokerId.Text.Trim()))
                queryCondition.MarketFbrokerId = null;
            else {
                List<string> bids = new List<string>();
                bids.Add(this.marketFbrokerId.Text.Trim());
                queryCondition.MarketFbrokerId = bids;
            }

            if (string.IsNullOrEmpty(this.otherFbrokerId.Text.Trim()))
                queryCondition.OtherFbrokerId = null;
            else {
                List<string> bids = new List<string>();
                bids.Add(this.otherFbrokerId.Text.Trim());
                queryCondition.OtherFbrokerId = bids;
            }
            queryCondition.GroupId = null;
            queryCondition.FbgroupId = null;
            QueryMember();
        }

        /// <summary>
        /// Sends queryCondition as it stands, for a grid page or for an export. A send that returns
        /// 0 is reported here, and no sequence is registered for it.
        /// </summary>
        private void QueryMember() {
            var message = MemberInformation.MemberInfoRequest.QueryMember(
                        queryCondition.MemberId,
                        queryCondition.ClearingMemberId,
                        queryCondition.FullName,
                        queryCondition.ShortName,
                        queryCondition.TaxNo,
                        queryCondition.BankId,
                        queryCondition.LevelId,
                        queryCondition.valid,
                        queryCondition.MarketFbrokerId,
                        queryCondition.OtherFbrokerId,
                        queryCondition.GroupId,
                        queryCondition.FbgroupId,
                        queryCondition.Start,
                        queryCondition.Limit
                    );
            long seqId = sender.Send(message, null, null);
            if (seqId != 0) {
                AddSequence(seqId, null);
            } else {
                // If an export run was pending, this re-enables the export button, which also
                // switches the control back to query mode.
                btnExport.Enabled = true;
                MessageBox.Show(this, "发送消息失败!", "提示", "确定");
            }
        }

        /// <summary>
        /// DateTime.MinValue is treated as "no date". For example, MinValue with default "无限期"
        /// returns "无限期", while any other date is formatted with the given format.
        /// </summary>
        private string Date2String(DateTime time, string format, string defaultValue) {
            return time == DateTime.MinValue ? defaultValue : time.ToString(format);
        }

        /// <summary>
        /// Both grid queries and exports arrive here under the same key. The disabled export
        /// button, set by btnExport_Click, marks the reply as an export.
        /// </summary>
        private void QueryMemberResponse(object sender, System.EventArgs ea) {
            DataEventArgs<object, long, int> e = ea as DataEventArgs<object, long, int>;
            if (RemoveSequence(e.Data2)) {
                if (btnExport.Enabled) {
                    QueryResponsed(e);
                } else {
                    ExportResponsed(e);
                }
            }
        }

        /// <summary>
        /// 处理查询返回信息
        /// </summary>
        /// <param name="e"></param>
        private void QueryResponsed(DataEventArgs<object, long, int> e) {
            // On success, every returned MemberInfo becomes one grid row. Its Tag keeps the
            // MemberInfo so that members_SelectionChanged can read it back. The rows are built
            // here, off the UI thread.
            if (e.Data3 == 0) {
                PageResult<MemberInfo> infos = e.Data1 as PageResult<MemberInfo>;
                DataGridViewRow[] rows = new DataGridViewRow[infos.Results.Count];
                int i = 0;
                foreach (MemberInfo info in infos) {
                    DataGridViewRow row = new DataGridViewRow();
                    row.Tag = info;
                    row.CreateCells(members,
                        info.MemberId,
                        info.CompanyCode,
                        info.FullName,
                        info.ShortName,
                        info.OfficeAddress,
                        info.MailAddress,
                        info.PostCode,
                        info.BankName,
                        info.BankAccont,
                        info.AccountName,
                        info.LegalPersonName,
                        info.LegalPersonEName,
                        info.LegalPersonMail,
                        string.IsNullOrEmpty(info.LegalCertificate) ? string.Empty : DataUtil.GetPaperWorkTypeStr(info.LegalCertificate),
                        info.LegalPersonCertificateNo,
                        info.LegalPersonMoible,
                        info.LegalPersonTelephone,
                        info.LegalPersonQQ,
                        info.LegalPersonFax,
                        info.Contactor,
                        info.ContactorBirthday.HasValue ? info.ContactorBirthday.Value.ToString("yyyy-MM-dd") : null,
                        info.ContactorTelephone,
                        info.ContactorMobile,
                        info.ContactorAddress,
                        info.ContactorEmail,
                        info.TaxNo,
                        info.LienceTime.HasValue ? Date2String(info.LienceTime.Value, "yyyy-MM-dd", null) : null,
                        info.BusinessScope,
                        GetMemberLevelName(info.MemberLevelId),
                        DataInit.GetRegionInfo(info.RegionId),
                        info.Servant,
                        info.CreateTime.HasValue ? Date2String(info.CreateTime.Value, "yyyy-MM-dd HH:mm:ss", null) : null,
                        info.Validity.HasValue ? Date2String(info.Validity.Value, "yyyy-MM-dd", "无限期") : "无限期",
                        info.MarketFBrokerId,
                        info.OtherFBrokerId,
                        DataUtil.GetMemberStatusStr(info.Valid ? "1" : "0"),
                        info.Remark);
                    rows[i++] = row;
                }

                // The grid contents are swapped in on the UI thread. ClearSelection runs while the
                // grid is not focused, so members_SelectionChanged leaves the filter fields alone.
                members.BeginInvoke(
                    new Action<object>((o) => {
                        members.Rows.Clear();
                        members.Rows.AddRange(rows);
                        members.ClearSelection();
                        // The pager takes Start, Limit and TotalSize from the server's reply, so
                        // later page turns are computed from the server's figures.
                        turnPageControl.Start = infos.Start;
                        turnPageControl.Limit = infos.Limit;
                        turnPageControl.TotalSize = infos.TotalSize;
                    }), this);
            } else {
                this.BeginInvoke(
                    new Action<object>((o) => {
                        MessageBox.Show(this, "错误:" + Resources.GetResultCode(e.Data3), "错误", MessageBoxIcon.Error, "确定");
                    }), this);
            }
        }

        /// <summary>
        /// Splits the returned members into tables of at most limit rows each. The 37 columns are
        /// written by position, in the same order as the grid columns. It returns null when there
        /// is no data, no headers, or a TotalSize of 0 or less.
        /// </summary>
        private DataTable[] ExportInfoPackage(List<string> headers, DataEventArgs<object, long, int> e, int limit) {
            //如果导出的数据或列为null，直接返回NULL
            if (e.Data1 == null || headers.Count <= 0)
                return null;
            PageResult<MemberInfo> infos = e.Data1 as PageResult<MemberInfo>;
            //导出的数据为空或null,直接返回NULL
            if (infos == null || infos.TotalSize <= 0)
                return null;
            // Table count is TotalSize divided by limit, rounded up. For example, 25 members with
            // limit 10 give 3 tables. Export passes limit equal to TotalSize, which gives 1 table.
            DataTable[] tables = new DataTable[infos.TotalSize % limit == 0 ? infos.TotalSize / limit : (infos.TotalSize / limit + 1)];
            if (infos.Results != null) {
                for (int i = 0; i < tables.Length; i++) {
                    DataTable table = new DataTable();
                    foreach (string header in headers) {
                        table.Columns.Add();
                    }
                    // Reading stops early when the results list is shorter than TotalSize or holds
                    // a null entry, so the last table can hold fewer than limit rows.
                    for (int j = 0; j < limit; j++) {
                        if (j + (i * limit) >= infos.Results.Count)
                            break;
                        MemberInfo info = infos.Results[j + (i * limit)];
                        if (info == null)
                            break;
                        DataRow row = table.NewRow();
                        row[0] = info.MemberId;
                        row[1] = info.CompanyCode;
                        row[2] = info.FullName;
                        row[3] = info.ShortName;
                        row[4] = info.OfficeAddress;
                        row[5] = info.MailAddress;
                        row[6] = info.PostCode;
                        row[7] = info.BankName;
                        row[8] = info.BankAccont;
                        row[9] = info.AccountName;
                        row[10] = info.LegalPersonName;
                        row[11] = info.LegalPersonEName;
                        row[12] = info.LegalPersonMail;
                        row[13] = string.IsNullOrEmpty(info.LegalCertificate) ? string.Empty : DataUtil.GetPaperWorkTypeStr(info.LegalCertificate);
                        row[14] = info.LegalPersonCertificateNo;
                        row[15] = info.LegalPersonMoible;
                        row[16] = info.LegalPersonTelephone;
                        row[17] = info.LegalPersonQQ;
                        row[18] = info.LegalPersonFax;
                        row[19] = info.Contactor;
                        row[20] = info.ContactorBirthday.HasValue ? info.ContactorBirthday.Value.ToString("yyyy-MM-dd") : string.Empty;
                        row[21] = info.ContactorTelephone;
                        row[22] = info.ContactorMobile;
                        row[23] = info.ContactorAddress;
                        row[24] = info.ContactorEmail;
                        row[25] = info.TaxNo;
                        row[26] = info.LienceTime.HasValue ? Date2String(info.LienceTime.Value, "yyyy-MM-dd", null) : string.Empty;
                        row[27] = info.BusinessScope;
                        row[28] = GetMemberLevelName(info.MemberLevelId);
                        row[29] = DataInit.GetRegionInfo(info.RegionId);
                        row[30] = info.Servant;
                        row[31] = info.CreateTime.HasValue ? Date2String(info.CreateTime.Value, "yyyy-MM-dd HH:mm:ss", null) : string.Empty;
                        row[32] = info.Validity.HasValue ? Date2String(info.Validity.Value, "yyyy-MM-dd", "无限期") : "无限期";
                        row[33] = info.MarketFBrokerId;
                        row[34] = info.OtherFBrokerId;
                        row[35] = DataUtil.GetMemberStatusStr(info.Valid ? "1" : "0");
                        row[36] = info.Remark;
                        table.Rows.Add(row);
                    }
                    tables[i] = table;
                }
            }
            return tables;
        }

        /// <summary>
        /// 处理导出信息
        /// </summary>
        /// <param name="e"></param>
        private void ExportResponsed(DataEventArgs<object, long, int> e) {
            // The header text comes from the grid columns, so the export headings match what the
            // grid shows. ExportInfoPackage receives them only for the column count, and
            // ExportExcel receives them as headings.
            if (e.Data3 == 0) {
                //如果需要添加列头则此处添加
                List<string> Heads = new List<string>();
                for (int i = 0; i < members.ColumnCount; i++) {
                    Heads.Add(members.Columns[i].HeaderText);
                }
                DataTable[] dts = ExportInfoPackage(Heads, e, turnPageControl.TotalSize);
                this.BeginInvoke(
                    new EventHandler((s, t) => {
                        btnExport.Enabled = true;
                        // The export button is re-enabled before the file is written, which ends
                        // export mode whatever the outcome.
                        if (dts != null && dts.Length > 0 && Heads.Count > 0) {
                            if (!ExportExcel.Export("会员统计信息", Heads, dts)) {
                                MessageBox.Show(this, "导出失败", "错误", "确定");                                
                            }
                        } else {
                            MessageBox.Show(this, "没有有效数据", "提示", "确定");
                        }
                    }));
            } else {
                // A failed export reply also re-enables the export button, so the next reply is
                // handled as a grid query again.
                this.BeginInvoke(
                    new EventHandler((st, et) => {
                        btnExport.Enabled = true;
                        MessageBox.Show(this, "错误:" + Resources.GetResultCode(e.Data3), "错误", "确定");
                    }));
            }
        }

        /// <summary>
        /// 导出会员信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExport_Click(object sender, EventArgs e) {
            // Export needs a previous query with results, because its row count comes from the
            // pager's TotalSize.
            if (turnPageControl.TotalSize <= 0) {
                MessageBox.Show("没有导出数据", "提示", "确定");
                return;
            }
            // Disabling the button both blocks a second click and tells QueryMemberResponse that
            // the next reply is an export.
            btnExport.Enabled = false;
            queryCondition.Start = 0;
            // Asks for every matching record in one page. This leaves queryCondition.Limit at
            // TotalSize until the next query or page turn overwrites it.
            queryCondition.Limit = turnPageControl.TotalSize;
            QueryMember();
            
        }

        /// <summary>
        /// 清空重置条件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClear_Click(object sender, EventArgs e) {
            // Clears the text filters and resets the status radio button to valid. The pager and
            // grid contents are left unchanged.
            memberId.Text = clearingMemberId.Text = fullName.Text = shortName.Text = shortName.Text = taxNo.Text =
                otherFbrokerId.Text = marketFbrokerId.Text = string.Empty;
            bank.SelectedIndex = clientLevel.SelectedIndex = -1;
            valid.Checked = true;
        }

        /// <summary>
        /// Copies the selected member's values into the filter fields, so the user can search again
        /// from that member.
        /// </summary>
        private void members_SelectionChanged(object sender, EventArgs e) {
            // Acts only when the user has focus in the grid. Selection changes made in code, such
            // as ClearSelection after loading, do not overwrite the filters.
            if (members.SelectedRows.Count <= 0 || members.SelectedRows[0].Tag == null || !members.Focused)
                return;
            MemberInfo member = members.SelectedRows[0].Tag as MemberInfo;
            if (member != null) {
                members.Focus();
                memberId.Text = member.MemberId;
                clearingMemberId.Text = member.ClearingMemberId;
                fullName.Text = member.FullName;
                shortName.Text = member.ShortName;
                taxNo.Text = member.TaxNo;
                otherFbrokerId.Text = member.OtherFBrokerId;
                marketFbrokerId.Text = member.MarketFBrokerId;
                valid.Checked = member.Valid;

                // Scanning starts at 1 to skip the placeholder. The loop does not stop at a match,
                // so the last item with a matching Id is selected. With no match, the previous
                // selection stays.
                for (int i = 1; i < bank.Items.Count; i++) {
                    BankInfo bankinfo = bank.Items[i] as BankInfo;
                    if (bankinfo != null && bankinfo.Id == member.BankId) {
                        bank.SelectedIndex = i;
                    }
                }
                // 会员级别
                for (int i = 1; i < clientLevel.Items.Count; i++) {
                    // Same scan for the level, starting at 1 and stopping at the first level whose
                    // Id matches.
                    MemberInformation.MemberLevelRequest.Response level =
                        clientLevel.Items[i] as MemberInformation.MemberLevelRequest.Response;
                    if (level != null && level.Id == member.MemberLevelId) {
                        clientLevel.SelectedIndex = i;
                        break;
                    }
                }
            }
        }
    /// <summary>
    /// Filter and paging values shared by queryButton_Click, page turns and export. QueryMember
    /// sends them in this order. A null id or list means that filter is not applied.
    /// </summary>
    public class QueryCondition {
        public string MemberId { get; set; }
        public string ClearingMemberId { get; set; }
        public string FullName { get; set; }
        public string ShortName { get; set; }
        public string TaxNo { get; set; }
        public long? BankId { get; set; }
        public long? LevelId { get; set; }
        public bool valid { get; set; }
        public List<string> MarketFbrokerId { get; set; }
        public List<string> OtherFbrokerId { get; set; }
        public long? GroupId { get; set; }
        public long? FbgroupId { get; set; }
        /// <summary>
        /// Start is the offset of the first record and Limit is the page size. Export sets Limit to
        /// the total count.
        /// </summary>
        public int Start { get; set; }
        public int Limit { get; set; }
        public QueryCondition() { }
    }
}
}

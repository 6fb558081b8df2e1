/*
 * Drives the add-member form and its operator grid: it checks the inputs, builds a member-add
 * message and sends it, and handles the replies. Each request is tracked through AddSequence,
 * GetSequence and RemoveSequence by the sequence number in the reply's Data2, and reply handlers
 * move UI work onto the UI thread with BeginInvoke. When the operator grid holds accounts that are
 * not yet known, an operator-add request goes out first with the member message stored as its
 * sequence state, and OperatorInfoAddResponse sends that message once the operators exist. Typing
 * in the operator account cell restarts a timer, and each tick queries unbound traders matching
 * the text to fill the cell's drop-down. Flat broker lists are turned into tree nodes grouped by
 * parent broker id.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using JALRITIA.Net;
using JALRITIA.DORVITEC.Controls;
using JALRITIA.DORVITEC.Manage.Data;
using JALRITIA.DORVITEC.Manage.Data.Base;
using JALRITIA.DORVITEC.Manage.Data.Member;
using MessageBox = JALRITIA.DORVITEC.Controls.MessageBox;
using DateTimePicker = JALRITIA.DORVITEC.Controls.DateTimePicker;
using RegionInfo = JALRITIA.DORVITEC.Manage.Data.RegionInfo;

namespace JALRITIA.DORVITEC.Manage.Member
{
    public partial class ClientControlForCH
    { 
        /// <summary>
        /// 处理查询结果应答
        /// </summary>
        /// <param name="sender">消息处理组件</param>
        /// <param name="ea">DataEventArgsArg(Data:QueryMemberByMemberIdResponse,Result:结果代码)</param>
        private void QueryMemberInfoByIdResponse(object sender, EventArgs ea)
        {
            // Data1 carries the reply payload, Data2 the sequence number of the request it
            // answers, and Data3 the result code, where 0 means success.
            DataEventArgs<object, long, int> e = ea as DataEventArgs<object, long, int>;
            // Nothing below runs unless RemoveSequence returns true for this reply's sequence
            // number.
            if (RemoveSequence(e.Data2))
            {
                BeginInvoke(
                    new Action<object>(
                    delegate(object o)
                    {
                        return;
                    }), this);
                // A non-zero result code skips the tree update and falls through to the error
                // message box below.
                if (e.Data3 == 0)
                {                    
                    // The payload e.Data1 is passed as the delegate argument, so the tree is only
                    // touched on the UI thread.
                    BeginInvoke(new Action<Data.Member.MemberTagInfo.QueryMemberByMemberIdResponse>(
                        delegate(Data.Member.MemberTagInfo.QueryMemberByMemberIdResponse o)
                        {
                            // A null payload empties the tree.
                            if(o==null)
                            {
                                memberTreeView.Nodes.Clear();
                                return;
                            }
                            // Find matches on node Name with searchAllChildren true, so every
                            // level is searched; member nodes are named by MemberId and client
                            // child nodes by ClientID.
                            TreeNode[] findNodes = memberTreeView.Nodes.Find(o.MemberId, true);
                            if (findNodes.Length > 0 )
                            {
                                // When the member is already shown, only its Tag is refreshed and
                                // ReleaseMemberInfo is given the new data; the tree keeps its
                                // other nodes.
                                findNodes[0].Tag = o;
                                ReleaseMemberInfo(o, findNodes[0]);
                                return;
                            }
                            if (findNodes.Length == 0)
                            {
                                // The node text joins the id and the full name, so MemberId
                                // "C12345678" with FullName "Alpha" shows as "C12345678[Alpha]".
                                TreeNode newNode = new TreeNode(o.MemberId + "[" + o.FullName + "]")
                                {
                                    Name=o.MemberId,
                                };
                                // One child node is added per ClientId entry, named by that
                                // ClientID so that a later Find can reach it.
                                if (o.ClientId != null)
                                {
                                    var findNodes1 = newNode.Nodes;
                                    for (int i = 0; i < o.ClientId.Count; i++)
                                    {
                                        findNodes1.Add(new TreeNode("客户号:" + o.ClientId[i].ClientID) { Name = o.ClientId[i].ClientID });
                                    }
                                }
                                newNode.Checked = true;
                                newNode.Tag = o;
                                // Clearing before adding leaves this member as the only root node
                                // in the tree.
                                memberTreeView.Nodes.Clear();
                                memberTreeView.Nodes.Add(newNode);
                            }
                            return;
                        }), e.Data1);
                    
                    return ;
                }
                BeginInvoke(new Action<object>(
                    delegate(object o)
                    {
                        // Resources.GetResultCode turns the numeric result code into the text
                        // shown after "错误:".
                        MessageBox.Show(this, "错误:" + Resources.GetResultCode(e.Data3), "错误", MessageBoxIcon.Error, "确定");
                    }), this);
            }
            return ;
        }


        #region 创建

        /// <summary>
        /// Checks the controls in argument order and returns false at the first empty one, so only
        /// that control gets a cue; it returns true when all are filled or when none are passed.
        /// </summary>
        private static bool CheckNull(params System.Windows.Forms.Control[] controls)
        {
            foreach (System.Windows.Forms.Control tb in controls)
            {
                // A ComboBox counts as empty when its trimmed Text is empty, even if an item is
                // selected, and its list is dropped down to point the user at it.
                if (tb is System.Windows.Forms.ComboBox)
                {
                    if ((tb as System.Windows.Forms.ComboBox).Text.Trim().Length == 0)
                    {
                        (tb as System.Windows.Forms.ComboBox).DroppedDown = true;
                        return false;
                    }
                }
                else if (tb is ComboTreeBox)
                {
                    // A ComboTreeBox is judged by SelectedNode rather than by its text.
                    if ((tb as ComboTreeBox).SelectedNode == null)
                    {
                        (tb as ComboTreeBox).DroppedDown = true;
                        return false;
                    }
                }
                else if (tb is DateTimePicker)
                {
                    // The project DateTimePicker has a nullable Value; an unset date fails the
                    // check without any focus or drop-down cue.
                    if ((!(tb as DateTimePicker).Value.HasValue))
                        return false;
                }
                else
                {
                    // Any other control is judged by its trimmed Text and gets focus when empty.
                    if (tb.Text.Trim().Length == 0)
                    {
                        tb.Focus();
                        return false;
                    }
                }
            }
            return true;
        }



        /// <summary>
        /// 添加会员按钮点击响应添加会员。成功与否通过获取到的结果判断
        /// </summary>
        /// <param name="sender">按钮组件</param>
        /// <param name="e">参数</param>
        private void AddMemberInfoClick(object sender, EventArgs e)
        {
            // The prefix label must read exactly "C"; Clable_Click only turns a "0" back into "C".
            if (!Clable.Text.Equals("C"))
            {
                MessageBox.Show(this, "客户编码首字母必须为C,请点击该首字母进行更正!", "提示", "确定");
                return;
            }
            //保证8位
            if (memberId.Text.Trim().Length != 8)
            {
                // Only the number of characters after trimming is checked, so "1234567" (7
                // characters) is rejected and "12345678" is accepted.
                MessageBox.Show(this, "客户编码请输入8位数字!", "提示", "确定");
                return;
            }
            // Required fields for every member type; CheckNull stops at the first empty one, so
            // the message box follows that control's cue.
            if (!CheckNull(memberId, fullName, shortName, clientLevel, this.regionId, this.createTime, txtOfficeName,
                this.legalCertType, this.legalMobile, this.legalCertNo))
            {
                MessageBox.Show(this, "必填项不能为空!", "提示", "确定");
                return;
            }
            // Company members (rdbC) also need a company code, business licence and tax number;
            // personal members (rdbP) skip this check.
            if (rdbC.Checked)
            {
                if (string.IsNullOrEmpty(this.companyCode.Text.Trim()) ||
                    string.IsNullOrEmpty(txtBusinessLicense.Text.Trim()) ||
                    string.IsNullOrEmpty(this.taxNo.Text.Trim()))
                {
                    // Any one of the three fields being blank after trimming is enough to stop
                    // here.
                    MessageBox.Show(this, "会员类型为企业户时,企业编码,税务登记号和营业执照为必填项!", "提示", "确定");
                    return;
                }
            }
            var operatorInfo = new List<Data.Base.OperatorInfoDetail>();
            List<long> operatorIds = new List<long>();
            // Rows whose account cell is null or blank are skipped, including the trailing empty
            // row kept by operators_CellBeginEdit.
            foreach (DataGridViewRow r in operators.Rows)
            {
                if(r.Cells[0].Value!=null && !string.IsNullOrEmpty(r.Cells[0].Value.ToString().Trim()))
                {
                    // A blank operator name defaults to the account, so account "op01" with an
                    // empty name cell is sent with name "op01".
                    if(r.Cells[0].Value!=null && !string.IsNullOrEmpty(r.Cells[0].Value.ToString().Trim())&& 
                        (r.Cells[1].Value == null || string.IsNullOrEmpty(r.Cells[1].Value.ToString().Trim())))
                    {
                        r.Cells[1].Value = r.Cells[0].Value ;
                    }
                    // The row Tag holds an UnBindTraderInfo when a trader was picked from the
                    // drop-down, or the typed text when none was; a string Tag becomes null
                    // through the cast, so that row is sent as a new operator.
                    UnBindTraderQueryResponse.UnBindTraderInfo userinfo = (r.Tag as UnBindTraderQueryResponse.UnBindTraderInfo);
                    if (userinfo == null)
                        operatorInfo.Add(new OperatorInfoDetail(0, 
                            (r.Cells[0].Value as string).Trim(), 
                            (r.Cells[1].Value as string).Trim(), 
                            (r.Cells[0].Value as string).Trim(), 
                            "2", false, false, null, 1440, "1", new List<RoleInfo>(), null));
                    else
                        operatorIds.Add(userinfo.Id);
                }
            }
            var extraList = new List<KeyValuePair<string, string>>();
            foreach (DataGridViewRow r in this.extras.Rows)
            {
                // The grid's placeholder new row is left out; every other row becomes a key/value
                // pair from its first two cells, which may be null.
                if (!r.IsNewRow)
                    extraList.Add(new KeyValuePair<string, string>(r.Cells[0].Value as string, r.Cells[1].Value as string));
            }
            // The full member code is prefix plus number, for example "C" + "12345678" gives
            // "C12345678".
            string parameter = Clable.Text.Trim() + memberId.Text.Trim();
            string companyCode = this.companyCode.Text.Trim();
            string fullname = this.fullName.Text.Trim();
            string shortname = this.shortName.Text.Trim();
            string officeAddress = this.officeAddress.Text.Trim();
            string mailAddress = this.mailAddress.Text.Trim();
            string postCode = this.postCode.Text.Trim();
            // SelectedIndex <= 0 counts as no selection, so both -1 and the first list entry send
            // null; legalCertType, marketFborker and clientGroup follow the same rule below.
            long? bankId = bank.SelectedIndex <= 0 ? null : new long?((bank.SelectedItem as BankInfo).Id);
            string bankAccount = this.bankAccount.Text.Trim();
            string accountName = this.accountName.Text.Trim();
            string legalName = this.legalName.Text.Trim();
            string legalEName = this.legalEName.Text.Trim();
            string legalCertType = this.legalCertType.SelectedIndex <= 0 ? null : (this.legalCertType.SelectedItem as ComboBoxData).DataValue;
            string legalCertNo = this.legalCertNo.Text.Trim();
            string legalMobile = this.legalMobile.Text.Trim();
            string legalPhone = this.legalPhone.Text.Trim();
            string legalEmail = this.legalEmail.Text.Trim();
            string legalQQ = this.legalQQ.Text.Trim();
            string legalFaxno = this.legalFaxno.Text.Trim();

            string contactor = this.contactor.Text.Trim();
            DateTime? contactorBirthday = this.contactorBirthday.Value;
            string contactorPhone = this.contactorPhone.Text.Trim();
            string contactorMobile = this.contactorMobile.Text.Trim();
            string contactorFaxno = this.contactorFaxno.Text.Trim();
            string contactorEmail = this.contactorEmail.Text.Trim();
            string contactorAddress = this.contactorAddress.Text.Trim();
            string contactorPostCode = this.contactorPostCode.Text.Trim();

            string taxNo = this.taxNo.Text.Trim();
            DateTime? lienceTime = this.lienceTime.Value;
            // The registered capital is sent as the string form of the control's numeric value, so
            // an untouched control sends "0".
            string registCapital = this.registCapital.Value.ToString();
            string businessScope = this.businessScope.Text.Trim();
            long clientLevelId = (clientLevel.SelectedItem as Data.Member.MemberInformation.MemberLevelRequest.Response)
                .Id;
            // The region id is read from the Tag of the selected tree node, which is expected to
            // hold a RegionInfo.
            long? regionId = this.regionId.SelectedNode == null
                ? null
                : new long?((this.regionId.SelectedNode.Tag as RegionInfo).RegionId);
            string servant = this.servant.Text.Trim();
            DateTime? createTime = this.createTime.Value;
            DateTime? validity = this.validity.Value;
            // A selected broker item that is not an FBrokerInfo also gives null.
            string marketFbroker = marketFborker.SelectedIndex <= 0
                ? null
                : ((marketFborker.SelectedItem is Data.Member.BrokerInformation.FBrokerInfo)
                    ? (marketFborker.SelectedItem as Data.Member.BrokerInformation.FBrokerInfo).ID
                    : null);
            // Unlike most optional fields, an unselected other broker is sent as an empty string,
            // not null, using the node Name that CreateBrokerTreeNode sets to the broker ID.
            string otherFbroker = this.otherFbroker.SelectedNode == null ? string.Empty : this.otherFbroker.SelectedNode.Name;
            string remark = this.remark.Text.Trim();
            bool valid = this.valid.Checked;
            long? groupId = clientGroup.SelectedIndex <= 0
                ? null
                : new long?((clientGroup.SelectedItem as Data.Member.QueryMemberGroupResponse.GroupInfo).Id);
            // The trailing arguments pass the client ids for the full member code, the extra
            // key/value pairs, the string held in memberId.Tag, "1" for a personal or "2" for a
            // company member, the office name and the business licence.
            var msg =
                Data.Member.MemberCHRequest.Add(parameter, null, companyCode, fullname, shortname, officeAddress,
                    mailAddress, postCode, bankId, bankAccount,
                    accountName, legalName, legalEName, legalCertType, legalCertNo, legalMobile, legalPhone,
                    legalEmail,
                    legalQQ, legalFaxno, contactor, contactorBirthday, contactorPhone, contactorMobile,
                    contactorFaxno,
                    contactorEmail, contactorAddress, contactorPostCode, taxNo, lienceTime, registCapital,
                    businessScope,
                    clientLevelId, regionId, servant, createTime, validity, marketFbroker, otherFbroker, remark,
                    valid, groupId, GetClientIds(Clable.Text.Trim() + memberId.Text.Trim()), extraList,memberId.Tag as string,
                    rdbP.Checked?"1":"2",txtOfficeName.Text.Trim(),txtBusinessLicense.Text.Trim());


            // When new operators are needed, the operator-add request goes to the Base service
            // first with { operatorIds, msg } stored as its sequence state, and the member message
            // waits for OperatorInfoAddResponse.
            if (operatorInfo.Count>0)
            {
                var msg1 = Data.Base.OperatorInfoRequest.OperatorAdd(operatorInfo);
                AddSequence(ServiceMode.Base, this.sender.Send(ServiceMode.Base, msg1), new object[] { operatorIds, msg });
            }
            else
            {
                // With no new operators the member message is sent at once, with any picked trader
                // ids passed to MemberControlSetOperatorIds beforehand and no sequence state.
                if (operatorIds.Count>0)
                {
                    Data.Member.MemberInformation.MemberInfoRequest.MemberControlSetOperatorIds(msg,operatorIds);
                }
                AddSequence(this.sender.Send(msg), null);
            }
        }


        /// <summary>
        /// Completes the two-step add started in AddMemberInfoClick once the Base service answers
        /// the operator-add request.
        /// </summary>
        private void OperatorInfoAddResponse(object sender, EventArgs ea)
        {
            DataEventArgs<object, long, int> e = ea as DataEventArgs<object, long, int>;
            // Replies whose sequence has no stored state are ignored; the entry is removed before
            // processing so the same reply is acted on only once.
            object par = GetSequence(ServiceMode.Base, e.Data2);
            if (par != null)
            {
                RemoveSequence(ServiceMode.Base, e.Data2);
                if (e.Data3 == 0)
                {
                    // The state layout is the object[] built in AddMemberInfoClick: index 0 is the
                    // picked trader ids, index 1 is the unsent member message.
                    List<long> operatorIds = (par as object[])[0] as List<long>;
                    JALRITIA.Net.Message msg = (par as object[])[1] as JALRITIA.Net.Message;
                    // The reply payload is a list of Result entries, one per created operator,
                    // passed to the delegate on the grid's UI thread.
                    operators.BeginInvoke(new Action<List<Data.Base.Result>>(delegate(List<Data.Base.Result> o)
                        {
                            foreach (Data.Base.Result r in o)
                            {
                                // Each new operator's ID joins the picked trader ids, so two
                                // picked traders plus one new operator give three ids on the
                                // member message.
                                operatorIds.Add(r.ID);
                            }
                            if (operatorIds.Count>0)
                            {
                                Data.Member.MemberInformation.MemberInfoRequest.MemberControlSetOperatorIds(msg, operatorIds);
                            }
                            // The member message is sent only here, after operator creation
                            // succeeded, under a new sequence with no state.
                            AddSequence(this.sender.Send(msg), null);
                        }), e.Data1);
                    return;
                }
                // On failure the member message is dropped and the user gets the overall result
                // code plus one line for each entry.
                BeginInvoke(new Action<List<Data.Base.Result>>(delegate(List<Data.Base.Result> o)
                {
                    System.Text.StringBuilder sb=new System.Text.StringBuilder("详细错误条目:");
                    
                    foreach (Data.Base.Result r in o)
                    {
                        // Only entries with a non-zero Flag are listed, each with its account and
                        // the text for its own code.
                        if(r.Flag!=0)
                        {
                            sb.Append("\r\n操作员账号:");
                            sb.Append(r.Account);
                            sb.Append("错误原因:"+Resources.GetResultCode(r.Flag));
                        }
                    }
                    MessageBox.Show(this, "创建操作员失败:" + Resources.GetResultCode(e.Data3)+sb.ToString(), "错误", MessageBoxIcon.Error, "确定");
                }), e.Data1);
            }
        }

        /// <summary>
        /// 定时器响应
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Timer_Tick(object sender, EventArgs e)
        {
            // Stopping first makes each pause in typing produce a single query; Control_KeyDown
            // restarts the timer on every key press.
            timer.Stop();

            operators.BeginInvoke(new Action<object>(delegate(object o)
            {
                Control edittingControl = operators.EditingControl;
                // The user may have left the cell before the tick fires, in which case no query is
                // sent.
                if (edittingControl == null)
                    return;
                // The query uses the trimmed text of the cell being edited, and its reply is
                // handled by OperatorInfoResponse.
                AddSequence(ServiceMode.Base, this.sender.Send(ServiceMode.Base,
                    Data.Base.PermissionInfoRequest.UnBindTraderQuery(edittingControl.Text.Trim(), 0, 20)), null);
            }), this);
        }

        /// <summary>
        /// 处理未绑定操作员查询应答
        /// </summary>
        /// <param name="sender">消息处理组件</param>
        /// <param name="ea">DataEventArgsArg(Data:PageResult&lt;UnBindTraderInfo&gt;,Result:结果代码)</param>
        private void OperatorInfoResponse(object sender, EventArgs ea)
        {
            DataEventArgs<object, long, int> e = ea as DataEventArgs<object, long, int>;
            // Matches the reply to the query sent from Timer_Tick through the Base sequence table.
            if (RemoveSequence(ServiceMode.Base, e.Data2))
            {

                if (e.Data3 == 0)
                {
                    operators.BeginInvoke(new Action<List<Data.Base.UnBindTraderQueryResponse.UnBindTraderInfo>>(
                        delegate (List<Data.Base.UnBindTraderQueryResponse.UnBindTraderInfo> os)
                        {
                            // The editing control is read again on the UI thread, since the cell
                            // may have closed since the query.
                            ComboBox cb = operators.EditingControl as ComboBox;
                            if (cb == null)
                                return;
                            // An empty list, as left by operators_EditingControlShowing, gets all
                            // results at once and is dropped open.
                            if (cb.Items.Count <= 0)
                            {
                                cb.Items.AddRange(os.ToArray());
                                cb.DroppedDown = true;
                                return;
                            }
                            // Otherwise each result is added only if no existing item has the same
                            // Id, and it is inserted before the current last item.
                            foreach(var itemObj in os)
                            {
                                bool found = false;
                                foreach(var o in cb.Items)
                                {
                                    Data.Base.UnBindTraderQueryResponse.UnBindTraderInfo temp = o as Data.Base.UnBindTraderQueryResponse.UnBindTraderInfo;
                                    if (itemObj.Id==temp.Id)
                                    {
                                        found=true;
                                        break;
                                    }
                                }
                                if(!found)
                                    cb.Items.Insert(cb.Items.Count-1,itemObj);
                            }
                            cb.DroppedDown = true;
                        }), (e.Data1 as Data.PageResult<Data.Base.UnBindTraderQueryResponse.UnBindTraderInfo>).Results);
                    return;
                }
                BeginInvoke(new Action<object>(
                    delegate(object o)
                    {
                        MessageBox.Show(this, "错误:" + Resources.GetResultCode(e.Data3), "错误", MessageBoxIcon.Error, "确定");
                    }), this);
            }
        }

        #endregion

        /// <summary>
        /// Only the operator account column gets the drop-down handlers and a cleared item list, so
        /// each edit starts with no suggestions.
        /// </summary>
        private void operators_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (operators.CurrentCellAddress.X == operatorAccountColumn.DisplayIndex)
            {
                ComboBox cb = e.Control as ComboBox;
                if (cb == null)
                    return;
                cb.KeyDown += Control_KeyDown;
                cb.DropDownClosed += Control_DropDownClosed;
                cb.Items.Clear();
            }
        }

        /// <summary>
        /// Records what the user chose on the current row: a picked trader fills the name cell with
        /// its Alias and locks it, while no pick stores the typed text in Tag and leaves the name
        /// editable.
        /// </summary>
        private void Control_DropDownClosed(object sender, EventArgs e)
        {
            // The row is found through CurrentCellAddress.Y, so this relies on the edited cell
            // still being current when the list closes.
            DataGridViewRow r = operators.Rows[operators.CurrentCellAddress.Y];
            r.Tag = (sender as ComboBox).SelectedItem;
            if (r.Tag == null)
            {
                r.Tag = (sender as ComboBox).Text;
                r.Cells[operatorNameColumn.Name].ReadOnly = false;
            }
            else
            {
                Data.Base.UnBindTraderQueryResponse.UnBindTraderInfo o = r.Tag as Data.Base.UnBindTraderQueryResponse.UnBindTraderInfo;
                r.Cells[operatorNameColumn.Name].Value = o.Alias;
                r.Cells[operatorNameColumn.Name].ReadOnly = true;
            }
        }

        /// <summary>
        /// Debounces the trader query: every key press pushes the next Timer_Tick back by a full
        /// interval.
        /// </summary>
        private void Control_KeyDown(object sender, KeyEventArgs e)
        {
            timer.Stop();
            timer.Start();
        }

        /// <summary>
        /// Column 2 removes its row, except for the last row, which is the blank entry row kept by
        /// operators_CellBeginEdit.
        /// </summary>
        private void operators_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 2 && e.RowIndex != operators.Rows.Count - 1)
                operators.Rows.RemoveAt(e.RowIndex);
        }

        private void extras_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 0)
            {
                var r = extras[e.ColumnIndex, e.RowIndex];
            }
        }

        /// <summary>
        /// Column 3 removes its row, except for the grid's placeholder new row.
        /// </summary>
        private void extras_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 3 && e.RowIndex != extras.NewRowIndex)
                extras.Rows.RemoveAt(e.RowIndex);
        }

        private void ClientControl_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Returns the form to its blank state for a new member: texts, selections, dates and grids
        /// are cleared, and the prefix goes back to "C" with personal type selected.
        /// </summary>
        private void Reset()
        {
            // Clearing memberId.Tag matters because AddMemberInfoClick sends that Tag with the
            // member message.
            bank.Tag = accountName.Tag = bankAccount.Tag = memberId.Tag = null;
            Clable.Text = "C";
            Clable.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            txtOfficeName.Text= memberId.Text = clearingId.Text = fullName.Text = shortName.Text = officeAddress.Text =
                mailAddress.Text = postCode.Text = bankAccount.Text = accountName.Text = string.Empty;
            legalName.Text = legalEName.Text = legalCertNo.Text = legalMobile.Text = legalPhone.Text =
                legalEmail.Text = legalQQ.Text = legalFaxno.Text = contactor.Text = string.Empty;
            contactorAddress.Text = contactorPhone.Text = contactorMobile.Text = contactorFaxno.Text =
                contactorEmail.Text = contactorPostCode.Text = string.Empty;
            txtBusinessLicense.Text = businessScope.Text = servant.Text = taxNo.Text =companyCode.Text= remark.Text = string.Empty;
            otherFbroker.SelectedNode = null;
            marketFborker.SelectedIndex = -1;
            marketFborker.Text = string.Empty;
            registCapital.Value = 0;
            clientGroup.SelectedIndex = bank.SelectedIndex =
                  clientLevel.SelectedIndex = legalCertType.SelectedIndex = clientIds.SelectedIndex = -1;
            regionId.SelectedNode = null;
            contactorBirthday.Value = createTime.Value = validity.Value = lienceTime.Value = null;
            // The operator grid is rebuilt with one empty row only when it had rows, keeping the
            // trailing entry row that the grid handlers expect.
            if (extras.Rows.Count > 0)
            {
                extras.Rows.Clear();
            }
            if (operators.Rows.Count > 0)
            {
                operators.Rows.Clear();
                operators.Rows.Add();
            }
            rdbP.Checked = true;
            addButton.Enabled = true;
            // queryCondition is cleared together with the search box, so no earlier search term is
            // kept.
            queryCondition = selectMemberId.Text= null;
        }

        private void clearButton_Click(object sender, EventArgs e)
        {
            Reset();
        }

        /// <summary>
        /// Only a "0" prefix is changed; any other text is left alone and AddMemberInfoClick
        /// rejects it if it is not "C".
        /// </summary>
        private void Clable_Click(object sender, EventArgs e)
        {
            if (Clable.Text.Equals("0"))
            {
                Clable.Text = "C";
            }
        }

        /// <summary>
        /// Enter stores the trimmed search text in queryCondition before sending it with
        /// SendMemberAreaRequest.
        /// </summary>
        private void selectMemberId_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                queryCondition = selectMemberId.Text.Trim();
                SendMemberAreaRequest(queryCondition);
            }
        }
              

        /// <summary>
        /// After the account or name cell of a row is edited, the trader in the account cell's Tag
        /// is compared with the current texts.
        /// </summary>
        private void operators_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 0 || e.ColumnIndex == 1)
            {
                if (operators.Rows[e.RowIndex].Cells[0].Tag != null)
                {
                    var o = operators.Rows[e.RowIndex].Cells[0].Tag as Data.Base.UnBindTraderQueryResponse.UnBindTraderInfo;
                    // If either the account differs from the trader's Name or the name differs
                    // from its Alias, the name cell is unlocked again.
                    if (!o.Name.Equals(operators.Rows[e.RowIndex].Cells[0].Value.ToString().Trim()) ||
                        !o.Alias.Equals(operators.Rows[e.RowIndex].Cells[1].Value.ToString().Trim()))
                    {
                        // The account cell's Tag is dropped only when the row itself has no Tag.
                        if (operators.Rows[e.RowIndex].Tag == null)
                            operators.Rows[e.RowIndex].Cells[0].Tag = null;
                        operators.Rows[e.RowIndex].Cells[operatorNameColumn.Name].ReadOnly = false;
                    }
                }
            }
        }

        /// <summary>
        /// Starting an edit on the last row inserts a fresh row after it, so there is always one
        /// blank row at the bottom for new operators.
        /// </summary>
        private void operators_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (e.RowIndex == operators.Rows.Count - 1)
            {
                var r = new DataGridViewRow();
                r.CreateCells(operators);
                operators.Rows.Insert(e.RowIndex + 1, r);
            }
        }

        /// <summary>
        /// Owner-draws each tab header, centring its page text vertically and horizontally in black
        /// inside the tab rectangle, with the text running vertically.
        /// </summary>
        private void tabControl1_DrawItem(object sender, DrawItemEventArgs e)
        {
            System.Drawing.Rectangle recttab =
                 tabControl1.GetTabRect(e.Index);
            System.Drawing.Graphics g = e.Graphics;
            System.Drawing.StringFormat sf =
                new System.Drawing.StringFormat();
            sf.LineAlignment =
                System.Drawing.StringAlignment.Center;
            sf.Alignment =
                System.Drawing.StringAlignment.Center;
            sf.FormatFlags =
                System.Drawing.StringFormatFlags.DirectionVertical;
            System.Drawing.Font f =
                this.tabControl1.Font;
            System.Drawing.SolidBrush sb =
                new System.Drawing.SolidBrush(
                System.Drawing.Color.Black);
            g.DrawString(
                ((System.Windows.Forms.TabControl)sender).TabPages[e.Index].Text,
                f, sb, recttab, sf);
        }

        /// <summary>
        /// 将经纪人信息组装为树节点
        /// </summary>
        private TreeNode[] BrokerTreeViewInfoPackage(DataEventArgs<object, long, int> e)
        {
            // A null payload, a payload that is not an FBrokerInfo list, or an empty grouping all
            // give null instead of nodes.
            if (e.Data1 == null)
            {
                return null;
            }
            List<Data.Member.BrokerInformation.FBrokerInfo> r = e.Data1 as List<Data.Member.BrokerInformation.FBrokerInfo>;
            if (r == null)
            {
                return null;
            }
            // Sorting first fixes the order of each parent's child list, and so the order of
            // siblings in the tree.
            r.Sort();
            string perentFBroderId;
            foreach (Data.Member.BrokerInformation.FBrokerInfo i in r)
            {
                perentFBroderId = i.PFbrokerId;
                // A broker with no parent id, or whose parent id equals its own ID, is grouped
                // under the key "root"; for example "B1" with parent "B1" becomes a root.
                if (string.IsNullOrEmpty(i.PFbrokerId) || i.PFbrokerId.Equals(i.ID))
                {
                    perentFBroderId = "root";
                }
                // Brokers are grouped in dictBrokerNode by parent id, with a list created the
                // first time a parent id is seen.
                if (!this.dictBrokerNode.ContainsKey(perentFBroderId))
                {
                    dictBrokerNode.Add(perentFBroderId, new List<Data.Member.BrokerInformation.FBrokerInfo>());
                }
                this.dictBrokerNode[perentFBroderId].Add(i);
            }
            if (this.dictBrokerNode.Count <= 0)
            {
                return null;
            }
            TreeNode[] r2;
            // With roots present, one tree is built per root and nested through
            // CreateBrokerTreeNode; brokers whose parents are never reached from a root are not
            // shown.
            if (this.dictBrokerNode.ContainsKey("root"))
            {
                int i;
                if (this.dictBrokerNode["root"] == null)
                {
                    return null;
                }
                r2 = new TreeNode[dictBrokerNode["root"].Count];
                for (i = 0; i < r2.Length; i++)
                {
                    r2[i] = CreateBrokerTreeNode(this.dictBrokerNode["root"][i], this.dictBrokerNode);
                }
                return r2;
            }
            // Without any root the brokers come back as a flat list, each node showing only the
            // Name rather than "Name[ID]".
            if (this.dictBrokerNode.Keys.Count > 0)
            {
                r2 = new TreeNode[r.Count];
                int i = 0;
                foreach (var data in r)
                {
                    r2[i++] = new TreeNode { Name = data.ID, Tag = data, Text = data.Name };
                }
                return r2;
            }
            return null;
        }

        /// <summary>
        /// 创建单个经纪人树节点
        /// </summary>
        /// <param name="nodeInfo">节点参数</param>
        /// <param name="nodeDict">节点字典</param>
        /// <returns>创建的经纪人树节点</returns>
        private TreeNode CreateBrokerTreeNode(Data.Member.BrokerInformation.FBrokerInfo nodeInfo, Dictionary<string, List<Data.Member.BrokerInformation.FBrokerInfo>> nodeDict)
        {
            // Builds a node and, by recursion, all of its descendants, using the grouping made in
            // BrokerTreeViewInfoPackage: root A, B with parent A and C with parent B give A > B >
            // C.
            TreeNode r = new TreeNode();
            r.Text = nodeInfo.Name + "[" + nodeInfo.ID + "]";
            // The node Name is the broker ID, which AddMemberInfoClick reads back as otherFbroker.
            r.Name = nodeInfo.ID;
            r.Tag = nodeInfo;
            // A broker that is no one's parent becomes a leaf, which ends the recursion.
            if (!nodeDict.ContainsKey(nodeInfo.ID))
            {
                return r;
            }
            foreach (var data in nodeDict[nodeInfo.ID])
            {
                r.Nodes.Add(CreateBrokerTreeNode(data, nodeDict));
            }
            return r;
        }
    }
}

/*
 * Sends broker, market-staff, area-member and member-record queries through `sender`, and records
 * each request's sequence number with `AddSequence`, some under a key ("1", "2") and some without.
 * Each response handler first calls `RemoveSequence`, and drops the response when that call
 * reports no match. A result code of zero fills a control; any other code shows
 * `Resources.GetResultCode` text in a message box. Control updates run inside `BeginInvoke`
 * delegates. The member grid, its pager and `queryMemberCH` work together: the button and the
 * pager send queries, the response fills the grid, and selecting a grid row loads the detail form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using JALRITIA.DORVITEC.Controls;
using JALRITIA.DORVITEC.Manage.Data;
using static JALRITIA.DORVITEC.Manage.Data.Member.BrokerInformation;
using JALRITIA.DORVITEC.Manage.Data.Member;

namespace JALRITIA.DORVITEC.Manage.Member
{
    public partial class ClientControlForCH
    {
        //加载会员经纪人节点
        private void QueryBrokerResponse(object sender, EventArgs ea)
        {
            // Data1 carries the payload, Data2 the sequence number that `Send` returned for the
            // request, and Data3 the result code.
            DataEventArgs<object, long, int> e = ea as DataEventArgs<object, long, int>;

            // A response whose sequence `RemoveSequence` does not match under key "2" is ignored,
            // so only replies to queries sent by `QueryBroker` reach the tree.
            if (!RemoveSequence("2", e.Data2)) return;
            if (e.Data3 == 0)
            {
                // Nodes are built from the response before the delegate runs, so the delegate only
                // swaps them into the control.
                TreeNode[] nodes = BrokerTreeViewInfoPackage(e);
                otherFbroker.BeginInvoke(new EventHandler(delegate
                {
                    otherFbroker.NodesClear();
                    // When no nodes were built, the list stays empty and the return also skips the
                    // text-clearing step at the end.
                    if (nodes == null) { return; }
                    // The blank first node lets the user pick no broker.
                    otherFbroker.NodesAdd(new TreeNode(string.Empty));
                    otherFbroker.NodesAddRange(nodes);

                    // If typed text does not match the selected node, each top-level node is tried
                    // by exact text and then its children are tried by the bracketed part.
                    if (!string.IsNullOrEmpty(otherFbroker.Text.Trim()))
                    {
                        if (otherFbroker.SelectedNode == null || !otherFbroker.Text.Trim().Equals(otherFbroker.SelectedNode.Text))
                        {
                            for (int i = 0; i < otherFbroker.Nodes.Length; i++)
                            {
                                if (otherFbroker.Nodes[i].Text.Equals(otherFbroker.Text.Trim()))
                                {
                                    otherFbroker.SelectedNode = otherFbroker.Nodes[i];
                                    break;
                                }
                                // For the text "Zhang[1001]", `Remove(0, IndexOf("[") + 1)` leaves
                                // "1001]" and `Replace` drops the "]", so children are matched
                                // against "1001"; text without both brackets is used whole.
                                string str = otherFbroker.Text.Trim();
                                if (otherFbroker.Text.Trim().Contains("[") && otherFbroker.Text.Trim().Contains("]"))
                                {
                                    str = str.Remove(0, str.IndexOf("[") + 1);
                                    str = str.Replace("]", "");
                                }
                                TreeNode n = IsEqualsChildNode(otherFbroker.Nodes[i], str);
                                if (n != null)
                                {
                                    otherFbroker.SelectedNode = n;
                                    break;
                                }
                            }
                        }
                    }

                    // Text that matched no node is cleared, so the field never shows a broker that
                    // is absent from the list.
                    if (otherFbroker.SelectedNode == null)
                    {
                        otherFbroker.Text = string.Empty;
                    }
                }));
            }
            else
            {
                // On a nonzero result code the error box is raised through `BeginInvoke`, with the
                // code's text from `Resources`.
                Action<object> bb = delegate(object o)
                {
                    JALRITIA.DORVITEC.Controls.MessageBox.Show(this, "错误:" + Resources.GetResultCode(e.Data3), "错误", MessageBoxIcon.Error, new string[] { "确定" });
                };
                BeginInvoke(bb, new object[] { this });
            }
        }

        private void QueryBroker(string id, string name, string tel, string qq, string memberId, string pBrokerId)
        {
            // Both the node dictionary and the tree are emptied before sending, so old brokers are
            // gone while the reply is pending.
            dictBrokerNode.Clear();
            otherFbroker.NodesClear();
            // "2" selects the broker query type here and is also the key under which the sequence
            // is stored below.
            JALRITIA.Net.Message m = JALRITIA.DORVITEC.Manage.Data.Member.BrokerInformation.QueryRequest.Create(id, name, "2", tel, qq, memberId, pBrokerId, null, null);
            long seq = sender.Send(m, null, null);
            // A sequence of 0 is treated as a failed send; nothing is registered, so no reply will
            // be processed for it.
            if (seq == 0)
            {
                JALRITIA.DORVITEC.Controls.MessageBox.Show(this, "发送消息失败!", "提示", new string[] { "确定" });
                return;
            }
            AddSequence("2", seq, null);
        }

        /*加载市场部人员*/
        private void QueryMarketInfo()
        {
            // The list is emptied before the request goes out; the query uses type "1" with every
            // filter null.
            marketFborker.Items.Clear();
            JALRITIA.Net.Message m = JALRITIA.DORVITEC.Manage.Data.Member.BrokerInformation.QueryRequest.Create(null, null, "1", null, null, null, null, null, null);
            long seq = sender.Send(m, null, null);
            if (seq == 0)
            {
                JALRITIA.DORVITEC.Controls.MessageBox.Show(this, "发送消息失败!", "提示", new string[] { "确定" });
                return;
            }
            AddSequence("1", seq, null);
        }

        private void QueryMarketInfoResponsed(object sender, EventArgs ee)
        {
            DataEventArgs<object, long, int> e = ee as DataEventArgs<object, long, int>;

            // Only replies whose sequence was registered under key "1" by `QueryMarketInfo` are
            // handled.
            if (!RemoveSequence("1", e.Data2)) return;
            if (e.Data3 == 0)
            {
                // If Data1 is not a `List<FBrokerInfo>`, `list` is null and the delegate leaves
                // the combo empty.
                List<FBrokerInfo> list = e.Data1 as List<FBrokerInfo>;
                marketFborker.BeginInvoke(new EventHandler(delegate(object ss, EventArgs ea)
                {
                   marketFborker.Items.Clear();
                   if (list == null) { return; }
                   // The sort runs before the blank entry is inserted, so the blank `FBrokerInfo`
                   // always stays at index 0.
                   list.Sort();
                   list.Insert(0,new FBrokerInfo());
                   marketFborker.Items.AddRange(list.ToArray());
                   marketFborker.AutoCompleteSource = AutoCompleteSource.ListItems;
                   marketFborker.AutoCompleteMode = AutoCompleteMode.SuggestAppend; 
                   if (!string.IsNullOrEmpty(marketFborker.Text.Trim()))
                   {
                       // `index` mirrors the combo positions because the items were added from
                       // this same list in order; it starts at -1 and is raised before each test,
                       // so the first entry is 0.
                       int index = -1;
                       foreach (FBrokerInfo fb in list)
                       {
                           index++;
                           if (fb == null || string.IsNullOrEmpty(fb.Name)) { continue; }
                           // Items are matched in the form Name[ID], for example "Li[7]" for Name
                           // "Li" and ID 7.
                           if (marketFborker.Text.Trim().Equals(fb.Name + "[" + fb.ID + "]"))
                           {
                               marketFborker.SelectedIndex = index;
                               break;
                           }
                       }
                   }
                   // Unmatched text is cleared so the box holds either a listed person or nothing.
                   if (marketFborker.SelectedIndex == -1)
                   {
                       marketFborker.Text = string.Empty;
                   }
               }));
            }
            else
            {
                EventHandler bb = delegate(object st, EventArgs et)
                {
                    JALRITIA.DORVITEC.Controls.MessageBox.Show(this, "错误:" + Resources.GetResultCode(e.Data3), "错误", new string[] { "确定" });
                };
                BeginInvoke(bb);
            }
        }

        private void marketFborker_Leave(object sender, EventArgs e)
        {
            // Empty text is accepted as "no market person".
            if (string.IsNullOrEmpty(marketFborker.Text.Trim())) { return; }
            // With no items loaded, any typed text is rejected.
            if (marketFborker.Items.Count <= 0)
            {
                JALRITIA.DORVITEC.Controls.MessageBox.Show(this, "输入的市场人员名称不存在!", "提示", new string[] { "确定" });
                marketFborker.Text = string.Empty;
                marketFborker.Focus();
                return;
            }

            bool isEquals = false;
            foreach (FBrokerInfo info in marketFborker.Items)
            {
                if (info == null || string.IsNullOrEmpty(info.Name)) { continue; }
                // The text must equal Name[ID] of some item exactly after trimming; the blank
                // entry and nameless items are skipped.
                if ((info.Name + "[" + info.ID + "]").Equals(marketFborker.Text.Trim()))
                {
                    isEquals = true;
                    break;
                }
            }
            if (!isEquals)
            {
                JALRITIA.DORVITEC.Controls.MessageBox.Show(this, "输入的市场人员名称不存在!", "提示", new string[] { "确定" });
                marketFborker.Text = string.Empty;
                marketFborker.Focus();
                return;
            }
        }

        private void memberTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // A checked node that already carries a Tag is shown from that cached data without a
            // new request.
            if (e.Node.Checked && e.Node.Tag != null)
            {
                ReleaseMemberInfo(e.Node.Tag as MemberTagInfo.QueryMemberByMemberIdResponse, e.Node);
            }
            else
            {
                // Root nodes are areas whose Tag holds a key/value pair; their members are
                // requested only while the area has no child nodes yet.
                if (e.Node.Parent == null)//区域选中显示相关区
                {
                    if (e.Node.Nodes.Count == 0)
                    {
                        KeyValuePair<string, string> o = (KeyValuePair<string, string>)e.Node.Tag;
                        // This request is registered without a key, unlike the broker and market
                        // queries.
                        AddSequence(this.sender.Send(JALRITIA.DORVITEC.Manage.Data.Member.MemberInformation.MemberInfoQueryArea.Request.Create(selectMemberId.Text.Trim(), o.Key, o.Value), null, null), null);
                    }
                }
                else if (e.Node.Level == 1 && !e.Node.Text.Contains("客户号"))//会员选中显示会员信息,并保存会员信息在区域
                {
                    // A null Tag means the member's details were not fetched yet, so they are
                    // requested by the node's Name; otherwise the cached Tag is shown.
                    if (e.Node.Tag == null)
                    {
                        AddSequence(this.sender.Send(JALRITIA.DORVITEC.Manage.Data.Member.MemberInformation.MemberInfoRequest.QueryMemberById(e.Node.Name), null, null), null);
                    }
                    else
                    {
                        ReleaseMemberInfo(e.Node.Tag as MemberTagInfo.QueryMemberByMemberIdResponse, e.Node);
                    }
                }
            }
        }

        private void btnQueryCH_Click(object sender, EventArgs e)
        {
            // The same query object is reused so that the pager repeats the last filters.
            if (queryMemberCH == null)
            {
                queryMemberCH = new QueryInfoCH();
            }
            queryMemberCH.memberIdCH = txtMemberIdCH.Text;
            queryMemberCH.memberNameCH = txtMemberNameCH.Text;
            // Checked sends a status of false; unchecked sends null instead of a status value.
            if (cbStatusCH.Checked)
            {
                queryMemberCH.status = false;
            }
            else
            {
                queryMemberCH.status = null;
            }
            // A new search always starts at offset 0 with the pager's current page size.
            QueryCHRequest(queryMemberCH, 0, tpcMemberInfoCH.Limit);
            
        }

        private void QueryCHRequest(QueryInfoCH info,int start,int limit)
        {
            JALRITIA.Net.Message msg;
            // Without saved filters the query uses empty id and name and status false.
            if (info != null)
            {
                msg = MemberCHRequest.Query(null, null, info.memberIdCH, info.memberNameCH, info.status, start,limit);
            }
            else
            {
                msg = MemberCHRequest.Query(null,null,string.Empty,string.Empty,false,start, limit);
            }
            // The sequence is stored without a key; the response handlers match it with the
            // one-argument `RemoveSequence`.
            AddSequence(sender.Send(msg, null, null), null);
        }

        private void tpcMemberInfoCH_Paged(object sender, DataEventArgs<int, int, TurnPageType> e)
        {
            // Paging does nothing until a search has created `queryMemberCH`; Data1 is the start
            // offset and Data2 the page size.
            if (queryMemberCH != null)
            {
                QueryCHRequest(queryMemberCH, e.Data1, e.Data2);
            }
        }

        private void QueryMemberCHResponse(object sender,EventArgs ea)
        {
            DataEventArgs<object, long, int> e = ea as DataEventArgs<object, long, int>;
            if (!RemoveSequence(e.Data2)) { return; }

            if (e.Data3 == 0)
            {
                BeginInvoke((Action<object>)delegate(object o)
                {
                    // The grid is cleared even when the payload is not a page result, leaving it
                    // empty.
                    dgvMemberInfoCH.Rows.Clear();
                    PageResult<MemberInfoCH> pageResult = e.Data1 as PageResult<MemberInfoCH>;
                    if (pageResult != null && pageResult.Results != null)
                    {
                        // Rows are built in an array and added in one `AddRange` call.
                        DataGridViewRow[] rows = new DataGridViewRow[pageResult.Results.Count];
                        for (int i = 0; i < pageResult.Results.Count; i++)
                        {
                            rows[i] = new DataGridViewRow();
                            rows[i].CreateCells(dgvMemberInfoCH);
                            rows[i].Cells[0].Value = pageResult.Results[i].MemberId_CH;
                            rows[i].Cells[1].Value = pageResult.Results[i].FullName;
                            // A null status is shown the same as false.
                            if (pageResult.Results[i].Status_CH != null)
                            {
                                if (pageResult.Results[i].Status_CH.Value)
                                {
                                    rows[i].Cells[2].Value = "已添加";
                                }
                                else
                                    rows[i].Cells[2].Value = "未添加";
                            }
                            else
                                rows[i].Cells[2].Value = "未添加";
                            // The record is kept in the row Tag for the selection handler.
                            rows[i].Tag = pageResult.Results[i];
                        }
                        dgvMemberInfoCH.Rows.AddRange(rows);
                        // No row stays selected after loading, so the detail form is not filled
                        // until the user picks a row.
                        dgvMemberInfoCH.ClearSelection();

                        // The pager takes start, limit and total from the server's page result, so
                        // later page turns use those values.
                        tpcMemberInfoCH.Start = pageResult.Start;
                        tpcMemberInfoCH.Limit = pageResult.Limit;
                        tpcMemberInfoCH.TotalSize = pageResult.TotalSize;
                    }
                }, new object[] {e.Data1 });
            }
            else
            {
                Action<object> bb = delegate(object o)
                {
                    JALRITIA.DORVITEC.Controls.MessageBox.Show(this, "错误:" + Resources.GetResultCode(e.Data3), "错误", MessageBoxIcon.Error, new string[] { "确定" });
                };
                BeginInvoke(bb, new object[] { this });
            }
        }

        private void AddMemberCHResponse(object sender,EventArgs ea)
        {
            DataEventArgs<object, long, int> e = ea as DataEventArgs<object, long, int>;
            if (!RemoveSequence(e.Data2))
            {
                return;
            }

            if (e.Data3 == 0)
            {
                BeginInvoke((Action<object>)delegate(object o)
                {
                    JALRITIA.DORVITEC.Controls.MessageBox.Show(this, "添加成功!", "提示", new string[] { "确定" });
                    // After a successful add, the area tree is requested again with
                    // `queryCondition`, and the member list is re-queried from offset 0.
                    SendMemberAreaRequest(queryCondition);
                    QueryCHRequest(queryMemberCH, 0, tpcMemberInfoCH.Limit);
                },new object[] { e.Data1 });
            }
            else
            {
                Action<object> bb = delegate(object o)
                {
                    JALRITIA.DORVITEC.Controls.MessageBox.Show(this, "添加失败:" + Resources.GetResultCode(e.Data3), "错误", MessageBoxIcon.Error, new string[] { "确定" });
                };
                BeginInvoke(bb, new object[] { this });
            }
        }

        private void dgvMemberInfoCH_SelectionChanged(object sender, EventArgs e)
        {
            if (dgvMemberInfoCH.SelectedRows != null && dgvMemberInfoCH.SelectedRows.Count > 0)
            {
                // Only selection changes made while the grid has focus load details, so changes
                // made by code while filling the grid are ignored.
                if (dgvMemberInfoCH.Focused)
                {
                    MemberInfoCH info = dgvMemberInfoCH.SelectedRows[0].Tag as MemberInfoCH;
                    if (info != null)
                    {
                        ShowMemberInfoCH(info);
                    }
                }
            }
        }

        private void ShowMemberInfoCH(MemberInfoCH info)
        {
            // Reset runs first so that fields not set below do not keep the previous member's
            // values.
            Reset();
            // The member id is stored in the Tag, not shown as text.
            memberId.Tag = info.MemberId_CH;
            fullName.Text = info.FullName;
            shortName.Text = info.ShortName;
            officeAddress.Text = info.OfficeAddress;
            mailAddress.Text = info.MailAddress;
            postCode.Text = info.PostCode;
            legalName.Text = info.LegalPersonName;
            legalEName.Text = info.LegalPersonEName;
            // The scan starts at 1 and skips item 0; with no match the index stays as `Reset` left
            // it.
            for (int i = 1; i < legalCertType.Items.Count; i++)
            {
                if ((legalCertType.Items[i] as ComboBoxData).DataValue.Equals(info.LegalCertificate))
                {
                    legalCertType.SelectedIndex = i;
                    break;
                } 
            }
            legalCertNo.Text = info.LegalCertificateNo;
            legalMobile.Text = info.LegalPersonMoible;
            legalPhone.Text = info.LegalPersonTelephone;
            legalEmail.Text = info.LegalPersonMail;
            legalQQ.Text = info.LegalPersonQQ;
            legalFaxno.Text = info.LegalPersonFax;
            contactor.Text = info.Contactor;
            contactorBirthday.Value = info.ContactorBirthday;
            contactorPhone.Text = info.ContactorTelephone;
            contactorMobile.Text = info.ContactorMobile;
            contactorFaxno.Text = info.ContactorFaxNo;
            contactorEmail.Text = info.ContactorEmail;
            contactorAddress.Text = info.ContactorAddress;
            contactorPostCode.Text = info.ContactorPostCode;
            taxNo.Text = info.TaxNo;
            lienceTime.Value = info.LienceTime;
            // An empty capital shows 0; other text goes through `double.Parse`.
            registCapital.Value = string.IsNullOrEmpty(info.RegisteredCapital) ? 0 : double.Parse(info.RegisteredCapital);
            businessScope.Text = info.BusinessScope;
            if (!string.IsNullOrEmpty(info.RegionName))
            {
                ComboTreeNode node = FindNodeByText(regionId.Nodes, info.RegionName, true);
                if (node != null)
                {
                    regionId.SelectedNode = node;
                }
            }
            // The bank falls back to the first item and is replaced only when `DataInit` resolves
            // the bank id.
            bank.SelectedIndex = 0;
            if (info.BandId != null)
            {
                BankInfo bi = DataInit.GetBankInfo(info.BandId.Value);
                if (bi != null)
                {
                    bank.SelectedItem = bi;
                }
            }
            accountName.Text = info.AccountName;
            bankAccount.Text = info.BandAccount;
            companyCode.Text = info.CompanyCode;
            remark.Text = info.Remark;
            // A member type of "1" checks `rdbP` and any other value checks `rdbC`; an empty type
            // leaves both as `Reset` set them.
            if (!string.IsNullOrEmpty(info.MemberType))
            {
                rdbP.Checked = info.MemberType.Equals("1");
                rdbC.Checked = rdbP.Checked ? false : true;
            }
        }

        /// <summary>
        /// Searches depth-first and returns the first node whose text matches exactly. With
        /// `children` false only the given level is searched, and null means no match. For example,
        /// with a root "East" holding "Shanghai", a search for "Shanghai" checks "East", then
        /// descends into it and stops at "Shanghai".
        /// </summary>
        private ComboTreeNode FindNodeByText(ComboTreeNodeCollection nodes, string text, bool children)
        {
            ComboTreeNode result = null;
            foreach (ComboTreeNode node in nodes)
            {
                if (node.Text.Equals(text))
                {
                    result = node;
                    break;
                }
                else
                {
                    if (children)
                    {
                        result = FindNodeByText(node.Nodes, text, children);
                        if (result != null)
                            break;
                    }
                }
            }

            return result;
        }

        private void rdbP_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps the two radio buttons opposite whenever `rdbP` changes.
            rdbC.Checked = !rdbP.Checked;
        }
    }
}

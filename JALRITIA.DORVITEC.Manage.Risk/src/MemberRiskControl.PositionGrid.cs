/*
 * Drives the member position grid of the risk control. It recalculates expected available funds
 * and free deposit from the close quantities and prices typed into the grid. It snaps edited
 * quantity and price cells to the contract's lot and tick size. It also sorts and paints rows so
 * that consecutive rows sharing the mergeAccordColumn value look like one merged cell. Edits to
 * columns 12 and 13 go through memberPosition_CellValueChanged, which normalises the value under
 * the valueChanging guard and then calls PreAct. The sort comparer stores selOrder when a merge
 * column is sorted, and later sorts on other columns reuse it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using JALRITIA.DORVITEC.Manage.Data.Risk;
using JALRITIA.DORVITEC.Controls;
using static JALRITIA.DORVITEC.Resources;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.DORVITEC.Manage.Data;
using DataGridViewColumn = System.Windows.Forms.DataGridViewColumn;
using JALRITIA.DORVITEC.Trade.Quotation;
using MoneyTransfer = JALRITIA.DORVITEC.Manage.Data.MoneyTransfer;
using MemberInfo = JALRITIA.DORVITEC.Manage.Data.Risk.MemberInfoResponse.MemberInfo;

namespace JALRITIA.DORVITEC.Manage.Risk
{
    public partial class MemberRiskControl
    {
        #region 私有方法
        /// <summary>
        /// 根据临时修改后的平仓手数、价格计算可用资金和冻结保证金
        /// </summary>
        void PreAct()
        {
            // Rows are grouped by KeyHedge, and each group collects its rows so deposits are
            // computed per group rather than per row.
            Dictionary<string, _PositionSumInfo> all = new Dictionary<string, _PositionSumInfo>();
            for (int i = 0; i < memberPosition.Rows.Count; i++)
            {
                // Column 0 is the selection check box; only checked rows contribute their entered
                // close quantity and price.
                bool? sel = memberPosition.Rows[i].Cells[0].Value as bool?;
                MemberPositionResponse.PositionInfo info = memberPosition.Rows[i].Tag as MemberPositionResponse.PositionInfo;
                QuotationInfo quot = null;
                // quotations is locked only for the lookup; the fetched quote is then used outside
                // the lock.
                lock (quotations)
                {
                    // The reference price passed to _PositionInfo.Copy is the quote's
                    // BalancePrice, or LastClose when BalancePrice is 0.
                    quot = quotations[QuotationKey(RuntimeValues.ActiveMarketId, info.ContractId)];
                }
                //修改后的平仓手数、平仓价格
                _PositionInfo tmp = _PositionInfo.Copy(info, i, quot.BalancePrice == 0 ? quot.LastClose : quot.BalancePrice);
                //取得平仓手数
                if (sel != null && sel.Value)
                {
                    // Cells 11, 12 and 13 hold the suggested close quantity, close quantity and
                    // close price as display text; an empty or null cell counts as 0. When PreAct
                    // runs from memberPosition_CellValueChanged, that handler has already blanked
                    // non-numeric text in columns 12 and 13.
                    string qtt = memberPosition.Rows[i].Cells[11].Value == null ? string.Empty : memberPosition.Rows[i].Cells[11].Value.ToString();
                    tmp.CloseQttSuggest = string.IsNullOrEmpty(qtt) ? 0 : long.Parse(qtt);

                    qtt = memberPosition.Rows[i].Cells[12].Value == null ? string.Empty : memberPosition.Rows[i].Cells[12].Value.ToString();
                    tmp.CloseQtt = string.IsNullOrEmpty(qtt) ? 0 : long.Parse(qtt);

                    qtt = memberPosition.Rows[i].Cells[13].Value == null ? string.Empty : memberPosition.Rows[i].Cells[13].Value.ToString();
                    // The price is converted from display text to the integer storage units used
                    // for all money and price arithmetic here.
                    tmp.ClosePrice = string.IsNullOrEmpty(qtt) ? 0 : MoneyTransfer.AccountDisplayToStorage( qtt);

                    // A zero close price means there is no usable close, so both quantities are
                    // dropped and the row adds no planned close to its group.
                    if (tmp.ClosePrice == 0)
                    {
                        tmp.CloseQtt = 0;
                        tmp.CloseQttSuggest = 0;
                    }
                }
                else
                {
                    // Unchecked rows still join their group with zero close figures, so their open
                    // position is counted without any planned close.
                    tmp.CloseQttSuggest = 0;
                    tmp.CloseQtt = 0;
                    tmp.ClosePrice = 0;
                }
                //汇总
                if (!all.ContainsKey(tmp.KeyHedge))
                    all[tmp.KeyHedge] = new _PositionSumInfo(tmp.KeyHedge, !string.IsNullOrEmpty(tmp.HedgePolicyId), tmp.HedgeDepositRate, tmp.HedgeDepositReal);
                // A group is created the first time its key appears, taking the hedge flag
                // (non-empty HedgePolicyId), hedge deposit rate and hedge deposit from that first
                // row.
                all[tmp.KeyHedge].Add(tmp);
            }

            // These are totals in storage units across all groups; only the free-deposit total is
            // displayed.
            long _freeDepositReal = 0;//    自由保证 
            long _hedgeDepositReal = 0;//    对冲保证
            if (all.Count > 0)
            {
                long freeDeposit = 0;//  自由保证[单次]
                long hedgeDeposit = 0;//  对冲保证[单次]
                double avlbBalanceSum = 0;// 用于计算可用资金的多空相减后较小金额[累 加]
                // Expected available funds start from the member's current AvailableFund, and each
                // group's freed deposits are added back.
                long avaliable = selectMemberFund.AvailableFund;
                foreach (KeyValuePair<string, _PositionSumInfo> kv in all)
                {
                    freeDeposit = 0;
                    hedgeDeposit = 0;
                    double avlbBalance = 0;
                    // Each group reports its free deposit, hedge deposit and a netted balance
                    // amount through out parameters.
                    kv.Value.CountHedgeDepositReal(out freeDeposit, out hedgeDeposit, out avlbBalance);
                    avaliable += freeDeposit + hedgeDeposit;
                    _freeDepositReal += freeDeposit;
                    _hedgeDepositReal += hedgeDeposit;
                    // Only positive group amounts are accumulated into avlbBalanceSum.
                    if (avlbBalance > 0)
                    {
                        avlbBalanceSum += avlbBalance;
                    }
                }
                //静态权益小于0时，可用资金=可用资金+对冲后保证金之和-（对冲金额-静态权益）
                if (selectMemberFund.AbsoluteBalance >= 0 || avlbBalanceSum > -selectMemberFund.AbsoluteBalance)
                {
                    // The subtraction happens when AbsoluteBalance is non-negative, or when the
                    // positive group balances exceed the equity deficit. Examples: AbsoluteBalance
                    // -100 with avlbBalanceSum 300 subtracts Round(200). AbsoluteBalance -500 with
                    // the same sum subtracts nothing. AbsoluteBalance 50 subtracts Round(300).
                    avaliable -= Round(avlbBalanceSum + (selectMemberFund.AbsoluteBalance >= 0 ? 0 : selectMemberFund.AbsoluteBalance));
                }

                // Both results are converted back to display text before being shown.
                this.txtAvlbFundExcept.Text = MoneyTransfer.StorageToAccountDisplay( avaliable);
                this.txtFreeDisposit.Text = MoneyTransfer.StorageToAccountDisplay( _freeDepositReal);
            }
            else
            {
                // With no rows there is nothing to recompute, so the member's AvailableFund is
                // shown unchanged and the free deposit is shown as 0.
                this.txtAvlbFundExcept.Text = MoneyTransfer.StorageToAccountDisplay( selectMemberFund.AvailableFund);
                this.txtFreeDisposit.Text = MoneyTransfer.StorageToAccountDisplay( _freeDepositReal);
            }
        }

        #endregion       

        #region 控件事件
        private void tscboxCloseType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 of the close-type box does nothing. Any other choice redisplays the grid
            // through ShowMemberPosition, using the PositionInfo objects held in the current rows'
            // Tags.
            if (tscboxCloseType.SelectedIndex > 0 && memberPosition.Rows.Count > 0)
            {
                List<MemberPositionResponse.PositionInfo> infos = new List<MemberPositionResponse.PositionInfo>();
                for (int i = 0; i < memberPosition.Rows.Count; i++)
                {
                    MemberPositionResponse.PositionInfo info = memberPosition.Rows[i].Tag as MemberPositionResponse.PositionInfo;
                    if (info != null) infos.Add(info);
                }
                if (infos.Count > 0)
                    ShowMemberPosition(infos);
            }
        }

        private void memberPosition_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // This ignores header-row events and the events raised by this handler's own cell
            // writes. valueChanging stays true while cells are rewritten below, so the nested
            // CellValueChanged calls return at once.
            if (e.RowIndex < 0 || valueChanging) return;

            valueChanging = true;
            if (e.ColumnIndex == 12 || e.ColumnIndex == 13)
            {
                MemberPositionResponse.PositionInfo info = memberPosition.Rows[e.RowIndex].Tag as MemberPositionResponse.PositionInfo;
                string qtt = memberPosition.Rows[e.RowIndex].Cells[12].Value == null ? string.Empty : memberPosition.Rows[e.RowIndex].Cells[12].Value.ToString();
                string price = memberPosition.Rows[e.RowIndex].Cells[13].Value == null ? string.Empty : memberPosition.Rows[e.RowIndex].Cells[13].Value.ToString();
                long iqtt = 0;
                double dprice = 0;
                long.TryParse(qtt, out iqtt);
                double.TryParse(price, out dprice);
                if (e.ColumnIndex == 12)
                {
                    if (!string.IsNullOrEmpty(qtt) && long.TryParse(qtt, out iqtt))
                    {
                        // Quantities are rounded up to the next multiple of MinQtt. Example:
                        // MinQtt 5 and input 12 give (12/5+1)*5 = 15; an input of 15 is left as it
                        // is.
                        if (iqtt % info.MinQtt != 0)
                        {
                            iqtt = (iqtt / info.MinQtt + 1) * info.MinQtt;
                            memberPosition.Rows[e.RowIndex].Cells[12].Value = iqtt;
                        }
                    }
                    else if (!string.IsNullOrEmpty(qtt))
                    {
                        // Non-numeric quantity text is blanked so that PreAct reads it as 0.
                        memberPosition.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = string.Empty;
                    }
                }
                else if (e.ColumnIndex == 13)
                {
                    if (!string.IsNullOrEmpty(price) && double.TryParse(price, out dprice))
                    {
                        // The price is checked in storage units so the tick test uses integer
                        // arithmetic.
                        long lprice = MoneyTransfer.AccountDisplayToStorage(dprice.ToString());
                        if (lprice % info.MinDiffPrice != 0)
                        {
                            // Off-tick prices snap to a tick. Integer division truncates, so buy
                            // positions round down and other positions round up. Example:
                            // MinDiffPrice 10 and stored price 1234 give 1230 for a buy and 1240
                            // otherwise.
                            lprice = (lprice / info.MinDiffPrice + (info.BuyDirection ? 0 : 1)) * info.MinDiffPrice;
                            memberPosition.Rows[e.RowIndex].Cells[13].Value = MoneyTransfer.StorageToAccountDisplay(lprice);
                        }
                    }
                    else if (!string.IsNullOrEmpty(price))
                    {
                        memberPosition.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = string.Empty;
                    }
                }
            }
            // Funds are recalculated after every quantity or price edit, once the cell has been
            // normalised.
            if (e.ColumnIndex == 12 || e.ColumnIndex == 13)
                PreAct();
            valueChanging = false;
        }

        private void memberPosition_SelectionChanged(object sender, EventArgs e)
        {
            // The first selected row's contract becomes the active quotation: its key goes into
            // QuotationActiveKey, its quote is shown in contractQuotation, and its id is copied to
            // toolStripComboBox1.
            if (memberPosition.SelectedRows.Count > 0)
            {
                MemberPositionResponse.PositionInfo info = memberPosition.SelectedRows[0].Tag as MemberPositionResponse.PositionInfo;
                QuotationActiveKey = QuotationKey(RuntimeValues.ActiveMarketId, info.ContractId);
                lock (quotations)
                {
                    this.contractQuotation.QuotationInfo = quotations[QuotationActiveKey];
                }
                toolStripComboBox1.Text = info.ContractId;
            }
        }

        /// <summary>
        /// 排序规则：1,如果当前列属于合并列且合并列的值相等,保持合并列上一次的值不变（合并列上一次的排序方向与本次根据用户需求主动改变后的方向）；
        ///           2,如果当前列属于合并列且合并列的值不相等,按当前列的排序方向排序（升或降）；
        ///           3,如果当前列不属于合并列,且当前列属于参照列且对应参照列值不相等,则按照参照列保持排序方向排序（升或降）；
        ///           4,如果当前列不属于合并列,且当前列属于参照列且对应参照列值相等,则按照当前列排序方向排序（升或降）；
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void memberPosition_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            DataGridView dgv = sender as DataGridView;
            if (dgv == null) return;

            // val1 and val2 are the two rows' values in mergeAccordColumn, whatever column is
            // being sorted; diffval1 and diffval2 are the sorted column's own values.
            string val1 = dgv.Rows[e.RowIndex1].Cells[mergeAccordColumn].Value == null ? string.Empty : dgv.Rows[e.RowIndex1].Cells[mergeAccordColumn].Value.ToString();
            string val2 = dgv.Rows[e.RowIndex2].Cells[mergeAccordColumn].Value == null ? string.Empty : dgv.Rows[e.RowIndex2].Cells[mergeAccordColumn].Value.ToString();
            string diffval1 = e.CellValue1 == null ? string.Empty : e.CellValue1.ToString();
            string diffval2 = e.CellValue2 == null ? string.Empty : e.CellValue2.ToString();

            //param1>= param2,>0.param1<=param2,<0
            int sort = string.Compare(val1, val2);  //by account

            int diffsort = string.Compare(diffval1, diffval2);  //by item
            // From column index 4 on, both the reference values and the sorted values are compared
            // as numbers after removing commas and percent signs. If a conversion throws, the
            // exception is swallowed and the string comparison above stays in force for that pair.
            if (e.Column.Index >= 4)//涉及数值比较
            {
                try
                {
                    sort = e.SortResult = Convert.ToDouble(val1.Replace(",", "").Replace("%", "")) - Convert.ToDouble(val2.Replace(",", "").Replace("%", "")) > 0 ? 1 :
                                         Convert.ToDouble(val1.Replace(",", "").Replace("%", "")) - Convert.ToDouble(val2.Replace(",", "").Replace("%", "")) < 0 ? -1 : 0;
                }
                catch
                {}
                try
                {
                    diffsort = e.SortResult = Convert.ToDouble(diffval1.Replace(",", "").Replace("%", "")) - Convert.ToDouble(diffval2.Replace(",", "").Replace("%", "")) > 0 ? 1 :
                                              Convert.ToDouble(diffval1.Replace(",", "").Replace("%", "")) - Convert.ToDouble(diffval2.Replace(",", "").Replace("%", "")) < 0 ? -1 : 0;
                }
                catch
                { }
            }

            //当前列属于合并列，按当前值直接排序
            if (mergeColumns.Contains(e.Column.Index))
            {
                // Sorting a merge column orders rows by the reference column comparison and
                // remembers the chosen direction in selOrder for later sorts on other columns.
                e.SortResult = sort;
                selOrder = dgv.SortOrder;
            }
            //不属于合并列且参照列中的值不相等，则按照参照列排序，反之按当前列排序，参照列上一次的排序方向与本次根据用户需求主动改变后的方向
            else if (val1 != val2)
            {
                // Rows from different groups are ordered by the reference column. The result is
                // multiplied by the current direction's sign and, once a merge column has been
                // sorted, by selOrder's sign, so the group order is driven by the remembered
                // direction rather than the clicked column's.
                e.SortResult = sort * (dgv.SortOrder == SortOrder.Ascending ? 1 : -1);
                if (selOrder != SortOrder.None)
                    e.SortResult *= (selOrder == SortOrder.Ascending ? 1 : -1);
            }
            else
                e.SortResult = diffsort;
            // Handled makes the grid use SortResult instead of its own comparison.
            e.Handled = true;
        }

        /// <summary>
        /// 合并列
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void memberPosition_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Header cells (row index -1) keep the grid's default painting.
            if (e.RowIndex < 0) return;
            DataGridView dgv = sender as DataGridView;
            if (dgv == null) return;

            // Pens and brushes are created on every paint call and disposed at the end of the
            // handler.
            Brush gridBrush = new SolidBrush(dgv.GridColor);
            Pen gridLinePen = new Pen(gridBrush);
            //暂时只考虑默认颜色 行选择 Selected or CurrentCell
            SolidBrush bk = new SolidBrush(dgv.DefaultCellStyle.BackColor); // row back color
            SolidBrush fr = new SolidBrush(dgv.DefaultCellStyle.ForeColor); // row fore color;
            // Colours start from the default cell style and switch to selection colours when the
            // cell's row, cell or column is selected, depending on SelectionMode.
            if (dgv.SelectionMode == DataGridViewSelectionMode.FullRowSelect && dgv.Rows[e.RowIndex].Selected ||
                dgv.SelectionMode == DataGridViewSelectionMode.CellSelect && dgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Selected ||
                dgv.SelectionMode == DataGridViewSelectionMode.FullColumnSelect && dgv.Columns[e.ColumnIndex].Selected)
            {
                bk.Color = dgv.DefaultCellStyle.SelectionBackColor;
                fr.Color = dgv.DefaultCellStyle.SelectionForeColor;
            }
            int cellheight = e.CellBounds.Height;
            int cellwidth = e.CellBounds.Width;
            if (mergeColumns.Contains(e.ColumnIndex))
            {
                bool draw = false;
                string val1 = e.Value == null ? string.Empty : e.Value.ToString().Trim();

                string refval = dgv.Rows[e.RowIndex].Cells[mergeAccordColumn].Value == null ? string.Empty :
                        dgv.Rows[e.RowIndex].Cells[mergeAccordColumn].Value.ToString().Trim();
                int dragUp = 0;
                int dragDown = 0;
                // Rows with an empty reference value are never merged. Otherwise the two scans
                // count the consecutive rows below (dragDown) and above (dragUp) that share the
                // reference value, stopping at the first row that differs.
                if (!string.IsNullOrEmpty(refval))
                {
                    for (int i = e.RowIndex + 1; i < dgv.Rows.Count; i++)
                    {
                        if (!refval.Equals(dgv.Rows[i].Cells[mergeAccordColumn].Value == null ? string.Empty :
                                             dgv.Rows[i].Cells[mergeAccordColumn].Value.ToString()))
                            break;

                        // If any row of the group is selected, the whole merged cell is drawn with
                        // selection colours.
                        if ((dgv.SelectionMode == DataGridViewSelectionMode.FullRowSelect && dgv.Rows[i].Selected ||
                             dgv.SelectionMode == DataGridViewSelectionMode.CellSelect && dgv.Rows[i].Cells[e.ColumnIndex].Selected ||
                             dgv.SelectionMode == DataGridViewSelectionMode.FullColumnSelect && dgv.Columns[e.ColumnIndex].Selected))
                            draw = true;
                        dragDown++;
                    }
                    for (int i = e.RowIndex - 1; i >= 0; i--)
                    {
                        if (!refval.Equals(dgv.Rows[i].Cells[mergeAccordColumn].Value == null ? string.Empty :
                                             dgv.Rows[i].Cells[mergeAccordColumn].Value.ToString()))
                            break;

                        if ((dgv.SelectionMode == DataGridViewSelectionMode.FullRowSelect && dgv.Rows[i].Selected ||
                             dgv.SelectionMode == DataGridViewSelectionMode.CellSelect && dgv.Rows[i].Cells[e.ColumnIndex].Selected ||
                             dgv.SelectionMode == DataGridViewSelectionMode.FullColumnSelect && dgv.Columns[e.ColumnIndex].Selected))
                            draw = true;
                        dragUp++;
                    }
                }
                // An empty cell in the reference column itself is shown as a dash.
                if (e.ColumnIndex == mergeAccordColumn && string.IsNullOrEmpty(val1))
                    val1 = "-";
                if (draw)
                {
                    bk.Color = dgv.DefaultCellStyle.SelectionBackColor;
                    fr.Color = dgv.DefaultCellStyle.SelectionForeColor;
                }
                //draw cell background
                e.Graphics.FillRectangle(bk, e.CellBounds);
                //draw cell border
                e.Graphics.DrawLine(gridLinePen, e.CellBounds.Right - 1, e.CellBounds.Top - 1, e.CellBounds.Right - 1, e.CellBounds.Bottom - 1);
                // Only the last row of a group draws a bottom border, so the group's rows look
                // like one tall cell. The left border is skipped for column 0.
                if (dragDown == 0)
                {
                    e.Graphics.DrawLine(gridLinePen, e.CellBounds.Left - 1, e.CellBounds.Bottom - 1, e.CellBounds.Right - 1, e.CellBounds.Bottom - 1);
                }
                if (e.ColumnIndex > 0)
                {
                    e.Graphics.DrawLine(gridLinePen, e.CellBounds.Left - 1, e.CellBounds.Top - 1, e.CellBounds.Left - 1, e.CellBounds.Bottom - 1);
                }

                if (!string.IsNullOrEmpty(val1))
                {
                    #region draw and erase cell text
                    float h = (int)e.Graphics.MeasureString(val1, e.CellStyle.Font).Height;
                    float w = (int)e.Graphics.MeasureString(val1, e.CellStyle.Font).Width;
                    float x = e.CellBounds.X + (cellwidth - w) / 2f;
                    // The text is centred vertically over the whole group, measured from the
                    // group's first row. Example: cell height 20, one row above and one below,
                    // text height 12: y = Y - 20 + (60 - 12) / 2 = Y + 4, the middle of the three
                    // rows.
                    float y = e.CellBounds.Y - cellheight * dragUp + (cellheight * (dragDown + dragUp + 1) - h) / 2f;
                    //文本对齐：内容居中对齐、单行时支持截断
                    if (w > cellwidth && !val1.Equals("-"))
                    {
                        // Text wider than the cell is left-aligned and cut one character at a time
                        // until it fits with "..." appended, stopping if nothing is left; the dash
                        // is never cut.
                        x = e.CellBounds.X;
                        while ((w = e.Graphics.MeasureString(val1 + "...", e.CellStyle.Font).Width) > cellwidth)
                        {
                            val1 = val1.Substring(0, val1.Length - 1);
                            if (string.IsNullOrEmpty(val1))
                                break;
                        }
                        val1 += "...";
                    }

                    e.Graphics.DrawString(val1, e.CellStyle.Font, fr, x, y);
                    #endregion
                }
                // The group's other cells get the same colours written into their own Style; the
                // colour check skips cells whose style already matches.
                for (int i = 0; i < dragUp; i++)
                {
                    if (dgv.Rows[e.RowIndex - i - 1].Cells[e.ColumnIndex].Style.BackColor != bk.Color ||
                        dgv.Rows[e.RowIndex - i - 1].Cells[e.ColumnIndex].Style.ForeColor != fr.Color)
                        dgv.Rows[e.RowIndex - i - 1].Cells[e.ColumnIndex].Style = new DataGridViewCellStyle(dgv.Rows[e.RowIndex - i - 1].Cells[e.ColumnIndex].Style)
                        {
                            BackColor = bk.Color,
                            ForeColor = fr.Color
                        };
                }
                for (int i = 0; i < dragDown; i++)
                {
                    if (dgv.Rows[e.RowIndex + i + 1].Cells[e.ColumnIndex].Style.BackColor != bk.Color ||
                        dgv.Rows[e.RowIndex + i + 1].Cells[e.ColumnIndex].Style.ForeColor != fr.Color)
                        dgv.Rows[e.RowIndex + i + 1].Cells[e.ColumnIndex].Style = new DataGridViewCellStyle(dgv.Rows[e.RowIndex + i + 1].Cells[e.ColumnIndex].Style)
                        {
                            BackColor = bk.Color,
                            ForeColor = fr.Color
                        };
                }

                // Handled stops the grid from painting merge-column cells itself; other columns
                // keep default painting.
                e.Handled = true;
            }
            gridLinePen.Dispose();
            gridBrush.Dispose();
            bk.Dispose();
            fr.Dispose();
        }
        #endregion

        /// <summary>
        /// Disposes the designer components container only when disposing is true, then lets the
        /// base control release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

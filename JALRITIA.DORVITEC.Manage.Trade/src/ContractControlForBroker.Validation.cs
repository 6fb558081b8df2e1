/*
 * Validates the broker contract form and sends the server queries that fill its lists and result
 * grid. ValidateInput walks the inputs in a fixed order and stops at the first problem, showing a
 * prompt and returning false, so the order of checks decides which message the user sees first.
 * Some later checks rely on earlier ones having already parsed the same text. Each request method
 * sends through the shared sender and registers the returned sequence with AddSequence. The
 * trading-hour response handler acts only when RemoveSequence accepts its sequence, and it updates
 * the controls through BeginInvoke.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using JALRITIA.DORVITEC.Controls;
using JALRITIA.DORVITEC.Manage.Data.Trade;
using JALRITIA.DORVITEC.Manage.Data;
using static JALRITIA.DORVITEC.Resources;
using JALRITIA.DORVITEC.Manage.Data.Trade.Strategy;
using static JALRITIA.DORVITEC.Manage.Data.Trade.Goods;
using JALRITIA.Net;
using MessageBox = JALRITIA.DORVITEC.Controls.MessageBox;


namespace JALRITIA.DORVITEC.Manage.Trade
{
    public partial class ContractControlForBroker
    {
        #region Validate

        /// <summary>
        /// 验证录入的信息
        /// </summary>
        /// <returns>true 验证通过,false 验证失败</returns>
        private Boolean ValidateInput()
        {
            // Text is trimmed before the empty test, so input made only of spaces counts as
            // missing. Each failed check shows one prompt and returns at once, so no later check
            // runs.
            if (String.IsNullOrEmpty(txtContractID.Text.Trim()))
            {
                MessageBox.Show("请填写合约编号", "提示", "确定");
                return false;
            }
            if (String.IsNullOrEmpty(txtContractName.Text.Trim()))
            {
                MessageBox.Show("合约名不为空", "提示", "确定");
                return false;
            }
            if (String.IsNullOrEmpty(cbbContractType.Text.Trim()))
            {
                MessageBox.Show("请选择合约类型", "提示", "确定");
                return false;
            }
            // The goods picker holds a selected node; both a missing selection and a selected node
            // with blank text are rejected.
            if (ctbGoodsId.SelectedNode == null ||
                String.IsNullOrEmpty(ctbGoodsId.SelectedNode.Text.Trim()))
            {
                MessageBox.Show("请选择商品", "提示", "确定");
                return false;
            }
            if (String.IsNullOrEmpty(txtInitPrice.Text.Trim()))
            {
                MessageBox.Show("请填写初始价", "提示", "确定");
                return false;
            }

            // Int64.Parse throws for text such as "1.5", "abc" or a number beyond Int64 range, and
            // the catch turns that into the format prompt. A parsed value of 0 or below gets the
            // separate positivity prompt instead: "0" and "-3" reach that prompt, while "3.0"
            // reaches the catch.
            try
            {
                if (Int64.Parse(txtInitPrice.Text.Trim()) <= 0)
                {
                    MessageBox.Show("初始价必须大于0", "提示", "确定");
                    return false;
                }
            }
            catch (Exception)
            {
                MessageBox.Show("初始价格式不正确，应为正整数", "提示", "确定");
                return false;
            }

            if (String.IsNullOrEmpty(txtMinDiffPrice.Text.Trim()))
            {
                MessageBox.Show("请填写最小变动价", "提示", "确定");
                return false;
            }

            try
            {
                if (Int64.Parse(txtMinDiffPrice.Text.Trim()) <= 0)
                {
                    MessageBox.Show("最小变动价必须大于0", "提示", "确定");
                    return false;
                }
            }
            catch (Exception)
            {
                MessageBox.Show("初最小变动价格式不正确，应为正整数", "提示", "确定");
                return false;
            }
            // Both pickers expose a nullable Value, and both must hold a date before the
            // comparisons below read Value.Value.
            if (!dtpStartDay.Value.HasValue)
            {
                MessageBox.Show("请选择合约开始交易日", "提示", "确定");
                return false;
            }
            if (!dtpEndDay.Value.HasValue)
            {
                MessageBox.Show("请选择合约结束交易日", "提示", "确定");
                return false;
            }

            // The open day and the start day are compared as yyyyMMdd integers, whose numeric
            // order matches calendar order. The start must be strictly later, so a start equal to
            // the open day is rejected. When DaysInfo or OpenDay is missing the test is skipped,
            // and a parse exception is caught with no prompt, so validation continues.
            try
            {
                if (DataInit.DaysInfo != null && !string.IsNullOrEmpty(DataInit.DaysInfo.OpenDay))
                {
                    long curDay = long.Parse(DataInit.DaysInfo.OpenDay);
                    if (curDay >= long.Parse(this.dtpStartDay.Value.Value.ToString("yyyyMMdd")))
                    {
                        MessageBox.Show("开始交易日应大于当前交易日，当前交易日为" + DataInit.DaysInfo.OpenDay, "提示", "确定");
                        return false;
                    }
                }
            }
            catch (Exception)
            { 
            }

            // Only the date parts are compared, so the same day at different times counts as equal
            // and is rejected; the end must be at least one day after the start.
            if (this.dtpStartDay.Value.Value.Date >= this.dtpEndDay.Value.Value.Date)
            {
                MessageBox.Show("结束交易日应大于开始交易日", "提示", "确定");
                return false;
            }

            // The tax rate is checked for presence; its text is not parsed here.
            if (String.IsNullOrEmpty(txtTaxRate.Text.Trim()))
            {
                MessageBox.Show("请填写税率", "提示", "确定");
                return false;
            }
            if (String.IsNullOrEmpty(cbbTradingHour.Text.Trim()))
            {
                MessageBox.Show("请选择交易时间策略", "提示", "确定");
                return false;
            }
            if (String.IsNullOrEmpty(cbbTradingStrategy.Text.Trim()))
            {
                MessageBox.Show("请选择交易策略", "提示", "确定");
                return false;
            }

            // The six limit percentages (first day, normal and last trading day, each up and down)
            // share one pattern: required, parseable by Double.Parse, and not negative. Zero is
            // accepted, unlike the integer fields, which must be above zero.
            if (String.IsNullOrEmpty(txtFirstUp.Text.Trim()))
            {
                MessageBox.Show("请填写首日涨幅", "提示", "确定");
                return false;
            }
            try
            {
                if (Double.Parse(txtFirstUp.Text.Trim()) < 0.0)
                {
                    MessageBox.Show("首日涨幅不能小于0", "提示", "确定");
                    return false;
                }
            }
            catch (Exception)
            {
                MessageBox.Show("首日涨幅格式不正确", "提示", "确定");
                return false;
            }

            if (String.IsNullOrEmpty(txtFirstDown.Text.Trim()))
            {
                MessageBox.Show("请填写首日跌幅", "提示", "确定");
                return false;
            }
            try
            {
                if (Double.Parse(txtFirstDown.Text.Trim()) < 0.0)
                {
                    MessageBox.Show("首日跌幅不能小于0", "提示", "确定");
                    return false;
                }
            }
            catch (Exception)
            {
                MessageBox.Show("首日跌幅格式不正确", "提示", "确定");
                return false;
            }

            if (String.IsNullOrEmpty(txtUp.Text.Trim()))
            {
                MessageBox.Show("请填写涨幅", "提示", "确定");
                return false;
            }
            try
            {
                if (Double.Parse(txtUp.Text.Trim()) < 0.0)
                {
                    MessageBox.Show("涨幅不能小于0", "提示", "确定");
                    return false;
                }
            }
            catch (Exception)
            {
                MessageBox.Show("涨幅格式不正确", "提示", "确定");
                return false;
            }

            if (String.IsNullOrEmpty(txtDown.Text.Trim()))
            {
                MessageBox.Show("请填写跌幅", "提示", "确定");
                return false;
            }
            try
            {
                if (Double.Parse(txtDown.Text.Trim()) < 0.0)
                {
                    MessageBox.Show("跌幅不能小于0", "提示", "确定");
                    return false;
                }
            }
            catch (Exception)
            {
                MessageBox.Show("跌幅格式不正确", "提示", "确定");
                return false;
            }

            if (String.IsNullOrEmpty(txtLastUp.Text.Trim()))
            {
                MessageBox.Show("请填写最后交易日涨幅", "提示", "确定");
                return false;
            }
            try
            {
                if (Double.Parse(txtLastUp.Text.Trim()) < 0.0)
                {
                    MessageBox.Show("最后交易日涨幅不能小于0", "提示", "确定");
                    return false;
                }
            }
            catch (Exception)
            {
                MessageBox.Show("最后交易日涨幅格式不正确", "提示", "确定");
                return false;
            }

            if (String.IsNullOrEmpty(txtLastDown.Text.Trim()))
            {
                MessageBox.Show("请填写最后交易日跌幅", "提示", "确定");
                return false;
            }
            try
            {
                if (Double.Parse(txtLastDown.Text.Trim()) < 0.0)
                {
                    MessageBox.Show("最后交易日跌幅不能小于0", "提示", "确定");
                    return false;
                }
            }
            catch (Exception)
            {
                MessageBox.Show("最后交易日跌幅格式不正确", "提示", "确定");
                return false;
            }

            if (String.IsNullOrEmpty(cbbUpDownBase.Text.Trim()))
            {
                MessageBox.Show("请选择涨跌幅计算基准价", "提示", "确定");
                return false;
            }

            if (String.IsNullOrEmpty(txtFirstFuse.Text.Trim()))
            {
                MessageBox.Show("请填写首日熔断比率", "提示", "确定");
                return false;
            }
            // The first-day up and down texts are parsed again before the fuse ratio. They already
            // passed above, so an exception in this block comes from the fuse text and gets the
            // fuse format prompt. A ratio of zero is accepted; a negative ratio is rejected.
            try
            {
                Double.Parse(txtFirstUp.Text.Trim());
                Double.Parse(txtFirstDown.Text.Trim());

                Double fuse = Double.Parse(txtFirstFuse.Text.Trim());
                if (fuse < 0.0)
                {
                    MessageBox.Show("首日熔断比不能小于0", "提示", "确定");
                    return false;
                }
            }
            catch (Exception)
            {
                MessageBox.Show("首日熔断比率格式不正确", "提示", "确定");
                return false;
            }

            if (String.IsNullOrEmpty(txtFuse.Text.Trim()))
            {
                MessageBox.Show("请填写熔断比率", "提示", "确定");
                return false;
            }
            // Same pattern for the normal-day fuse ratio, with the normal up and down texts parsed
            // first.
            try
            {
                Double.Parse(txtUp.Text.Trim());
                Double.Parse(txtDown.Text.Trim());

                Double fuse = Double.Parse(txtFuse.Text.Trim());
                if (fuse < 0.0)
                {
                    MessageBox.Show("熔断比不能小于0", "提示", "确定");
                    return false;
                }
            }
            catch (Exception)
            {
                MessageBox.Show("熔断比率格式不正确", "提示", "确定");
                return false;
            }

            if (String.IsNullOrEmpty(txtLastFuse.Text.Trim()))
            {
                MessageBox.Show("请填写最后交易日熔断比率", "提示", "确定");
                return false;
            }
            // Same pattern for the last-trading-day fuse ratio, with the last-day up and down
            // texts parsed first.
            try
            {
                Double.Parse(txtLastUp.Text.Trim());
                Double.Parse(txtLastDown.Text.Trim());

                Double fuse = Double.Parse(txtLastFuse.Text.Trim());
                if (fuse < 0.0)
                {
                    MessageBox.Show("最后交易日熔断比不能小于0", "提示", "确定");
                    return false;
                }
            }
            catch (Exception)
            {
                MessageBox.Show("最后交易日熔断比率格式不正确", "提示", "确定");
                return false;
            }

            // The maximum per-order quantity must be an integer above zero.
            if (String.IsNullOrEmpty(txtMaxQtt.Text.Trim()))
            {
                MessageBox.Show("请填写单笔最大申报量", "提示", "确定");
                return false;
            }
            try
            {
                if (Int64.Parse(txtMaxQtt.Text.Trim()) <= 0)
                {
                    MessageBox.Show("单笔最大申报量必须大于0", "提示", "确定");
                    return false;
                }
            }
            catch (Exception)
            {
                MessageBox.Show("单笔最大申报量格式不正确，应为正整数", "提示", "确定");
                return false;
            }

            // The minimum per-order quantity follows the same integer rule.
            if (String.IsNullOrEmpty(txtMinQtt.Text.Trim()))
            {
                MessageBox.Show("请填写单笔最小申报量", "提示", "确定");
                return false;
            }
            try
            {
                if (Int64.Parse(txtMinQtt.Text.Trim()) <= 0)
                {
                    MessageBox.Show("单笔最小申报量必须大于0", "提示", "确定");
                    return false;
                }
            }
            catch (Exception)
            {
                MessageBox.Show("单笔最小申报量格式不正确，应为正整数", "提示", "确定");
                return false;
            }
            // No try is needed here because both texts were parsed just above. Equal values pass:
            // a minimum of 5 with a maximum of 5 is accepted, while 10 with 5 is rejected.
            if (Int64.Parse(txtMinQtt.Text.Trim()) > Int64.Parse(txtMaxQtt.Text.Trim()))
            {
                MessageBox.Show("单笔最小申报量不能大于单笔最大申报量", "提示", "确定");
                return false;
            }
            // These unit, price-type, conversion and price-unit fields are checked for presence
            // only.
            if (String.IsNullOrEmpty(txtEachUnit.Text.Trim()))
            {
                MessageBox.Show("请填写单笔每手对应单位", "提示", "确定");
                return false;
            }
            if (String.IsNullOrEmpty(txtUnit.Text.Trim()))
            {
                MessageBox.Show("请填写单位", "提示", "确定");
                return false;
            }
            if (String.IsNullOrEmpty(cbbPriceType.Text.Trim()))
            {
                MessageBox.Show("请选择报价类型", "提示", "确定");
                return false;
            }

            if (String.IsNullOrEmpty(txtPriceToEach.Text.Trim()))
            {
                MessageBox.Show("请选择单位转换比率", "提示", "确定");
                return false;
            }

            if (String.IsNullOrEmpty(cbbPriceUnit.Text.Trim()))
            {
                MessageBox.Show("请填写报价单位", "提示", "确定");
                return false;
            }

            // The minimum delivery quantity must be an integer above zero.
            if (String.IsNullOrEmpty(txtMinDeilveryQtt.Text.Trim()))
            {
                MessageBox.Show("请填写最小交收申报量", "提示", "确定");
                return false;
            }
            try
            {
                if (Int64.Parse(txtMinDeilveryQtt.Text.Trim()) <= 0)
                {
                    MessageBox.Show("最小交收申报量必须大于0", "提示", "确定");
                    return false;
                }
            }
            catch (Exception)
            {
                MessageBox.Show("最小交收申报量格式不正确，应为正整数", "提示", "确定");
                return false;
            }

            // The remaining combo boxes and the position limit are checked for presence only.
            if (String.IsNullOrEmpty(cbbClearingPrice.Text.Trim()))
            {
                MessageBox.Show("请选择结算价计算方式", "提示", "确定");
                return false;
            }

            if (String.IsNullOrEmpty(cbbDelivery.Text.Trim()))
            {
                MessageBox.Show("请选择交收方式", "提示", "确定");
                return false;
            }
            if (String.IsNullOrEmpty(txtPositionLimit.Text.Trim()))
            {
                MessageBox.Show("请填写持仓限额", "提示", "确定");
                return false;
            }
            if (String.IsNullOrEmpty(cbbBalancePrice.Text.Trim()))
            {
                MessageBox.Show("请选择盈亏计价基准", "提示", "确定");
                return false;
            }
            if (String.IsNullOrEmpty(cbbBalanceType.Text.Trim()))
            {
                MessageBox.Show("请选择持仓盈亏计算方式", "提示", "确定");
                return false;
            }
            // The minimum and maximum per-order quantities are compared again inside a try, and a
            // non-integer value in either gets one combined prompt.
            try
            {
                if (Int64.Parse(txtMinQtt.Text.Trim()) > Int64.Parse(txtMaxQtt.Text.Trim()))
                {
                    MessageBox.Show("单笔最小申报量不能大于单笔最大申报量", "提示", "确定");
                    return false;
                }
            }
            catch (Exception)
            {
                MessageBox.Show("单笔最小申报量或者单笔最大申报量输入不是整数", "提示", "确定");
                return false;
            }
            // The deposit-change grid needs at least one row.
            if (this.dgvDepositChange.Rows.Count == 0)
            {
                MessageBox.Show("请选择保证金变动顺序", "提示", "确定");
                return false;
            }
            // lastTime holds the previous dated row's value. Its default value is never compared,
            // because the increasing-order test runs only for rows after the first, and the first
            // row must carry a date.
            DateTime lastTime = new DateTime();
            foreach (DataGridViewRow row in this.dgvDepositChange.Rows)
            {
                // Column 1 holds the change date; "as DateTime?" yields null for an empty cell or
                // for any value that is not a DateTime.
                DateTime? cellvalue = row.Cells[1].Value as DateTime?;
                int curRow = row.Index + 1;
                if (!cellvalue.HasValue)
                {
                    // An empty date is tolerated only in the last row, and only when there is more
                    // than one row. With three rows, an empty third row is skipped, but an empty
                    // second row is rejected, and so is a grid with one empty row.
                    if (curRow != this.dgvDepositChange.Rows.Count || curRow == 1)
                    {
                        MessageBox.Show("请选择保证金变动顺序", "提示", "确定");
                        return false;
                    }
                    continue;
                }

                // The first row's date must fall exactly on the start day.
                if (curRow == 1)
                {
                    if (cellvalue.Value.Date != dtpStartDay.Value.Value.Date)
                    {
                        MessageBox.Show("第一次保证金变动时间应该为开始交易日", "提示", "确定");
                        return false;
                    }
                }
                // Every dated row must lie within the start and end days, both inclusive.
                if (cellvalue.Value.Date > dtpEndDay.Value.Value.Date || cellvalue.Value.Date < dtpStartDay.Value.Value.Date)
                {
                    MessageBox.Show("保证金变动时间应该在开始交易日和最后交易日之间", "提示", "确定");
                    return false;
                }

                // Dates must strictly increase by day, so two rows on the same day are rejected.
                if (curRow > 1)
                {
                    if (cellvalue.Value.Date <= lastTime.Date)
                    {
                        MessageBox.Show("保证金变动时间应该按顺序递增", "提示", "确定");
                        return false;
                    }
                }
                lastTime = cellvalue.Value;
            }

            // deliveryCount counts only rows that have both a non-empty type in column 0 and a
            // date in column 1. Incomplete rows are skipped without a prompt, unlike in the
            // deposit grid.
            int deliveryCount = 0;
            DateTime lastTime2 = new DateTime();
            foreach (DataGridViewRow row in this.dgvDeliveryTimeChange.Rows)
            {
                object type = row.Cells[0].Value;
                DateTime? cellvalue = row.Cells[1].Value as DateTime?;
                if (type != null && cellvalue != null && !string.IsNullOrEmpty(type.ToString()) && cellvalue.HasValue)
                {
                    deliveryCount++;

                    // A second delivery date is allowed only when the selected contract type's
                    // DataValue, trimmed and upper-cased, is "4"; the selected item is read as
                    // ComboBoxData.
                    if (deliveryCount > 1 && (this.cbbContractType.SelectedItem as ComboBoxData).DataValue.Trim().ToUpper() != "4")
                    {
                        MessageBox.Show("当前合约类型只能有一个交收日期", "提示", "确定");
                        return false;
                    }

                    // A delivery date may equal the end day but not fall before it.
                    if (cellvalue.Value.Date < dtpEndDay.Value.Value.Date)
                    {
                        MessageBox.Show("交收时间必须大于或等于最后交易日", "提示", "确定");
                        return false;
                    }

                    // Among counted rows the dates must strictly increase; the first counted row
                    // has no earlier date to compare with.
                    if (deliveryCount > 1)
                    {
                        if (cellvalue.Value.Date <= lastTime2.Date)
                        {
                            MessageBox.Show("交收时间应该按顺序递增", "提示", "确定");
                            return false;
                        }
                    }
                    lastTime2 = cellvalue.Value;
                }
            }
            // At least one complete delivery row is required.
            if (deliveryCount == 0)
            {
                MessageBox.Show("请选择交收日期", "提示", "确定");
                return false;
            }

            return true;
        }
        /// <summary>
        /// Starts a fresh query at offset 0 with the pager's page size, then empties the cached
        /// contract dictionary and the result grid.
        /// </summary>
        private void btnQuery_Click(object sender, EventArgs e)
        {
            QueryRequest(0,tpcContracts.Limit);
            if (contractDict != null)
            {
                contractDict.Clear();
            }
            dgvContracts.Rows.Clear();
        }
        #endregion

        #region 数据请求
        /// <summary>
        /// 查询所有商品
        /// </summary>
        private void GoodsQueryAllRequest()
        {
            // When sender is null, nothing is sent and no prompt appears. A nonzero sequence is
            // registered with an empty tag so that RemoveSequence can recognise the response. A
            // sequence of zero is treated as a failed send.
            if (sender != null)
            {
                long sequence = sender.Send(GoodsRequest.GoodsQueryAllRequest());
                if (sequence != 0)
                {
                    AddSequence(sequence,string.Empty);
                }
                else
                {
                    MessageBox.Show("消息发送失败，请检查连接", "提示", "确定");
                }
            }
        }

        /// <summary>
        /// 查询交易时间
        /// </summary>
        private void TradingHourStrategyQueryRequest()
        {
            // Same send-and-register pattern, requesting all trading-hour strategies;
            // TradingHourStrategyQueryResponse handles the reply.
            if (sender != null)
            {
                long sequence = sender.Send(TradingHoursRequest.TradingHoursQueryAll());
                if (sequence != 0)
                {
                    AddSequence(sequence, string.Empty);
                }
                else
                {
                    MessageBox.Show("消息发送失败，请检查连接", "提示", "确定");
                }
            }
        }

        /// <summary>
        /// 查询策略
        /// </summary>
        private void TradingStrategyQueryRequest()
        {
            // Same send-and-register pattern for all trading strategies.
            if (sender != null)
            {
                long sequence = sender.Send(TradingStrategyRequest.TradingStrategyQueryAllRequest());
                if (sequence != 0)
                {
                    AddSequence(sequence, string.Empty);
                }
                else
                {
                    MessageBox.Show("消息发送失败，请检查连接", "提示", "确定");
                }
            }
        }

        /// <summary>
        /// 查询结算价方式
        /// </summary>
        private void ClearingPriceTypeQueryRequest()
        {
            // Same send-and-register pattern for all clearing-price methods.
            if (sender != null)
            {
                long sequence = sender.Send(ClearingPriceRequest.ClearingPriceQueryAllRequest());
                if (sequence != 0)
                {
                    AddSequence(sequence, string.Empty);
                }
                else
                {
                    MessageBox.Show("消息发送失败，请检查连接", "提示", "确定");
                }
            }
        }

        /// <summary>
        /// 查询
        /// </summary>
        private void QueryRequest(int start,int limit)
        {
            // The grid is cleared before the criteria are read, so old rows never mix with the new
            // page.
            dgvContracts.Rows.Clear();

            // The criteria are stored as the current query before sending, so they are kept even
            // when the send fails or sender is null.
            Contract contractInfo = GetContractQueryInfo();
            CurQueryContractInfo = contractInfo;

            if (sender != null)
            {
                // start is the row offset and limit is the page size; btnQuery_Click passes 0 and
                // the pager's Limit.
                long sequence = sender.Send(ContractRequest.ContractQueryRequest(contractInfo,start,limit,true));
                if (sequence != 0)
                {
                    AddSequence(sequence, string.Empty);
                }
                else
                {
                    MessageBox.Show("消息发送失败，请检查连接", "提示", "确定");
                }
            }
        }

        #endregion

        #region 事件处理
       
        /// <summary>
        /// 交易时间策略请求响应
        /// </summary>
        private void TradingHourStrategyQueryResponse(object sender, EventArgs e)
        {
            // Data1 carries the payload, Data2 the request sequence and Data3 the result code.
            // Inside this handler, sender refers to the event parameter, not to the form's sender
            // field.
            DataEventArgs<Object, Int64, Int32> eArgs = e as DataEventArgs<Object, Int64, Int32>;
            // The response is processed only when RemoveSequence returns true for its sequence;
            // otherwise nothing happens.
            if (base.RemoveSequence(eArgs.Data2))
            {
                int result = eArgs.Data3;
                if (result == 0)
                {
                    // A payload that is null, not a TradingHourStrategy list, or empty leaves
                    // hourStrategies and the combo box unchanged.
                    List<TradingHourStrategy> startegys = eArgs.Data1 as List<TradingHourStrategy>;
                    if (startegys != null&&startegys.Count>0)
                    {
                        hourStrategies = startegys;
                        // The combo shows Name and stores ID, is sorted, and gets a name list
                        // without duplicates as its autocomplete suggestions. The loop reads the
                        // captured startegys, which is the same list passed in as sts.
                        Action<List<TradingHourStrategy>> action = sts =>
                        {
                            DataUtil.BindComboBoxData<TradingHourStrategy>(sts, this.cbbTradingHour, "Name", "ID");
                            cbbTradingHour.Sorted = true;
                            List<String> tsNames = new List<string>();
                            foreach (TradingHourStrategy ts in startegys)
                            {
                                if (!tsNames.Contains(ts.Name))
                                {
                                    tsNames.Add(ts.Name);
                                }
                            }
                            this.cbbTradingHour.AutoCompleteCustomSource.Clear();
                            this.cbbTradingHour.AutoCompleteCustomSource.AddRange(tsNames.ToArray());
                            this.cbbTradingHour.AutoCompleteMode = AutoCompleteMode.Suggest;
                            this.cbbTradingHour.AutoCompleteSource = AutoCompleteSource.CustomSource;
                        };
                        // BeginInvoke queues the binding on the control's UI thread and returns
                        // without waiting for it.
                        BeginInvoke(action, startegys);
                    }
                }
                else
                {
                    // A nonzero result code is only logged, as resolved by
                    // Resources.GetResultCode; the user sees no prompt and the combo keeps its
                    // items.
                    Logger.Error("查询交易时间信息失败 code: {0}", Resources.GetResultCode(result));
                }
            }
        }
        #endregion
    }
}

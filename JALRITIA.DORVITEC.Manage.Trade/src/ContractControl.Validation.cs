/*
 * Checks the contract form's fields, grids and combo boxes before a contract is added, and handles
 * the add and query buttons. ValidateInput works through the fields in a fixed order, shows a
 * dialog for the first problem it finds and returns false, so the user only ever sees one message
 * at a time. Only when every check passes does btnAdd_Click build a Contract with GetContractInfo
 * and send it with AddRequest. btnQuery_Click clears the cached contract dictionary and the grid
 * before it requests contracts again, so results from an earlier query are not mixed in.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using JALRITIA.DORVITEC.Controls;
using JALRITIA.DORVITEC.Manage.Data.Trade;
using JALRITIA.DORVITEC.Manage.Data.Trade.Strategy;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Data;
using JALRITIA.DORVITEC.Manage.Runtime;
using MessageBox = JALRITIA.DORVITEC.Controls.MessageBox;

namespace JALRITIA.DORVITEC.Manage.Trade
{
    /// <summary>
    /// 合约增删改查界面
    /// </summary>
    public partial class ContractControl
    {
        #region 函数

        #region     合约信息验证

        /// <summary>
        /// 验证是否有非法输入
        /// </summary>
        /// <returns></returns>
        private bool ValidateInput()
        {
            // Several fields are checked only while their control is Enabled, so the form's state
            // (for example, whether the ID box is editable) decides which rules apply; disabled
            // fields are skipped whatever they contain.
            if (this.txtContractID.Enabled && string.IsNullOrEmpty(txtContractID.Text.Trim()))
            {
                MessageBox.Show("请填写合约编号", "提示", "确定");
                return false;
            }
            if (this.txtContractName.Enabled && string.IsNullOrEmpty(txtContractName.Text.Trim()))
            {
                MessageBox.Show("合约名不为空", "提示", "确定");
                return false;
            }
            if (this.cbbContractType.Enabled && string.IsNullOrEmpty(cbbContractType.Text.Trim()))
            {
                MessageBox.Show("请选择合约类型", "提示", "确定");
                return false;
            }
            if (this.ctbGoodsId.Enabled)
            {
                // The goods tree counts as filled only when a node is selected and that node's
                // text is not blank after trimming.
                if (ctbGoodsId.SelectedNode == null || string.IsNullOrEmpty(ctbGoodsId.SelectedNode.Text.Trim()))
                {
                    MessageBox.Show("请选择商品", "提示", "确定");
                    return false;
                }
            }
            if (this.txtInitPrice.Enabled)
            {
                if (string.IsNullOrEmpty(txtInitPrice.Text.Trim()))
                {
                    MessageBox.Show("请填写初始价", "提示", "确定");
                    return false;
                }
                // Text that double.Parse cannot read lands in the catch and gets the format
                // message; readable text of 0 or less gets the "must be greater than 0" message
                // instead.
                try
                {
                    if (double.Parse(txtInitPrice.Text.Trim()) <= 0)
                    {
                        MessageBox.Show("初始价必须大于0", "提示", "确定");
                        return false;
                    }
                }
                catch (Exception) { MessageBox.Show("初始价格式不正确", "提示", "确定"); return false; }
            }
            // The minimum price step is checked whether or not its box is enabled, unlike the
            // initial price above.
            if (string.IsNullOrEmpty(txtMinDiffPrice.Text.Trim()))
            {
                MessageBox.Show("请填写最小变动价", "提示", "确定");
                return false;
            }
            try
            {
                if (double.Parse(txtMinDiffPrice.Text.Trim()) <= 0)
                {
                    MessageBox.Show("最小变动价必须大于0", "提示", "确定");
                    return false;
                }
            }
            catch (Exception) { MessageBox.Show("初最小变动价格式不正确", "提示", "确定"); return false; }

            if (this.dtpStartDay.Enabled)
            {
                // The pickers' Value is nullable, and the later `.Value.Value` reads depend on
                // these null checks having passed, so they must stay ahead of the date
                // comparisons.
                if (dtpStartDay.Value == null)
                {
                    MessageBox.Show("请选择合约开始交易日", "提示", "确定");
                    return false;
                }
            }
            if (dtpEndDay.Value == null)
            {
                MessageBox.Show("请选择合约结束交易日", "提示", "确定");
                return false;
            }

            // Parse failures in this block are caught and ignored, and validation carries on to
            // the next checks.
            try
            {
                if (this.dtpStartDay.Enabled && DataInit.DaysInfo != null && !string.IsNullOrEmpty(DataInit.DaysInfo.OpenDay))
                {
                    // OpenDay is compared with the start day formatted as yyyyMMdd, both read as
                    // long, so ordering the numbers orders the days; a start day equal to OpenDay
                    // is rejected, and only a later day passes.
                    if (long.Parse(DataInit.DaysInfo.OpenDay) >= long.Parse(dtpStartDay.Value.Value.ToString("yyyyMMdd")))
                    {
                        MessageBox.Show("开始交易日应大于当前交易日，当前交易日为" + DataInit.DaysInfo.OpenDay, "提示", "确定");
                        return false;
                    }
                }
            }
            catch (Exception) { }

            // Only the date parts are compared, so a start and end on the same day pass.
            if (dtpStartDay.Value.Value.Date > dtpEndDay.Value.Value.Date)
            {
                MessageBox.Show("结束交易日应大于或等于开始交易日", "提示", "确定");
                return false;
            }
            // The end day is compared with the server's date, not the local clock; an end day of
            // today passes, and only a past end day is rejected.
            if (RuntimeValues.ServerTime.Date > dtpEndDay.Value.Value.Date)
            {
                MessageBox.Show("当前日期大于结束交易日，不能添加或修改合约", "提示", "确定");
                return false;
            }
            if (string.IsNullOrEmpty(txtTaxRate.Text.Trim()))
            {
                MessageBox.Show("请填写税率", "提示", "确定");
                return false;
            }
            double t_double = 0;
            // The tax rate is read with TryParse rather than Parse in a try block; text that
            // cannot be read gives the format message, and 0 or a negative value is rejected.
            if (double.TryParse(txtTaxRate.Text, out t_double))
            {
                if (t_double <= 0)
                {
                    MessageBox.Show("税率必须大于0!", "提示", "确定");
                    return false;
                }
            }
            else
            {
                MessageBox.Show("税率格式不正确!", "提示", "确定");
                return false;
            }
            // The two strategy combo boxes must hold real strategy objects; a null item or one of
            // another type fails the `as` cast and is reported as not selected.
            TradingHourStrategy thStrategy = cbbTradingHour.SelectedItem as TradingHourStrategy;
            if (thStrategy == null)
            {
                MessageBox.Show("请选择交易时间策略", "提示", "确定");
                return false;
            }

            TradingStrategy tStrategy = cbbTradingStrategy.SelectedItem as TradingStrategy;
            if (tStrategy == null)
            {
                MessageBox.Show("请选择交易策略", "提示", "确定");
                return false;
            }
            #region 验证涨跌幅输入
            // Every price-limit percentage rejects only negative values, so 0 is allowed here,
            // unlike the prices and quantities that must be above 0.
            if (this.txtFirstUp.Enabled)
            {
                if (string.IsNullOrEmpty(txtFirstUp.Text.Trim()))
                {
                    MessageBox.Show("请填写首日涨幅", "提示", "确定");
                    return false;
                }
                try
                {
                    if (double.Parse(txtFirstUp.Text.Trim()) < 0)
                    {
                        MessageBox.Show("首日涨幅不能小于0", "提示", "确定");
                        return false;
                    }
                }
                catch (Exception) { MessageBox.Show("首日涨幅格式不正确", "提示", "确定"); return false; }
            }

            if (this.txtFirstDown.Enabled)
            {

                if (string.IsNullOrEmpty(txtFirstDown.Text.Trim()))
                {
                    MessageBox.Show("请填写首日跌幅", "提示", "确定");
                    return false;
                }
                try
                {
                    if (double.Parse(txtFirstDown.Text.Trim()) < 0)
                    {
                        MessageBox.Show("首日跌幅不能小于0", "提示", "确定");
                        return false;
                    }
                }
                catch (Exception) { MessageBox.Show("首日跌幅格式不正确", "提示", "确定"); return false; }
            }
            // The normal-day and last-day rise and fall fields are required whatever the Enabled
            // state of their boxes; only the first-day pair is conditional.
            if (string.IsNullOrEmpty(txtUp.Text.Trim()))
            {
                MessageBox.Show("请填写涨幅", "提示", "确定");
                return false;
            }
            try
            {
                if (double.Parse(txtUp.Text.Trim()) < 0)
                {
                    MessageBox.Show("涨幅不能小于0", "提示", "确定");
                    return false;
                }
            }
            catch (Exception) { MessageBox.Show("涨幅格式不正确", "提示", "确定"); return false; }
            if (string.IsNullOrEmpty(txtDown.Text.Trim()))
            {
                MessageBox.Show("请填写跌幅", "提示", "确定");
                return false;
            }
            try
            {
                if (double.Parse(txtDown.Text.Trim()) < 0)
                {
                    MessageBox.Show("跌幅不能小于0", "提示", "确定");
                    return false;
                }
            }
            catch (Exception) { MessageBox.Show("跌幅格式不正确", "提示", "确定"); return false; }

            if (string.IsNullOrEmpty(txtLastUp.Text.Trim()))
            {
                MessageBox.Show("请填写最后交易日涨幅", "提示", "确定");
                return false;
            }
            try
            {
                if (double.Parse(txtLastUp.Text.Trim()) < 0)
                {
                    MessageBox.Show("最后交易日涨幅不能小于0", "提示", "确定");
                    return false;
                }
            }
            catch (Exception) { MessageBox.Show("最后交易日涨幅格式不正确", "提示", "确定"); return false; }
            if (string.IsNullOrEmpty(txtLastDown.Text.Trim()))
            {
                MessageBox.Show("请填写最后交易日跌幅", "提示", "确定");
                return false;
            }
            try
            {
                if (double.Parse(txtLastDown.Text.Trim()) < 0)
                {
                    MessageBox.Show("最后交易日跌幅不能小于0", "提示", "确定");
                    return false;
                }
            }
            catch (Exception) { MessageBox.Show("最后交易日跌幅格式不正确", "提示", "确定"); return false; }

            // The base price used for rise and fall limits only needs some non-blank text in the
            // combo box.
            if (string.IsNullOrEmpty(this.cbbUpDownBase.Text.Trim()))
            {
                MessageBox.Show("请选择涨跌幅计算基准价", "提示", "确定");
                return false;
            }
            #endregion

            #region 验证熔断比输入

            if (this.txtFirstFuse.Enabled)
            {
                if (string.IsNullOrEmpty(txtFirstFuse.Text.Trim()))
                {
                    MessageBox.Show("请填写首日熔断比率", "提示", "确定");
                    return false;
                }
                // Each fuse block parses the matching rise and fall text as well as the fuse
                // value, so an unreadable rise or fall box also leads to the fuse format message;
                // only the fuse value is range-checked, with 0 allowed.
                try
                {
                    double up = double.Parse(txtFirstUp.Text.Trim());
                    double down = double.Parse(txtFirstDown.Text.Trim());
                    double fuse = double.Parse(txtFirstFuse.Text.Trim());
                    if (fuse < 0)
                    {
                        MessageBox.Show("首日熔断比不能小于0", "提示", "确定");
                        return false;
                    }
                }
                catch (Exception) { MessageBox.Show("首日熔断比率格式不正确", "提示", "确定"); return false; }
            }
            if (string.IsNullOrEmpty(txtFuse.Text.Trim()))
            {
                MessageBox.Show("请填写熔断比率", "提示", "确定");
                return false;
            }
            // Parses the normal-day rise, fall and fuse values; a failure in any of the three
            // shows the fuse format message.
            try
            {
                double up = double.Parse(txtUp.Text.Trim());
                double down = double.Parse(txtDown.Text.Trim());
                double fuse = double.Parse(txtFuse.Text.Trim());
                if (fuse < 0)
                {
                    MessageBox.Show("熔断比不能小于0", "提示", "确定");
                    return false;
                }
            }
            catch (Exception) { MessageBox.Show("熔断比率格式不正确", "提示", "确定"); return false; }
            if (string.IsNullOrEmpty(txtLastFuse.Text.Trim()))
            {
                MessageBox.Show("请填写最后交易日熔断比率", "提示", "确定");
                return false;
            }
            // Same check for the last trading day's fuse, again parsing that day's rise and fall
            // text as well.
            try
            {
                double up = double.Parse(txtLastUp.Text.Trim());
                double down = double.Parse(txtLastDown.Text.Trim());
                double fuse = double.Parse(txtLastFuse.Text.Trim());
                if (fuse < 0)
                {
                    MessageBox.Show("最后交易日熔断比不能小于0", "提示", "确定");
                    return false;
                }
            }
            catch (Exception) { MessageBox.Show("最后交易日熔断比率格式不正确", "提示", "确定"); return false; }

            #endregion

            #region  验证申报量输入
            // Order quantities are parsed as long, so decimals such as "1.5" fail and get the
            // "should be a positive integer" message.
            if (string.IsNullOrEmpty(this.txtMinQtt.Text.Trim()))
            {
                MessageBox.Show("请填写单笔最小申报量", "提示", "确定");
                return false;
            }
            try
            {
                if (long.Parse(txtMinQtt.Text.Trim()) <= 0)
                {
                    MessageBox.Show("单笔最小申报量必须大于0", "提示", "确定");
                    return false;
                }
            }
            catch (Exception) { MessageBox.Show("单笔最小申报量格式不正确，应为正整数", "提示", "确定"); return false; }
            if (string.IsNullOrEmpty(txtMaxQtt.Text.Trim()))
            {
                MessageBox.Show("请填写单笔最大申报量", "提示", "确定");
                return false;
            }
            try
            {
                if (long.Parse(txtMaxQtt.Text.Trim()) <= 0)
                {
                    MessageBox.Show("单笔最大申报量必须大于0", "提示", "确定");
                    return false;
                }

                // The minimum has already been proved greater than 0, so the remainder never
                // divides by zero. For example, a maximum of 100 with a minimum of 30 leaves 10
                // and is rejected, while 90 with 30 passes.
                if (long.Parse(txtMaxQtt.Text.Trim()) % long.Parse(txtMinQtt.Text.Trim()) != 0)
                {
                    MessageBox.Show("单笔最大申报量必须是单笔最小申报量的倍数", "提示", "确定");
                    return false;
                }
            }
            catch (Exception) { MessageBox.Show("单笔最大申报量格式不正确，应为正整数", "提示", "确定"); return false; }
            // Both values have already parsed successfully by this point, so these parses run
            // without a try. Because a maximum that is a positive multiple of the minimum is never
            // smaller than it, this check only rejects input the modulo check has already let
            // through.
            if (long.Parse(txtMinQtt.Text.Trim()) > long.Parse(txtMaxQtt.Text.Trim()))
            {
                MessageBox.Show("单笔最小申报量不能大于单笔最大申报量", "提示", "确定");
                return false;
            }
            // The per-lot unit amount, unit text, price type and conversion ratio are only checked
            // for being non-blank, not parsed.
            if (string.IsNullOrEmpty(this.txtEachUnit.Text.Trim()))
            {
                MessageBox.Show("请填写单笔每手对应单位量", "提示", "确定");
                return false;
            }
            if (string.IsNullOrEmpty(txtUnit.Text.Trim()))
            {
                MessageBox.Show("请填写单位", "提示", "确定");
                return false;
            }

            if (string.IsNullOrEmpty(cbbPriceType.Text.Trim()))
            {
                MessageBox.Show("请选择报价类型", "提示", "确定");
                return false;
            }
            if (string.IsNullOrEmpty(txtPriceToEach.Text.Trim()))
            {
                MessageBox.Show("请选择单位转换比率", "提示", "确定");
                return false;
            }
            // The price unit must have a selected item; typed text alone does not count.
            if (this.cbbPriceUnit.SelectedItem == null)
            {
                MessageBox.Show("请填写报价单位", "提示", "确定");
                return false;
            }

            if (string.IsNullOrEmpty(txtMinDeilveryQtt.Text.Trim()))
            {
                MessageBox.Show("请填写最小交收申报量", "提示", "确定");
                return false;
            }
            // The minimum delivery quantity must be a whole number above 0.
            try
            {
                if (long.Parse(txtMinDeilveryQtt.Text.Trim()) <= 0)
                {
                    MessageBox.Show("最小交收申报量必须大于0", "提示", "确定");
                    return false;
                }
            }
            catch (Exception) { MessageBox.Show("最小交收申报量格式不正确，应为正整数", "提示", "确定"); return false; }
            #endregion

            #region   验证交收及持仓输入

            // The settlement, delivery, balance price and balance type combo boxes only need
            // non-blank text.
            if (string.IsNullOrEmpty(cbbClearingPrice.Text.Trim()))
            {
                MessageBox.Show("请选择结算价计算方式", "提示", "确定");
                return false;
            }
            if (string.IsNullOrEmpty(cbbDeliveryPrice.Text.Trim()))
            {
                MessageBox.Show("请选择交收盈亏计算方式", "提示", "确定");
                return false;
            }
            if (string.IsNullOrEmpty(cbbDelivery.Text.Trim()))
            {
                MessageBox.Show("请选择交收方式", "提示", "确定");
                return false;
            }
            if (string.IsNullOrEmpty(txtPositionLimit.Text.Trim()))
            {
                MessageBox.Show("请填写持仓限额", "提示", "确定");
                return false;
            }
            // The position limit must be a whole number; 0 is allowed and only negatives are
            // rejected.
            try
            {
                if (long.Parse(txtPositionLimit.Text.Trim()) < 0)
                {
                    MessageBox.Show("持仓限额不能小于0", "提示", "确定");
                    return false;
                }
            }
            catch (Exception) { MessageBox.Show("持仓限额格式不正确", "提示", "确定"); return false; }
            if (string.IsNullOrEmpty(cbbBalancePrice.Text.Trim()))
            {
                MessageBox.Show("请选择盈亏计价基准", "提示", "确定");
                return false;
            }
            if (string.IsNullOrEmpty(cbbBalanceType.Text.Trim()))
            {
                MessageBox.Show("请选择持仓盈亏计算方式", "提示", "确定");
                return false;
            }

            // Repeats the minimum versus maximum comparison inside a try; an unreadable value here
            // is reported as not being an integer.
            try
            {
                if (long.Parse(txtMinQtt.Text.Trim()) > long.Parse(txtMaxQtt.Text.Trim()))
                {
                    MessageBox.Show("单笔最小申报量不能大于单笔最大申报量", "提示", "确定");
                    return false;
                }
            }
            catch (Exception) { MessageBox.Show("单笔最小申报量或者单笔最大申报量输入不是整数", "提示", "确定"); return false; }


            // At least one margin change row is required, but a grid whose only row is blank still
            // fails inside the loop below.
            if (dgvDepositChange.Rows.Count == 0)
            {
                MessageBox.Show("请选择保证金变动顺序", "提示", "确定");
                return false;
            }

            // Holds the date from the previous row, so each row can be compared with the one
            // before it; its default value is never used because the order check starts at the
            // second row.
            DateTime time = new DateTime();
            foreach (DataGridViewRow dr in dgvDepositChange.Rows)
            {
                // Column 1 holds the change date; a cell that is not a DateTime becomes null and
                // is treated as blank. The index is 1-based.
                DateTime? t_time = dr.Cells[1].Value as DateTime?;
                int index = dr.Index + 1;
                if (!t_time.HasValue)
                {
                    // A blank row is skipped only if it is the last row and not the first. With
                    // three rows and a blank third row, that row is skipped; a single blank row,
                    // or a blank row in the middle, gives the message.
                    if (index == dgvDepositChange.Rows.Count && index != 1)
                    {
                        continue;
                    }
                    MessageBox.Show("请选择保证金变动顺序", "提示", "确定");
                    return false;
                }
                // The first change must fall on the start day when adding (ID box enabled), when
                // there is no current contract, or when the selected trading strategy's ID differs
                // from the current contract's TradingPrivilegeID. When editing without changing
                // the strategy, the first row may fall on another day.
                if (this.txtContractID.Enabled || this.contractNow == null || (cbbTradingStrategy.SelectedItem is TradingStrategy && this.contractNow.TradingPrivilegeID != (cbbTradingStrategy.SelectedItem as TradingStrategy).ID))
                {
                    if (index == 1 && t_time.Value.Date != this.dtpStartDay.Value.Value.Date)
                    {
                        MessageBox.Show("第一次保证金变动时间应该为开始交易日", "提示", "确定");
                        return false;
                    }
                }
                // Every change date must fall between the start and end days, both days included.
                if (t_time.Value.Date > this.dtpEndDay.Value.Value.Date || t_time.Value.Date < this.dtpStartDay.Value.Value.Date)
                {
                    MessageBox.Show("保证金变动时间应该在开始交易日和最后交易日之间", "提示", "确定");
                    return false;
                }
                // Dates must rise strictly: two rows on the same day are rejected, not just rows
                // that go backwards.
                if (index > 1 && t_time.Value.Date <= time.Date)
                {
                    MessageBox.Show("保证金变动时间应该按顺序递增", "提示", "确定");
                    return false;
                }

                time = t_time.Value;
            }



            int num = 0;

            DateTime d = new DateTime();
            // Only rows with both a delivery number (column 0) and a delivery date (column 1) are
            // counted; rows missing either are skipped without a message.
            foreach (DataGridViewRow dr in dgvDeliveryTimeChange.Rows)
            {
                object delivery_no = dr.Cells[0].Value;
                DateTime? delivery_date = dr.Cells[1].Value as DateTime?;
                if (delivery_no != null && delivery_date != null && !string.IsNullOrEmpty(delivery_no.ToString()) && delivery_date != null)
                {
                    num++;

                    // The contract type whose value is "4" (the messages call it a swap) may have
                    // several delivery dates; any other type fails on the second filled row.
                    if (num > 1 && (this.cbbContractType.SelectedItem as ComboBoxData).DataValue.Trim().ToUpper() != "4")
                    {
                        MessageBox.Show("当前合约类型只能有一个交收日期", "提示", "确定");
                        return false;
                    }
                    // For type "4" each delivery date must be on or after the start day; for other
                    // types the single date must be on or after the end day.
                    if ((this.cbbContractType.SelectedItem as ComboBoxData).DataValue.Trim().ToUpper() == "4")
                    {
                        if (delivery_date.Value.Date < this.dtpStartDay.Value.Value.Date)
                        {
                            MessageBox.Show("掉期合约交收时间必须大于或等于开始交易日", "提示", "确定");
                            return false;
                        }
                    }
                    else
                    {
                        if (delivery_date.Value.Date < this.dtpEndDay.Value.Value.Date)
                        {
                            MessageBox.Show("非掉期合约交收时间必须大于或等于最后交易日", "提示", "确定");
                            return false;
                        }
                    }


                    // Filled delivery rows must also rise strictly, counting from the second
                    // filled row, so skipped rows do not break the order.
                    if (num > 1 && delivery_date.Value.Date <= d.Date)
                    {
                        MessageBox.Show("交收时间应该按顺序递增", "提示", "确定");
                        return false;
                    }

                    d = delivery_date.Value;

                }
            }

            // At least one complete delivery row is required.
            if (num == 0)
            {
                MessageBox.Show("请选择交收日期", "提示", "确定");
                return false;
            }

            // Reads the date in the row just before the grid's last row. With four rows, this is
            // index 2. For type "4", that date must not fall before the end day.
            DateTime? d2 = this.dgvDeliveryTimeChange.Rows[this.dgvDeliveryTimeChange.Rows.Count - 2].Cells[1].Value as DateTime?;
            if (d2.HasValue && d2.Value.Date < this.dtpEndDay.Value.Value.Date && (this.cbbContractType.SelectedItem as ComboBoxData).DataValue.Trim().ToUpper() == "4")
            {
                MessageBox.Show("掉期合约最后交收日必须大于或等于最后交易日", "提示", "确定");
                return false;
            }

            #endregion
            // All checks passed; the caller may now build and send the contract.
            return true;
        }

        #endregion

        #region   其他事件处理

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Nothing is built or sent unless validation passes; the user has already seen the
            // reason in a dialog.
            if (!ValidateInput())
            {
                return;
            }

            // Reads the form into a Contract only after validation, so GetContractInfo can count
            // on the checked fields parsing.
            Contract contractInfo = GetContractInfo();

            AddRequest(contractInfo);
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            // The dictionary may be null, so it is cleared only when it exists; the grid rows are
            // cleared either way.
            if (contractDict != null)
            {
                contractDict.Clear();
            }
            dgvContracts.Rows.Clear();
            // Requests contracts again with a first argument of 0 and the page size taken from the
            // tpcContracts pager.
            QueryRequest(0, tpcContracts.Limit);
        }

        #endregion

        #endregion
    }
}

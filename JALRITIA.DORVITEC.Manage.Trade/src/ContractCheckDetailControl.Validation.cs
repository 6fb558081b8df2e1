/*
 * Checks the contract approval form's inputs in a fixed order and returns true once every check
 * has passed. Each check reads a control directly. On the first failure it shows one prompt
 * through the shared MessageBox wrapper and returns false, so later fields are not examined.
 * Several checks run only while their control is enabled, which lets the same rules serve both new
 * and edited contracts. Besides single fields, it checks dates against the current trading day and
 * the server time, compares quantities with each other, and checks the margin-change and delivery
 * grids against the start and end trading days.
 */
using System;
using System.Windows.Forms;

using JALRITIA.DORVITEC.Controls;

using JALRITIA.DORVITEC.Manage.Data;
using JALRITIA.DORVITEC.Manage.Data.Trade;
using JALRITIA.DORVITEC.Manage.Data.Trade.Strategy;

using MessageBox = JALRITIA.DORVITEC.Controls.MessageBox;

namespace JALRITIA.DORVITEC.Manage.Trade
{
    /// <summary>
    /// 合约审批详细信息控件
    /// </summary>
    public partial class ContractCheckDetailControl
    {
        #region 确认录入

        #region 验证输入

        /// <summary>
        /// 验证输入是否的有效的
        /// </summary>
        /// <returns></returns>
        private bool ValidateInput()
        {
            // Scratch variables shared by the later sections. The price variable is only used as
            // the output of the tax rate TryParse.
            double price;
            // The `as` casts yield null when nothing is selected or the item is of another type.
            // Both selections are tested for null only further down, in the trading-hour and
            // trading-strategy sections.
            TradingHourStrategy selectedTradingHour = cbbTradingHour.SelectedItem as TradingHourStrategy;
            TradingStrategy selectedTradingStrategy = cbbTradingStrategy.SelectedItem as TradingStrategy;
            DateTime preTime;
            object deliveryType;
            DateTime preDeliveryTime;
            DateTime? deliveryTime;
            long deliveryCount = 0;
            //遍历合约基本信息中的所有参数
            if (txtContractID.Enabled && string.IsNullOrEmpty(txtContractID.Text.Trim()))
            {
                // The contract ID, name and type are required only while their controls are
                // enabled. Text made only of spaces counts as empty because it is trimmed first.
                MessageBox.Show("请填写合约编号", "提示", new string[] { "确定" });
                return false;
            }
            if (txtContractName.Enabled && string.IsNullOrEmpty(txtContractName.Text.Trim()))
            {
                MessageBox.Show("合约名不为空", "提示", new string[] { "确定" });
                return false;
            }
            if (cbbContractType.Enabled && string.IsNullOrEmpty(cbbContractType.Text.Trim()))
            {
                MessageBox.Show("请选择合约类型", "提示", new string[] { "确定" });
                return false;
            }
            #region 商品

            if (ctbGoodsId.Enabled)
            {
                // A goods entry counts as chosen only when a tree node is selected and that node
                // has non-blank text.
                if (ctbGoodsId.SelectedNode == null || string.IsNullOrEmpty(ctbGoodsId.SelectedNode.Text.Trim()))
                {
                 
                    MessageBox.Show("请选择商品", "提示", new string[] { "确定" });
                    return false;
                }
            }

            #endregion 

            #region 初始价

            if (txtInitPrice.Enabled)
            {
                if (string.IsNullOrEmpty(txtInitPrice.Text.Trim()))
                {
                    MessageBox.Show("请填写初始价", "提示", new string[] { "确定" });
                    return false;
                }
                try
                {
                    // double.Parse uses the current culture. Any parse exception, including for
                    // text like "abc", lands in the catch and shows the format prompt. Zero is
                    // rejected, so "0" fails while "0.5" passes.
                    if (double.Parse(txtInitPrice.Text.Trim()) <= 0.0)
                    {
                        MessageBox.Show("初始价必须大于0", "提示", new string[] { "确定" });
                        return false;
                    }
                }
                catch (Exception e)
                {
                    MessageBox.Show("初始价格式不正确", "提示", new string[] { "确定" });
                    return false;
                }
            }
            
            #endregion

            #region 最小变动价

            // Unlike the initial price, the minimum price step is checked whether or not its box
            // is enabled, with the same rules: required, numeric and strictly positive.
            if (string.IsNullOrEmpty(txtMinDiffPrice.Text.Trim()))
            {
                MessageBox.Show("请填写最小变动价", "提示", new string[] { "确定" });
                return false;
            }
            try
            {
                if (double.Parse(txtMinDiffPrice.Text.Trim()) <= 0.0)
                {
                    MessageBox.Show("最小变动价必须大于0", "提示", new string[] { "确定" });
                    return false;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("初最小变动价格式不正确", "提示", new string[] { "确定" });
                return false;
            }

            #endregion

            #region 开始交易日、交易日

            #region 开始交易日

            if (dtpStartDay.Enabled)
            {
                
                // The pickers hold a nullable date, and an empty value means no day was picked.
                // The start day is checked only while its picker is enabled, while the end day
                // below is always required.
                if (dtpStartDay.Value == null)
                {
                    MessageBox.Show("请选择合约开始交易日", "提示", new string[] { "确定" });
                    return false;
                }
            }

            #endregion

            #region 结束交易日

            if (dtpEndDay.Value == null)
            {
                MessageBox.Show("请选择合约结束交易日", "提示", new string[] { "确定" });
                return false;
            }

            #region 开始交易日和结束交易日的验证

            try
            {
                #region 开始交易日验证

                // Compares the current trading day from DataInit with the chosen start day, both
                // read as yyyyMMdd integers, which sort the same way as calendar dates. Equal
                // values are rejected, so the start day must be strictly after the current trading
                // day. If either parse throws, the empty catch lets validation continue without
                // this check.
                if (dtpStartDay.Enabled && DataInit.DaysInfo != null &&
                    !string.IsNullOrEmpty(DataInit.DaysInfo.OpenDay))
                {
                    if (long.Parse(DataInit.DaysInfo.OpenDay) >= long.Parse(dtpStartDay.Value.Value.ToString("yyyyMMdd")))
                    {
                        MessageBox.Show("开始交易日应大于当前交易日，当前交易日为" + DataInit.DaysInfo.OpenDay, "提示", new string[] { "确定" });
                        return false;
                    }
                }

                #endregion
            }
            catch (Exception e)
            {
            }

            #region 开始日和结束日的验证

            // Only the date parts are compared, so a single-day contract with equal start and end
            // days passes.
            if (dtpStartDay.Value.Value.Date > dtpEndDay.Value.Value.Date)
            {
                MessageBox.Show("结束交易日应大于或等于开始交易日", "提示", new string[] { "确定" });
                return false;
            }

            #endregion

            #region 验证当前时间大于结束交易日的时间

            // Uses the server time held in RuntimeValues rather than the local clock. An end day
            // earlier than today's server date blocks both adding and editing.
            if (JALRITIA.DORVITEC.Manage.Runtime.RuntimeValues.ServerTime.Date > dtpEndDay.Value.Value.Date)
            {
                MessageBox.Show("当前日期大于结束交易日，不能添加或修改合约", "提示", new string[] { "确定" });
                return false;
            }

            #endregion

            #endregion

            #endregion

            #endregion

            #region 税率

            if (string.IsNullOrEmpty(txtTaxRate.Text.Trim()))
            {
                MessageBox.Show("请填写税率", "提示", new string[] { "确定" });
                return false;
            }

            // The tax rate must parse and be strictly greater than zero. TryParse is used here
            // instead of Parse in a try, and the text is not trimmed first, which TryParse's
            // default number style tolerates for surrounding whitespace.
            if (double.TryParse(txtTaxRate.Text, out price))
            {
                if (price <= 0.0)
                {
                    MessageBox.Show("税率必须大于0!", "提示", new string[] { "确定" });
                    return false;
                }
            }
            else
            {
                MessageBox.Show("税率格式不正确!", "提示", new string[] { "确定" });
                return false;
            }
            
            #endregion

            #region 应用交易时间

            // Reports a missing trading-hour selection, or one that is not a TradingHourStrategy,
            // using the value captured at the top of the method.
            if (selectedTradingHour == null)
            {
                MessageBox.Show("请选择交易时间策略", "提示", new string[] { "确定" });
                return false;
            }

            #endregion

            #region 应用交易策略

            if (selectedTradingStrategy == null)
            {
                MessageBox.Show("请选择交易策略", "提示", new string[] { "确定" });
                return false;
            }

            #endregion

            #region 涨跌幅验证

            // The first-day up and down limits are checked only while their boxes are enabled. The
            // regular and last-day limits that follow are always required.
            if (txtFirstUp.Enabled)
            {
                if (string.IsNullOrEmpty(txtFirstUp.Text.Trim()))
                {
                    MessageBox.Show("请填写首日涨幅", "提示", new string[] { "确定" });
                    return false;
                }
                try
                {
                    // Limits may be zero but not negative, unlike prices and quantities, which
                    // must be strictly positive.
                    if (double.Parse(txtFirstUp.Text.Trim()) < 0)
                    {
                        MessageBox.Show("首日涨幅不能小于0", "提示", new string[] { "确定" });
                        return false;
                    }
                }
                catch (Exception e)
                {
                    MessageBox.Show("首日涨幅格式不正确", "提示", new string[] { "确定" });
                    return false;
                }
            }

            if (txtFirstDown.Enabled)
            {
                if (string.IsNullOrEmpty(txtFirstDown.Text.Trim()))
                {
                    MessageBox.Show("请填写首日跌幅", "提示", new string[] { "确定" });
                    return false;
                }
                try
                {
                    if (double.Parse(txtFirstDown.Text.Trim()) < 0)
                    {
                        MessageBox.Show("首日跌幅不能小于0", "提示", new string[] { "确定" });
                        return false;
                    }
                }
                catch (Exception e)
                {
                    MessageBox.Show("首日跌幅格式不正确", "提示", new string[] { "确定" });
                    return false;
                }
            }
            // The regular, last-day up and last-day down limits repeat the same pattern: required,
            // parsable as double, and not below zero.
            if (string.IsNullOrEmpty(txtUp.Text.Trim()))
            {
                MessageBox.Show("请填写涨幅", "提示", new string[] { "确定" });
                return false;
            }
            try
            {
                if (double.Parse(txtUp.Text.Trim()) < 0)
                {
                    MessageBox.Show("涨幅不能小于0", "提示", new string[] { "确定" });
                    return false;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("涨幅格式不正确", "提示", new string[] { "确定" });
                return false;
            }
            if (string.IsNullOrEmpty(txtDown.Text.Trim()))
            {
                MessageBox.Show("请填写跌幅", "提示", new string[] { "确定" });
                return false;
            }
            try
            {
                if (double.Parse(txtDown.Text.Trim()) < 0)
                {
                    MessageBox.Show("跌幅不能小于0", "提示", new string[] { "确定" });
                    return false;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("跌幅格式不正确", "提示", new string[] { "确定" });
                return false;
            }
            if (string.IsNullOrEmpty(txtLastUp.Text.Trim()))
            {
                MessageBox.Show("请填写最后交易日涨幅", "提示", new string[] { "确定" });
                return false;
            }
            try
            {
                if (double.Parse(txtLastUp.Text.Trim()) < 0)
                {
                    MessageBox.Show("最后交易日涨幅不能小于0", "提示", new string[] { "确定" });
                    return false;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("最后交易日涨幅格式不正确", "提示", new string[] { "确定" });
                return false;
            }
            if (string.IsNullOrEmpty(txtLastDown.Text.Trim()))
            {
                MessageBox.Show("请填写最后交易日跌幅", "提示", new string[] { "确定" });
                return false;
            }
            try
            {
                if (double.Parse(txtLastDown.Text.Trim()) < 0)
                {
                    MessageBox.Show("最后交易日跌幅不能小于0", "提示", new string[] { "确定" });
                    return false;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("最后交易日跌幅格式不正确", "提示", new string[] { "确定" });
                return false;
            }
            // 涨跌比率计算基准价
            if (string.IsNullOrEmpty(cbbUpDownBase.Text.Trim()))
            {
                MessageBox.Show("请选择涨跌幅计算基准价", "提示", new string[] { "确定" });
                return false;
            }

            #endregion

            #region 熔断比验证

            // The first-day fuse ratio is checked only while its box is enabled. The regular and
            // last-day ratios below are always required.
            if (txtFirstFuse.Enabled)
            {
                if (string.IsNullOrEmpty(txtFirstFuse.Text.Trim()))
                {
                    MessageBox.Show("请填写首日熔断比率", "提示", new string[] { "确定" });
                    return false;
                }
                try
                {
                    // The first-day up and down texts are parsed again inside this try. If one of
                    // them does not parse, the prompt shown is the fuse ratio format message, even
                    // when the fuse text itself is valid.
                    double.Parse(txtFirstUp.Text.Trim());
                    double.Parse(txtFirstDown.Text.Trim());
                    double fileFuse = double.Parse(txtFirstFuse.Text.Trim());
                    if (fileFuse < 0)
                    {
                        MessageBox.Show("首日熔断比不能小于0", "提示", new string[] { "确定" });
                        return false;
                    }
                }
                catch (Exception e)
                {
                    MessageBox.Show("首日熔断比率格式不正确", "提示", new string[] { "确定" });
                    return false;
                }
            }

            // Each fuse block re-parses the matching up and down limit texts before reading its
            // own ratio. The ratio may be zero but not negative.
            if (string.IsNullOrEmpty(txtFuse.Text.Trim()))
            {
                MessageBox.Show("请填写熔断比率", "提示", new string[] { "确定" });
                return false;
            }
            try
            {
                double.Parse(txtUp.Text.Trim());
                double.Parse(txtDown.Text.Trim());
                double fuse = double.Parse(txtFuse.Text.Trim());
                if (fuse < 0)
                {
                    MessageBox.Show("熔断比不能小于0", "提示", new string[] { "确定" });
                    return false;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("熔断比率格式不正确", "提示", new string[] { "确定" });
                return false;
            }

            if (string.IsNullOrEmpty(txtLastFuse.Text.Trim()))
            {
                MessageBox.Show("请填写最后交易日熔断比率", "提示", new string[] { "确定" });
                return false;
            }
            try
            {
                double.Parse(txtLastUp.Text.Trim());
                double.Parse(txtLastDown.Text.Trim());
                double lastFuse = double.Parse(txtLastFuse.Text.Trim());
                if (lastFuse < 0)
                {
                    MessageBox.Show("最后交易日熔断比不能小于0", "提示", new string[] { "确定" });
                    return false;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("最后交易日熔断比率格式不正确", "提示", new string[] { "确定" });
                return false;
            }

            #endregion

            #region 申报量验证

            // The per-order minimum and maximum quantities are parsed as long. Text like "1.5" and
            // values beyond the long range both throw and show the integer format prompt.
            if (string.IsNullOrEmpty(txtMinQtt.Text.Trim()))
            {
                MessageBox.Show("请填写单笔最小申报量", "提示", new string[] { "确定" });
                return false;
            }
            try
            {
                if (long.Parse(txtMinQtt.Text.Trim()) <= 0)
                {
                    MessageBox.Show("单笔最小申报量必须大于0", "提示", new string[] { "确定" });
                    return false;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("单笔最小申报量格式不正确，应为正整数", "提示", new string[] { "确定" });
                return false;
            }
            if (string.IsNullOrEmpty(txtMaxQtt.Text.Trim()))
            {
                MessageBox.Show("请填写单笔最大申报量", "提示", new string[] { "确定" });
                return false;
            }
            try
            {
                if (long.Parse(txtMaxQtt.Text.Trim()) <= 0)
                {
                    MessageBox.Show("单笔最大申报量必须大于0", "提示", new string[] { "确定" });
                    return false;
                }
                // The maximum must be an exact multiple of the minimum. For example, max 100 with
                // min 10 gives remainder 0 and passes, while max 25 with min 10 gives remainder 5
                // and fails. The minimum was already checked to be positive above, so the modulo
                // is never by zero.
                if (long.Parse(txtMaxQtt.Text.Trim()) % long.Parse(txtMinQtt.Text.Trim()) != 0)
                {
                    MessageBox.Show("单笔最大申报量必须是单笔最小申报量的倍数", "提示", new string[] { "确定" });
                    return false;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("单笔最大申报量格式不正确，应为正整数", "提示", new string[] { "确定" });
                return false;
            }
            // Runs outside a try because both quantities have already parsed successfully above.
            if (long.Parse(txtMinQtt.Text.Trim()) > long.Parse(txtMaxQtt.Text.Trim()))
            {
                MessageBox.Show("单笔最小申报量不能大于单笔最大申报量", "提示", new string[] { "确定" });
                return false;
            }
            // The quantity per lot, the unit, and the three price fields below are checked only
            // for presence, not for format.
            if (string.IsNullOrEmpty(txtEachUnit.Text.Trim()))
            {
                MessageBox.Show("请填写单笔每手对应单位量", "提示", new string[] { "确定" });
                return false;
            }
            if (string.IsNullOrEmpty(txtUnit.Text.Trim()))
            {
                MessageBox.Show("请填写单位", "提示", new string[] { "确定" });
                return false;
            }
 
            #endregion

            #region 价格验证

            if (string.IsNullOrEmpty(cbbPriceType.Text.Trim()))
            {
                MessageBox.Show("请选择报价类型", "提示", new string[] { "确定" });
                return false;
            }
            if (string.IsNullOrEmpty(txtPriceToEach.Text.Trim()))
            {
                MessageBox.Show("请选择单位转换比率", "提示", new string[] { "确定" });
                return false;
            }
            if (string.IsNullOrEmpty(txtPriceUnit.Text.Trim()))
            {
                MessageBox.Show("请填写报价单位", "提示", new string[] { "确定" });
                return false;
            }

            #endregion

            //交收
            #region 交收

            if (string.IsNullOrEmpty(txtMinDeilveryQtt.Text.Trim()))
            {
                MessageBox.Show("请填写最小交收申报量", "提示", new string[] { "确定" });
                return false;
            }
            try
            {
                // The minimum delivery quantity must parse as a long and be strictly positive.
                if (long.Parse(txtMinDeilveryQtt.Text.Trim()) <= 0)
                {
                    MessageBox.Show("最小交收申报量必须大于0", "提示", new string[] { "确定" });
                    return false;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("最小交收申报量格式不正确，应为正整数", "提示", new string[] { "确定" });
                return false;
            }
            
            #region 结算价计算方式

            // The settlement-price, delivery profit/loss and delivery-method combo boxes are
            // required only by their displayed text.
            if (string.IsNullOrEmpty(cbbClearingPrice.Text.Trim()))
            {
                MessageBox.Show("请选择结算价计算方式", "提示", new string[] { "确定" });
                return false;
            }

            #endregion

            #region 交收盈亏计算方式

            if (string.IsNullOrEmpty(cbbDeliveryPrice.Text.Trim()))
            {
                MessageBox.Show("请选择交收盈亏计算方式", "提示", new string[] { "确定" });
                return false;
            }

            #endregion

            #region 交收方式

            if (string.IsNullOrEmpty(cbbDelivery.Text.Trim()))
            {
                MessageBox.Show("请选择交收方式", "提示", new string[] { "确定" });
                return false;
            }

            #endregion
            #endregion

            #region 持仓盈亏验证
            #region 持仓限额验证
            if (string.IsNullOrEmpty(txtPositionLimit.Text.Trim()))
            {
                MessageBox.Show("请填写持仓限额", "提示", new string[] { "确定" });
                return false;
            }
            try
            {
                // The position limit must be a whole number. Zero is accepted and only negative
                // values are rejected.
                if (long.Parse(txtPositionLimit.Text.Trim()) < 0)
                {
                    MessageBox.Show("持仓限额不能小于0", "提示", new string[] { "确定" });
                    return false;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("持仓限额格式不正确", "提示", new string[] { "确定" });
                return false;
            }
            #endregion
            #region 盈亏验证
            // Both profit/loss settings are combo boxes and are required by their displayed text.
            if (string.IsNullOrEmpty(cbbBalancePrice.Text.Trim()))
            {
                MessageBox.Show("请选择盈亏计价基准", "提示", new string[] { "确定" });
                return false;
            }
            if (string.IsNullOrEmpty(cbbBalanceType.Text.Trim()))
            {
                MessageBox.Show("请选择持仓盈亏计算方式", "提示", new string[] { "确定" });
                return false;
            }

            #endregion
            #endregion
     
            #region 申报量验证

            #region 单笔申报量验证

            try
            {
                if (long.Parse(txtMinQtt.Text.Trim()) > long.Parse(txtMaxQtt.Text.Trim()))
                {
                    MessageBox.Show("单笔最小申报量不能大于单笔最大申报量", "提示", new string[] { "确定" });
                    return false;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("单笔最小申报量或者单笔最大申报量输入不是整数", "提示", new string[] { "确定" });
                return false;
            }
         
            #endregion

            #endregion

           #region 保证金变动

            #region 保证金变动列表验证
            //如果没有填写保证金变动
            if (dgvDepositChange.Rows.Count == 0)
            {
                MessageBox.Show("请选择保证金变动顺序", "提示", new string[] { "确定" });
                return false;
            }
            // The margin-change grid must contain at least one row. Column 1 of each row holds its
            // change time, and preTime carries the previous row's time for the ordering check.
            preTime = DateTime.MinValue;
            foreach (DataGridViewRow row in dgvDepositChange.Rows)
            {
                // A cell that does not hold a DateTime yields null through the `as DateTime?` cast
                // and is treated as empty.
                DateTime? rowChangeTime = row.Cells[1].Value as DateTime?;

                int rowIndex = row.Index + 1;
                //如果为空
                if (!rowChangeTime.HasValue)
                {
                    //如果是最后一行，且不是第一行
                    if (rowIndex == dgvDepositChange.Rows.Count && rowIndex != 1)
                    {
                        // An empty time is allowed only in the last row when the grid has more
                        // than one row. For example, with 3 rows and an empty third row the loop
                        // stops, but a single empty row shows the prompt.
                        break;
                    }
                    
                    MessageBox.Show("请选择保证金变动顺序", "提示", new string[] { "确定" });
                    return false;
                }

                // The rule that the first change must fall on the start day is skipped when
                // editing, meaning the ID box is disabled and contractNow is set, and either no
                // TradingStrategy is selected or the selected one's ID equals the contract's
                // TradingPrivilegeID.
                bool checkFirstTime = true;
                if ((!txtContractID.Enabled) && contractNow != null)
                {
                    //修改合约时，交易策略未变则不验证第一次变动时间
                    if (!(cbbTradingStrategy.SelectedItem is TradingStrategy) ||
                        contractNow.TradingPrivilegeID == (cbbTradingStrategy.SelectedItem as TradingStrategy).ID)
                    {
                        checkFirstTime = false;
                    }
                    
                }

                // When required, the first row's change date must equal the start trading day
                // exactly.
                if (checkFirstTime && rowIndex == 1)
                {
                    if (rowChangeTime.Value.Date != dtpStartDay.Value.Value.Date)
                    {
                        MessageBox.Show("第一次保证金变动时间应该为开始交易日", "提示", new string[] { "确定" });
                        return false;
                    }
                }
                // Every filled change date, the first included, must lie between the start and end
                // trading days, both ends included.
                if (rowChangeTime.Value.Date > dtpEndDay.Value.Value.Date || rowChangeTime.Value.Date < dtpStartDay.Value.Value.Date)
                {
                    MessageBox.Show("保证金变动时间应该在开始交易日和最后交易日之间", "提示", new string[] { "确定" });
                    return false;
                }
                //如果不是1行 就验证变动的顺序
                if (rowIndex > 1)
                {
                    // Dates must strictly increase, so two rows on the same day fail. Only the
                    // date parts are compared, even though preTime keeps the full value.
                    if (rowChangeTime.Value.Date <= preTime.Date)
                    {
                        MessageBox.Show("保证金变动时间应该按顺序递增", "提示", new string[] { "确定" });
                        return false;
                    }
                }
                preTime = rowChangeTime.Value;
            }

            #endregion
            #endregion
          
            #region 交收
            #region 交收列表验证

            // Delivery rows are counted only when column 0 holds a non-empty type and column 1
            // holds a date. Rows that fail either test are skipped without a prompt.
            deliveryCount = 0;
            preDeliveryTime = DateTime.MinValue;
            foreach (DataGridViewRow row in dgvDeliveryTimeChange.Rows)
            {
                deliveryType = row.Cells[0].Value;
                deliveryTime = row.Cells[1].Value as DateTime?;
                if (deliveryType != null && deliveryTime != null && !string.IsNullOrEmpty(deliveryType.ToString()) && deliveryTime != null)
                {
                    deliveryCount++;
                    // A contract type whose combo DataValue is "4" may have several delivery
                    // dates. Any other type fails as soon as a second filled row is counted.
                    if (deliveryCount > 1 &&
                        (cbbContractType.SelectedItem as ComboBoxData).DataValue.Trim().ToUpper() !=
                        "4")                        
                    {
                        MessageBox.Show("当前合约类型只能有一个交收日期", "提示", new string[] { "确定" });
                        return false;
                    }

                    // For type "4", which the prompts call a swap contract, each delivery date
                    // only has to be on or after the start trading day. Other types must deliver
                    // on or after the end trading day.
                    if ((cbbContractType.SelectedItem as ComboBoxData).DataValue.Trim().ToUpper() ==
                        "4")
                    {
                        if (deliveryTime.Value.Date < dtpStartDay.Value.Value.Date)
                        {
                            MessageBox.Show("掉期合约交收时间必须大于或等于开始交易日", "提示", new string[] { "确定" });
                            return false;
                        }
                    }
                    else
                    {
                        if (deliveryTime.Value.Date < dtpEndDay.Value.Value.Date)
                        {
                            MessageBox.Show("非掉期合约交收时间必须大于或等于最后交易日", "提示", new string[] { "确定" });
                            return false;
                        }
                    }

                    // Counted delivery dates must strictly increase by date, with skipped rows
                    // ignored in the comparison.
                    if (deliveryCount > 1)
                    {
                        if (deliveryTime.Value.Date <= preDeliveryTime.Date)
                        {
                            MessageBox.Show("交收时间应该按顺序递增", "提示", new string[] { "确定" });
                            return false;
                        }
                    }
                    preDeliveryTime = deliveryTime.Value;
                }
            }
            // At least one filled delivery row is required.
            if (deliveryCount == 0)
            {
                MessageBox.Show("请选择交收日期", "提示", new string[] { "确定" });
                return false;
            }
            // Reads the delivery time from the second-to-last grid row. For type "4", that date
            // must not be earlier than the end trading day. If the cell holds no date, this check
            // is skipped.
            deliveryTime = dgvDeliveryTimeChange.Rows[dgvDeliveryTimeChange.Rows.Count - 2].Cells[1].Value as DateTime?;
            if (deliveryTime != null)
            {
                //当出现掉期交收的时候如果最后交收日小于最后交易日 则不允许录入此合约
                if (deliveryTime.Value.Date < dtpEndDay.Value.Value.Date &&
                    (cbbContractType.SelectedItem as ComboBoxData).DataValue.Trim().ToUpper() ==
                    "4")
                {
                    MessageBox.Show("掉期合约最后交收日必须大于或等于最后交易日", "提示", new string[] { "确定" });
                    return false;
                }
            }
            
            #endregion
          
            #endregion

            // Reached only after every check above has passed without returning false.
            return true;
        } 

        #endregion

        #endregion
       
    }
}

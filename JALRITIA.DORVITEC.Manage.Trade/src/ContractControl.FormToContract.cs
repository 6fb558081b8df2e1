/*
 * Builds a new Contract from the values entered in the contract control's inputs. GetContractInfo
 * reads the whole form: identifiers, combo selections, dates, price-limit groups, quantities,
 * pricing, clearing choices, state and the two change grids. GetContractQueryInfo reads only the
 * identifier, name, type, goods, day, tax-rate and state inputs. In both methods a property is
 * assigned only when its input is non-blank, and for numeric text only when it parses. Otherwise
 * the property keeps whatever the new Contract starts with. Each call returns a fresh object and
 * does not change the form.
 */
namespace JALRITIA.DORVITEC.Manage.Trade
{
	using JALRITIA.DORVITEC;
	using JALRITIA.DORVITEC.Controls;
	using JALRITIA.DORVITEC.Manage.Data;
	using JALRITIA.DORVITEC.Manage.Data.Trade;
	using JALRITIA.DORVITEC.Manage.Data.Trade.Strategy;
	using static JALRITIA.DORVITEC.Resources;
	using System;
	using System.CodeDom.Compiler;
	using System.Resources;
	using System.Runtime.CompilerServices;
	using System.Windows.Forms;

	public partial class ContractControl
	{
		/// <summary>
		/// Each check trims the input, but several assignments pass the untrimmed text to the
		/// converter or parser, so leading and trailing spaces reach them.
		/// </summary>
		private Contract GetContractInfo()
		{
			Contract contract = new Contract();
			if (!string.IsNullOrEmpty(this.txtContractID.Text.Trim()))
			{
				contract.ContractID = this.txtContractID.Text.Trim();
			}
			if (!string.IsNullOrEmpty(this.txtContractName.Text.Trim()))
			{
				contract.ContractName = this.txtContractName.Text.Trim();
			}
			// The guard tests the combo's text, not its selection. If the text is non-empty but
			// SelectedItem is not a ComboBoxData, the cast yields null and the next line throws.
			if (!string.IsNullOrEmpty(this.cbbContractType.Text.Trim()))
			{
				ComboBoxData comboBoxData = this.cbbContractType.SelectedItem as ComboBoxData;
				contract.ContractType = comboBoxData.DataValue;
			}
			// The node name is checked after trimming but stored as it is.
			if (this.ctbGoodsId.SelectedNode != null && !string.IsNullOrEmpty(this.ctbGoodsId.SelectedNode.Name.Trim()))
			{
				contract.GoodsID = this.ctbGoodsId.SelectedNode.Name;
			}
			if (!string.IsNullOrEmpty(this.txtInitPrice.Text.Trim()))
			{
				// The flag passed here is always false, whereas the price-limit fields further
				// down pass their group's ratio flag.
				contract.InitPrice = new long?(TradingCommons.ConvertStringToLongValue(false, this.txtInitPrice.Text));
			}
			if (this.dtpStartDay.Value.HasValue)
			{
				// The date is written as yyyyMMdd followed by four literal zeros, giving a
				// 12-character day value. The end day below uses the same format.
				contract.BeginDay = this.dtpStartDay.Value.Value.ToString("yyyyMMdd") + "0000";
			}
			if (this.dtpEndDay.Value.HasValue)
			{
				contract.EndDay = this.dtpEndDay.Value.Value.ToString("yyyyMMdd") + "0000";
			}
			TradingHourStrategy tradingHourStrategy = this.cbbTradingHour.SelectedItem as TradingHourStrategy;
			if (tradingHourStrategy != null)
			{
				contract.TradingHourID = tradingHourStrategy.ID;
			}
			TradingStrategy tradingStrategy = this.cbbTradingStrategy.SelectedItem as TradingStrategy;
			if (tradingStrategy != null)
			{
				contract.TradingPrivilegeID = tradingStrategy.ID;
			}
			// FirstRatio must be set before FirstUp, FirstDown and FirstFuse are converted,
			// because those conversions read FirstRatio.Value. Setting it always, never leaving it
			// null, keeps .Value from throwing.
			if (this.rbFirstDown.Checked)
			{
				contract.FirstRatio = true;
			}
			else
			{
				contract.FirstRatio = false;
			}
			if (!string.IsNullOrEmpty(this.txtFirstUp.Text.Trim()))
			{
				contract.FirstUp = new long?(TradingCommons.ConvertStringToLongValue(contract.FirstRatio.Value, this.txtFirstUp.Text));
			}
			if (!string.IsNullOrEmpty(this.txtFirstDown.Text.Trim()))
			{
				contract.FirstDown = new long?(TradingCommons.ConvertStringToLongValue(contract.FirstRatio.Value, this.txtFirstDown.Text));
			}
			// The middle group works the same way: Ratio is fixed first and then feeds the
			// conversions of Up, Down and Fuse.
			if (this.rbDown.Checked)
			{
				contract.Ratio = true;
			}
			else
			{
				contract.Ratio = false;
			}
			if (!string.IsNullOrEmpty(this.txtUp.Text.Trim()))
			{
				contract.Up = new long?(TradingCommons.ConvertStringToLongValue(contract.Ratio.Value, this.txtUp.Text));
			}
			if (!string.IsNullOrEmpty(this.txtDown.Text.Trim()))
			{
				contract.Down = new long?(TradingCommons.ConvertStringToLongValue(contract.Ratio.Value, this.txtDown.Text));
			}
			// The last group works the same way: LastRatio is set first and is then used for
			// LastUp, LastDown and LastFuse.
			if (this.rbLastDown.Checked)
			{
				contract.LastRatio = true;
			}
			else
			{
				contract.LastRatio = false;
			}
			if (!string.IsNullOrEmpty(this.txtLastUp.Text.Trim()))
			{
				contract.LastUp = new long?(TradingCommons.ConvertStringToLongValue(contract.LastRatio.Value, this.txtLastUp.Text));
			}
			if (!string.IsNullOrEmpty(this.txtLastDown.Text.Trim()))
			{
				contract.LastDown = new long?(TradingCommons.ConvertStringToLongValue(contract.LastRatio.Value, this.txtLastDown.Text));
			}
			if (!string.IsNullOrEmpty(this.cbbUpDownBase.Text.Trim()))
			{
				ComboBoxData comboBoxData = this.cbbUpDownBase.SelectedItem as ComboBoxData;
				contract.UpdownBase = comboBoxData.DataValue;
			}
			// Each fuse value is converted with the ratio flag of its own group: first, middle or
			// last.
			if (!string.IsNullOrEmpty(this.txtFirstFuse.Text.Trim()))
			{
				contract.FirstFuse = new long?(TradingCommons.ConvertStringToLongValue(contract.FirstRatio.Value, this.txtFirstFuse.Text));
			}
			if (!string.IsNullOrEmpty(this.txtFuse.Text.Trim()))
			{
				contract.Fuse = new long?(TradingCommons.ConvertStringToLongValue(contract.Ratio.Value, this.txtFuse.Text));
			}
			if (!string.IsNullOrEmpty(this.txtLastFuse.Text.Trim()))
			{
				contract.LastFuse = new long?(TradingCommons.ConvertStringToLongValue(contract.LastRatio.Value, this.txtLastFuse.Text));
			}
			long maxQtt;
			// A value that fails to parse is skipped without an error and MaxQtt is left
			// unassigned. long.TryParse accepts surrounding whitespace, so the untrimmed text is
			// fine here.
			if (!string.IsNullOrEmpty(this.txtMaxQtt.Text.Trim()) && long.TryParse(this.txtMaxQtt.Text, out maxQtt))
			{
				contract.MaxQtt = new long?(maxQtt);
			}
			long minQtt;
			if (!string.IsNullOrEmpty(this.txtMinQtt.Text.Trim()) && long.TryParse(this.txtMinQtt.Text, out minQtt))
			{
				contract.MinQtt = new long?(minQtt);
			}
			long eachUnit;
			if (!string.IsNullOrEmpty(this.txtEachUnit.Text.Trim()) && long.TryParse(this.txtEachUnit.Text, out eachUnit))
			{
				contract.EachUnit = new long?(eachUnit);
			}
			if (!string.IsNullOrEmpty(this.txtUnit.Text.Trim()))
			{
				contract.Unit = this.txtUnit.Text;
			}
			if (!string.IsNullOrEmpty(this.cbbPriceType.Text.Trim()))
			{
				ComboBoxData comboBoxData = this.cbbPriceType.SelectedItem as ComboBoxData;
				contract.PriceType = comboBoxData.DataValue;
			}
			if (!string.IsNullOrEmpty(this.txtPriceToEach.Text.Trim()))
			{
				contract.PriceToEach = this.txtPriceToEach.Text.Trim();
			}
			// A null or non-CurrencyInfo selection leaves PriceUnit unassigned instead of
			// throwing.
			CurrencyInfo currencyInfo = this.cbbPriceUnit.SelectedItem as CurrencyInfo;
			if (currencyInfo != null)
			{
				contract.PriceUnit = currencyInfo.Id;
			}
			if (!string.IsNullOrEmpty(this.txtMinDiffPrice.Text.Trim()))
			{
				contract.MinDiffPrice = new long?(TradingCommons.ConvertStringToLongValue(false, this.txtMinDiffPrice.Text));
			}
			long minDeliveryQtt;
			if (!string.IsNullOrEmpty(this.txtMinDeilveryQtt.Text.Trim()) && long.TryParse(this.txtMinDeilveryQtt.Text, out minDeliveryQtt))
			{
				contract.MinDeliveryQtt = new long?(minDeliveryQtt);
			}
			float num;
			// The entered rate is scaled by 10000 and stored as a float. For example, "0.13"
			// becomes about 1300.
			if (!string.IsNullOrEmpty(this.txtTaxRate.Text.Trim()) && float.TryParse(this.txtTaxRate.Text, out num))
			{
				contract.TaxRate = new float?(num * 10000f);
			}
			if (!string.IsNullOrEmpty(this.cbbClearingPrice.Text.Trim()))
			{
				// Unlike the ComboBoxData combos, this cast is null-checked, so a typed text with
				// no matching item is skipped.
				ClearingPriceType clearingPriceType = this.cbbClearingPrice.SelectedItem as ClearingPriceType;
				if (clearingPriceType != null)
				{
					contract.ClearingPriceType = new long?(clearingPriceType.ID);
				}
			}
			if (!string.IsNullOrEmpty(this.cbbDelivery.Text.Trim()))
			{
				ComboBoxData comboBoxData = this.cbbDelivery.SelectedItem as ComboBoxData;
				contract.DeliveryType = comboBoxData.DataValue;
			}
			long positionLimit;
			if (!string.IsNullOrEmpty(this.txtPositionLimit.Text.Trim()) && long.TryParse(this.txtPositionLimit.Text, out positionLimit))
			{
				contract.PositionLimit = new long?(positionLimit);
			}
			if (!string.IsNullOrEmpty(this.cbbBalancePrice.Text.Trim()))
			{
				ClearingPriceType clearingPriceType = this.cbbBalancePrice.SelectedItem as ClearingPriceType;
				if (clearingPriceType != null)
				{
					contract.BalancePriceType = new long?(clearingPriceType.ID);
				}
			}
			if (!string.IsNullOrEmpty(this.cbbBalanceType.Text.Trim()))
			{
				ComboBoxData comboBoxData = this.cbbBalanceType.SelectedItem as ComboBoxData;
				contract.BalanceType = comboBoxData.DataValue;
			}
			if (!string.IsNullOrEmpty(this.cbbDeliveryPrice.Text.Trim()))
			{
				ClearingPriceType clearingPriceType = this.cbbDeliveryPrice.SelectedItem as ClearingPriceType;
				if (clearingPriceType != null)
				{
					contract.DeliveryBalanceType = new long?(clearingPriceType.ID);
				}
			}
			// If neither state button is checked, State is not assigned.
			if (this.rbValidState.Checked)
			{
				contract.State = "1";
			}
			else if (this.rbInvalidSatae.Checked)
			{
				contract.State = "0";
			}
			// The change number is the row's 1-based position, not a count of accepted rows. If
			// row 2 has no DateTime in column 1, row 3 is still added with times 3.
			foreach (DataGridViewRow row in this.dgvDepositChange.Rows)
			{
				DateTime? beginDatetime = row.Cells[1].Value as DateTime?;
				int times = row.Index + 1;
				if (beginDatetime.HasValue)
				{
					contract.AddDepositChange(times, beginDatetime.Value);
				}
			}
			foreach (DataGridViewRow row in this.dgvDeliveryTimeChange.Rows)
			{
				// A row is added only if column 0 holds text that parses as an int and column 1
				// holds a boxed DateTime. For example, "5" and a DateTime give
				// AddDeliveryTimeChange(5, date). Any other row is skipped.
				object obj = row.Cells[0].Value;
				object obj2 = row.Cells[1].Value;
				int days;
				if (obj != null && obj2 != null && !string.IsNullOrEmpty(obj.ToString()) && obj2 is DateTime && int.TryParse(obj.ToString(), out days))
				{
					contract.AddDeliveryTimeChange(days, (DateTime)obj2);
				}
			}
			return contract;
		}

		/// <summary>
		/// Uses the same rules as GetContractInfo for the fields it shares. Price, quantity, ratio,
		/// pricing, clearing and grid inputs are not read, so those properties keep the new
		/// Contract's starting values.
		/// </summary>
		private Contract GetContractQueryInfo()
		{
			Contract contract = new Contract();
			if (!string.IsNullOrEmpty(this.txtContractID.Text.Trim()))
			{
				contract.ContractID = this.txtContractID.Text.Trim();
			}
			if (!string.IsNullOrEmpty(this.txtContractName.Text.Trim()))
			{
				contract.ContractName = this.txtContractName.Text.Trim();
			}
			if (!string.IsNullOrEmpty(this.cbbContractType.Text.Trim()))
			{
				ComboBoxData comboBoxData = this.cbbContractType.SelectedItem as ComboBoxData;
				contract.ContractType = comboBoxData.DataValue;
			}
			if (this.ctbGoodsId.SelectedNode != null && !string.IsNullOrEmpty(this.ctbGoodsId.SelectedNode.Name.Trim()))
			{
				contract.GoodsID = this.ctbGoodsId.SelectedNode.Name;
			}
			if (this.dtpStartDay.Value.HasValue)
			{
				contract.BeginDay = this.dtpStartDay.Value.Value.ToString("yyyyMMdd") + "0000";
			}
			if (this.dtpEndDay.Value.HasValue)
			{
				contract.EndDay = this.dtpEndDay.Value.Value.ToString("yyyyMMdd") + "0000";
			}
			float num;
			// The tax rate gets the same 10000 scaling as in GetContractInfo, so a criterion built
			// here uses the same scale as a contract built there.
			if (!string.IsNullOrEmpty(this.txtTaxRate.Text.Trim()) && float.TryParse(this.txtTaxRate.Text, out num))
			{
				contract.TaxRate = new float?(num * 10000f);
			}
			// As in GetContractInfo, State is left unassigned when neither state button is
			// checked.
			if (this.rbValidState.Checked)
			{
				contract.State = "1";
			}
			else if (this.rbInvalidSatae.Checked)
			{
				contract.State = "0";
			}
			return contract;
		}
	}
}

/*
 * Holds the field values of an automatic order condition and converts them between stored codes or
 * numbers and the text shown on a WinForms screen. Each status, deposit and log-status code is
 * kept twice: in a public dictionary used by the Parse methods to turn a code into its label, and
 * in a private ComboBoxData list that the Bind methods hand to DataUtil.BindData. The Init methods
 * fill autocomplete sources on fuzzy-search text boxes from DataInit data. Clear resets the
 * editable fields between uses.
 */
using JALRITIA.DORVITEC.Manage.Data;
using JALRITIA.DORVITEC.Manage.Data.Trade;
using JALRITIA.DORVITEC.Manage.Runtime;
using System.Collections.Generic;
using System;
using System.Windows.Forms;
using JALRITIA.DORVITEC.Controls;
using System.Linq;

namespace JALRITIA.DORVITEC.Manage.Risk
{
    public class AutomaticOrderCondition
    {
        public string ContractId { get; set; }
        public string MemberId { get; set; }
        public long? TotalQtt { get; set; }
        public long? Price { get; set; }
        public string Status { get; set; }
        public string Deposit { get; set; }
        public string LogStatus { get; set; }
        public DateTime? OpenDay { get; set; }

        /// <summary>
        /// Returns an empty string, never null, when the code is null, empty or not a key in
        /// DicDeposit, so callers can show the result directly.
        /// </summary>
        public string ParseDeposit(string deposit)
        {
            if (string.IsNullOrEmpty(deposit))
            {
                return "";
            }
            string result = DicDeposit.ContainsKey(deposit) ? DicDeposit[deposit] : null;
            if (string.IsNullOrEmpty(result))
            {
                return "";
            }
            return result;
        }

        /// <summary>
        /// Its keys must stay in step with the DataValue entries of listStatus, or a value picked
        /// in the combo box will not parse back to a label.
        /// </summary>
        public Dictionary<string, string> DicStatus = new Dictionary<string, string>() { { "1", "启动" }, { "2", "暂停" }, { "3", "失效" } };

        /// <summary>
        /// The first entry is a blank ComboBoxData, so the bound combo box offers an empty choice
        /// ahead of the three codes.
        /// </summary>
        private List<ComboBoxData> listStatus = new List<ComboBoxData>()
        {
            new ComboBoxData(),
            new ComboBoxData(){ DataName = "启动", DataValue = "1"},
            new ComboBoxData(){ DataName = "暂停", DataValue = "2"},
            new ComboBoxData(){ DataName = "失效", DataValue = "3"},
        };

        /// <summary>
        /// Deposit codes are "1" and "0"; the same pairs appear in listDeposit.
        /// </summary>
        public Dictionary<string, string> DicDeposit = new Dictionary<string, string>() { { "1", "定金" }, { "0", "仓单" } };

        private List<ComboBoxData> listDeposit = new List<ComboBoxData>()
        {
            new ComboBoxData(),
            new ComboBoxData(){ DataName = "定金", DataValue = "1"},
            new ComboBoxData(){ DataName = "仓单", DataValue = "0"},
        };

        public void BindDeposit(ComboBox cbb)
        {
            if (cbb == null)
            {
                return;
            }
            DataUtil.BindData(listDeposit, cbb);
        }

        /// <summary>
        /// Rebuilt from DataInit.ContractList on every read, keeping only contracts whose
        /// ContractType is "6". Gives an empty array when the list is null or empty.
        /// </summary>
        private string[] ContractIds
        {
            get
            {
                List<string> ids = new List<string>();
                List<Contract> cons = DataInit.ContractList;

                if (cons != null && cons.Count > 0)
                {
                    foreach (Contract c in cons)
                    {
                        if (c.ContractType.Equals("6"))
                        {
                            ids.Add(c.ContractID);
                        }
                    }
                }
                return ids.ToArray();
            }
        }

        /// <summary>
        /// Autocomplete is set up even when fullName is null; only the name lookup is skipped then.
        /// Each call attaches one more TextChanged handler to the same box.
        /// </summary>
        public void InitMember(FuzzySearchTextBox memberId, TextBox fullName)
        {
            if (memberId == null)
            {
                return;
            }

            memberId.AutoCompleteCustomSource.Clear();
            memberId.AutoCompleteCustomSource.AddRange(DataInit.MemberIds);
            memberId.AutoCompleteMode = AutoCompleteMode.Suggest;
            memberId.AutoCompleteSource = AutoCompleteSource.CustomSource;
            if (fullName == null)
            {
                return;
            }
            // On every text change the clearing name for the current member id is written into
            // fullName, so a partial id is looked up as typed.
            memberId.TextChanged += delegate(object s, EventArgs e)
            {
                fullName.Text = DataInit.GetClearingNameById(memberId.Text, null);
            };
        }

        /// <summary>
        /// Suggestions come from ContractIds, so only type "6" contracts are offered.
        /// </summary>
        public void InitContract(FuzzySearchTextBox txtContractID)
        {
            txtContractID.AutoCompleteCustomSource.Clear();
            txtContractID.AutoCompleteCustomSource.AddRange(ContractIds);
            txtContractID.AutoCompleteMode = AutoCompleteMode.Suggest;
            txtContractID.AutoCompleteSource = AutoCompleteSource.CustomSource;
        }

        public Dictionary<string, string> DicLogStatus = new Dictionary<string, string>() { { "1", "已发送" }, { "2", "成功" }, { "3", "失败" } };

        private List<ComboBoxData> listLogStatus = new List<ComboBoxData>()
        {
            new ComboBoxData(),
            new ComboBoxData(){ DataName = "已发送", DataValue = "1"},
            new ComboBoxData(){ DataName = "成功", DataValue = "2"},
            new ComboBoxData(){ DataName = "失败", DataValue = "3"},
        };

        public void BindStatus(ComboBox cbb)
        {
            if (cbb == null)
            {
                return;
            }
            DataUtil.BindData(listStatus, cbb);
        }

        public void BindLogStatus(ComboBox cbb)
        {
            if (cbb == null)
            {
                return;
            }
            DataUtil.BindData(listLogStatus, cbb);

        }

        /// <summary>
        /// Converts a display price to its stored long form through MoneyTransfer.
        /// </summary>
        public long FormatPrice(double price)
        {
            return MoneyTransfer.DisplayToStorage(price);
        }

        /// <summary>
        /// Returns null for null input, empty text, or text that double.TryParse rejects, for
        /// example "abc". Only text that parses is passed on, and it is passed as the original
        /// string, not as the parsed double.
        /// </summary>
        public long? FormatPrice(object price)
        {
            if (price == null)
            {
                return null;
            }
            string text = price.ToString();
            if (string.IsNullOrEmpty(text))
            {
                return null;
            }
            double p = 0;
            if (double.TryParse(text, out p))
            {
                return MoneyTransfer.DisplayToStorage(text);
            }
            return null;
        }

        /// <summary>
        /// A null price gives an empty string instead of a formatted amount.
        /// </summary>
        public string ParsePrice(long? price)
        {
            if (price.HasValue)
            {
                return MoneyTransfer.StorageToAccountDisplay(price.Value);
            }
            return "";
        }
        /// <summary>
        /// Same lookup pattern as ParseDeposit, against DicStatus; unknown codes give "".
        /// </summary>
        public string ParseStatus(string status)
        {
            if (string.IsNullOrEmpty(status))
            {
                return "";
            }
            string result = DicStatus.ContainsKey(status) ? DicStatus[status] : null;
            if (string.IsNullOrEmpty(result))
            {
                return "";
            }
            return result;
        }

        /// <summary>
        /// Same pattern against DicLogStatus, whose codes "1" to "3" mirror listLogStatus.
        /// </summary>
        public string ParseLogStatus(string status)
        {
            if (string.IsNullOrEmpty(status))
            {
                return "";
            }
            string result = DicLogStatus.ContainsKey(status) ? DicLogStatus[status] : null;
            if (string.IsNullOrEmpty(result))
            {
                return "";
            }
            return result;
        }

        /// <summary>
        /// A null id gives "" without calling DataInit.
        /// </summary>
        public string ParseOperator(long? id)
        {
            if (id.HasValue)
            {
                return DataInit.GetOperatorNameById(id.Value);
            }
            return "";
        }

        /// <summary>
        /// Formats as year-month-day and 24-hour time with seconds; null gives "".
        /// </summary>
        public String ParseDate(DateTime? date)
        {
            if (date.HasValue)
            {
                return ((DateTime)date).ToString("yyyy-MM-dd HH:mm:ss");
            }
            return "";
        }

        /// <summary>
        /// Only the six editable fields are reset: strings to empty and numbers to null. LogStatus
        /// and OpenDay are left unchanged.
        /// </summary>
        public void Clear()
        {
            ContractId = string.Empty;
            MemberId = string.Empty;
            TotalQtt = null;
            Price = null;
            Status = string.Empty;
            Deposit = string.Empty;
        }
    }
}

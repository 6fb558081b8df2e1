/*
 * Holds fixed code-to-label tables for financing records. Two public lists supply combo-box
 * options, and two private dictionaries back lookups that turn operate-type and check-status codes
 * into display text. Each lookup falls back to the raw code when it is null, empty or unknown.
 */
using JALRITIA.DORVITEC.Manage.Data;
using System.Collections.Generic;

namespace JALRITIA.DORVITEC.Manage.Clearing.FinancingNew
{
    public class Infos
    {
        public static List<ComboBoxData> FinacingType = new List<ComboBoxData>() { 
             new ComboBoxData(){ DataName = "票据融资", DataValue = "1" },
             new ComboBoxData(){ DataName = "货物融资", DataValue = "2" },
        };
        /// <summary>
        /// Status codes run from "0" to "4" and are kept as strings, matching DataValue.
        /// </summary>
        public static List<ComboBoxData> FinacingStatus = new List<ComboBoxData>() { 
             new ComboBoxData(){ DataName = "融资待审核", DataValue = "0" },
             new ComboBoxData(){ DataName = "已审核", DataValue = "1" },
             new ComboBoxData(){ DataName = "赎回待审核", DataValue = "2" },
             new ComboBoxData(){ DataName = "已赎回", DataValue = "3" },
             new ComboBoxData(){ DataName = "审核失败", DataValue = "4" },
        };

        private static Dictionary<string, string> OperateType = new Dictionary<string, string>() { 
            {"1","新增"},
            {"2","修改"},
            {"3","注销"},
        };
        private static Dictionary<string, string> CheckStatus = new Dictionary<string, string>() { 
            {"0","审批驳回"},
            {"1","已审批"},
            {"2","待审批"},
        };

        public static string GetCheckStatus(string status)
        {
            // The IsNullOrEmpty test runs first because Dictionary.ContainsKey throws on a null
            // key.
            if (!string.IsNullOrEmpty(status) && CheckStatus.ContainsKey(status))
            {
                return CheckStatus[status];
            }
            // Unmatched codes pass through unchanged, so "9" returns "9".
            return status;
        }
        public static string GetOperateType(string type)
        {
            if (!string.IsNullOrEmpty(type) && OperateType.ContainsKey(type))
            {
                return OperateType[type];
            }
            return type;
        }

        public static string GetOperateCheckStatus(string type, string status)
        {
            // Type "1" with status "2" gives "新增-待审批"; an unknown part keeps its raw code, such as
            // "5-待审批".
            return GetOperateType(type) + "-" + GetCheckStatus(status);
        }
    }
}

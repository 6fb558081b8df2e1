using System;
using System.Collections.Generic;
using System.Text;

namespace JALRITIA.DORVITEC.Trade.Controls
{
    /// <summary>
    /// 用户设置
    /// </summary>
    public class UserSet
    {
        /// <summary>
        /// 自动保留窗体设置
        /// </summary>
        public bool IsAutoSaveAttributes { get; set; }
        /// <summary>
        /// 下单后保留价格
        /// </summary>
        public bool IsKeepOrderPrice { get; set; }
        /// <summary>
        /// 下单后保留数量
        /// </summary>
        public bool IsKeepOrderQtt { get; set; }
        /// <summary>
        /// 下单二次确认
        /// </summary>
        public bool IsCheckOnOrder { get; set; }
        /// <summary>
        /// 撤单二次确认
        /// </summary>
        public bool IsCheckOnCancel { get; set; }
        /// <summary>
        /// 持仓汇总联动
        /// </summary>
        public bool IsPositionLinkage { get; set; }
        /// <summary>
        /// 行情联动
        /// </summary>
        public bool IsQotationLinkage { get; set; }
        /// <summary>
        /// 不显示其他操作员报单信息
        /// </summary>
        public bool IsShowMyselfOrder { get; set; }
        /// <summary>
        /// 不显示其他操作员成交信息
        /// </summary>
        public bool IsShowMyselfDeal { get; set; }
        /// <summary>
        /// 数据刷新闪烁
        /// </summary>
        public bool IsFlashingUI { get; set; }

        public UserSet()
        {
            IsAutoSaveAttributes = true;
            IsCheckOnOrder = true;
            IsCheckOnCancel = true;
            IsPositionLinkage = true;
            IsQotationLinkage = true;
        }

        /// <summary>
        /// 每行一项: 名称=1 或 名称=0
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            foreach (var p in Pairs())
                sb.AppendLine(p.Key + "=" + (p.Value ? "1" : "0"));
            return sb.ToString();
        }

        /// <summary>
        /// 读取ToString写出的文本, 缺少或不认识的项保留默认值
        /// </summary>
        public static UserSet Parse(string text)
        {
            UserSet set = new UserSet();
            var values = new Dictionary<string, bool>();
            foreach (string line in text.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries))
            {
                int i = line.IndexOf('=');
                if (i > 0)
                    values[line.Substring(0, i).Trim()] = line.Substring(i + 1).Trim() == "1";
            }
            bool v;
            if (values.TryGetValue("AutoSaveAttributes", out v)) set.IsAutoSaveAttributes = v;
            if (values.TryGetValue("KeepOrderPrice", out v)) set.IsKeepOrderPrice = v;
            if (values.TryGetValue("KeepOrderQtt", out v)) set.IsKeepOrderQtt = v;
            if (values.TryGetValue("CheckOnOrder", out v)) set.IsCheckOnOrder = v;
            if (values.TryGetValue("CheckOnCancel", out v)) set.IsCheckOnCancel = v;
            if (values.TryGetValue("PositionLinkage", out v)) set.IsPositionLinkage = v;
            if (values.TryGetValue("QotationLinkage", out v)) set.IsQotationLinkage = v;
            if (values.TryGetValue("ShowMyselfOrder", out v)) set.IsShowMyselfOrder = v;
            if (values.TryGetValue("ShowMyselfDeal", out v)) set.IsShowMyselfDeal = v;
            if (values.TryGetValue("FlashingUI", out v)) set.IsFlashingUI = v;
            return set;
        }

        private IEnumerable<KeyValuePair<string, bool>> Pairs()
        {
            yield return new KeyValuePair<string, bool>("AutoSaveAttributes", IsAutoSaveAttributes);
            yield return new KeyValuePair<string, bool>("KeepOrderPrice", IsKeepOrderPrice);
            yield return new KeyValuePair<string, bool>("KeepOrderQtt", IsKeepOrderQtt);
            yield return new KeyValuePair<string, bool>("CheckOnOrder", IsCheckOnOrder);
            yield return new KeyValuePair<string, bool>("CheckOnCancel", IsCheckOnCancel);
            yield return new KeyValuePair<string, bool>("PositionLinkage", IsPositionLinkage);
            yield return new KeyValuePair<string, bool>("QotationLinkage", IsQotationLinkage);
            yield return new KeyValuePair<string, bool>("ShowMyselfOrder", IsShowMyselfOrder);
            yield return new KeyValuePair<string, bool>("ShowMyselfDeal", IsShowMyselfDeal);
            yield return new KeyValuePair<string, bool>("FlashingUI", IsFlashingUI);
        }
    }
}

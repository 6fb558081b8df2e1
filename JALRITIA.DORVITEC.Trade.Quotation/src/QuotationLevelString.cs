namespace JALRITIA.DORVITEC.Trade.Quotation
{
    /// <summary>
    /// 档位名称，下标即档位(1为第一档)
    /// </summary>
    static class QuotationLevelString
    {
        public static readonly string[] LevelString = { "", "一", "二", "三", "四", "五", "六", "七", "八", "九", "十" };
    }
}

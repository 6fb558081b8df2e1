using System.Drawing;

namespace JALRITIA.DORVITEC.Trade.Quotation
{
    /// <summary>
    /// 颜色采用：红、绿、黄、白
    /// </summary>
    public enum Colors
    {
        /// <summary>
        /// 红
        /// 意味风险，受蒙蔽着会损失本金
        /// 现在或持有均有风险存在
        /// 价格下跌
        /// </summary>
        Red,
        /// <summary>
        /// 白
        /// 意味适合任何人
        /// 设置、买进、卖出、拥有，无任何风险
        /// </summary>
        White,

        /// <summary>
        /// 绿
        /// 意味上涨
        /// 
        /// </summary>
        Green,

        /// <summary>
        /// 黄
        /// 意味表示状态，热切期待行为发生
        /// </summary>
        Gold,
    }

    /// <summary>
    /// Maps each Colors value to the actual colour drawn.
    /// </summary>
    public interface IColors
    {
        Color this[Colors colors] { get; }
    }
}

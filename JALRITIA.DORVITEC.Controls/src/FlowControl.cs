namespace JALRITIA.DORVITEC.Controls
{
    /// <summary>
    /// 常用的窗体动画。
    /// </summary>
    public static class FlowControl
    {
        public static class Window
        {
            /// <summary>
            /// 从中心向外展开。
            /// </summary>
            public const Form.AnimateWindowFlags CornerSpread = Form.AnimateWindowFlags.AW_CENTER;

            /// <summary>
            /// 向中心收缩隐藏。
            /// </summary>
            public const Form.AnimateWindowFlags Hide = Form.AnimateWindowFlags.AW_HIDE | Form.AnimateWindowFlags.AW_CENTER;
        }
    }
}

namespace JALRITIA.DORVITEC.Controls
{
    /// <summary>
    /// 程序窗体的基类。
    /// </summary>
    public class BaseForm : Form
    {
    }
}

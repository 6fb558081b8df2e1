/*
 * Holds one imported cell. Assigning Text stores its string form and then fills Data, IsEnabled
 * and Error, either through the Parse delegate (ImportEntity's parsing helpers fit its signature)
 * or by copying the text and checking that a required field is not empty.
 */
namespace JALRITIA.DORVITEC.Manage.Data
{
    /// <summary>
    /// 导入字段
    /// </summary>
    public class ImportField
    {
        //解析方法切入器
        public delegate object FieldParse(object original,ref bool isEnabled,ref string error);

        /// <param name="isMust">是否必须</param>
        public ImportField(bool isMust)
        {
            this.isMust = isMust;
        }

        /// <param name="isMust">是否必须</param>
        /// <param name="parse">解析方法委托实例</param>
        public ImportField(bool isMust, FieldParse parse)
        {
            this.isMust = isMust;
            this.parse = parse;
        }

        private FieldParse parse;

        private object data;
        /// <summary>
        /// 存储数据
        /// </summary>
        public object Data
        {
            get { return data; }
            private set { data = value; }
        }

        private string text;
        /// <summary>
        /// 字符数据，赋值时将结合具体情况验证或解析text
        /// </summary>
        public object Text
        {
            get { return text; }
            set
            {
                if (value != null)
                {
                    text = value.ToString();
                }
                else
                {
                    // Null is stored as an empty string, but a parse delegate still receives the
                    // original value, null included.
                    text = "";
                }

                if (parse != null)
                {
                    // The delegate alone decides validity and error here; isMust is not consulted
                    // in this branch.
                    data = parse(value, ref isEnabled, ref error);
                }
                else
                {
                    data = text;
                    isEnabled = true;
                    error = "";
                    if (isMust)
                    {
                        if (string.IsNullOrEmpty(text))
                        {
                            isEnabled = false;
                            error = "无数据";
                        }
                    }
                }
                // Runs after either branch, so an optional field left empty is always valid. For
                // example, an optional field parsed with ParseDouble and given an empty string
                // first fails in ParseStr, then is reset here to enabled with no error, while Data
                // stays the 0 the parser returned.
                if (!isMust)
                {
                    if (string.IsNullOrEmpty(text))
                    {
                        isEnabled = true;
                        error = "";
                    }
                }
            }
        }

        private bool isMust;
        /// <summary>
        /// 是否必须填写
        /// </summary>
        public bool IsMust
        {
            get { return isMust; }
            set { isMust = value; }
        }

        private bool isEnabled;
        /// <summary>
        /// 是否可用，即是否数据有效
        /// </summary>
        public bool IsEnabled
        {
            get { return isEnabled;}
            private set { isEnabled = value; }
        }

        /// <summary>
        /// 解析方法切入器。如果具体字段有特别需要解析方法，可自行实现或者调用系统提供的解析方法。
        /// </summary>
        public FieldParse Parse
        {
            get { return parse; }
            set { parse = value; }
        }

        private string error;
        /// <summary>
        /// 错误消息
        /// </summary>
        public string Error
        {
            get { return error; }
            private set { error = value; }
        }
    }
}

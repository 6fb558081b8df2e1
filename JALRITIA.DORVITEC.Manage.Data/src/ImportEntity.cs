/*
 * Gives import rows a table of named ImportField slots plus shared parsing helpers, and offers
 * ImportEnt<T>, a standalone holder for one parsed value. A subclass declares its column names
 * through AddMembers, then reads or replaces each slot through the string indexer. The helpers
 * build on each other: ParseStr checks that there is data, ParseDouble and ParseLong parse its
 * text, and ParseMoney narrows ParseDouble to at most two decimals. Every helper reports success
 * and a message through its ref isRight and error arguments instead of throwing.
 */
using System;
using System.Collections.Generic;

using JALRITIA.DORVITEC.Manage.Runtime;

namespace JALRITIA.DORVITEC.Manage.Data
{
    /// <summary>
    /// 导入文件实体类
    /// 使用说明：
    /// 1. 增加自定义类，如FTest,继承ImportEntity;
    /// 2. 增加虚属性，如：Code;
    /// 3. 重写Code：调用AddMembers增加是否必须填写项listStr；列item = "code"或者item = listStr[0];
    /// </summary>
    public abstract class ImportEntity
    {
        //字段成员集合
        private Dictionary<string, ImportField> member = new Dictionary<string, ImportField>();

        /// <summary>
        /// 列表行数据行标
        /// </summary>
        public int RowIndex
        {
            get;
            set;
        }

        /// <summary>
        /// 该实例是否可用，即数据是否完整或控制正确
        /// </summary>
        public bool IsEnabled
        {
            get;
            set;
        }

        /// <param name="names"></param>
        public void AddMembers(string[] names)
        {
            if (names != null)
            {
                for (int i = 0; i < names.Length; i++)
                {
                    // Dictionary.Add throws ArgumentException on a duplicate name, so each name
                    // may be declared only once per instance; the slot starts as null until an
                    // ImportField is assigned to it.
                    member.Add(names[i], null);
                }
            }
        }

        /// <summary>
        /// 字段成员，可进行数据导入或导出
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public ImportField this[string name]
        {
            get
            {
                // Reading a name that was never declared throws KeyNotFoundException, and a
                // declared but unassigned name returns null.
                return member[name];
            }
            set
            {
                // Assigning to an undeclared name adds it instead of failing.
                member[name] = value;
            }
        }

        //以下为解析方法，每个产品可制订自己的解析方法集合。一般情况下，仅需制订少量的解析方法。

        /// <summary>
        /// 解析字符串
        /// </summary>
        /// <param name="str"></param>
        /// <param name="isRight"></param>
        /// <param name="error"></param>
        /// <returns></returns>
        public string ParseStr(object str, ref bool isRight, ref string error)
        {
            string result = str == null ? null : str.ToString();
            // Null and empty both fail here, but whitespace-only text passes as valid data.
            if (string.IsNullOrEmpty(result))
            {
                isRight = false;
                error = "无数据";
                // Returns an empty string rather than null on failure.
                return "";
            }
            else
            {
                isRight = true;
                error = "";
                return result;
            }
        }

        /// <summary>
        /// 解析浮点数
        /// </summary>
        /// <param name="d"></param>
        /// <param name="isRight"></param>
        /// <param name="error"></param>
        /// <returns></returns>
        public object ParseDouble(object d, ref bool isRight, ref string error)
        {
            string str = ParseStr(d, ref isRight, ref error);
            if (isRight)
            {
                double value = 0;
                // TryParse uses the current culture's number format; text such as 12.5 gives a
                // boxed double 12.5.
                if (double.TryParse(str, out value))
                {
                    return value;
                }
                else
                {
                    isRight = false;
                    error = "应为数字";
                    // On failure the boxed value is an int zero, not a double, so check isRight
                    // before unboxing the result.
                    return 0;
                }

            }
            else
            {
                return 0;
            }

        }

        /// <summary>
        /// 解析整数
        /// </summary>
        /// <param name="l"></param>
        /// <param name="isRight"></param>
        /// <param name="error"></param>
        /// <returns></returns>
        public object ParseLong(object l, ref bool isRight, ref string error)
        {
            string str = ParseStr(l, ref isRight, ref error);
            if (isRight)
            {
                long value = 0;
                if (long.TryParse(str, out value))
                {
                    return value;
                }
                else
                {
                    isRight = false;
                    error = "应为整数";
                    return 0;
                }

            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// 解析金额值
        /// </summary>
        /// <param name="money"></param>
        /// <param name="isRight"></param>
        /// <param name="error"></param>
        /// <returns></returns>
        public object ParseMoney(object money, ref bool isRight, ref string error)
        {
            object result = ParseDouble(money, ref isRight, ref error);
            if (isRight)
            {
                // Decimals are counted on the double's string form, not the raw input: 12.500
                // parses to 12.5 and passes with one decimal, while 3.14159 has five decimals and
                // is rejected.
                string s_money = result.ToString();

                //大于两位小数则报错
                if (s_money.IndexOf(".") != -1 && (s_money.Length - (s_money.IndexOf(".") + 1) > 2))
                {
                    isRight = false;
                    error = "最多保留两位小数";
                    return 0;
                }
                else
                {
                    // Only values with at most two decimals reach the storage conversion.
                    return MoneyTransfer.AccountDisplayToStorage(s_money);
                }
            }
            else
            {
                return 0;
            }
        }
    }

    /// <typeparam name="T"></typeparam>
    public class ImportEnt<T>
    {
        /// <summary>
        /// Parse callbacks report validity through the ref bool; ParseMsgAction also hands back a
        /// message.
        /// </summary>
        public delegate T ParseAction(object txt, ref bool result);

        public delegate T ParseMsgAction(object txt, ref bool result, ref string msg);

        public ImportEnt()
        {
        }

        /// <param name="parse"></param>
        public ImportEnt(ParseAction parse)
        {
            this.Parse = parse;
        }

        //名称
        private T name;
        //原始值
        private string text;
        //是否正确
        private bool isRight = true;
        private string msg = "";

        public T Name
        {
            get { return this.name; }
            private set { this.name = value; }
        }

        public object Text
        {
            get
            {
                return text;
            }
            set
            {
                // Each assignment resets the result to valid and clears the stored text before
                // checking the new value; Name is not reset, so after a null or empty value it
                // still holds the previous parse result.
                isRight = true; text = null;
                if (value == null)
                {
                    isRight = false; return;
                }

                text = value.ToString();
                if (string.IsNullOrEmpty(text))
                {
                    isRight = false; return;
                }
                // Parse takes priority: when both delegates are set, MsgParse is never called.
                // With neither set, Name keeps its old value and IsRight stays true for any
                // non-empty text.
                if (Parse != null)
                {
                    name = Parse(text, ref isRight);
                }
                else if (MsgParse != null)
                {
                    // Msg is written only by MsgParse and is not cleared by a new assignment, so
                    // it can still carry a message from an earlier value.
                    name = MsgParse(text, ref isRight, ref msg);
                }
                if (isRight)
                {
                    value = text;
                }
                else
                {
                    value = null;
                }
            }
        }

        /// <summary>
        /// 如果是外键，验证是否正确
        /// </summary>
        public bool IsRight
        {
            get { return this.isRight; }
            private set { this.isRight = value; }
        }

        public string Msg
        {
            get { return this.msg; }
            set { this.msg = value; }
        }
        
        /// <summary>
        /// 解析函数
        /// </summary>
        public ParseAction Parse { get; set; }

        /// <summary>
        /// 解析函数
        /// </summary>
        public ParseMsgAction MsgParse { get; set; }
    }

}

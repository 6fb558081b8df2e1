using System;

namespace JALRITIA.DORVITEC.Manage.Data
{
    /// <summary>
    /// 金额类型的数据转换
    /// </summary>
    public class MoneyDisplay
    {
        public long Storage { get; private set; }

        public double Display { get; private set; }
        /// <summary>
        /// Display is computed once from storage at factor 100. Both properties are fixed
        /// afterwards.
        /// </summary>
        public MoneyDisplay(long storage)
        {
            Storage = storage;
            Display = MoneyTransfer.StorageToDisplay(storage);
        }

        /// <summary>
        /// The fallback to 100 and 2 repeats the check inside MoneyTransfer.StorageToDisplay, so
        /// both paths agree.
        /// </summary>
        public MoneyDisplay(long storage,long multiple ,int decimalNum)
        {
            //如果multiple不为10的倍数，处理过程中使用100和2表示
            if (multiple % 10 != 0)
            {
                multiple = MoneyTransfer.CONVERSION_FACTOR;
                decimalNum = MoneyTransfer.DECIMAL_NUM;
            }

            Storage = storage;
            Display = MoneyTransfer.StorageToDisplay(storage, multiple, decimalNum);

        }

    }


    /// <summary>
    /// Subclasses differ only in how ToString renders Display. They always use the factor-100
    /// constructor.
    /// </summary>
    public class MoneyDisplayAsString : MoneyDisplay
    {
        public MoneyDisplayAsString(long storage) : base(storage) { }

        public override string ToString()
        {
            // Uses the current culture's currency format with two digits.
            return String.Format("{0:c"+MoneyTransfer.DECIMAL_NUM+"}", this.Display);
        }


        public string ToString(int decimalNum)
        {
            // decimalNum changes only the printed digits. Display was already derived at factor
            // 100.
            return String.Format("{0:c" + decimalNum + "}", this.Display);
        }
    }

    public class MoneyDisplayAsChinese : MoneyDisplay
    {
        public MoneyDisplayAsChinese(long storage) : base(storage) { }

        public override string ToString()
        {
            // Formats from Display, so the text carries whatever precision the base constructor
            // produced.
            return  Utils.MoneyToChinese.Format(this.Display);
        }
    }
}

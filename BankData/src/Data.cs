/*
 * Declares the one static logger that every nested class writes its debug output to.
 */
using JALRITIA.Logs;

namespace BankData
{
    public partial class Data
    {
        public static Logger logger = LoggerManager.GetLogger(typeof(Data));
    }
}

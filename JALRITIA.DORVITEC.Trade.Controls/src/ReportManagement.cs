using System;
using System.Collections.Generic;
using System.Text;

namespace JALRITIA.DORVITEC.Trade.Controls
{
    public class ReportManagement
    {
        #region 静态变量

        public const string PARAM_KEY_NAME = "tp_code=";
        #endregion

        private static byte[] REPORT_DEFAULT_KEY = System.Text.Encoding.ASCII.GetBytes("REPORT_DEFAULT_KEY_PLACEHOLDER");

        #region 静态方法

        /// <summary>
        /// 获取报表参数
        /// </summary>
        public static string GetRepostParam(DateTime servertime, string operaId, string memberid, string path, string startTime, string endTime)
        {
            string param = string.Empty;
            // Server time is sent as Java-style milliseconds, written as decimal text.
            long jtime = JALRITIA.Utils.ToolUtils.CShapTicksToJavaMillisecond(servertime.Ticks);
            
            // Fields are joined by NUL characters; a null operaId throws, other null fields become
            // empty.
            String oringin =  operaId.ToString()+ "\0"+(memberid)+"\0"+path+"\0"+startTime+"\0"+endTime;
            
            // Encoding.Default is the machine code page, so non-ASCII fields depend on the system
            // locale.
            byte[] bufsrc1 = System.Text.Encoding.Default.GetBytes(oringin);
            byte[] bufsrc2 = System.Text.Encoding.Default.GetBytes(jtime.ToString());
            // Work on a copy so the static key array is not the one passed to Code.
            byte[] key = new byte[REPORT_DEFAULT_KEY.Length];
            REPORT_DEFAULT_KEY.CopyTo(key, 0);
           
            //移位秘钥
            key = JALRITIA.Utils.Coder.Code(key, bufsrc2);
            //获取时间戳
            var timebyte = JALRITIA.Utils.Coder.Code(bufsrc2, REPORT_DEFAULT_KEY);

            byte[] destBytes = JALRITIA.Utils.Coder.Code(bufsrc1, key);

            // Layout: coded timestamp, one 0x00 byte, then the coded payload.
            byte[] buf = new byte[timebyte.Length + destBytes.Length + 1];
            timebyte.CopyTo(buf, 0);
            buf[timebyte.Length] = 0x00;
            destBytes.CopyTo(buf, timebyte.Length + 1);
            param = UrlReplcae(System.Text.Encoding.Default.GetString(JALRITIA.Utils.Coder64.Encode(buf)));


            // The result is "tp_code=" followed by the encoded parameter.
            return  PARAM_KEY_NAME+param;
        }

        public static string UrlReplcae(string str)
        {
            // Only + and = are escaped; all other characters pass unchanged.
            str = str.Replace("+", "%2B");
            str = str.Replace("=",  "%3D");
            return str;
        }

        #endregion
    }


}

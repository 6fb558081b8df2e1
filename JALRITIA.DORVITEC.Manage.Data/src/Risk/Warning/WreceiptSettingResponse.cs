/*
 * Converts the replies to the warning rule requests. `WreceiptSettingResponse` returns the header
 * response code as an int and logs it as an error when it is non-zero. `WreceiptWarningQuery`
 * returns null for an empty message or a non-zero code. Otherwise it returns a page of
 * `WreceiptWarningInfo`, built from group "4" and from paging keys "1" to "3" of the first row.
 */
using System;
using System.Collections.Generic;
using System.Text;

using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;
namespace JALRITIA.DORVITEC.Manage.Data.Risk.Warning
{
    public class WreceiptSettingResponse : MessageConverter
    {
        public static JALRITIA.Logs.Logger logger = JALRITIA.Logs.LoggerManager.GetLogger(typeof(WreceiptSettingResponse));
        /// <summary>
        /// The caller gets the boxed int code either way. A value of zero means success.
        /// </summary>
        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            int code;
            if ((code = message.Header.GetInt(Packet.RESPONSE_CODE)) != 0)
            {
                logger.Error("error:{0}", code);
            }
            return code;
        }

    }

    /// <summary>
    /// 预警规则查询返回
    /// </summary>
    public class WreceiptWarningQuery : MessageConverter
    {
        /// <summary>
        /// Fixed after construction: all three properties have private setters and are set only in
        /// the constructor.
        /// </summary>
        public class WreceiptWarningInfo
        {
            public string WreceiptId { get; private set; }
            public string GoodsId { get; private set; }
            public long DaysNum { get; private set; }
            public WreceiptWarningInfo(string wreceiptId, string goodsId, long daysNum)
            {
                this.WreceiptId = wreceiptId;
                this.GoodsId = goodsId;
                this.DaysNum = daysNum;
            }
        }

        public static JALRITIA.Logs.Logger logger = JALRITIA.Logs.LoggerManager.GetLogger(typeof(WreceiptWarningQuery));
        public object Convert(Message message)
        {
            logger.Debug(message.ToString());

            // Checked before the header is read, so an empty message returns null without logging
            // any error.
            if (message.IsEmpty)
            {
                return null;
            }
            int code;
            PageResult<WreceiptWarningInfo> res = null;
            if ((code = message.Header.GetInt(Packet.RESPONSE_CODE)) == 0)
            {
                DataGroup group = message[0].GetGroup("4");
                List<WreceiptWarningInfo> infoList = null;
                // Without group "4" the page is still built, but with a null list.
                if (group != null)
                {
                    infoList = new List<WreceiptWarningInfo>();
                    foreach (DataRow row in group)
                    {
                        infoList.Add(new WreceiptWarningInfo(row.GetString("1"), row.GetString("2"), 
                            row.GetLong("3")));
                    }
                }
                // Key "2" becomes the current position, "3" the page size and "1" the total count.
                res = new PageResult<WreceiptWarningInfo>(message[0].GetInt("2"), 
                    message[0].GetInt("3"), message[0].GetInt("1"),infoList);
            }
            else
            {
                logger.Error("error:{0}", code);
            }
            return res;
        }
    }
}

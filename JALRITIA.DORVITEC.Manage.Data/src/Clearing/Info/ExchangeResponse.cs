/*
 * Converts the replies to the exchange requests into results. The add and edit converters return
 * the header response code and log an error when it is nonzero. The query and delete converters
 * read every row only when the code is 0 and otherwise return null. Rows are read with the same
 * ExchangeTag constants the request side writes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Net;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Info
{
    public class ExchangeAddResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(ExchangeAddResponse));

        public object Convert(JALRITIA.Net.Message message)
        {
            logger.Debug(message.ToString());
            // The code is returned as a boxed int whether or not it is 0, so deciding on success
            // is left to the caller.
            int code = message.Header.GetInt(DataTag.ResponseCode);
            if (code != 0)
            {
                logger.Error("添加错误: {0}", code);
            }

            return code;
        }
    }

    public class ExchangeQueryResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(ExchangeQueryResponse));

        public object Convert(JALRITIA.Net.Message message)
        {
            logger.Debug(message.ToString());

            int code = message.Header.GetInt(DataTag.ResponseCode);

            List<Exchange> exchangeList = null;

            // A nonzero code gives null, while success with no rows gives an empty list, so
            // callers can tell a failure from an empty result. Unlike the other converters here, a
            // failure is not logged as an error.
            if (code == 0)
            {
                exchangeList = new List<Exchange>();
                foreach (DataRow item in message)
                {
                    Exchange info = new Exchange();
                    info.Id = item.GetString(ExchangeTag.ID);
                    info.Name = item.GetString(ExchangeTag.NAME);
                    info.Clearing = item.GetBool(ExchangeTag.CLEARING);
                    info.CurId = item.GetString(ExchangeTag.CUR_ID);
                    // GetLong yields a long here, so TimeId is never null on a parsed record even
                    // though the property allows it.
                    info.TimeId = item.GetLong(ExchangeTag.TIME_ID);
                    info.Address = item.GetString(ExchangeTag.ADDRESS);
                    info.Website = item.GetString(ExchangeTag.WEBSITE);
                    info.Phone = item.GetString(ExchangeTag.PHONE);
                    info.Contactor = item.GetString(ExchangeTag.CONTACTOR);
                    info.ContactorPhone = item.GetString(ExchangeTag.CONTACTOR_PHONE);
                    info.Remark = item.GetString(ExchangeTag.REMARK);

                    exchangeList.Add(info);
                }
            }

            return exchangeList;
        }
    }

    public class ExchangeEditResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(ExchangeEditResponse));

        public object Convert(JALRITIA.Net.Message message)
        {
            logger.Debug(message.ToString());
            int code = message.Header.GetInt(DataTag.ResponseCode);
            if (code != 0)
            {
                logger.Error("编辑错误: {0}", code);
            }

            return code;
        }
    }

    public class ExchangeDeleteResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(ExchangeDeleteResponse));

        public object Convert(JALRITIA.Net.Message message)
        {
            logger.Debug(message.ToString());

            int code = message.Header.GetInt(DataTag.ResponseCode);

            List<DeleteResult<string>> deleteResultList = null;

            if (code == 0)
            {
                deleteResultList = new List<DeleteResult<string>>();

                foreach (DataRow item in message)
                {
                    string exchangeID = item.GetString(ExchangeTag.ID);
                    // Each row carries its own result code under tag 100, so every ID in the list
                    // gets its own code, separate from the header code checked above.
                    int exchangeCode = item.GetInt("100");

                    DeleteResult<string> deleteResult = new DeleteResult<string>()
                    {
                        Id = exchangeID,
                        Code = exchangeCode
                    };

                    deleteResultList.Add(deleteResult);
                }
            }
            else
            {
                logger.Error("删除错误: {0}", code);
            }

            return deleteResultList;
        }
    }
}

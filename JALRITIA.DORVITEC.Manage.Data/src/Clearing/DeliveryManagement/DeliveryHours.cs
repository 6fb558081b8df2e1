using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Data;
using JALRITIA.Logs;
using JALRITIA.DORVITEC.Manage.Runtime;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.DeliveryManagement
{
    /// <summary>
    /// Groups the request builders, reply converters, request codes and field tags for delivery
    /// business hours.
    /// </summary>
    public class DeliveryHours
    {
        /// <summary>
        /// 营业时间对象信息
        /// </summary>
        public class HoursInfo
        {
            /// <summary>
            /// ID
            /// </summary>
            public long Id { get; set; }

            /// <summary>
            /// 名称
            /// </summary>
            public string Name { get; set; }

            /// <summary>
            /// 营业时间
            /// </summary>
            public List<HourItem> hoursList { get; set; }


        }

        /// <summary>
        /// One business-hours period. Times and status travel as plain strings, with no parsing or
        /// checks here.
        /// </summary>
        public class HourItem
        {
            /// <summary>
            /// 开始时间
            /// </summary>
            public string StartTime { get; set; }
            /// <summary>
            /// 结束时间
            /// </summary>
            public string EndTime { get; set; }

            /// <summary>
            /// 时间点状态
            /// </summary>
            public string Status { get; set; }

        }

        public class Request
        {
            private static Logger logger = LoggerManager.GetLogger(typeof(Request));

            /// <summary>
            /// 修改一条记录
            /// </summary>
            /// <param name="info"></param>
            /// <returns></returns>
            public static Message Edit(HoursInfo info)
            {
                // Edit passes OperatorId in the header; Query sends only the market id.
                Message message = Packet.CreateRequestMessage(
                   DeliveryHours.RequestType.EDIT,
                   RuntimeValues.ActiveMarketId,
                   null, null, RuntimeValues.OperatorId, null);

                // Id and Name are always written, whatever their values.
                DataRow record = message.NewRow();
                //主键ID
                record.SetLong(DeliveryHours.Tag.ID, info.Id);
                //营业名称
                record.SetString(DeliveryHours.Tag.NAME, info.Name);

                //营业时间
                if (info.hoursList != null && info.hoursList.Count > 0)
                {
                    // A null or empty hoursList omits group "3" rather than sending an empty
                    // group.
                    DataGroup group = new DataGroup();
                    foreach (HourItem item in info.hoursList)
                    {
                        // Inside the group, tags "1"–"3" reuse the numbers of ID, NAME and
                        // HOURS_GROUP. They are told apart only by being fields of the group's
                        // rows.
                        group.NewRow().SetString(DeliveryHours.Tag.TIME_START, item.StartTime)
                                       .SetString(DeliveryHours.Tag.TIME_END, item.EndTime)
                                       .SetString(DeliveryHours.Tag.STATUS, item.Status);
                    }

                    record.SetGroup(DeliveryHours.Tag.HOURS_GROUP, group);

                }

                logger.Debug(message.ToString());



                return message;

            }

            /// <summary>
            /// 全部查询或者ID查询
            /// </summary>
            /// <param name="id"></param>
            /// <returns></returns>
            public static Message Query(long? id)
            {
                // With no id, the message carries no row at all. With an id, it carries one row
                // holding tag "1".
                Message message = Packet.CreateRequestMessage(DeliveryHours.RequestType.QUERY,
                    RuntimeValues.ActiveMarketId);

                if (id != null)
                {
                    DataRow record = message.NewRow();
                    record.SetLong(DeliveryHours.Tag.ID, id.Value);
                }

                logger.Debug(message.ToString());
                return message;

            }


        }


        public class QueryResponse : MessageConverter
        {
            private static Logger logger = LoggerManager.GetLogger(typeof(DeliveryHours.QueryResponse));

            /// <summary>
            /// Unlike the risk converters, this does not check IsEmpty. It returns null for a
            /// non-zero header "749" and a list, possibly empty, on success. hoursList stays null
            /// when a record has no group "3".
            /// </summary>
            public Object Convert(Message message)
            {
                logger.Debug(message.ToString());

                int errorCode = message.Header.GetInt(Packet.RESPONSE_CODE);

                List<HoursInfo> infos = null;

                if (errorCode == 0)
                {

                    infos = new List<HoursInfo>();

                    foreach (DataRow record in message)
                    {
                        HoursInfo info = new HoursInfo();

                        //ID
                        info.Id = record.GetLong(DeliveryHours.Tag.ID);
                        //营业时间名称
                        info.Name = record.GetString(DeliveryHours.Tag.NAME);
                        //具体时间段列表

                        DataGroup hoursGroup = record.GetGroup(DeliveryHours.Tag.HOURS_GROUP);

                        if (hoursGroup != null)
                        {
                            info.hoursList = new List<HourItem>();
                            
                            foreach (DataRow itemRecord in hoursGroup)
                            {

                                HourItem item = new HourItem();

                                item.StartTime =  itemRecord.GetString(DeliveryHours.Tag.TIME_START);
                                item.EndTime = itemRecord.GetString(DeliveryHours.Tag.TIME_END);
                                item.Status = itemRecord.GetString(DeliveryHours.Tag.STATUS);

                                info.hoursList.Add(item);
                                
                            }
                        }
                        infos.Add(info);
                    }
                }

                return infos;
            }
        }

        public class EditResponse : MessageConverter
        {
            private static Logger logger = LoggerManager.GetLogger(typeof(DeliveryHours.EditResponse));

            /// <summary>
            /// Returns a boxed long taken from the first row only. The result is 0 when header
            /// "749" is non-zero or when no row is present.
            /// </summary>
            public Object Convert(Message message)
            {
                logger.Debug(message.ToString());

                long id = 0;

                int errorCode = message.Header.GetInt(Packet.RESPONSE_CODE);



                if (errorCode != 0)
                {
                    logger.Error("error code {0}", errorCode);
                }
                else
                {
                    foreach (DataRow record in message)
                    {
                        id = record.GetLong(DeliveryHours.Tag.ID);
                        break;
                    }
                }

                return id;
            }
        }


        /// <summary>
        /// Request codes: EDIT is "1101" and QUERY is "1102".
        /// </summary>
        public static class RequestType
        {
            public const string QUERY = "1102";

            public const string EDIT = "1101";
        }

        /// <summary>
        /// ID, NAME and HOURS_GROUP are top-level fields. TIME_START, TIME_END and STATUS belong to
        /// rows inside HOURS_GROUP, which is why the values repeat.
        /// </summary>
        public static class Tag
        {
            /// <summary>
            /// ID
            /// </summary>
            public const string ID = "1";
            /// <summary>
            /// 营业时间名称
            /// </summary>
            public const string NAME = "2";
            /// <summary>
            /// 营业时间组
            /// </summary>
            public const string HOURS_GROUP = "3";
            /// <summary>
            /// 开始时间
            /// </summary>
            public const string TIME_START = "1";
            /// <summary>
            /// 结束时间
            /// </summary>
            public const string TIME_END = "2";
            /// <summary>
            /// 状态
            /// </summary>
            public const string STATUS = "3";
        }


    }
}

using System;
using System.Collections.Generic;
using JALRITIA.DORVITEC.Trade.Data;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Trade.Protocol
{
    /// <summary>
    /// 公告查询（416, the manage side's bulletin query type and tags): request 1 user id,
    /// 2 status, 5 start, 6 limit, 9 key word; reply 1 start, 2 limit, 3 total size, group 4
    /// {5 id, 6 title, 7 content, 8 time, 9 type, 10 invalid time}. 公告不再弹出 (417) sends
    /// 1 user id and 5 bulletin id.
    /// </summary>
    internal static class BulletinQuery_416
    {
        private const string USER_ID = "1";
        private const string STATUS = "2";
        private const string START = "5";
        private const string LIMIT = "6";
        private const string KEY_WORD = "9";

        public static class Request
        {
            public static Message Create(string userId, string status, string keyWord, int start, int limit, long operatorId)
            {
                Message message = Packet.CreateRequestMessage(((int)MessageType.BulletinQuery).ToString(), null, null, null, operatorId.ToString(), null);
                DataRow row = message.NewRow();
                row.SetString(USER_ID, userId);
                if (!String.IsNullOrEmpty(status))
                {
                    row.SetString(STATUS, status);
                }
                if (!String.IsNullOrEmpty(keyWord))
                {
                    row.SetString(KEY_WORD, keyWord);
                }
                row.SetInt(START, start);
                row.SetInt(LIMIT, limit);
                return message;
            }

            public static Message CreateUnPop(string userId, long bulletinId, long operatorId)
            {
                Message message = Packet.CreateRequestMessage(((int)MessageType.BulletinUnPop).ToString(), null, null, null, operatorId.ToString(), null);
                message.NewRow().SetString(USER_ID, userId).SetLong(ID, bulletinId);
                return message;
            }
        }

        private const string RES_START = "1";
        private const string RES_LIMIT = "2";
        private const string TOTAL_SIZE = "3";
        private const string GROUP_NOTICES = "4";
        private const string ID = "5";
        private const string TITLE = "6";
        private const string CONTENT = "7";
        private const string TIME = "8";
        private const string TYPE = "9";
        private const string INVALID_TIME = "10";

        public class Response : IPacketParser<PageResult<BulletinInfo>>
        {
            public Dealer Dealer { get; private set; }

            public Response(Dealer dealer)
            {
                Dealer = dealer;
            }

            public IPacketResult<PageResult<BulletinInfo>> Parse(Message message)
            {
                message.ParseBody();
                PageResult<BulletinInfo> page = null;
                if (message.Count > 0)
                {
                    DataRow row = message[0];
                    var list = new List<BulletinInfo>();
                    DataGroup group = row.GetGroup(GROUP_NOTICES);
                    if (group != null)
                    {
                        foreach (DataRow r in group)
                        {
                            list.Add(new BulletinInfo(r.GetLong(ID), r.GetString(TITLE), r.GetString(CONTENT),
                                r[TYPE] != null ? (BulletinType)r.GetInt(TYPE) : BulletinType.Normal,
                                r[TIME] != null ? r.GetDate(TIME) : DateTime.MinValue,
                                r[INVALID_TIME] != null ? r.GetDate(INVALID_TIME) : DateTime.MaxValue));
                        }
                    }
                    page = new PageResult<BulletinInfo>(row.GetInt(RES_START), row.GetInt(RES_LIMIT), row.GetInt(TOTAL_SIZE), list);
                }
                return new PacketResult<PageResult<BulletinInfo>>(message.MessageType(), page, message.ResponseCode());
            }

            IPacketResult IPacketParser.Parse(Message message)
            {
                return Parse(message);
            }
        }
    }
}

/*
 * Builds outgoing warehouse-receipt request messages for the active market and turns the server's
 * replies into result objects. Each Request method creates a message with one of the MessageType
 * codes through Packet.CreateRequestMessage. It fills a row with numbered string field keys, adds
 * attachment rows as group 11 and memo rows as group 12 where there are any, logs the message at
 * debug level and returns it without sending it. The nested Response classes are MessageConverter
 * implementations: the three write converters return the header response code, while the two query
 * converters rebuild a VoucherInfo page or a single VoucherDetailInfo only when that code is 0.
 * Request and response code use the same field keys for the same properties, for example 10 for
 * the voucher id and 1 to 6 for member, credential, exchange, goods, weight and quantity.
 */
using System;
using System.Collections.Generic;
using JALRITIA.Net;
using static JALRITIA.DORVITEC.Manage.Data.Clearing.FinancingModule.EntityClass;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.FinancingModule
{
    /// <summary>
    /// Acts only as a container: it holds the shared logger and nests the message codes, request
    /// builders and response converters, and it keeps no instance state.
    /// </summary>
    public class Voucher
    {
        /// <summary>
        /// Every nested builder and converter logs through this one logger, writing the full
        /// message text at debug level just before returning.
        /// </summary>
        private static Logger logger = LoggerManager.GetLogger(typeof(Voucher));

        /// <summary>
        /// Message type codes passed to Packet.CreateRequestMessage; each request builder picks
        /// exactly one, and both Add overloads share ADD.
        /// </summary>
        public class MessageType
        {
            /// <summary>
            /// 添加仓单(1328)
            /// </summary>
            public const string ADD = "1328";

            /// <summary>
            /// 编辑仓单(1329)
            /// </summary>
            public const string EDIT = "1329";

            /// <summary>
            /// 删除仓单(1333)
            /// </summary>
            public const string DELETE = "1333";

            /// <summary>
            /// 查询仓单(1332)
            /// </summary>
            public const string QUERY = "1332";

            /// <summary>
            /// 查询仓单详情(1336)
            /// </summary>
            public const string QUERY_DETAIL = "1336";
        }

        /// <summary>
        /// Static factories that only assemble messages; nothing here sends them, waits for a reply
        /// or checks field values.
        /// </summary>
        public class Request
        {
            /// <summary>
            /// 添加仓单
            /// </summary>
            /// <param name="info"></param>
            /// <returns></returns>
            public static Message Add(VoucherDetailInfo info)
            {
                // The market id is read from RuntimeValues.ActiveMarketId on each call, so every
                // message carries whichever market is active when it is built.
                Message message = Packet.CreateRequestMessage(
                    MessageType.ADD,
                    RuntimeValues.ActiveMarketId);

                // The row is created before the null check, so a null info still yields a message
                // holding one empty row rather than none.
                DataRow row = message.NewRow();
                if (info != null)
                {
                    row.SetString("1", info.MemberId);//会员代码 
                    row.SetString("2", info.CredentialNumber);//证件号 
                    row.SetString("3", info.ExchangeId);//交易所代码 
                    row.SetString("4", info.GoodsId);//品种编码 
                    row.SetDouble("5", info.Weight);//重量 
                    row.SetLong("6", info.Qtt);//数量 
                    // Field 7 is written only when an expiry time exists; otherwise the key is
                    // absent instead of carrying a default date.
                    if (info.ExpiredTime != null)
                    {
                        row.SetDate("7", (DateTime)info.ExpiredTime);//质押到期时间 
                    }

                    // A null or empty attachment list sends no group 11 at all, rather than an
                    // empty group.
                    if (info.SlaveInfos != null && info.SlaveInfos.Count > 0)
                    {
                        // Each attachment becomes one row of the nested group; the row is filled
                        // in place right after NewRow, with no separate add call.
                        DataGroup groupSlave = new DataGroup();
                        foreach (SlaveInfo detail in info.SlaveInfos)
                        {
                            DataRow detailRow = groupSlave.NewRow();
                            detailRow.SetString("1", detail.FileName);//附件名称 
                            detailRow.SetString("2", detail.FilePath);//附件类型 
                        }
                        row.SetGroup("11", groupSlave);//附件 
                    }

                    // Memo rows here carry fields 12 to 16 only; unlike the batch overload and
                    // Edit, this single add never writes memo id 11.
                    if (info.MemoInfos != null && info.MemoInfos.Count > 0)
                    {
                        DataGroup groupDetail = new DataGroup();
                        foreach (VoucherMemoInfo detail in info.MemoInfos)
                        {
                            DataRow detailRow = groupDetail.NewRow();
                            detailRow.SetString("12", detail.WareHouseName);//仓库名称 
                            detailRow.SetString("13", detail.Position);//仓位 
                            detailRow.SetString("14", detail.VNumber);//仓单号 
                            detailRow.SetDouble("15", detail.Weight);//重量 
                            detailRow.SetString("16", detail.Remark);//备注 
                        }
                        row.SetGroup("12", groupDetail);//备忘录 
                    }
                }
                logger.Debug(message.ToString());
                return message;
            }

            /// <summary>
            /// 批量导入
            /// </summary>
            /// <param name="infos"></param>
            /// <returns></returns>
            public static Message Add(List<VoucherDetailInfo> infos)
            {
                // All vouchers travel in one ADD message, one top-level row per list entry in list
                // order; a three-item list gives three rows.
                Message message = Packet.CreateRequestMessage(
                    MessageType.ADD,
                    RuntimeValues.ActiveMarketId);
                // A null or empty list returns a message with no rows at all.
                if (infos != null && infos.Count > 0)
                {
                    for (int i = 0; i < infos.Count; i++)
                    {
                        VoucherDetailInfo info = infos[i];
                        // NewRow comes before the null check, so a null entry still takes an empty
                        // row and row i always lines up with infos[i].
                        DataRow row = message.NewRow();
                        if (info != null)
                        {
                            row.SetString("1", info.MemberId);//会员代码 
                            row.SetString("2", info.CredentialNumber);//证件号 
                            row.SetString("3", info.ExchangeId);//交易所代码 
                            row.SetString("4", info.GoodsId);//品种编码 
                            row.SetDouble("5", info.Weight);//重量 
                            row.SetLong("6", info.Qtt);//数量 
                            if (info.ExpiredTime != null)
                            {
                                row.SetDate("7", (DateTime)info.ExpiredTime);//质押到期时间 
                            }

                            if (info.SlaveInfos != null && info.SlaveInfos.Count > 0)
                            {
                                DataGroup groupSlave = new DataGroup();
                                foreach (SlaveInfo detail in info.SlaveInfos)
                                {
                                    DataRow detailRow = groupSlave.NewRow();
                                    detailRow.SetString("1", detail.FileName);//附件名称 
                                    detailRow.SetString("2", detail.FilePath);//附件类型 
                                }
                                row.SetGroup("11", groupSlave);//附件 
                            }

                            if (info.MemoInfos != null && info.MemoInfos.Count > 0)
                            {
                                DataGroup groupDetail = new DataGroup();
                                foreach (VoucherMemoInfo detail in info.MemoInfos)
                                {
                                    DataRow detailRow = groupDetail.NewRow();
                                    // Field 11 is sent only for memos that already carry an id;
                                    // new memos get theirs from the server.
                                    if (detail.MemoId != null)
                                    {
                                        detailRow.SetLong("11", detail.MemoId);//备忘录ID（服务端生成） 
                                    }
                                    detailRow.SetString("12", detail.WareHouseName);//仓库名称 
                                    detailRow.SetString("13", detail.Position);//仓位 
                                    detailRow.SetString("14", detail.VNumber);//仓单号 
                                    detailRow.SetDouble("15", detail.Weight);//重量 
                                    detailRow.SetString("16", detail.Remark);//备注 
                                }
                                row.SetGroup("12", groupDetail);//备忘录 
                            }
                        }
                    }
                }
                logger.Debug(message.ToString());
                return message;
            }

            /// <summary>
            /// 编辑仓单
            /// </summary>
            /// <param name="info"></param>
            /// <returns></returns>
            public static Message Edit(VoucherDetailInfo info)
            {
                // Sends the same voucher fields as the single Add, plus info.ID in field 10.
                Message message = Packet.CreateRequestMessage(
                    MessageType.EDIT,
                    RuntimeValues.ActiveMarketId);

                DataRow row = message.NewRow();
                if (info != null)
                {
                    row.SetString("1", info.MemberId);//会员代码 
                    row.SetString("2", info.CredentialNumber);//证件号 
                    row.SetString("3", info.ExchangeId);//交易所代码 
                    row.SetString("4", info.GoodsId);//品种编码 
                    row.SetDouble("5", info.Weight);//重量 
                    row.SetLong("6", info.Qtt);//数量 
                    if (info.ExpiredTime != null)
                    {
                        row.SetDate("7", (DateTime)info.ExpiredTime);//质押到期时间 
                    }
                    // Written with no check, so info.ID is sent whatever its value.
                    row.SetLong("10", info.ID);//仓单ID（服务端生成） 
                    if (info.SlaveInfos != null && info.SlaveInfos.Count > 0)
                    {
                        DataGroup groupSlave = new DataGroup();
                        foreach (SlaveInfo detail in info.SlaveInfos)
                        {
                            DataRow detailRow = groupSlave.NewRow();
                            detailRow.SetString("1", detail.FileName);//附件名称 
                            detailRow.SetString("2", detail.FilePath);//附件类型 
                        }
                        row.SetGroup("11", groupSlave);//附件 
                    }

                    if (info.MemoInfos != null && info.MemoInfos.Count > 0)
                    {
                        DataGroup groupDetail = new DataGroup();
                        foreach (VoucherMemoInfo detail in info.MemoInfos)
                        {
                            DataRow detailRow = groupDetail.NewRow();
                            // Unlike the batch Add, memo id 11 is written for every memo without a
                            // null test.
                            detailRow.SetLong("11", detail.MemoId);//备忘录ID（服务端生成） 
                            detailRow.SetString("12", detail.WareHouseName);//仓库名称 
                            detailRow.SetString("13", detail.Position);//仓位 
                            detailRow.SetString("14", detail.VNumber);//仓单号 
                            detailRow.SetDouble("15", detail.Weight);//重量 
                            detailRow.SetString("16", detail.Remark);//备注 
                        }
                        row.SetGroup("12", groupDetail);//备忘录 
                    }
                }
                logger.Debug(message.ToString());
                return message;
            }

            /// <summary>
            /// 删除仓单
            /// </summary>
            /// <param name="voucherId"></param>
            /// <returns></returns>
            public static Message Delete(long voucherId)
            {
                // A delete carries nothing but the voucher id in field 10, the same key Edit and
                // QueryDetail use.
                Message message = Packet.CreateRequestMessage(
                    MessageType.DELETE,
                    RuntimeValues.ActiveMarketId);
                DataRow row = message.NewRow();
                row.SetLong("10", voucherId);//仓单ID（服务端生成） 
                logger.Debug(message.ToString());
                return message;
            }

            /// <summary>
            /// 查询仓单
            /// </summary>
            /// <param name="memberId"></param>
            /// <param name="credentialNumber"></param>
            /// <param name="exchangeId"></param>
            /// <param name="goodsId"></param>
            /// <param name="voucherId"></param>
            /// <param name="status"></param>
            /// <param name="start"></param>
            /// <param name="limit"></param>
            /// <returns></returns>
            public static Message Query(string memberId, string credentialNumber, string exchangeId, string goodsId, long? voucherId, string status, int start, int limit)
            {
                Message message = Packet.CreateRequestMessage(
                    MessageType.QUERY,
                    RuntimeValues.ActiveMarketId);
                // Fields 1 to 4 and 13 are set even when their arguments are null or empty; only
                // the voucher id is left out, when it has no value.
                DataRow row = message.NewRow();
                row.SetString("1", memberId);//会员代码 
                row.SetString("2", credentialNumber);//证件号 
                row.SetString("3", exchangeId);//交易所代码 
                row.SetString("4", goodsId);//品种编码 
                if (voucherId != null)
                    row.SetLong("10", voucherId.Value);
                // The status filter goes under request key 13, while the reply carries each
                // voucher's status under 23.
                row.SetString("13", status);
                // Paging goes in fields 100 and 101; for example start 40 with limit 20 writes 40
                // and 20, and the Query converter reads the same keys plus 102 back from the
                // reply.
                row.SetInt("100", start);
                row.SetInt("101", limit);
                logger.Debug(message.ToString());
                return message;
            }

            /// <summary>
            /// 查询仓单详情
            /// </summary>
            /// <param name="voucherId"></param>
            /// <returns></returns>
            public static Message QueryDetail(long voucherId)
            {
                // Like Delete, only field 10 is sent; the reply is read by the QueryDetail
                // converter below.
                Message message = Packet.CreateRequestMessage(
                    MessageType.QUERY_DETAIL,
                    RuntimeValues.ActiveMarketId);
                DataRow row = message.NewRow();
                row.SetLong("10", voucherId);//仓单ID（服务端生成） 
                logger.Debug(message.ToString());
                return message;
            }
        }

        //-------------------Response
        public class Response
        {
            /// <summary>
            /// Returns the header response code as a boxed int and leaves testing it to the caller;
            /// the query converters treat 0 as success.
            /// </summary>
            public class Add : MessageConverter
            {
                public object Convert(Message message)
                {
                    logger.Debug(message.ToString());

                    int error = message.Header.GetInt(Packet.RESPONSE_CODE);

                    return error;
                }
            }

            /// <summary>
            /// Same behaviour as the Add converter: only the response code comes back.
            /// </summary>
            public class Edit : MessageConverter
            {
                public object Convert(Message message)
                {
                    logger.Debug(message.ToString());

                    int error = message.Header.GetInt(Packet.RESPONSE_CODE);

                    return error;
                }
            }

            /// <summary>
            /// Same behaviour as the Add converter: only the response code comes back.
            /// </summary>
            public class Delete : MessageConverter
            {
                public object Convert(Message message)
                {
                    logger.Debug(message.ToString());

                    int error = message.Header.GetInt(Packet.RESPONSE_CODE);

                    return error;
                }
            }

            public class Query : MessageConverter
            {
                public object Convert(Message message)
                {
                    logger.Debug(message.ToString());
                    int error = message.Header.GetInt(Packet.RESPONSE_CODE);
                    PageResultSum<VoucherInfo, double> pageResult = null;
                    // A page is built only for code 0 with at least one row; any other reply
                    // returns null, which is distinct from an empty page.
                    if (error == 0 && message.Count > 0)
                    {
                        List<VoucherInfo> list = new List<VoucherInfo>();
                        // Paging values and the weight total come from the first row only, while
                        // the vouchers themselves sit in group 1 of that row.
                        int start = message[0].GetInt("100");
                        int limit = message[0].GetInt("101");
                        int nextStart = message[0].GetInt("102");
                        double totalWeight = message[0].GetDouble("34"); // 重量合计

                        DataGroup group = message[0].GetGroup("1");
                        // A missing or empty group still yields a page, with an empty list and the
                        // paging and total values read above.
                        if (group != null && group.Count > 0)
                        {
                            foreach (DataRow item in group)
                            {
                                VoucherInfo info = new VoucherInfo();
                                info.MemberId = item.GetString("1");//会员代码 
                                info.CredentialNumber = item.GetString("2");//证件号 
                                info.ExchangeId = item.GetString("3");//交易所代码 
                                info.GoodsId = item.GetString("4");//品种编码 
                                info.Weight = item.GetDouble("5");//重量 
                                info.Qtt = item.GetLong("6");//数量 
                                // Optional fields 7, 8, 9 and 22 are read only when present, so
                                // absent values keep the VoucherInfo defaults instead of going
                                // through GetDate or GetLong.
                                if (item["7"] != null)
                                {
                                    info.ExpiredTime = item.GetDate("7");//质押到期时间 
                                }
                                if (item["8"] != null)
                                {
                                    info.Operator = item.GetLong("8");//操作员 
                                }
                                if (item["9"] != null)
                                {
                                    info.OperateTime = item.GetDate("9");//操作时间 
                                }
                                info.ID = item.GetLong("10");//仓单ID（服务端生成） 
                                info.AuditOpinion = item.GetString("21");//审核意见 
                                if (item["22"] != null)
                                {
                                    info.AuditTime = item.GetDate("22");//审核时间 
                                }
                                info.Status = item.GetString("23");//状态 
                                list.Add(info);
                            }
                        }
                        // Argument order is start, limit, next start, list, then the field 34
                        // weight total.
                        pageResult = new PageResultSum<VoucherInfo, double>(start, limit, nextStart, list,totalWeight);
                    }
                    return pageResult;
                }
            }

            public class QueryDetail : MessageConverter
            {
                public object Convert(Message message)
                {
                    logger.Debug(message.ToString());
                    int error = message.Header.GetInt(Packet.RESPONSE_CODE);
                    VoucherDetailInfo info = null;
                    // Only code 0 with at least one row yields a result; otherwise null is
                    // returned.
                    if (error == 0 && message.Count > 0)
                    {
                        // The loop ends with break, so only the first row is converted and any
                        // further rows are ignored.
                        foreach (DataRow item in message)
                        {
                            info = new VoucherDetailInfo();
                            info.MemberId = item.GetString("1");//会员代码 
                            info.CredentialNumber = item.GetString("2");//证件号 
                            info.ExchangeId = item.GetString("3");//交易所代码 
                            info.GoodsId = item.GetString("4");//品种编码 
                            info.Weight = item.GetDouble("5");//重量 
                            info.Qtt = item.GetLong("6");//数量 
                            if (item["7"] != null)
                            {
                                info.ExpiredTime = item.GetDate("7");//质押到期时间 
                            }
                            if (item["8"] != null)
                            {
                                info.Operator = item.GetLong("8");//操作员 
                            }
                            if (item["9"] != null)
                            {
                                info.OperateTime = item.GetDate("9");//操作时间 
                            }
                            info.ID = item.GetLong("10");//仓单ID（服务端生成） 
                            info.AuditOpinion = item.GetString("21");//审核意见 
                            if (item["22"] != null)
                            {
                                info.AuditTime = item.GetDate("22");//审核时间 
                            }
                            info.Status = item.GetString("23");//状态 
                            // Attachment and memo lists are created only when their group has
                            // rows; otherwise SlaveInfos and MemoInfos are left as the new object
                            // has them.
                            DataGroup group = item.GetGroup("11");
                            if (group != null && group.Count > 0)
                            {
                                info.SlaveInfos = new List<SlaveInfo>();
                                foreach (DataRow slave in group)
                                {
                                    SlaveInfo slaveInfo = new SlaveInfo();
                                    slaveInfo.FileName = slave.GetString("1");//附件名称 
                                    slaveInfo.FilePath = slave.GetString("2");//附件类型 
                                    info.SlaveInfos.Add(slaveInfo);
                                }
                            }

                            // The same variable is reused for the memo group under key 12.
                            group = item.GetGroup("12");
                            if (group != null && group.Count > 0)
                            {
                                info.MemoInfos = new List<VoucherMemoInfo>();
                                foreach (DataRow detail in group)
                                {
                                    VoucherMemoInfo detailInfo = new VoucherMemoInfo();
                                    // Memo id 11 is read with no presence test, while operator 17
                                    // and time 18 are read only when present.
                                    detailInfo.MemoId = detail.GetLong("11");//备忘录ID（服务端生成） 
                                    detailInfo.WareHouseName = detail.GetString("12");//仓库名称 
                                    detailInfo.Position = detail.GetString("13");//仓位 
                                    detailInfo.VNumber = detail.GetString("14");//仓单号 
                                    detailInfo.Weight = detail.GetDouble("15");//重量 
                                    detailInfo.Remark = detail.GetString("16");//备注 
                                    if (detail["17"] != null)
                                    {
                                        detailInfo.Operator = detail.GetLong("17");//操作员 
                                    }
                                    if (detail["18"] != null)
                                    {
                                        detailInfo.OperateTime = detail.GetDate("18");//操作时间 
                                    }
                                    info.MemoInfos.Add(detailInfo);
                                }
                            }
                            break;
                        }
                    }
                    return info;
                }
            }
        }
    }

}

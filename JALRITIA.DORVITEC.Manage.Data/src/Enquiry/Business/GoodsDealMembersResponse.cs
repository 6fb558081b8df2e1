using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Logs;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Business
{
    /// <summary>
    /// 商品成交会员统计信息
    /// </summary>
    public class GoodsDealMembersResponse
    {
        /// <summary>
        /// 查询月
        /// </summary>
        public string Month { get; set; }
        /// <summary>
        /// 商品ID
        /// </summary>
        public string GoodsId { get; set; }
        /// <summary>
        /// 商品名
        /// </summary>
        public string GoodsName { get; set; }
        /// <summary>
        /// 参与会员数
        /// </summary>
        public long MemberCount { get; set; }
    }

    /// <summary>
    /// 查询商品成交会员统计 返回
    /// </summary>
    public class GoodsDealMembersQueryResponse : MessageConverter
    {
        /// <summary>
        /// The logger is keyed to the row type rather than to this converter.
        /// </summary>
        private static Logger logger = LoggerManager.GetLogger(typeof(GoodsDealMembersResponse));  
        /// <summary>
        /// convert message to list of goods deal members
        /// </summary>
        /// <param name="message"></param>
        /// <returns>list of goods deal members</returns>
        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            List<GoodsDealMembersResponse> goodsDealInfo = null;
            //访问系统级错误吗
            int code = 0;
            // Any nonzero response code is only logged, and the caller receives null rather than
            // an empty list.
            if ((code = message.Header.GetInt(DataTag.ResponseCode)) != 0) //返回是否请求
            {
                logger.Error("code: {0}", code);
            }
            else
            {
                //增加返回数据
                goodsDealInfo = new List<GoodsDealMembersResponse>();
                foreach (DataRow item in message)
                {
                    GoodsDealMembersResponse GoodsDeal = new GoodsDealMembersResponse();//返回商品相关信息
                    GoodsDeal.Month = item.GetString(GoodsDealMembersTag.Month);    //查询月
                    GoodsDeal.GoodsId = item.GetString(GoodsDealMembersTag.GoodsId);    //商品ID
                    GoodsDeal.GoodsName = item.GetString(GoodsDealMembersTag.GoodsName);    //商品名
                    // MemberCount is read as a long, matching the property type.
                    GoodsDeal.MemberCount = item.GetLong(GoodsDealMembersTag.MemberCount);   //参与会员数
                    goodsDealInfo.Add(GoodsDeal);
                }
            }
            return goodsDealInfo;
        }
    }
}

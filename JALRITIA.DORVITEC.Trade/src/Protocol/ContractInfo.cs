/*
 * Reads common header fields from network messages and parses the contract-parameter reply into
 * ContractInfo objects. PacketUtils adds extension methods that each fetch one header tag, which
 * the protocol parsers use when building results. ContractInfo_54.Response turns each body row of
 * a reply into one contract, keeping row order.
 */
using System.Text;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Trade.Protocol
{
    internal static class PacketUtils
    {
        public const int Success = 0;

        /// <summary>
        /// 获得响应码
        /// </summary>
        /// <param name="message"></param>
        public static int ResponseCode(this JALRITIA.Net.Message message)
        {
            // Uses the tag constant Packet.RESPONSE_CODE; the other helpers here use literal tags.
            return message.Header.GetInt(Packet.RESPONSE_CODE);
        }

        /// <summary>
        /// 获得消息类型
        /// </summary>
        public static MessageType MessageType(this JALRITIA.Net.Message message)
        {
            // The header integer is cast directly to MessageType, so a number outside the enum
            // comes back unchanged.
            return (MessageType)message.Header.GetInt("35");
        }

        /// <summary>
        /// 获得交易所ID
        /// </summary>
        public static string ExchangeId(this JALRITIA.Net.Message message)
        {
            // These ID helpers read the header only, never body rows.
            return message.Header.GetString("207");
        }

        /// <summary>
        /// 获得合约ID
        /// </summary>
        public static string ContractId(this JALRITIA.Net.Message message)
        {
            return message.Header.GetString("55");
        }

        /// <summary>
        /// 获得会员ID
        /// </summary>
        public static string MemberId(this JALRITIA.Net.Message message)
        {
            return message.Header.GetString("49");
        }

        /// <summary>
        /// 是否是请求上送消息
        /// </summary>
        public static bool IsRequest(this JALRITIA.Net.Message message)
        {
            // Forwards to Packet.IsRequest so callers can use extension syntax.
            return JALRITIA.Net.Packet.IsRequest(message);
        }

        public static long Sequence(this JALRITIA.Net.Message message)
        {
            return message.Header.GetLong("34"); // 获取序列号 34
        }
    }

    /// <summary>
    /// 向服务器请求交易参数，服务器透传到中心客户端响应。
    /// </summary>
    /// <remarks>
    /// <para>响应帧： <see cref="Response"/> 。</para>
    /// </remarks>
    internal static class ContractInfo_54
    {
        // 交易合约信息（请求交易参数信息查询 54），合约编号4位，5位字符，前2位为交易所编号。后3位为当前交易所的合约顺序码，必须保证该合约属性上传时在所有交易所的合约中的唯一性

        /// <summary>
        /// 应答消息体
        /// </summary>
        public class Response : IPacketParser<ContractInfo[]>
        {
            public const string EXCHANGE_ID = "1"; // 1 交易所ID，int 4，交易所标识
            public const string CONTRACT_ID = "2"; // 2 合约编号，string 5，交易所编码+当前交易所合约顺序码
            public const string CONTRACT_NAME = "3"; // 3 合约名称，string 50
            public const string CONTRACT_TYPE = "4"; // 4 合约类型（E为电子，S为电子远期、C为普通、P为电费结算、Q为电费结算远期、D为大宗商品远期、R为大宗商品）
            public const string GOODS_ID = "5"; // 5 所属商品编号
            public const string INIT_PRICE = "6"; // 6 加工计价基准价（P电费结算及Q电费结算远期合约不使用，E未使用）
            public const string BEGIN_DAY = "7"; // 7 启用日（如：20140619）
            public const string END_DAY = "8"; // 8 终止日期
            public const string TIME_ID = "9"; // 9 交易时段ID，每个交易所单独维护
            public const string PRIVILEGE_ID = "10"; // 10 交易权限ID
            public const string UP = "14"; // 14 涨幅
            public const string DOWN = "15"; // 15 跌幅
            public const string RATIO = "16"; // 16 涨跌幅率及值涨跌幅为百分比（true），非百分比（false）
            public const string UPDOWN_BASE = "20"; // 20 商品涨跌幅基础值
            public const string FUSE = "22"; // 22 合约熔断
            public const string MAX_QTT = "24"; // 24 最大委托数量
            public const string MIN_QTT = "25"; // 25 最小委托数量
            public const string EACH_UNIT = "26"; // 26 单位发标折算数
            public const string UNIT = "27"; // 27 交收单位
            public const string PRICE_TYPE = "28"; // 28 有无限制价位
            public const string PRICE_TO_EACH = "29"; // 29 交易价每单位体积
            public const string PRICE_UNIT = "30"; // 30 价格单位
            public const string MIN_DIFF_PRICE = "31"; // 31 最小价格变动单位
            public const string MIN_DELIVERY_QTT = "32"; // 32 最小申请提货量
            public const string TAX_RATE = "33"; // 33 税率
            public const string CLEARING_PRICE_TYPE = "34"; // 34 清算价格算法类型
            public const string DELIVERY_TYPE = "35"; // 35 交割品种，如：电力、煤炭
            public const string POSITION_LIMIT = "36"; // 36 持仓限额
            public const string BALANCE_PRICE_TYPE = "37"; // 37 结算价格算法类型
            public const string BALANCE_TYPE = "38"; // 38 交易数量单位（如：MWh, T, Mmbtu等）
            private const string IS_VALID = "39"; // 39 是否有效
            private const string STATUS = "40"; // 40 合约状态
            private const string EXCHANGE_RATE = "42"; // 42 汇率，为空时取1

            public Response(Dealer dealer)
            {
                this.Dealer = dealer;
            }

            public Dealer Dealer { get; private set; }

            public IPacketResult<ContractInfo[]> Parse(JALRITIA.Net.Message message)
            {
                // 解包
                message.ParseBody();
                // 创建结果对象
                PacketResult<ContractInfo[]> result = new PacketResult<ContractInfo[]>(PacketUtils.MessageType(message), new ContractInfo[message.Count]);
                // Rows fill the array in order. The result was created from only the message type
                // and the array, with no response code passed.
                for (int i = 0; i < message.Count; i++)
                {
                    JALRITIA.Net.DataRow row = message[i]; // 每一行对应一个合约对象实体
                    // The fields are passed by position, so their order must match the
                    // ContractInfo constructor's parameter order. Status is cast straight to
                    // ContractStatus, and a null or empty exchange rate becomes 1.0 before
                    // GetDouble would be called.
                    result.Result[i] = new ContractInfo(row.GetString(EXCHANGE_ID), row.GetString(CONTRACT_ID), row.GetString(CONTRACT_NAME), row.GetString(CONTRACT_TYPE), row.GetString(GOODS_ID), row.GetLong(INIT_PRICE), row.GetString(BEGIN_DAY), row.GetString(END_DAY), row.GetString(TIME_ID), row.GetInt(PRIVILEGE_ID), row.GetInt(UP), row.GetInt(DOWN), row.GetBool(RATIO), row.GetString(UPDOWN_BASE), row.GetInt(FUSE), row.GetLong(MAX_QTT), row.GetInt(MIN_QTT), row.GetDouble(EACH_UNIT), row.GetString(UNIT), row.GetString(PRICE_TYPE), row.GetString(PRICE_TO_EACH), row.GetString(PRICE_UNIT), row.GetLong(MIN_DIFF_PRICE), row.GetInt(MIN_DELIVERY_QTT), row.GetFloat(TAX_RATE), row.GetInt(CLEARING_PRICE_TYPE), row.GetString(DELIVERY_TYPE), row.GetLong(POSITION_LIMIT), row.GetInt(BALANCE_PRICE_TYPE), row.GetString(BALANCE_TYPE), row.GetBool(IS_VALID), (ContractStatus)row.GetInt(STATUS), string.IsNullOrEmpty(row.GetString(EXCHANGE_RATE)) ? 1d : row.GetDouble(EXCHANGE_RATE));
                }
                return result;
            }

            /// <override />
            IPacketResult IPacketParser.Parse(JALRITIA.Net.Message message)
            {
                // Untyped interface entry point that forwards to the typed Parse.
                return Parse(message);
            }
        }
    }
}

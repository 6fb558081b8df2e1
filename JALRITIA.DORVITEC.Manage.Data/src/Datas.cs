/*
 * Routes each incoming Message to a converter and an event chosen by the string in header field
 * "35". Create builds the registry with one AddMessageType call per known type. AddMessage then
 * looks up the type's DataAttribute and DataEvent, converts the message, and keeps the result in a
 * per-type list bounded by SaveCount when that count is nonzero. It then raises the event with the
 * result, header field "34" and the response code. ForEachData replays a type's retained results
 * and ends with null. The three dictionaries are the shared state, and each is locked on itself
 * whenever it is read or written.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Data.Base;
using JALRITIA.DORVITEC.Manage.Data.Member;
using JALRITIA.DORVITEC.Manage.Data.Trade;
using JALRITIA.DORVITEC.Manage.Data.Clearing;
using JALRITIA.DORVITEC.Manage.Data.Risk;
using JALRITIA.DORVITEC.Manage.Data.Enquiry;
using JALRITIA.DORVITEC.Manage.Data.Clearing.Fund;
using JALRITIA.DORVITEC.Manage.Data.Clearing.Finacing;
using static JALRITIA.DORVITEC.Manage.Data.Clearing.Fund.YZFManagement.Response;
using JALRITIA.DORVITEC.Manage.Data.Clearing.FinacingNew;
using static JALRITIA.DORVITEC.Manage.Data.Clearing.FinacingNew.VoucherPrice.Response;
using static JALRITIA.DORVITEC.Manage.Data.Clearing.FinacingNew.FinancingFirst.Response;
using static JALRITIA.DORVITEC.Manage.Data.Clearing.DeliveryManagement.DeliveryBrand;
using static JALRITIA.DORVITEC.Manage.Data.Clearing.DeliveryManagement.DeliveryGoods;
using static JALRITIA.DORVITEC.Manage.Data.Clearing.DeliveryManagement.DeliveryHours;
using static JALRITIA.DORVITEC.Manage.Data.Clearing.DeliveryManagement.DeliveryWareHouse;
using static JALRITIA.DORVITEC.Manage.Data.Clearing.DeliveryManagement.DeliveryContract;
using JALRITIA.DORVITEC.Manage.Data.Clearing.DeliveryManagement;
using static JALRITIA.DORVITEC.Manage.Data.Clearing.DeliveryManagement.DeliveryRegion;
using static JALRITIA.DORVITEC.Manage.Data.Member.GoodsMember;
using static JALRITIA.DORVITEC.Manage.Data.Clearing.Fund.FundAdjustAllotQuery;
using static JALRITIA.DORVITEC.Manage.Data.Clearing.Fund.FundAdjustAllotHistory;
using static JALRITIA.DORVITEC.Manage.Data.Clearing.Fund.CITICSign.Response;
using static JALRITIA.DORVITEC.Manage.Data.Clearing.Fund.LargeCustomer.Response;
using JALRITIA.DORVITEC.Manage.Data.Clearing.Delivery;
using JALRITIA.DORVITEC.Manage.Data.Clearing.Rereport;
using JALRITIA.DORVITEC.Manage.Data.Clearing.Wreceipt;
using System.Web;
using static JALRITIA.DORVITEC.Manage.Data.Clearing.Fund.PFFundInOut.Response;

namespace JALRITIA.DORVITEC.Manage.Data
{
    /// <summary>
    /// Instances come only from Create, because the constructor is private. Each method takes the
    /// dictionary locks it needs by itself, so callers do not hold an outer lock. A caller that
    /// needs more types can keep calling AddMessageType on the object Create returns.
    /// </summary>
    public class Datas
    {
        /// <summary>
        /// Holds one DataEvent per registered type, created by AddMessageType and replaceable
        /// through the indexer. A key can map to null if the indexer setter stores null; AddMessage
        /// then drops messages of that type, and AddMessageType will not recreate the event because
        /// the key already exists.
        /// </summary>
        private Dictionary<string, DataEvent> events;
        /// <summary>
        /// Holds the retained converted results per type, oldest first. AddMessage creates a list
        /// the first time a type with a nonzero SaveCount arrives, so types that only pass results
        /// through never get an entry here.
        /// </summary>
        private Dictionary<string, LinkedList<object>> datas;
        /// <summary>
        /// Holds the converter and retention settings per type. A key being present here is what
        /// makes AddMessage process that type at all; a type that has an event but no attribute is
        /// ignored.
        /// </summary>
        private Dictionary<string, DataAttribute> attributes;

        /// <summary>
        /// Each dictionary doubles as its own lock object, so all three must exist before any other
        /// member runs and must never be reassigned, or threads would lock different objects.
        /// </summary>
        private Datas()
        {
            events = new Dictionary<string, DataEvent>();
            datas = new Dictionary<string, LinkedList<object>>();
            attributes = new Dictionary<string, DataAttribute>();
        }

        /// <summary>
        /// Registers a type, or registers it again, and returns the same instance so calls can be
        /// chained. The attribute is always overwritten, so the last registration for a key decides
        /// its converter. The event is created only when the key is absent, so handlers already
        /// attached survive a second registration. For example, registering "156" twice leaves one
        /// DataEvent with its subscribers and the second QueryRoleResponse instance as the
        /// converter.
        /// </summary>
        public Datas AddMessageType(string messageType, DataAttribute attribute)
        {
            lock (attributes)
            {
                // This uses indexer assignment rather than Add, so a key that already exists has
                // its converter and count replaced instead of throwing. That is what happens in
                // Create for "151", "156" and "511".
                attributes[messageType] = attribute;
            }

            // The two locks are taken one after the other and never nested, as in AddMessage, so
            // the two methods never wait on each other's second lock while holding a first.
            // Between the two blocks another thread can see the new attribute before the event
            // exists; AddMessage then finds no event and drops that message.
            lock (events)
            {
                // This checks only whether the key exists, so a key whose event was set to null
                // through the indexer stays null here and is not recreated.
                if (!events.ContainsKey(messageType))
                {
                    // Each event is built with its type string and a reference back to this
                    // registry.
                    events[messageType] = new DataEvent(messageType, this);
                }
            }

            // Create ignores this return value; the chaining only helps callers that add types in
            // one expression.
            return this;
        }

        /// <summary>
        /// Calls action once for each retained item of the type, oldest first, and then once more
        /// with null, so the caller can treat null as the end of the replay. For an unknown type,
        /// or one that never stored anything, action receives only null. The whole walk, including
        /// the final null, runs under the datas lock. AddMessage on another thread therefore cannot
        /// append to or trim the list mid-walk, but it waits until every action call returns, so
        /// actions should return promptly.
        /// </summary>
        internal void ForEachData(string messageType, Action<object> action)
        {
            lock (datas)
            {
                LinkedList<object> data;
                // A type registered with SaveCount 0 never gets a list, because AddMessage returns
                // before creating one; such a type falls through to the null call alone.
                if (datas.TryGetValue(messageType, out data))
                {
                    // The list must not change during this loop. The lock is reentrant, so an
                    // action that leads to AddMessage for the same type on this thread would
                    // append while enumerating, and LinkedList enumeration then throws
                    // InvalidOperationException.
                    foreach (var item in data)
                    {
                        action(item);
                    }
                }

                // The null end marker is sent even when no list exists, and it is still sent
                // inside the lock, after the last item.
                action(null);
            }
        }

        /// <summary>
        /// Looks up the event by the exact type string. The getter returns null for unregistered
        /// types instead of throwing, so callers must check before subscribing. The setter adds or
        /// replaces an event without touching attributes, so an event set for a type with no
        /// attribute never fires from AddMessage. Replacing an event means the old one's
        /// subscribers receive no further messages, because AddMessage looks the event up on every
        /// call.
        /// </summary>
        public DataEvent this[string messageType]
        {
            get
            {
                lock (events)
                {
                    DataEvent ev;
                    // On a miss, TryGetValue leaves ev null and that null is returned. A null
                    // messageType makes Dictionary throw ArgumentNullException instead.
                    events.TryGetValue(messageType, out ev);
                    return ev;
                }
            }
            set
            {
                lock (events)
                {
                    // Assignment through the indexer both creates and overwrites, and it accepts
                    // null, which AddMessage later treats the same as no event.
                    events[messageType] = value;
                }
            }
        }

        /// <summary>
        /// 添加报文 - 即把数据处理并存储、对应的事件触发
        /// </summary>
        public void AddMessage(Message message)
        {
            // The type key is header field "35" read as a string, and it must match a registered
            // key character for character, so "0151" would not find "151". If this value is null,
            // the dictionary lookup below throws ArgumentNullException before anything is
            // converted or raised.
            string messageType = message.Header.GetString("35");
            DataAttribute attribute = null;
            // The lock is held only for the lookup. Conversion and event handlers below run
            // without any registry lock, so slow converters or handlers do not block other
            // threads' lookups.
            lock (attributes)
            {
                attributes.TryGetValue(messageType, out attribute);
            }

            // Unregistered types are dropped silently: no conversion, no storage and no event.
            if (null != attribute)
            {
                DataEvent ev = null;
                // The event is fetched under its own lock, separately from the attribute, so a
                // registration running at the same time can be seen half done; see AddMessageType.
                lock (events)
                {
                    events.TryGetValue(messageType, out ev);
                }

                // Both an attribute and a non-null event are required. Without the event, the
                // converter is not even called.
                if (null != ev)
                {
                    // Conversion happens before storage and before the event. If Convert throws,
                    // the exception leaves AddMessage, nothing is retained and no handler runs.
                    // Whatever Convert returns, null included, is what gets stored and passed to
                    // handlers.
                    object data = attribute.Converter.Convert(message);

                    // A count of 0 means pass-through: the result goes only to the event, and
                    // datas gets no entry for the type. In Create every registration passes 0 as
                    // DataAttribute's first argument.
                    if (0 == attribute.SaveCount)
                    {
                        // The event arguments are, in order, the converted object, header field
                        // "34" read as a long, and the header value under Packet.RESPONSE_CODE
                        // read as an int. The storing path below builds the same triple.
                        ev.Invoke(this, new DataEventArgs<object, long, int>(data, message.Header.GetLong("34"),
                            message.Header.GetInt(Packet.RESPONSE_CODE)));
                        // Returning here keeps pass-through results out of datas, so any number of
                        // messages of such a type adds nothing to the registry's memory.
                        return;
                    }

                    LinkedList<object> list;
                    // Creating the list, appending and trimming all happen in one lock block, so
                    // ForEachData never sees a list longer than the limit or one that is half
                    // updated.
                    lock (datas)
                    {
                        // The first stored message of a type creates its list and registers it
                        // under the same key used for the attribute.
                        if (!datas.TryGetValue(messageType, out list))
                        {
                            list = new LinkedList<object>();
                            datas[messageType] = list;
                        }

                        // Appending at the tail keeps the list oldest-first, which is the order
                        // ForEachData replays and the end RemoveFirst trims from.
                        list.AddLast(data);

                        // A positive count turns the list into a sliding window. With SaveCount 3,
                        // the fourth message makes Count 4, the first node is removed and the
                        // three newest remain. One removal per call is enough because each call
                        // adds exactly one item. A negative count skips trimming entirely, so the
                        // list keeps every message of that type.
                        if (attribute.SaveCount > 0 && list.Count > attribute.SaveCount)
                        {
                            list.RemoveFirst();
                        }
                    }

                    // The event is raised after the datas lock is released. A handler can
                    // therefore call ForEachData for this type and see the list including this
                    // item, unless later messages of the type have trimmed it by then.
                    ev.Invoke(this, new DataEventArgs<object, long, int>(data, message.Header.GetLong("34"),
                        message.Header.GetInt(Packet.RESPONSE_CODE)));
                }
            }
        }

        /// <summary>
        /// 绑定各个报文对应的信息
        /// </summary>
        public static Datas Create()
        {
            // Every registration below passes 0 as DataAttribute's first argument and a freshly
            // constructed converter, so no two keys share a converter instance even when they
            // share a converter class. Many converters are written with full namespace paths
            // because the same short or nested name exists in several namespaces or outer classes.
            // Others, such as SignOn, QueryBankInfo or TicketAddResponse, are written by short
            // name and resolve through the namespace and static imports at the top.
            Datas datas = new Datas();
            // Registration order matters only for keys that appear more than once: "151" here and
            // again in the clearing-member block, "156" twice in this block, and "511" in two
            // places with different converter classes. In each case the later call's converter is
            // the one AddMessage uses, and the event stays the one created by the first call.
            datas.AddMessageType("151", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Base.RegionInfo.Query.Response()));         //地域信息查询
            datas.AddMessageType("162", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Base.QueryOperatorInfoResponse()));         //操作员信息查询
            datas.AddMessageType("159", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Base.AddOperatorInfoResponse()));           //操作员信息增加
            datas.AddMessageType("156", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Base.QueryRoleResponse()));                //角色信息查询
            datas.AddMessageType("160", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Base.DeleteoOperatorInfoResponse()));       //操作员信息删除
            datas.AddMessageType("161", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Base.EditOperatorInfoResponse()));          //操作员信息编辑
            datas.AddMessageType("170", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Base.QueryOperatorInfoAllResponse()));      //查询所有操作员
            // The second "156" registration swaps in a new QueryRoleResponse instance of the same
            // class and leaves the existing event and its subscribers untouched.
            datas.AddMessageType("156", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Base.QueryRoleResponse()));                //角色信息查询
            datas.AddMessageType("155", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Base.EditRoleInfoResponse()));             //角色信息编辑
            datas.AddMessageType("153", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Base.AddRoleInfoResponse()));              //角色信息添加
            datas.AddMessageType("154", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Base.DeleteRoleInfoResponse()));           //角色信息删除
            // The role, menu and operator keys here each come as separate add, edit, delete and
            // query converters under the Base namespace. The bind keys "158" and "168" use a
            // single converter each for both directions.
            datas.AddMessageType("157", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Base.QueryRoleOperatorResponse()));        //查询角色已有的操作员
            datas.AddMessageType("158", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Base.BindUnRoleOperatorResponse()));       //角色与操作员绑定，解绑
            datas.AddMessageType("166", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Base.QueryMenuInfoResponse()));            //菜单信息查询
            datas.AddMessageType("165", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Base.EditMenuInfoResponse()));             //菜单信息编辑
            datas.AddMessageType("163", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Base.AddMenuInfoResponse()));              //菜单信息添加
            datas.AddMessageType("164", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Base.DeleteMenuInfoResponse()));           //菜单信息删除
            datas.AddMessageType("167", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Base.QueryMenuRoleResponse()));            //查询菜单已有的角色
            datas.AddMessageType("168", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Base.BindUnRoleMenuResponse()));           //菜单与角色绑定，解绑
            datas.AddMessageType("169", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Base.UnBindTraderQueryResponse()));        //非交易员查询
            // CurrencyInfo.Response and RegionInfo.Response are both nested classes named
            // Response, so the outer class in the path is what selects the converter.
            datas.AddMessageType("152", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Base.CurrencyInfo.Response()));             //币种信息查询
            // Member converters here sit at different depths, for example MemberTagInfo's nested
            // classes versus MemberInformation.MemberInfoQueryArea.Response, and the full paths
            // keep these same-looking names apart.
            datas.AddMessageType("257", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Member.MemberTagInfo.QueryMemberTreeResponse()));            //会员基础配置查询
            datas.AddMessageType("253", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Member.MemberInformation.MemberInfoQueryArea.Response()));   //会员地域关系查询
            datas.AddMessageType("252", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Member.MemberTagInfo.QueryMemberByMemberIdResponse()));      //标签会员信息查询
            datas.AddMessageType("255", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Member.MemberTagInfo.ModifyMemberInfoResponse()));          //编辑会员基础信息
            datas.AddMessageType("251", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Member.MemberTagInfo.AddMemberResponse()));                 //增加会员基础信息
            datas.AddMessageType("254", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Member.MemberInformation.MemberInfoRequest.QueryMemberResponse()));    //会员信息基础信息
            datas.AddMessageType("256", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Member.MemberTagInfo.QueryNameByIdResponse()));               //根据会员ID查询会员名称
            // These two keys form an add and query pair of Member converters with no description
            // comment, matching the "391" and "392" pair in the trade goods block.
            datas.AddMessageType("331", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Member.MemberCHAddResponse()));   
            datas.AddMessageType("332", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Member.MemberCHQueryResponse()));

            // The four-digit keys are ordinary strings like the rest; their length has no effect
            // on lookup. Converters ending in Convert or Converter are passed exactly like the
            // Response classes.
            datas.AddMessageType("1404", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Member.QueryWChartMemberConvert()));
            datas.AddMessageType("1405", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Member.ReJectWChartMemberConverter()));

            datas.AddMessageType("1403", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Member.MemberDepositLimitQueryConvert()));
            datas.AddMessageType("1400", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Member.MemberLimitDefaultQueryConvert()));
            datas.AddMessageType("1401", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Member.MemberLimitDefaultEditConvert()));
            datas.AddMessageType("1402", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Member.MemberLimitEditConvert()));

            datas.AddMessageType("1406", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Member.QueryDicMemberConvert()));
            // MemberMessage.QueryConvert shares its nested class name with
            // FundMessage.QueryConvert under "478", and each key gets an instance of its own outer
            // class's converter.
            datas.AddMessageType("1308", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Member.MemberMessage.QueryConvert()));       //会员消息查询
            

            datas.AddMessageType("258", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Member.MemberInformation.MemberLevelRequest.Response()));   //会员级别信息查询
            // Member-side group converters are separate classes from the clearing group ones under
            // "457" to "464" and the risk group ones under "651" to "656".
            datas.AddMessageType("262", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Member.QueryMemberGroupResponse()));       //会员组查询
            datas.AddMessageType("261", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Member.AddMemberGroupResponse()));         //会员组添加
            datas.AddMessageType("263", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Member.EditMemberGroupResponse()));        //会员组修改
            datas.AddMessageType("264", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Member.DeleteMemberGroupResponse()));       //会员组删除
            datas.AddMessageType("265", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Member.BindMemberGroupResponse()));         //会员组绑定
            datas.AddMessageType("267", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Member.UnMemberGroupResponse()));        //会员组解绑
            datas.AddMessageType("266", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Member.MemberGroupMemberQueryResponse())); //会员组查会员查询
            // Broker group keys "291" to "295" parallel the member group keys "261" to "267", each
            // with its own converter classes.
            datas.AddMessageType("292", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Member.QueryBrokerGroupResponse()));       //经纪会员组查询
            datas.AddMessageType("291", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Member.AddBrokerGroupResponse()));        //经纪会员组添加
            datas.AddMessageType("293", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Member.EditBrokerGroupResponse()));        //经纪会员组修改
            datas.AddMessageType("294", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Member.DeleteBrokerGroupResponse()));       //经纪会员组删除
            datas.AddMessageType("295", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Member.BindUnBrokerGroupResponse()));     //经纪会员组绑定，解绑
            datas.AddMessageType("304", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Member.QueryRatesResponse()));             //费率信息查询
            datas.AddMessageType("301", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Member.AddRatesResponse()));               //费率信息添加
            datas.AddMessageType("302", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Member.EditRatesResponse()));              //费率信息编辑
            datas.AddMessageType("303", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Member.DeleteRatesResponse()));            //费率信息删除
            // "284" and "285" use DefaultMessageConverter instead of a type-specific class. They
            // still get their own event and go through the same AddMessage path as every other
            // key.
            datas.AddMessageType("284", new DataAttribute(0, new DefaultMessageConverter()));                                   //策略设置 - 批量编辑
            datas.AddMessageType("285", new DataAttribute(0, new DefaultMessageConverter()));                                   //策略设置 - 删除策略
            // This key's converter comes from BrokerInformation even though the key sits among the
            // strategy settings.
            datas.AddMessageType("286", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Member.BrokerInformation.QueryRakeRatioResponse()));                                   //策略设置 - 佣金比
            datas.AddMessageType("314", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Member.QueryStrategyResponse()));          //策略设置 - 查询
            datas.AddMessageType("311", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Member.AddStrategyResponse()));            //策略设置 - 添加
            datas.AddMessageType("312", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Member.EditStrategyResponse()));           //策略设置 - 编辑
            datas.AddMessageType("313", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Member.DeleteStrategyResponse()));         //策略设置 - 删除
            datas.AddMessageType("315", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Member.QueryStrategyRateResponse()));       //策略设置 - 佣金比查询
            // "321" reuses AddStrategyResponse, the same class as "311", so handlers on both
            // events receive the same kind of object, each produced by its own converter instance.
            datas.AddMessageType("321", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Member.AddStrategyResponse()));            //组策略设置 - 添加
            datas.AddMessageType("322", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Member.DeleteGroupStrategyResponse()));    //组策略设置 - 删除
            datas.AddMessageType("323", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Member.QueryGroupStrategyResponse()));      //组策略设置 - 查询
            datas.AddMessageType("324", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Member.QueryMarketBrokerNameResponse()));  //市场会员策略查询 - 查询当前市场的经纪会员
            datas.AddMessageType("325", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Member.QueryMarketTreeViewResponse()));    //市场会员策略查询 - 查询当前市场与会员、旗下库点相关经纪会员
            datas.AddMessageType("273", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Member.QueryPrivilegeResponse()));        //查询会员未绑定权限列表
            datas.AddMessageType("271", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Member.BindPrivilegeResponse()));         //绑定会员权限
            datas.AddMessageType("272", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Member.UnBindPrivilegeResponse()));       //解绑会员权限
            // Member.MemberInfoResponse and Risk.MemberInfoResponse under "657" share a short
            // name, and both namespaces are imported, so only the full path names one of them
            // unambiguously.
            datas.AddMessageType("274", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Member.MemberInfoResponse()));            //会员信息查询
            datas.AddMessageType("275", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Member.QueryMemberPoundageInfoResponse())); //手续费收入信息查询，品牌、费率查询

            // "281" uses DefaultMessageConverter, while the neighbouring broker keys "282" to
            // "289" use BrokerInformation converters.
            datas.AddMessageType("281", new DataAttribute(0, new DefaultMessageConverter()));                                   //经纪会员详细编辑
            datas.AddMessageType("283", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Member.BrokerInformation.QueryRespnse()));//经纪会员详细查询
            datas.AddMessageType("282", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Member.BrokerInformation.QueryWithPageRespnse()));        //经纪会员详细分页查询
            datas.AddMessageType("287", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Member.BrokerInformation.QueryFbrokerMemberResponse()));    //经纪会员旗下会员查询
            datas.AddMessageType("288", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Member.BrokerInformation.QueryMarketMemberResponse()));    //市场里绑定/未绑定经纪会员查询
            datas.AddMessageType("289", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Member.BrokerInformation.BindUnMemberResponse()));         //经纪会员下绑定/解绑会员

            // This first "511" registration is overwritten later in the bank block, so messages of
            // this type end up converted by Clearing.Info.ClearingBankQueryResponse, not by
            // Clearing.Bank.QueryBank.Response.
            datas.AddMessageType("511", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Bank.QueryBank.Response()));     //账户信息查询
            datas.AddMessageType("533", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Fund.FundAdjustQuery.Response()));     //资金调整查询
            // "478" uses FundMessage.QueryConvert; see "1308" for the same nested name under
            // MemberMessage.
            datas.AddMessageType("478", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Fund.FundMessage.QueryConvert()));     //资金消息查询
            // "532" uses DefaultMessageConverter, while its counterpart "533" has a dedicated
            // FundAdjustQuery converter.
            datas.AddMessageType("532", new DataAttribute(0, new DefaultMessageConverter()));                                   //资金调整编辑
            // 交易时间设置
            datas.AddMessageType("351", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Trade.TradingDaysAddResponse()));         //交易日设置 - 新增
            // The trading-day keys skip "353", and "390" is placed with them, so keys are not
            // contiguous per feature; lookup depends only on the exact string.
            datas.AddMessageType("352", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Trade.TradingDaysQueryResponse()));       //交易日设置 - 查询
            datas.AddMessageType("354", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Trade.TradingDaysDeleteResponse()));      //交易日设置 - 删除
            datas.AddMessageType("390", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Trade.NaturalOpenClearingDaysQueryResponse()));      //交易日设置 - 非交易日查询

            datas.AddMessageType("417", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Trade.ExchangeRateAddResponse()));       //汇率设置 - 新增
            datas.AddMessageType("418", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Trade.ExchangeRateQueryResponse()));      //汇率设置 - 查询
            // "401" uses DefaultMessageConverter and sits among the exchange-rate keys.
            datas.AddMessageType("401", new DataAttribute(0, new DefaultMessageConverter()));                                         //合约审核 - 编辑

            datas.AddMessageType("355", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Trade.TradingHoursAddResponse()));        //交易时间设置 - 新增
            // "356" and "357" both map to trading-hours query converters, but they are different
            // classes, TradingHoursQueryAllResponse and TradingHoursQueryResponse.
            datas.AddMessageType("356", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Trade.TradingHoursQueryAllResponse()));   //交易时间设置 - 查询（交易时间设置中查询时间）
            datas.AddMessageType("357", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Trade.TradingHoursQueryResponse()));      //交易时间设置 - 查询
            datas.AddMessageType("358", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Trade.TradingHoursEditResponse()));       //交易时间设置 - 编辑
            datas.AddMessageType("359", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Trade.TradingHoursDeleteResponse()));     //交易时间设置 - 删除
            datas.AddMessageType("361", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Trade.TradingStateEditResponse()));       //交易时间设置 - 编辑交易状态
            // "360" is registered after "361"; order has no effect here because neither key
            // appears twice.
            datas.AddMessageType("360", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Trade.TradingStateQueryResponse()));      //交易时间设置 - 查询交易状态
            
            datas.AddMessageType("362", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Trade.GoodsAddResponse()));               //商品管理 - 新增
            datas.AddMessageType("363", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Trade.GoodsQueryAllResponse()));          //商品管理 - 查询所有
            datas.AddMessageType("364", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Trade.GoodsQueryByIDResponse()));         //商品管理 - 按ID查询
            datas.AddMessageType("365", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Trade.GoodsEditResponse()));              //商品管理 - 编辑
            datas.AddMessageType("366", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Trade.GoodsDeleteResponse()));            //商品管理 - 删除
            // "391" and "392" are the goods add and query pair using GoodsCH converters from the
            // Trade namespace.
            datas.AddMessageType("391", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Trade.GoodsCHAddResponse()));            //交易品种新增
            datas.AddMessageType("392", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Trade.GoodsCHQueryResponse()));          //交易品种查询

            datas.AddMessageType("367", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Trade.ContractAddResponse()));            //合约管理 - 新增
            datas.AddMessageType("368", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Trade.ContractQueryResponse()));          //合约管理 - 查询
            datas.AddMessageType("369", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Trade.ContractEditResponse()));           //合约管理 - 编辑
            datas.AddMessageType("370", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Trade.ContractDeleteResponse()));         //合约管理 - 删除

            // Trade.ClearingPriceQueryAllResponse is a different class from
            // Delivery.ClearingPriceResponse under "620".
            datas.AddMessageType("387", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Trade.ClearingPriceQueryAllResponse()));  //清算价 - 查询所有

            // The Trade.Strategy namespace is not imported, so these converters need full paths.
            // Its DepositStrategy and FeeStrategy classes also share short names with classes in
            // Clearing.Info under "465" to "476", and the paths keep them apart.
            datas.AddMessageType("371", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Trade.Strategy.TradingPermissionAddResponse()));   //交易权限- 新增
            datas.AddMessageType("372", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Trade.Strategy.TradingPermissionQueryResponse()));  //交易权限- 查询
            datas.AddMessageType("373", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Trade.Strategy.TradingPermissionEditResponse()));   //交易权限- 编辑
            datas.AddMessageType("374", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Trade.Strategy.TradingPermissionDeleteResponse()));  //交易权限- 删除

            datas.AddMessageType("375", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Trade.Strategy.DepositStrategyAddResponse()));   //保证金策略- 新增
            datas.AddMessageType("376", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Trade.Strategy.DepositStrategyQueryResponse()));  //保证金策略- 查询
            datas.AddMessageType("377", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Trade.Strategy.DepositStrategyEditResponse()));   //保证金策略- 编辑
            datas.AddMessageType("378", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Trade.Strategy.DepositStrategyDeleteResponse()));  //保证金策略- 删除

            datas.AddMessageType("379", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Trade.Strategy.FeeStrategyAddResponse()));         //费用策略- 新增
            datas.AddMessageType("380", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Trade.Strategy.FeeStrategyQueryResponse()));        //费用策略- 查询
            datas.AddMessageType("381", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Trade.Strategy.FeeStrategyEditResponse()));         //费用策略- 编辑
            datas.AddMessageType("382", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Trade.Strategy.FeeStrategyDeleteResponse()));        //费用策略- 删除

            datas.AddMessageType("383", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Trade.Strategy.TradingStrategyAddResponse()));       //交易策略- 新增
            datas.AddMessageType("384", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Trade.Strategy.TradingStrategyQueryResponse()));      //交易策略- 查询
            datas.AddMessageType("385", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Trade.Strategy.TradingStrategyEditResponse()));       //交易策略- 编辑
            datas.AddMessageType("386", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Trade.Strategy.TradingStrategyDeleteResponse()));     //交易策略- 删除
            // "389" is the only strategy key outside "371" to "386", and it converts with
            // TradingStrategyContentQueryResponse.
            datas.AddMessageType("389", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Trade.Strategy.TradingStrategyContentQueryResponse()));     //交易策略- 策略内容查询

            //hedging
            datas.AddMessageType("420", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Trade.StrategyHedging.StrategyInfoQueryResponse()));       //对冲策略 - 查询
            // The hedging keys "420" to "426" are registered out of numeric order; the only effect
            // is on which call creates each event first, and since none repeats, there is no
            // visible difference.
            datas.AddMessageType("421", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Trade.StrategyHedging.StrategyInfoAddResponse()));        //对冲策略 - 新增
            datas.AddMessageType("423", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Trade.StrategyHedging.StrategyInfoEditResponse()));       //对冲策略 - 编辑
            datas.AddMessageType("422", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Trade.StrategyHedging.StrategyInfoDeleteResponse()));     //对冲策略 - 删除

            datas.AddMessageType("425", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Trade.StrategyHedging.MemberStrategyEditResponse()));       //会员可用对冲策略 - 编辑
            datas.AddMessageType("424", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Trade.StrategyHedging.MemberQueryResponse()));       //市场会员查询 - 查询

            datas.AddMessageType("426", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Trade.StrategyHedging.MemberQueryStrategyResponse()));       //可用对冲策略查询


            //公告管理
            datas.AddMessageType("411", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Trade.NoticeAddResponse()));             //公告新增
            // NoticeQueryResponse under "412" and Bulletin.BulletinQueryResponse under "416" are
            // separate converters from different namespaces.
            datas.AddMessageType("412", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Trade.NoticeQueryResponse()));            //公告查询
            datas.AddMessageType("413", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Trade.NoticeDeleteResponse()));           //公告删除
            datas.AddMessageType("414", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Trade.NoticeTargetQueryResponse()));       //公告指定会员查询
            datas.AddMessageType("415", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Trade.NoticeSendResponse()));             //发送公告
            datas.AddMessageType("416", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Trade.Bulletin.BulletinQueryResponse()));    //实时公告查询

            // FundTransferManual and FundTransferManualQuery each supply a nested Response class,
            // so the outer class picks the converter.
            datas.AddMessageType("530", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Fund.FundTransferManual.Response()));    //资金手工划转新增
            datas.AddMessageType("531", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Fund.FundTransferManualQuery.Response()));     //资金手工划转查询

            // This converter is nested three levels deep,
            // Info.FundInoutState.FundInoutStateQuery.Response, and it is written in full because
            // only the path identifies it.
            datas.AddMessageType("547", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Info.FundInoutState.FundInoutStateQuery.Response()));     //交易时间查询客户资金出入金状态

            datas.AddMessageType("535", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Fund.BrokerFundOutApply.Response()));     //出金申请

            //增融分配查询
            datas.AddMessageType("1236", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Fund.FundFincingAllotQuery.Response()));     //增融分配查询
            // "1235" and "1236" use FundFincingAllotHistory and FundFincingAllotQuery, named as
            // they stand in code.
            datas.AddMessageType("1235", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Fund.FundFincingAllotHistory.Response()));     //增融分配历史查询

            //会员管理
            datas.AddMessageType("451", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Info.ClearingMemberAddResponse()));             //结算会员添加
            // The clearing-member converters come from Clearing.Info, which is not imported, hence
            // the full paths throughout this and the following blocks.
            datas.AddMessageType("452", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Info.ClearingMemberQueryByRangeResponse()));    //结算会员查询 - 按范围
            datas.AddMessageType("453", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Info.ClearingMemberQueryByIDResponse()));       //结算会员查询 - 按ID
            datas.AddMessageType("454", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Info.ClearingMemberEditResponse()));            //结算会员编辑
            datas.AddMessageType("455", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Info.ClearingMemberLevelQueryResponse()));      //会员级别信息查询
            datas.AddMessageType("522", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Info.ClearingMemberTreeQueryResponse()));        //会员树形菜单查询
            // Second "151" registration, identical in class to the first, so it only replaces the
            // converter instance; the event made by the first call is kept.
            datas.AddMessageType("151", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Base.RegionInfo.Query.Response()));         //地域信息查询
            // "523" uses QueryMemberIdNames.Respone, a nested class named as it stands, directly
            // under the Clearing namespace.
            datas.AddMessageType("523", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.QueryMemberIdNames.Respone()));   //根据多个会员ID查询会员ID名称
            datas.AddMessageType("524", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Info.ClearingMemberQueryByTradeIDResponse()));    //结算会员查询 - 按交易会员ID
            // "499" and "498" are registered in descending order; both are distinct converter
            // classes and register independently.
            datas.AddMessageType("499", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Info.MemberBankRelationQueryResponse()));    //会员账户查询
            datas.AddMessageType("498", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Info.MemberBankRelationEditResponse())); //会员账户编辑

            //会员组
            datas.AddMessageType("457", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Info.ClearingMemberGroupAddResponse()));           //结算会员组添加
            // The clearing member-group keys "457" to "464" each have their own converter class,
            // including separate query converters for bound and unbound members.
            datas.AddMessageType("458", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Info.ClearingMemberGroupQueryResponse()));         //结算会员组查询
            datas.AddMessageType("459", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Info.ClearingMemberGroupEditResponse()));           //结算会员组编辑
            datas.AddMessageType("460", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Info.ClearingMemberGroupDeleteResponse()));         //结算会员组删除
            datas.AddMessageType("461", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Info.ClearingMemberGroupBindResponse()));           //结算会员组绑定会员
            datas.AddMessageType("462", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Info.ClearingMemberGroupUnbindResponse()));         //结算会员组解绑会员
            datas.AddMessageType("463", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Info.GroupMemberQueryResponse()));                  //结算会员组查询会员已有
            datas.AddMessageType("464", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Info.GroupNMemberQueryResponse()));                 //结算会员组查询会员未绑定

            //保证金策略
            datas.AddMessageType("465", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Info.DepositStrategyAddResponse()));                 //保证金策略添加
            // Clearing.Info.DepositStrategyQueryAllResponse and DepositStrategyQueryResponse are
            // distinct classes, and both differ from the Trade.Strategy classes under "376".
            datas.AddMessageType("466", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Info.DepositStrategyQueryAllResponse()));           //保证金策略查询所有
            datas.AddMessageType("467", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Info.DepositStrategyQueryResponse()));              //保证金策略查询
            datas.AddMessageType("468", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Info.DepositStrategyEditResponse()));               //保证金策略编辑
            datas.AddMessageType("469", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Info.DepositStrategyDeleteResponse()));             //保证金策略删除

            //费用策略
            datas.AddMessageType("472", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Info.FeeStrategyAddResponse()));                      //费用策略添加
            // The fee strategy keys skip "470" and "471"; "472" to "476" map to Clearing.Info fee
            // converters, named as they stand.
            datas.AddMessageType("473", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Info.FeeStrategyQueryAlResponse()));                   //费用策略查询所有
            datas.AddMessageType("474", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Info.FeeStrategyQueryByIDResponse()));                 //费用策略按编号查询
            datas.AddMessageType("475", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Info.FeeStrategyEditResponse()));                      //费用策略编辑
            datas.AddMessageType("476", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Info.FeeStrategyDeleteResponse()));                    //费用策略删除

            //结算策略
            datas.AddMessageType("479", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Info.ClearingStrategyAddResponse()));                  //结算策略添加
            // The clearing strategy keys "479" to "483" follow the same add, query-all,
            // query-by-id, edit and delete shape as the deposit and fee strategy blocks above.
            datas.AddMessageType("480", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Info.ClearingStrategyQueryAllResponse()));             //结算策略查询所有
            datas.AddMessageType("481", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Info.ClearingStrategyQueryByIDResponse()));            //结算策略按编号查询
            datas.AddMessageType("482", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Info.ClearingStrategyEditResponse()));                 //结算策略编辑
            datas.AddMessageType("483", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Info.ClearingStrategyDeleteResponse()));               //结算策略删除

            //会员组策略绑定
            datas.AddMessageType("486", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Info.ClearingMemberGroupStrategyBindResponse()));       //会员组保证金策略绑定
            // "486" and "487" share the ClearingMemberGroupStrategyBindResponse class, each with
            // its own instance, so both events deliver the same kind of result.
            datas.AddMessageType("487", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Info.ClearingMemberGroupStrategyBindResponse()));       //会员组费用策略绑定
            datas.AddMessageType("489", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Info.ClearingMemberGroupStrategyQueryResponse()));      //会员组策略查询

            //银行
            datas.AddMessageType("510", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Info.ClearingBankAddResponse()));                       //银行添加
            // Because this second "511" call comes later, its ClearingBankQueryResponse replaces
            // the earlier converter for every message of that type.
            datas.AddMessageType("511", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Info.ClearingBankQueryResponse()));                      //银行查询
            datas.AddMessageType("512", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Info.ClearingBankEditResponse()));                       //银行编辑
            datas.AddMessageType("513", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Info.ClearingBankDeleteResponse()));                     //银行删除
            
            //交易市场
            datas.AddMessageType("504", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Info.ExchangeAddResponse()));                           //交易市场添加
            // The exchange keys "504" to "507" map to Clearing.Info Exchange converters, one class
            // per operation.
            datas.AddMessageType("505", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Info.ExchangeQueryResponse()));                          //交易市场查询
            datas.AddMessageType("506", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Info.ExchangeEditResponse()));                           //交易市场编辑
            datas.AddMessageType("507", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Info.ExchangeDeleteResponse()));                         //交易市场删除

            //会员资金信息查询
            datas.AddMessageType("490", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Info.MemberFundQueryResponse()));                         //会员资金信息查询

            // "534" keeps a dedicated converter, while the following transfer and in/out keys fall
            // back to DefaultMessageConverter.
            datas.AddMessageType("534", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Fund.BrokerFundInOutQuery.Response()));     //经纪会员资金划转查询
            // Keys "536" to "546" all use DefaultMessageConverter, each with a separate instance
            // and a separate event.
            datas.AddMessageType("536", new DataAttribute(0, new DefaultMessageConverter()));                                       //会员资金划转查询
            datas.AddMessageType("537", new DataAttribute(0, new DefaultMessageConverter()));                                       //会员资金划转添加
            datas.AddMessageType("538", new DataAttribute(0, new DefaultMessageConverter()));                                       //会员资金划转修改
            datas.AddMessageType("539", new DataAttribute(0, new DefaultMessageConverter()));                                       //会员资金划转删除
            datas.AddMessageType("540", new DataAttribute(0, new DefaultMessageConverter()));                                       //市场与会员资金流水下载
            datas.AddMessageType("541", new DataAttribute(0, new DefaultMessageConverter()));                                       //非交易日查询
            datas.AddMessageType("542", new DataAttribute(0, new DefaultMessageConverter()));                                       //出入金申请单查询
            datas.AddMessageType("543", new DataAttribute(0, new DefaultMessageConverter()));                                       //出入金复核
            datas.AddMessageType("544", new DataAttribute(0, new DefaultMessageConverter()));                                       //出入金审批
            datas.AddMessageType("545", new DataAttribute(0, new DefaultMessageConverter()));                                       //出入金提交
            // "546" also uses DefaultMessageConverter and carries no description comment.
            datas.AddMessageType("546", new DataAttribute(0, new DefaultMessageConverter()));

            // SignOn and SignOff are written by short name and resolve through one of the static
            // imports at the top.
            datas.AddMessageType("568", new DataAttribute(0, new SignOn()));                                       //中信连接请求报文
            datas.AddMessageType("569", new DataAttribute(0, new SignOff()));                                       //中信断开请求报文

            //结算操作
            datas.AddMessageType("516", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Info.ClearingResponse()));                                  //结算操作
            // The clearing operation keys are registered as "516", "518", "517", then "519" and
            // "521"; none repeats, so the order has no effect.
            datas.AddMessageType("518", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Info.ClearingConfirmResponse()));                           //结算操作确认
            datas.AddMessageType("517", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Info.ReclearingResponse()));                                //重新结算操作
            datas.AddMessageType("519", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Info.TradingDayQueryResponse()));                            //结算状态查询
            datas.AddMessageType("521", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Info.ClearingInfoResponse()));                               //结算信息查询

            //自动结算预警
            datas.AddMessageType("1550", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Info.AutomaticSettlementWarning.LinkManQueryConvert()));  //自动结算预警联系人查询
            // The automatic settlement keys "1550" to "1564" use converters nested in
            // AutomaticSettlementWarning and AutomaticSettlementLog, and they skip "1563".
            datas.AddMessageType("1551", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Info.AutomaticSettlementWarning.LinkManAddConvert()));   //自动结算预警联系人-添加
            datas.AddMessageType("1552", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Info.AutomaticSettlementWarning.LinkManEditConvert()));   //自动结算预警联系人-修改
            datas.AddMessageType("1553", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Info.AutomaticSettlementWarning.LinkManDelConvert()));    //自动结算预警联系人-删除
            datas.AddMessageType("1560", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Info.AutomaticSettlementLog.QueryLogConvert()));          //自动结算日志查询
            datas.AddMessageType("1562", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Info.AutomaticSettlementLog.SettleConvert()));           //手动结算
            datas.AddMessageType("1561", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Info.AutomaticSettlementLog.QueryLogDetailConvert()));     //自动结算日志查询明细
            datas.AddMessageType("1564", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Info.AutomaticSettlementLog.StopWarnConvert()));          //停止预警

            //互换合约
            datas.AddMessageType("526", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Info.SwapContractQueryResponse()));                         //互换合约查询
            // The swap keys run "526", "528", "525", "529", each with its own Clearing.Info
            // converter.
            datas.AddMessageType("528", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Info.SwapContractEditResponse()));                          //互换合约编辑
            datas.AddMessageType("525", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Info.SwapContractPriceResponse()));                         //互换合约调价
            datas.AddMessageType("529", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Info.TypePriceResponse()));                                 //统一价格调整

            //仓单
            datas.AddMessageType("600", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Wreceipt.QueryWareHouseResponse()));                        //查询仓库信息
            // The Clearing.Wreceipt namespace is imported, but full paths are still used here,
            // which also separates names it shares with other namespaces.
            datas.AddMessageType("601", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Wreceipt.AddWareHouseInfoResponse()));                     //增加仓库信息
            datas.AddMessageType("602", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Wreceipt.DeleteWareHouseResponse()));                      //删除仓库信息
            datas.AddMessageType("603", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Wreceipt.EditWareHouseResponse()));                         //编辑仓库信息
            datas.AddMessageType("607", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Wreceipt.QueryWreceiptGoodResponse()));                     //仓单商品查询
            
            datas.AddMessageType("858", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Wreceipt.WreceiptRegisterResponse()));                     //仓单登记回报
            datas.AddMessageType("605", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Wreceipt.QueryWareHouseNameResponse()));                   //查询仓库名称和库点
            datas.AddMessageType("1245", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Wreceipt.WreceiptEditResponse()));                         //仓单信息编辑
            datas.AddMessageType("860", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Wreceipt.WreceiptCancleResponse()));                        //仓单作废-保存
            // Wreceipt.MemberFundQueryResponse shares its short name with
            // Clearing.Info.MemberFundQueryResponse under "490"; the path decides which class
            // converts each key.
            datas.AddMessageType("608", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Wreceipt.MemberFundQueryResponse()));                       //查会员资金信息
            // MemberPositionQueryResponse exists in Wreceipt, Delivery under "613" and
            // Enquiry.Business under "766", so each of those keys gets a different converter class
            // despite the shared name.
            datas.AddMessageType("610", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Wreceipt.MemberPositionQueryResponse()));                   //查会员持仓信息查询
            datas.AddMessageType("609", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Wreceipt.MemberWreceiptQueryResponse()));                   //查会员仓单信息
            datas.AddMessageType("862", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Wreceipt.ReplaceResponse()));                               //仓单替换回报
            datas.AddMessageType("611", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Wreceipt.ReplaceLogQueryResponse()));                        //仓单替换日志查询
            datas.AddMessageType("622", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Wreceipt.ClearingNameResponse()));                           //结算会员返回

            //交割管理
            datas.AddMessageType("612", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Delivery.ApplyQueryResponse()));                            //交割申请查询
            datas.AddMessageType("613", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Delivery.MemberPositionQueryResponse()));                   //会员持仓查询
            // "614" uses MemberWreceiptGoodQuery, a class without the Response suffix, passed like
            // the others.
            datas.AddMessageType("614", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Delivery.MemberWreceiptGoodQuery()));                      //会员仓单查询
            datas.AddMessageType("615", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Delivery.MatchGoodsQueryResponse()));                       //查询可配对商品
            
            // "872" converts with DeliveryMatchResponse and carries no description comment.
            datas.AddMessageType("872", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Delivery.DeliveryMatchResponse()));
            
            datas.AddMessageType("620", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Delivery.ClearingPriceResponse()));                          //查询商品清算价
            datas.AddMessageType("621", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Delivery.ContractPoundageResponse()));                       //查询合约手续费
            
            datas.AddMessageType("619", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Delivery.MatchStatusResponse()));                            //查询当前交割状态
            datas.AddMessageType("873", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Delivery.CancleMatchResponse()));                           //解除配对
            datas.AddMessageType("874", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Delivery.DeliveryStatusChangeResponse()));                   //手动转换交割步骤
            datas.AddMessageType("875", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Delivery.EndDeliveryResponse()));                            //终止交割
            datas.AddMessageType("876", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Delivery.IllegalResponse()));                                //处理违约
            
            // "616" to "618" carry no description comments and use DocumnetQueryResponse,
            // DocumentResponse and IllegalQueryResponse as named.
            datas.AddMessageType("616", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Delivery.DocumnetQueryResponse()));
            datas.AddMessageType("617", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Delivery.DocumentResponse()));
            datas.AddMessageType("618", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Delivery.IllegalQueryResponse()));
            
            // "623", "626" and "625" are registered out of order; none repeats.
            datas.AddMessageType("623", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Delivery.CashDeliveryResponse()));    //在线交割快速交割    
            datas.AddMessageType("626", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Delivery.ContractFundPositionResponse())); //在线交割根据合约查询资金持仓
            datas.AddMessageType("625", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Delivery.ContractPriceResponse()));        //在线交割根据合约查询清算价
            // rereport
            datas.AddMessageType("340", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Rereport.MemberRereportResponse()));       //重報 - 会员重報
            // The rereport keys "340" and "647" are far apart numerically but share the
            // Clearing.Rereport namespace.
            datas.AddMessageType("647", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Rereport.ReportsRereportResponse()));      //重報 - 报表重報

            // CheckBankAccount
            datas.AddMessageType("1239", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Rereport.CheckBankAccount.Response.QueryOnce()));  //单栏查询 - 查询
            // The CheckBankAccount converters are nested under CheckBankAccount.Response in the
            // Rereport namespace and cover "1239" to "1244".
            datas.AddMessageType("1240", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Rereport.CheckBankAccount.Response.CheckAccountOnce()));  //one项录入回报 - 回报查询
            datas.AddMessageType("1241", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Rereport.CheckBankAccount.Response.QuerySec()));  //双栏查询 - 双栏查询
            datas.AddMessageType("1242", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Rereport.CheckBankAccount.Response.CheckAccountSec()));  //双栏录入 - 回报查询
            datas.AddMessageType("1243", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Rereport.CheckBankAccount.Response.HedingSec()));  //标平双栏录入 - 回报查询
            datas.AddMessageType("1244", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Rereport.CheckBankAccount.Response.Query()));  //标平日志查询 - 回报查询

            // 增融管理
            datas.AddMessageType("1200", new DataAttribute(0, new TicketAddResponse()));  //融资券管理 - 新增
            // The ticket converters from "1200" to "1248" are written by short name and resolve
            // through the imports at the top.
            datas.AddMessageType("1201", new DataAttribute(0, new TicketEditResponse()));  //融资券管理 - 编辑
            datas.AddMessageType("1203", new DataAttribute(0, new TicketQueryResponse()));  //融资券管理 - 查询
            datas.AddMessageType("1202", new DataAttribute(0, new TicketDeleteResponse()));  //融资券管理 - 删除
            datas.AddMessageType("1231", new DataAttribute(0, new TicketHistoryQueryResponse()));  //融资券管理 - 历史查询
            datas.AddMessageType("1237", new DataAttribute(0, new TicketRecordQueryResponse()));  //融资券管理 - 日志查询
            datas.AddMessageType("1246", new DataAttribute(0, new TicketDetailQueryResponse()));  //融资券管理 - 融资券会员查询
            datas.AddMessageType("1247", new DataAttribute(0, new TicketHistoryDetailQueryResponse()));  //融资券管理 - 融资券会员历史查询
            datas.AddMessageType("1248", new DataAttribute(0, new TicketRecordDetailQueryResponse()));  //融资券管理 - 融资券会员日志查询

            // The credential converters, named Credentails as they stand, also resolve by short
            // name, covering "1205" to "1251".
            datas.AddMessageType("1205", new DataAttribute(0, new CredentailsAddResponse()));  //信用管理 - 新增
            datas.AddMessageType("1206", new DataAttribute(0, new CredentailsEditResponse()));  //信用管理 - 编辑
            datas.AddMessageType("1208", new DataAttribute(0, new CredentailsQueryResponse()));  //信用管理 - 查询
            datas.AddMessageType("1207", new DataAttribute(0, new CredentailsDeleteResponse()));  //信用管理 - 删除
            datas.AddMessageType("1232", new DataAttribute(0, new CredentailsHistoryQueryResponse()));  //信用管理 - 历史查询
            datas.AddMessageType("1238", new DataAttribute(0, new CredentailsRecordQueryResponse()));  //信用管理 - 日志查询
            datas.AddMessageType("1249", new DataAttribute(0, new CredentailsDetailQueryResponse()));  //信用管理 - 信用额度查询
            datas.AddMessageType("1250", new DataAttribute(0, new CredentailsHistoryDetailQueryResponse()));  //信用管理 - 信用额度历史查询
            datas.AddMessageType("1251", new DataAttribute(0, new CredentailsRecordDetailQueryResponse()));  //信用管理 - 信用额度日志查询
            
            // VoucherPrice.Response and FinancingFirst.Response are both statically imported, and
            // both contain nested Add, Delete and Query classes, so a bare Add here would be
            // ambiguous; the full paths choose the VoucherPrice ones.
            datas.AddMessageType("1210", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.FinacingNew.VoucherPrice.Response.Add()));  //货值管理 - 新增
            datas.AddMessageType("1211", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.FinacingNew.VoucherPrice.Response.Edit()));  //货值管理 - 修改
            datas.AddMessageType("1216", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.FinacingNew.VoucherPrice.Response.Query()));  //货值管理 - 查询
            datas.AddMessageType("1230", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.FinacingNew.VoucherPrice.Response.QueryHistory()));  //货值管理 - 历史查询
            datas.AddMessageType("1233", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.FinacingNew.VoucherPrice.Response.Delete()));  //货值管理 - 删除

            // The Finacing converters for "1217" to "1221" resolve by short name, and their
            // registration order differs from numeric order.
            datas.AddMessageType("1218", new DataAttribute(0, new FinacingAddResponse()));  //融资策略 - 新增
            datas.AddMessageType("1221", new DataAttribute(0, new FinacingEditResponse()));  //融资策略 - 编辑
            datas.AddMessageType("1217", new DataAttribute(0, new FinacingQueryResponse()));  //融资策略 - 查询
            datas.AddMessageType("1219", new DataAttribute(0, new FinacingDeleteResponse()));  //融资策略 - 删除
            datas.AddMessageType("1220", new DataAttribute(0, new FinacingFundResponse()));  //融资罚金策略 - 查询

            // The FinancingFirst nested converters for "1212", "1214" and "1215" need full paths
            // for the same reason as the VoucherPrice block.
            datas.AddMessageType("1212", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.FinacingNew.FinancingFirst.Response.Add()));  //首次交收时间 - 新增
            datas.AddMessageType("1214", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.FinacingNew.FinancingFirst.Response.Delete()));  //首次交收时间 - 删除
            datas.AddMessageType("1215", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.FinacingNew.FinancingFirst.Response.Query()));  //首次交收时间 - 查询


            //风控管理

            datas.AddMessageType("657", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Risk.MemberInfoResponse()));             //查询会员信息
            // Risk.MemberPositionResponse converts both "661" and "732", each key with its own
            // instance and event.
            datas.AddMessageType("661", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Risk.MemberPositionResponse()));          //查询会员持仓
            datas.AddMessageType("732", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Risk.MemberPositionResponse()));          //实盘查询会员持仓
            datas.AddMessageType("658", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Risk.OrderQueryResponse()));              //委托查询
            datas.AddMessageType("659", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Risk.DealOrderQueryResponse()));          //成交查询


            // Risk.Query.PositionAdjust.Response under "679" is a different class from
            // Risk.PositionAdjust.Response under "886", despite the similar paths.
            datas.AddMessageType("679", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Risk.Query.PositionAdjust.Response()));  //平仓记录
            //持仓调整
            datas.AddMessageType("886", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Risk.PositionAdjust.Response()));       //持仓调整
            datas.AddMessageType("887", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Risk.PositionAdjustAll.Response()));    //全部持仓调整
            // The risk member-group keys "651" to "656" use Risk converters and are independent of
            // the Member and Clearing group keys.
            datas.AddMessageType("651", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Risk.QueryGroupResponse()));            //会员组查询
            datas.AddMessageType("653", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Risk.AddGroupResponse()));              //会员组添加
            datas.AddMessageType("654", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Risk.DeleteGroupResponse()));           //会员组删除
            datas.AddMessageType("655", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Risk.EditGroupResponse()));             //会员组编辑
            datas.AddMessageType("652", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Risk.GroupMemberQueryResponse()));      //会员组会员查询
            datas.AddMessageType("656", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Risk.BindUnResponse()));                //会员组会员绑定
            // The cancel-related keys "662", "663", "884" and "896" each use a different Risk
            // converter, and "896" uses CanlceOrderPushBack as named.
            datas.AddMessageType("662", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Risk.ContractOrderQueryResponse()));    //合约委托查询
            datas.AddMessageType("663", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Risk.OrderCancleQueryResponse()));      //委托撤销
            datas.AddMessageType("884", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Risk.CancleOrderResponse()));           //撤单
            datas.AddMessageType("896", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Risk.CanlceOrderPushBack()));           //撤单推回
            //资金冻结，解冻
            datas.AddMessageType("664", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Risk.Freeze.FrozenFundQueryResponse()));    //资金冻结查询
            // The freeze converters live in Risk.Freeze, split into query keys in the 660s and
            // 670s, log keys in the 700s, and action keys in the 880s.
            datas.AddMessageType("665", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Risk.Freeze.MemberFundInfoResponse()));     //查询客户资金信息
            datas.AddMessageType("703", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Risk.Freeze.FrozenUnFundLogQueryResponse()));//资金冻结解冻日志查询
            datas.AddMessageType("880", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Risk.Freeze.FrozenUnFundResponse()));       //资金冻结，解冻
            //持仓冻结，解冻
            datas.AddMessageType("667", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Risk.Freeze.PositionQueryResponse()));               //持仓冻结查询
            // "667" and "668" map to PositionQueryResponse and PositionDetailQueryResponse
            // respectively.
            datas.AddMessageType("668", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Risk.Freeze.PositionDetailQueryResponse()));         //持仓冻结查询
            datas.AddMessageType("704", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Risk.Freeze.FrozenUnPositionLogResponse()));         //持仓冻结解冻日志查询
            datas.AddMessageType("881", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Risk.Freeze.FrozenUnPositionResponse()));              //持仓冻结，解冻
            //仓单冻结，解冻
            datas.AddMessageType("670", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Risk.Freeze.WreceiptQueryResponse()));                    //仓单冻结查询
            // "670" and "671" follow the same query and detail split for warehouse receipts.
            datas.AddMessageType("671", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Risk.Freeze.WreceiptDetailQueryResponse()));              //仓单冻结查询
            datas.AddMessageType("705", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Risk.Freeze.FrozenUnWreceiptLogQueryResponse()));        //冻结解冻日志查询
            datas.AddMessageType("882", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Risk.Freeze.FrozenUnWreceiptResponse()));                 //仓单冻结，解冻
            //操作员冻结，解冻
            datas.AddMessageType("672", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Risk.Freeze.OperatorQueryResponse()));                   //操作员冻结查询
            //会员冻结解冻
            datas.AddMessageType("673", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Risk.Freeze.MemberQueryResponse()));                     //会员冻结查询
            // "883" converts with FrozenUnResponse from Risk.Freeze.
            datas.AddMessageType("883", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Risk.Freeze.FrozenUnResponse()));                         //冻结，解冻
            //强制平仓
            datas.AddMessageType("674", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Risk.RiskMemberQueryResponse()));                     //查询会员信息
            // The forced-close lookups "674" to "678" use Risk converters, and "678" uses
            // MemberInfoQueryResponse, a class distinct from Risk.MemberInfoResponse under "657".
            datas.AddMessageType("675", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Risk.AskFundInfoResponse()));                         //会员资金信息
            datas.AddMessageType("676", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Risk.ContractQueryResponse()));                        //查询合约持仓
            datas.AddMessageType("677", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Risk.MorbidMemberQueryResponse()));                    //查询非正常交易会员
            datas.AddMessageType("678", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Risk.MemberInfoQueryResponse()));                      //查询会员信息
            //会员请求减资列表查询
            datas.AddMessageType("681", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Risk.MemberAskFundQueryResponse()));                   //查询会员请求减资列表
            //会员请求减资日志查询
            datas.AddMessageType("682", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Risk.MemberAskFundLogQueryResponse()));                //查询会员请求减资日志（按年月）
            // "683" converts with AskFundLogAddResponse, next to the "681" and "682" query
            // converters.
            datas.AddMessageType("683", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Risk.AskFundLogAddResponse()));                        //添加会员减资请求
            //协议平仓策略
            datas.AddMessageType("684", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Risk.Agree.ContractRatioQueryResponse()));             //根据合约查询可用协议平仓策略
            // The agreement converters come from Risk.Agree; the log keys in the 700s pair with
            // the action keys "877" to "879".
            datas.AddMessageType("685", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Risk.Agree.MemberContractPositionRatioResponse()));     //根据会员和合约查询合约资金平仓情况（以及按手数比）
            datas.AddMessageType("877", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Risk.Agree.AgreeOpenResponse()));                     //协议开平仓（资金调节类）
            datas.AddMessageType("707", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Risk.Agree.OpenLogQueryResponse()));                   //协议开平仓日志查询
            datas.AddMessageType("878", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Risk.Agree.AgreeCloseResponse()));                     //协议平仓
            datas.AddMessageType("708", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Risk.Agree.CloseLogQueryResponse()));                   //协议平仓日志查询
            datas.AddMessageType("686", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Risk.Agree.MemberPositionDetailResponse()));            //查询会员持仓字典
            datas.AddMessageType("879", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Risk.Agree.AgreeExchangeResponse()));                   //协议交割处理
            datas.AddMessageType("709", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Risk.Agree.ExchangeLogQueryResponse()));                 //协议交割处理日志查询

            //预警参数设定及预警优化
            datas.AddMessageType("687", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Risk.Warning.MemberWarningSetResponse()));               //会员资金预警参数设置
            // The warning keys "687" to "694" mix classes ending in Response with classes without
            // the suffix, such as MemberWarningQuery and WreceiptWarningQuery.
            datas.AddMessageType("688", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Risk.Warning.MemberWarningQuery()));                     //会员资金预警参数查询
            datas.AddMessageType("689", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Risk.Warning.ContractSettingResponse()));                 //合约预警参数设置
            datas.AddMessageType("690", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Risk.Warning.ContractWarningResponse()));                 //合约预警参数查询
            datas.AddMessageType("691", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Risk.Warning.WreceiptSettingResponse()));                 //仓单预警参数设置
            datas.AddMessageType("692", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Risk.Warning.WreceiptWarningQuery()));                    //仓单预警参数查询
            datas.AddMessageType("693", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Risk.Warning.WarningHistoryInfoQueryResponse()));        //历史预警详情查询
            // "694" converts with WarningInfoPush, registered like any request and reply key.
            datas.AddMessageType("694", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Risk.Warning.WarningInfoPush()));                        //预警信息推送

            //强制平仓
            datas.AddMessageType("695", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Risk.ForceOrderQueryResponse()));                //查询预警强平委托
            // "695" and "702" use Risk.ForceOrderQueryResponse and Risk.LogQueryResponse; the
            // latter differs from Risk.Query.LogQueryResponse under "701".
            datas.AddMessageType("702", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Risk.LogQueryResponse()));                       //查询预警强平日志
            //数据查询

            datas.AddMessageType("696", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Risk.Query.MemberTradeQueryResponse()));          //会员成交查询
            // OrderQueryResponse exists in Risk under "658", Risk.Query here, Enquiry.Trading
            // under "751" and Enquiry.Market under "786", so four keys use four different classes
            // with one name.
            datas.AddMessageType("697", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Risk.Query.OrderQueryResponse()));                //委托查询
            datas.AddMessageType("731", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Risk.Query.HedgingPositionQueryResponse()));                //对冲后净持仓查询
            datas.AddMessageType("730", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Risk.Query.HedgingDepositQueryResponse()));                //资金占用情况查询
            datas.AddMessageType("698", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Risk.Query.PositionQueryResponse()));             //合约持仓查询
            datas.AddMessageType("700", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Risk.Query.OfflineQueryResponse()));              //会员非正常交易查询
            datas.AddMessageType("699", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Risk.Query.OnlineQueryResponse()));               //会员保证金占用
            datas.AddMessageType("710", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Risk.Query.OnlineOutResponse()));                //资金平台转出
            datas.AddMessageType("701", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Risk.Query.LogQueryResponse()));                 //预警日志查询
            datas.AddMessageType("706", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Risk.Query.FundAdjustResponse()));                //资金调整查询
            datas.AddMessageType("711", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Risk.Query.DealTotalQueryResponse()));            //交易统计查询
            // "885" converts with Risk.ForceCloseResponse and carries no description comment.
            datas.AddMessageType("885", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Risk.ForceCloseResponse()));

            // "902" uses DeliveryFunds.DeliveryFundsConvert, nested under Risk.Query.
            datas.AddMessageType("902", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Risk.Query.DeliveryFunds.DeliveryFundsConvert()));    //交割资金

            //增融管理
            datas.AddMessageType("630", new DataAttribute(0, new FinacingTypeAddResponse()));            //策略设置 - 新增策略
            // The Finacing type and deal converters for "630" to "642" resolve by short name
            // through the imports.
            datas.AddMessageType("631", new DataAttribute(0, new FinacingTypeQueryResponse()));                      //策略设置 - 策略查询
            datas.AddMessageType("632", new DataAttribute(0, new FinacingTypeEditResponse()));      //策略设置 - 编辑策略
            datas.AddMessageType("633", new DataAttribute(0, new FinacingTypeDeleteResponse()));                //策略设置 - 删除策略

            datas.AddMessageType("640", new DataAttribute(0, new FinacingDealAddResponse()));            //融资成交调价 - 新增成交
            datas.AddMessageType("641", new DataAttribute(0, new FinacingDealQueryResponse()));                      //融资成交调价 - 查询成交
            datas.AddMessageType("642", new DataAttribute(0, new FinacingDealRecoverResponse()));      //融资成交调价 - 撤消融资
            // "645" and "646" carry no description comments and use FinacingWrecieptQueryResponse
            // and MemberWrecieptQueryResponse, named as they stand.
            datas.AddMessageType("645", new DataAttribute(0, new FinacingWrecieptQueryResponse()));

            datas.AddMessageType("646", new DataAttribute(0, new MemberWrecieptQueryResponse()));

            //查询统计
            datas.AddMessageType("751", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Enquiry.Trading.OrderQueryResponse()));         //交易查询 - 委托查询
            // The enquiry converters are written in full because Enquiry.Trading,
            // Enquiry.Delivery, Enquiry.Business and Enquiry.Market share several short names.
            datas.AddMessageType("752", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Enquiry.Trading.DealQueryDetailResponse()));    //交易查询 - 成交查询（明细）
            datas.AddMessageType("753", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Enquiry.Trading.DealQuerySumResponse()));       //交易查询 - 成交查询（汇总）
            datas.AddMessageType("754", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Enquiry.Trading.FundQueryResponse()));          //交易查询 - 资金查询
            datas.AddMessageType("755", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Enquiry.Trading.FundInOutQueryResponse()));          //交易查询 - 出入金查询
            datas.AddMessageType("756", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Enquiry.Trading.PositionQueryByMemberResponse()));                       //交易查询 - 持仓查询（按会员）
            datas.AddMessageType("757", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Enquiry.Trading.PositionQueryByContractResponse()));        //交易查询 - 持仓查询（按合约）
            datas.AddMessageType("758", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Enquiry.Trading.PositionQueryByMemberContractResponse()));  //交易查询 - 持仓查询（按会员、合约）

            // The delivery enquiry keys "759" and "760" use Enquiry.Delivery, which is separate
            // from the Clearing.Delivery classes above.
            datas.AddMessageType("759", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Enquiry.Delivery.DeliveryQueryResponse()));     //交割查询 - 交割查询（明细）
            datas.AddMessageType("760", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Enquiry.Delivery.DeliveryQuerySumResponse())); //交割查询-交割查询（汇总）

            datas.AddMessageType("761", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Enquiry.Business.AccountNumberQueryResponse()));  //经营统计-交易账户数
            // The business keys "761" to "773" are registered in mixed order; none repeats.
            datas.AddMessageType("764", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Enquiry.Business.CategoryRankQueryResponse()));    //经营统计-品种成交排名
            datas.AddMessageType("762", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Enquiry.Business.FundInQueryResponse()));         //经营统计-实际入金统计
            datas.AddMessageType("763", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Enquiry.Business.DealBrokerQueryResponse()));     //经营统计-成交会员数统计
            datas.AddMessageType("765", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Enquiry.Business.RiskDailyReportQueryResponse())); //风险日报
            datas.AddMessageType("766", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Enquiry.Business.MemberPositionQueryResponse()));  //会员持仓
            datas.AddMessageType("767", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Enquiry.Business.TradingDailyReportQueryResponse()));     //交易日报
            datas.AddMessageType("768", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Enquiry.Business.TradingMonthReportQueryResponse()));     //交易月报
            datas.AddMessageType("769", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Enquiry.Business.DailyAveragePoundageQueryResponse()));     //日均手续费
            datas.AddMessageType("770", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Enquiry.Business.GoodsDailyDealQueryResponse()));     //品种日均成交
            datas.AddMessageType("771", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Enquiry.Business.GoodsDealMembersQueryResponse()));     //品种成交会员数
            datas.AddMessageType("772", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Enquiry.Business.GoodsPositionMembersQueryResponse()));     //品种持仓会员数
            datas.AddMessageType("773", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Enquiry.Business.GoodsPoundageQueryResponse()));     //品种交易手续费

            // "791" and "792" use the QueryResponse and EditResponse classes nested in
            // Enquiry.Business.MemberBack.
            datas.AddMessageType("791", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Enquiry.Business.MemberBack.QueryResponse()));     //手续费返还查询
            datas.AddMessageType("792", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Enquiry.Business.MemberBack.EditResponse()));     //手续费返还编辑
            
            datas.AddMessageType("778", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Enquiry.Market.BrokerMemberInfoQueryResponse()));     //市场查询 - 上传会员信息
            // The market enquiry keys "774" to "790" mirror several trading enquiry names, for
            // example DealQueryDetailResponse and PositionQueryByMemberResponse, in a different
            // namespace.
            datas.AddMessageType("774", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Enquiry.Market.BrokerPerformanceQueryResponse()));     //市场查询 - 手续费收入查询
            datas.AddMessageType("775", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Enquiry.Market.BrokerRefundQueryResponse()));     //市场查询 - 返佣查询
            datas.AddMessageType("776", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Enquiry.Market.BrokerMemberPerformanceQueryResponse()));     //市场查询 - 按经纪会员生成手续费报表
            datas.AddMessageType("777", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Enquiry.Market.BrokerMemberRefundQueryResponse()));     //市场查询 - 会员返还收入查询
            datas.AddMessageType("781", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Enquiry.Market.SlaveMember.Response()));     //市场查询 - 旗下会员查询
            datas.AddMessageType("782", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Enquiry.Market.DealQueryDetailResponse()));     //市场查询 - 成交查询（明细）
            datas.AddMessageType("783", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Enquiry.Market.DealQuerySumResponse()));     //市场查询 - 成交查询（汇总）
            datas.AddMessageType("784", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Enquiry.Market.DeliveryQueryResponse()));     //市场查询 - 交割查询（明细）
            datas.AddMessageType("785", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Enquiry.Market.FundQueryResponse()));     //市场查询 - 资金查询
            datas.AddMessageType("786", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Enquiry.Market.OrderQueryResponse()));     //市场查询 - 委托查询
            datas.AddMessageType("787", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Enquiry.Market.PositionQueryByMemberResponse()));     //市场查询 - 持仓查询（按席位）
            datas.AddMessageType("788", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Enquiry.Market.PositionQueryByContractResponse()));     //市场查询 - 持仓查询（按合约）
            datas.AddMessageType("789", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Enquiry.Market.PositionQueryByMemberContractResponse()));     //市场查询 - 持仓查询（按席位、合约）
            // "790" uses BrokerIdNameResponse from Enquiry.Market.
            datas.AddMessageType("790", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Enquiry.Market.BrokerIdNameResponse()));     //查询市场的经济会员帐号和名称
            //查询重建
            datas.AddMessageType("496", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Enquiry.Report.MemberReportRebuildingResponse()));     //会员报表重建
            // The report rebuilding keys "494", "496" and "497" use Enquiry.Report converters.
            datas.AddMessageType("494", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Enquiry.Report.TotalReportRebuildingResponse()));     //统合报表重建
            datas.AddMessageType("497", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Enquiry.Report.BankReportRebuildingResponse()));     //银行报表重建
            // The delivery management converters are written in full even though static imports of
            // DeliveryBrand and the others bring their nested AddResponse, EditResponse and
            // QueryResponse into scope; those shared nested names would be ambiguous as short
            // names.
            datas.AddMessageType("1117", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.DeliveryManagement.DeliveryBrand.EditResponse()));                 //交割品牌修改
            datas.AddMessageType("1115", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.DeliveryManagement.DeliveryBrand.AddResponse()));                 //交割品牌新建
            datas.AddMessageType("1116", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.DeliveryManagement.DeliveryBrand.DeleteResponse()));              //交割品牌删除
            datas.AddMessageType("1118", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.DeliveryManagement.DeliveryBrand.QueryResponse()));               //交割品牌查询
            // "1119" to "1124" use classes directly in DeliveryManagement rather than nested ones,
            // and "1123" appears later with DeliveryRegion.
            datas.AddMessageType("1119", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.DeliveryManagement.DeliveryApplyQueryResponse()));               //交割申请查询
            datas.AddMessageType("1120", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.DeliveryManagement.CancleResponse()));               //交割申请撤销
            datas.AddMessageType("1121", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.DeliveryManagement.DeliveryMatchQueryResponse()));               //交割配对配查询
            datas.AddMessageType("1122", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.DeliveryManagement.MatchResponse()));               //指定配对
            datas.AddMessageType("1124", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.DeliveryManagement.MatchCancleResponse()));               //更改配对

            // The DeliveryGoods nested converters cover "1107" to "1110".
            datas.AddMessageType("1107", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.DeliveryManagement.DeliveryGoods.AddResponse()));               //交割商品新建
            datas.AddMessageType("1108", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.DeliveryManagement.DeliveryGoods.EditResponse()));               //交割商品修改
            datas.AddMessageType("1109", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.DeliveryManagement.DeliveryGoods.DeleteResponse()));               //交割商品删除
            datas.AddMessageType("1110", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.DeliveryManagement.DeliveryGoods.QueryResponse()));               //交割商品查询

            // The DeliveryHours and DeliveryWareHouse nested converters cover "1101" to "1106",
            // with "1102" registered before "1101".
            datas.AddMessageType("1102", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.DeliveryManagement.DeliveryHours.QueryResponse()));           //交割时间查询
            datas.AddMessageType("1101", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.DeliveryManagement.DeliveryHours.EditResponse()));            //交割时间修改
            datas.AddMessageType("1103", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.DeliveryManagement.DeliveryWareHouse.AddResponse()));            //交割仓库新建
            datas.AddMessageType("1104", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.DeliveryManagement.DeliveryWareHouse.EditResponse()));           //交割仓库修改
            datas.AddMessageType("1105", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.DeliveryManagement.DeliveryWareHouse.DeleteResponse()));            //交割仓库删除
            datas.AddMessageType("1106", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.DeliveryManagement.DeliveryWareHouse.QueryResponse()));              //交割仓库查询


            // "1123" completes the gap left in the "1119" to "1124" run and uses
            // DeliveryRegion.QueryResponse.
            datas.AddMessageType("1123", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.DeliveryManagement.DeliveryRegion.QueryResponse()));            //交割区域选择
            datas.AddMessageType("1111", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.DeliveryManagement.DeliveryContract.AddResponse()));            //交割合约新建
            datas.AddMessageType("1112", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.DeliveryManagement.DeliveryContract.DeleteResponse()));           //交割合约删除
            datas.AddMessageType("1114", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.DeliveryManagement.DeliveryContract.QueryResponse()));             //交割合约查询
            // "551" and "130" use the Response classes nested in FundAdjustAllotQuery and
            // FundAdjustAllotHistory, written in full despite their static imports.
            datas.AddMessageType("551", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Fund.FundAdjustAllotQuery.Response()));          //资金调整分配查询
            datas.AddMessageType("130", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Fund.FundAdjustAllotHistory.Response()));         //资金调整分配历史查询
            // The goods-level risk queries "721" to "724" use Risk.Query classes prefixed Goods,
            // and "728" adds an Enquiry.Trading summary converter.
            datas.AddMessageType("722", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Risk.Query.GoodsDealQueryResponse()));        //成交查询
            datas.AddMessageType("721", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Risk.Query.GoodsOrderQueryResponse()));       //委托查询
            datas.AddMessageType("723", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Risk.Query.GoodsPositionQueryResponse()));    //持仓查询
            datas.AddMessageType("724", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Risk.Query.GoodsPositionDetailQueryResponse()));    //持仓明细查询            
            datas.AddMessageType("728", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Enquiry.Trading.GoodsDealQuerySumResponse()));   //成交查询汇总
            // The GoodsMember converters "725" to "729" resolve by short name through the imports.
            datas.AddMessageType("725", new DataAttribute(0, new GoodsMemberQueryResponse()));      //商品会员保证金等级查询
            datas.AddMessageType("726", new DataAttribute(0, new GoodsMemberAddResponse()));        //商品会员保证金等级添加
            datas.AddMessageType("727", new DataAttribute(0, new GoodsMemberEditResponse()));       //商品会员保证金等级编辑
            datas.AddMessageType("729", new DataAttribute(0, new GoodsMemberDeleteResponse()));     //商品会员保证金等级删除
            // The bank and in/out converters from "552" to "567", plus "147", resolve by short
            // name through the imports and are registered out of numeric order.
            datas.AddMessageType("552", new DataAttribute(0, new QueryBankInfo()));                 //银行账号查询
            datas.AddMessageType("555", new DataAttribute(0, new QueryBankBindCardInfo()));         //绑定卡信息查询
            datas.AddMessageType("556", new DataAttribute(0, new QueryDoubtInInfo()));              //疑似入金查询
            datas.AddMessageType("557", new DataAttribute(0, new CheckDoubtIn()));                  //确认疑似入金
            datas.AddMessageType("553", new DataAttribute(0, new QueryDoubtOutInfo()));             //出金审核查询
            datas.AddMessageType("554", new DataAttribute(0, new CheckDoubtOut()));                 //确认出金
            datas.AddMessageType("558", new DataAttribute(0, new QueryCheckRecordInfo()));          //审核记录查询
            datas.AddMessageType("562", new DataAttribute(0, new CheckBindBankCard()));             //检查卡号是否和其它会员绑定
            datas.AddMessageType("563", new DataAttribute(0, new BindBankCard()));                  //会员绑定银行卡
            datas.AddMessageType("564", new DataAttribute(0, new UnBindBankCard()));                //会员解绑银行卡
            datas.AddMessageType("566", new DataAttribute(0, new QueryFundInLimit()));              //查询金额限额信息
            datas.AddMessageType("567", new DataAttribute(0, new EditFundInLimit()));               //修改限额信息
            datas.AddMessageType("147", new DataAttribute(0, new QueryAreaCode()));                 //查询省份城市信息
            datas.AddMessageType("565", new DataAttribute(0, new QueryDoubtOutBankStatus()));       //查询疑似出金的银行处理状态
            // "559" to "561" resolve by short name through the imports and use class names without
            // a Response suffix.
            datas.AddMessageType("559", new DataAttribute(0, new LargeCustomerManagement()));       //资金大额客户 - 大额客户审核
            datas.AddMessageType("560", new DataAttribute(0, new QueryLargeCustomer()));            //资金大额客户 - 大额客户查询
            datas.AddMessageType("561", new DataAttribute(0, new QueryLargeCustomerRecord()));      //资金大额客户 - 大额记录查询

            // PFFundInOut.Response is statically imported, yet its QueryResponse and CheckResponse
            // are written in full here.
            datas.AddMessageType("1701", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Fund.PFFundInOut.Response.QueryResponse()));                           //资金流水查询
            datas.AddMessageType("1702", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Fund.PFFundInOut.Response.CheckResponse()));                           //资金流水审核
            // The FinancingModule namespace is not imported, so every converter from here down to
            // "1258" is written with its full path.
            datas.AddMessageType("1300", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.FinancingModule.Ticket.Response.Add()));          //新增分配券
            datas.AddMessageType("1301", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.FinancingModule.Ticket.Response.Edit()));         //编辑分配券
            datas.AddMessageType("1302", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.FinancingModule.Ticket.Response.Delete()));           //删除分配券
            datas.AddMessageType("1303", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.FinancingModule.Ticket.Response.Query()));           //查询分配券
            datas.AddMessageType("1310", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.FinancingModule.Ticket.Response.AddUser()));         //同时新增用户
            datas.AddMessageType("1311", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.FinancingModule.Ticket.Response.EditUser()));            //同时修改用户
            datas.AddMessageType("1312", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.FinancingModule.Ticket.Response.DeleteUser()));           //同时删除用户
            datas.AddMessageType("1313", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.FinancingModule.Ticket.Response.QueryUser()));                         //通过分配券查询用户
            // TicketUser.Response has nested Query, Delete, Edit and DeleteTicket classes,
            // separate from Ticket.Response's own Add, Edit, Delete and Query classes.
            datas.AddMessageType("1314", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.FinancingModule.TicketUser.Response.Query()));                         //通过用户查询分配券
            datas.AddMessageType("1315", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.FinancingModule.TicketUser.Response.Delete()));           //用户解绑分配券
            datas.AddMessageType("1316", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.FinancingModule.TicketUser.Response.Edit()));        //修改用户时同时修改额度
            datas.AddMessageType("1327", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.FinancingModule.TicketUser.Response.DeleteTicket()));         //同时删除分配券和用户
            // "1317" and "1318" use TicketUserQuery's nested Query and QueryDetail classes.
            datas.AddMessageType("1317", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.FinancingModule.TicketUserQuery.Response.Query()));                         //用户额度查询
            datas.AddMessageType("1318", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.FinancingModule.TicketUserQuery.Response.QueryDetail()));                         //用户额度查询
            datas.AddMessageType("1319", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.FinancingModule.TicketUserRecord.Response.Query()));                         //修改记录查询
            datas.AddMessageType("1320", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.FinancingModule.TicketUserHistory.Response.Query()));           //修改记录详情
            //代金券
            datas.AddMessageType("1328", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.FinancingModule.Voucher.Response.Add()));          //新增代金券申请
            datas.AddMessageType("1329", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.FinancingModule.Voucher.Response.Edit()));         //代金券编辑
            datas.AddMessageType("1333", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.FinancingModule.Voucher.Response.Delete()));           //代金券删除
            datas.AddMessageType("1332", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.FinancingModule.Voucher.Response.Query()));           //代金券查询
            datas.AddMessageType("1336", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.FinancingModule.Voucher.Response.QueryDetail()));       //代金券详情查询

            // The Financing.Response nested converters cover "1253" to "1259" and several keys in
            // the 1320s and 1330s, interleaved.
            datas.AddMessageType("1253", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.FinancingModule.Financing.Response.FinancingVoucher()));             //新增代金券记录
            datas.AddMessageType("1338", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.FinancingModule.Financing.Response.FinancingTicket()));           //新增分配券记录
            datas.AddMessageType("1254", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.FinancingModule.Financing.Response.FinancingCancel()));             //代金券券记录撤销
            datas.AddMessageType("1259", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.FinancingModule.Financing.Response.FinancingAdjust()));             //调价
            datas.AddMessageType("1331", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.FinancingModule.Financing.Response.Query()));               //融资批量操作查询
            datas.AddMessageType("1326", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.FinancingModule.Financing.Response.QueryTicketUserFinancing()));//查询分配券用户的睿资详情
            datas.AddMessageType("1330", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.FinancingModule.Financing.Response.QueryFinancingAmountSum()));//查询融资金额合计
            datas.AddMessageType("1337", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.FinancingModule.FinancingAllot.Response.Query()));                 //查询分配情况

            // "1255" and "1256" use the AllotTicket and AllotVoucher classes nested in
            // FinancingAllot.Response, next to its Query class under "1337".
            datas.AddMessageType("1255", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.FinancingModule.FinancingAllot.Response.AllotTicket()));                 //分配情况 -- 融通券分配
            datas.AddMessageType("1256", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.FinancingModule.FinancingAllot.Response.AllotVoucher()));                 //分配情况 -- 代金券分配

            // FinancingRecord.Response.Edit and FinancingHistory.Response.Query serve "1257" and
            // "1339".
            datas.AddMessageType("1257", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.FinancingModule.FinancingRecord.Response.Edit()));                 //融资记录 -- 代金券分配记录明细
            datas.AddMessageType("1339", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.FinancingModule.FinancingHistory.Response.Query()));                 //融资 -- 分配合计

            // FinancingAllotRecord.Response supplies both the Query converter for "1335" and the
            // Edit converter for "1258".
            datas.AddMessageType("1335", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.FinancingModule.FinancingAllotRecord.Response.Query()));                 //融资分配操作记录

            datas.AddMessageType("1258", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.FinancingModule.FinancingAllotRecord.Response.Edit()));                 //融资记录 -- 分配操作记录明细

            // "793" and "794" use converters nested in Enquiry.Business.PoundageQuery, named as
            // they stand.
            datas.AddMessageType("793", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Enquiry.Business.PoundageQuery.PoundageDetailQueryConvert()));                 //手续费统计查询 -- 手续费统计明细查询
            datas.AddMessageType("794", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Enquiry.Business.PoundageQuery.PoundageSunQueryConvert()));                 //手续费统计查询 -- 手续费按会员（日、月、年）汇总统计查询
            // "901" uses GoodsBills.GoodsBillsConvert from Clearing.Wreceipt and carries no
            // description comment.
            datas.AddMessageType("901", new DataAttribute(0, new JALRITIA.DORVITEC.Manage.Data.Clearing.Wreceipt.GoodsBills.GoodsBillsConvert()));
            // The registry is returned with every type registered and nothing retained yet.
            // Callers subscribe through the indexer and then feed messages to AddMessage.
            return datas;
        }
    }
}

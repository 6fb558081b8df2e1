/*
 * Keeps process-wide caches of lookup data, such as exchanges, regions, currencies, operators,
 * members, goods, fund items, banks, clearing members, fund in/out statuses and types, trading
 * days, contracts and unread bulletins, and fills them through one sequential load chain. Init
 * queues fifteen loader steps in a linked list, and DoInitStep runs them one at a time. A remote
 * step attaches a handler on Datas under its message type, raises DataIniting and sends a request
 * through Sender; its handler detaches itself, rebuilds the cache when the error code Data3 is
 * zero, raises DataInited and calls DoInitStep for the next step. Two steps build fixed tables in
 * code and continue the chain at once. When InvokeInited gets a non-zero code it drops the pending
 * steps, and an empty queue raises InitOver; Sender and Datas must be assigned before Init.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using JALRITIA.DORVITEC.Controls;
using JALRITIA.DORVITEC.Manage.Data.Trade;
using static JALRITIA.DORVITEC.Manage.Data.Trade.Bulletin;

namespace JALRITIA.DORVITEC.Manage.Data
{
    /// <summary>
    /// All members are static, so every caller shares the same collections; RegionNodes,
    /// GoodsNodes, BulletinsUnRead, DaysInfo, GetContractIdNames and GetMemberIdNames hand out the
    /// live object rather than a copy.
    /// </summary>
    public static class DataInit
    {
        /// <summary>
        /// Transport used by every remote step; it must be set before Init, because the first step
        /// sends through it before Init returns.
        /// </summary>
        public static Sender Sender { get; set; }
        /// <summary>
        /// Dispatcher indexed by message type: each remote step adds its handler under the same
        /// string it passes to InvokeIniting and removes it again when the response arrives.
        /// </summary>
        public static Datas Datas { get; set; }

        #region 初始化事件
        /// <summary>
        /// 开始获取初始数据时执行
        /// </summary>
        public static event Action<DataEventArgs<ServiceMode, string>> DataIniting;
        /// <summary>
        /// 获取传过来的初始数据后执行
        /// </summary>
        public static event Action<DataEventArgs<ServiceMode, string, int, int>> DataInited;

        /// <summary>
        /// Raises DataIniting with the service and message type a step is about to request; the two
        /// local steps pass an empty message type.
        /// </summary>
        private static void InvokeIniting(ServiceMode mode, string messageType)
        {
            if (DataIniting != null)
            {
                DataIniting(new DataEventArgs<ServiceMode, string>(mode, messageType));
            }
        }

        /// <summary>
        /// Raises DataInited with the error code and the current index, then abandons the whole
        /// chain on a non-zero code. For example, a failure in the region step, second in the
        /// queue, is reported with index 2 before the reset.
        /// </summary>
        private static void InvokeInited(ServiceMode mode, string messageType, int errorCode)
        {
            if (DataInited != null)
            {
                DataInited(new DataEventArgs<ServiceMode, string, int, int>(mode, messageType, errorCode, index));
            }
            // The reset empties the pending queue, puts index and total back to 0 and clears
            // Initing, so no later step runs and Init can be called again.
            if (errorCode != 0)
            {
                inits.Clear();
                index = 0;
                total = 0;
                Initing = false;
            }
        }
        #endregion

        #region 地区信息
        /// <summary>
        /// Roots of the region tree; cleared and refilled in place on each successful load, so a
        /// reference taken earlier from RegionNodes sees the new contents.
        /// </summary>
        private static List<ComboTreeNode> regionsList = new List<ComboTreeNode>();
        /// <summary>
        /// Region id to region; a duplicate id in one response keeps the last entry received.
        /// </summary>
        private static Dictionary<long, RegionInfo> regionsDic = new Dictionary<long, RegionInfo>();

        /// <summary>
        /// 得到地区信息
        /// </summary>
        public static List<ComboTreeNode> RegionNodes
        {
            get
            {
                return regionsList;
            }
        }

        /// <summary>
        /// An unknown id gives null, because TryGetValue leaves the out value at its default.
        /// </summary>
        public static RegionInfo GetRegionInfo(long regionId)
        {
            RegionInfo r;
            regionsDic.TryGetValue(regionId, out r);
            return r;
        }

        /// <summary>
        /// Falls back to defValue when the id is not cached, including before the region step has
        /// completed.
        /// </summary>
        public static string GetRegionName(long regionId, string defValue)
        {
            RegionInfo m = GetRegionInfo(regionId);
            if (m != null)
            {
                return m.RegionName;
            }
            return defValue;
        }

        /// <summary>
        /// 获取地区信息
        /// </summary>
        private static void InitRegion()
        {
            // The handler is attached before the request goes out, so a response that comes back
            // quickly is not missed.
            Datas["151"] += RegionInfoResponse;
            InvokeIniting(ServiceMode.BaseServer, "151");
            Sender.Send(ServiceMode.BaseServer, JALRITIA.DORVITEC.Manage.Data.Base.RegionInfo.Query.Request.Create());
        }

        /// <summary>
        /// 处理地区信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="ea"></param>
        private static void RegionInfoResponse(object sender, EventArgs ea)
        {
            // Detaching first keeps a later message of the same type from rebuilding the cache and
            // advancing the chain a second time.
            Datas["151"] -= RegionInfoResponse;
            DataEventArgs<object, long, int> de = ea as DataEventArgs<object, long, int>;
            // Data3 is the error code; zero means Data1 holds a List of region query responses,
            // and any other value leaves the previous caches as they were.
            if (de.Data3 == 0)
            {
                regionsList.Clear();
                regionsDic.Clear();
                // Region id to the node built for it, used only while this response is processed
                // so children can find their parent node.
                Dictionary<long, ComboTreeNode> dd = new Dictionary<long, ComboTreeNode>();
                foreach (JALRITIA.DORVITEC.Manage.Data.Base.RegionInfo.Query.Response info in de.Data1 as List<JALRITIA.DORVITEC.Manage.Data.Base.RegionInfo.Query.Response>)
                {
                    RegionInfo m = new RegionInfo()
                    {
                        RegionId = info.RegionId,
                        RegionName = info.RegionName,
                        PostCode = info.PostCode,
                        AreaCode = info.AreaCode,
                        ParentId = info.ParentId,
                        Leaf = info.Leaf,
                    };
                    ComboTreeNode node = new ComboTreeNode(m.RegionName)
                    {
                        Tag = m,
                        Name = m.RegionId.ToString()
                    };
                    ComboTreeNode parent;
                    // A parent is found only if it came earlier in the response; a region whose
                    // parent comes later or is absent becomes a root. With regions 0 missing, [1
                    // (parent 0), 2 (parent 1)] yields one root 1 with child 2, whereas [2 (parent
                    // 1), 1 (parent 0)] yields two roots.
                    if (dd.TryGetValue(m.ParentId, out parent))
                    {
                        parent.Nodes.Add(node);
                    }
                    else
                    {
                        regionsList.Add(node);
                    }
                    // A later duplicate of an id replaces the earlier node here, so children that
                    // follow attach to the newest node.
                    dd[m.RegionId] = node;
                    regionsDic[m.RegionId] = m;
                }
            }
            // On a non-zero code InvokeInited has already reset the chain, which is why DoInitStep
            // is called only on success.
            InvokeInited(ServiceMode.BaseServer, "151", de.Data3);
            if (de.Data3 == 0)
            {
                DoInitStep();
            }
        }
        #endregion

        #region 币种信息
        /// <summary>
        /// Currencies in response order; CurrenciesAll and the filtered Currencies read from it.
        /// </summary>
        private static List<CurrencyInfo> currencyList = new List<CurrencyInfo>();
        /// <summary>
        /// Currency Id to currency; a duplicate Id keeps the last entry while the list holds both.
        /// </summary>
        private static Dictionary<string, CurrencyInfo> currencyDic = new Dictionary<string, CurrencyInfo>();

        /// <summary>
        /// 只返回币种为“人民币”的
        /// </summary>
        public static CurrencyInfo[] Currencies
        {
            // Filters the full list on every read to the entries whose Id equals "086" and returns
            // a new array each time; an empty cache gives an empty array.
            get
            {
                List<CurrencyInfo> rst = new List<CurrencyInfo>();
                foreach (CurrencyInfo info in currencyList)
                {
                    if ("086".Equals(info.Id))
                    {
                        rst.Add(info);
                    }
                }
                return rst.ToArray();
            }
        }

        /// <summary>
        /// 返回币种所有的
        /// </summary>
        public static CurrencyInfo[] CurrenciesAll
        {
            // A new array, so callers may change it without touching the cache.
            get
            {
                return currencyList.ToArray(); 

              
            }
        }

        /// <summary>
        /// The guard is needed because Dictionary.TryGetValue throws ArgumentNullException on a
        /// null key; null and unknown ids both give null.
        /// </summary>
        public static CurrencyInfo GetCurrencyInfo(string id)
        {
            if (id == null)
            {
                return null;
            }
            CurrencyInfo info;
            currencyDic.TryGetValue(id, out info);
            return info;
        }

        /// <summary>
        /// defValue is returned both for a null id and for an id not in the cache.
        /// </summary>
        public static string GetCurrencyName(string id, string defValue)
        {
            CurrencyInfo m = GetCurrencyInfo(id);
            if (m != null)
            {
                return m.Name;
            }
            return defValue;
        }

        private static void InitCurrencyInfo()
        {
            // Same attach, announce, send sequence as the region step, under message type "152".
            Datas["152"] += CurrencyInfoResponse;
            InvokeIniting(ServiceMode.BaseServer, "152");
            Sender.Send(ServiceMode.BaseServer, JALRITIA.DORVITEC.Manage.Data.Base.CurrencyInfo.Request.Create());
        }

        private static void CurrencyInfoResponse(object sender, EventArgs ea)
        {
            Datas["152"] -= CurrencyInfoResponse;
            DataEventArgs<object, long, int> de = ea as DataEventArgs<object, long, int>;
            // On success the list and the dictionary are emptied and refilled together, so the two
            // stay in step after each load.
            if (de.Data3 == 0)
            {
                currencyList.Clear();
                currencyDic.Clear();
                foreach (JALRITIA.DORVITEC.Manage.Data.Base.CurrencyInfo.Info info in de.Data1 as List<JALRITIA.DORVITEC.Manage.Data.Base.CurrencyInfo.Info>)
                {
                    CurrencyInfo m = new CurrencyInfo()
                    {
                        Id = info.CurId,
                        Name = info.CurName,
                        Unit = info.CurUnit,
                        Ab = info.CurAb,
                        Nation = info.Nation,
                        NationAb = info.NationAb
                    };
                    currencyList.Add(m);
                    currencyDic[m.Id] = m;
                }
            }
            InvokeInited(ServiceMode.BaseServer, "152", de.Data3);
            if (de.Data3 == 0)
            {
                DoInitStep();
            }
        }
        #endregion

        #region 操作员信息
        /// <summary>
        /// Operator id to operator, read and written only under a lock on the dictionary itself. It
        /// is never cleared, so a reload merges: new ids are added, existing ids overwritten, and
        /// ids missing from the response stay.
        /// </summary>
        private static Dictionary<long, OperatorInfo> operatorIdNames = new Dictionary<long, OperatorInfo>();
        /// <summary>
        /// 操作员IDs
        /// </summary>
        public static long[] OperatorIds
        {
            get
            {
                // The keys are copied into a new array while the lock is held, so the caller's
                // array stays valid while a reload runs.
                lock (operatorIdNames)
                {
                    long[] ids = new long[operatorIdNames.Count];
                    operatorIdNames.Keys.CopyTo(ids, 0);
                    return ids;
                }
            }
        }

        /// <summary>
        /// An unknown id falls back to the id as text, for example 42 gives "42".
        /// </summary>
        public static string GetOperatorNameById(long id)
        {
            OperatorInfo name = null;
            lock (operatorIdNames)
            {
                operatorIdNames.TryGetValue(id, out name);
            }
            if (name != null)
            {
                return name.Name;
            }
            return id.ToString();
        }

        /// <summary>
        /// 根据ID查操作员账号
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static string GetOperatorAccountById(long id)
        {
            // Same lookup as GetOperatorNameById, returning the account instead, with the id as
            // text for an unknown id.
            OperatorInfo name = null;
            lock (operatorIdNames)
            {
                operatorIdNames.TryGetValue(id, out name);
            }
            if (name != null)
            {
                return name.Account;
            }
            return id.ToString();
        }

        /// <summary>
        /// 根据账号查操作员名称
        /// </summary>
        /// <param name="Account"></param>
        /// <returns></returns>
        public static string GetOperatorNameByAccount(string Account)
        {
            // Linear scan under the lock; the first operator whose Account equals the argument
            // wins, and no match gives an empty string rather than null.
            string _name = string.Empty;
            lock (operatorIdNames)
            {

                foreach (OperatorInfo Info in operatorIdNames.Values)
                {
                    if (Info.Account.Equals(Account))
                    {
                        _name = Info.Name;
                        break;
                    }

                }

            }
            return _name;
        }

        /// <summary>
        /// The overload takes an id filter that is passed straight into the request.
        /// </summary>
        private static void InitOperatorIdNames(long? id)
        {
            Datas["170"] += OperatorIdNamesResponse;
            InvokeIniting(ServiceMode.BaseServer, "170");
            Sender.Send(ServiceMode.BaseServer, JALRITIA.DORVITEC.Manage.Data.Base.OperatorInfoRequest.OperatorQueryAll(id, null));
        }

        /// <summary>
        /// The queue holds only parameterless DoInit delegates, so Init queues this wrapper, which
        /// passes null.
        /// </summary>
        private static void InitOperatorIdNames()
        {
            InitOperatorIdNames(null);
        }

        private static void OperatorIdNamesResponse(object sender, EventArgs ea)
        {
            Datas["170"] -= OperatorIdNamesResponse;
            DataEventArgs<object, long, int> de = ea as DataEventArgs<object, long, int>;
            // Only this handler also checks Data1 for null, so a successful response without a
            // payload still advances the chain and leaves the cache unchanged.
            if (de.Data3 == 0 && de.Data1 != null)
            {
                lock (operatorIdNames)
                {
                    OperatorInfo info;
                    foreach (JALRITIA.DORVITEC.Manage.Data.Base.QueryOperatorInfoAllResponse.OperatorInfo data in de.Data1 as List<JALRITIA.DORVITEC.Manage.Data.Base.QueryOperatorInfoAllResponse.OperatorInfo>)
                    {
                        info = new OperatorInfo()
                        {
                            Id = data.QueryId,
                            Account = data.QueryAccount,
                            Name = data.QueryName
                        };

                        // Indexer assignment instead of Add, so a repeated QueryId overwrites the
                        // earlier entry instead of throwing.
                        operatorIdNames[data.QueryId] = info;

                    }
                }
            }

            InvokeInited(ServiceMode.BaseServer, "170", de.Data3);
            if (de.Data3 == 0)
            {
                DoInitStep();
            }
        }
        #endregion

        #region 开闭市时间
        /// <summary>
        /// Starts as an empty instance, so DaysInfo is not null before the first load; each
        /// successful load replaces the object instead of changing it.
        /// </summary>
        private static NaturalOpenClearingDays daysinfo = new NaturalOpenClearingDays();

        public static NaturalOpenClearingDays DaysInfo 
        {
            get
            {
                return daysinfo;
            }
        }

        private static void InitDaysInfo()
        {
            // The trading-days step is sent to TradeManagerServer under message type "390".
            Datas["390"] += DaysInfoResponse;
            InvokeIniting(ServiceMode.TradeManagerServer, "390");
            Sender.Send(ServiceMode.TradeManagerServer, JALRITIA.DORVITEC.Manage.Data.Trade.TradingDaysRequest.NaturalOpenClearingDaysQuery());
        }

        private static void DaysInfoResponse(object sender, EventArgs ea)
        {
            Datas["390"] -= DaysInfoResponse;
            DataEventArgs<object, long, int> de = ea as DataEventArgs<object, long, int>;
            if (de.Data3 == 0)
            {
                // The as cast yields null when Data1 has another type, and that null is stored, so
                // DaysInfo can be null after a response with Data3 equal to zero.
                NaturalOpenClearingDays Info = de.Data1 as NaturalOpenClearingDays;
                daysinfo = Info;
            }
            InvokeInited(ServiceMode.TradeManagerServer, "368", de.Data3);
            if (de.Data3 == 0)
            {
                DoInitStep();
            }
        }
        #endregion

        #region 品名品种信息
        /// <summary>
        /// Goods id to goods, filled during the same pass that collects the flat list for the tree.
        /// </summary>
        private static Dictionary<string, GoodsInfo> goodsDic = new Dictionary<string, GoodsInfo>();
        /// <summary>
        /// Reassigned rather than refilled on each load, so a list obtained earlier from GoodsNodes
        /// keeps showing the old tree, unlike RegionNodes.
        /// </summary>
        private static List<ComboTreeNode> goodsList = new List<ComboTreeNode>();

        public static List<ComboTreeNode> GoodsNodes
        {
            get
            {
                return goodsList;
            }
        }

        /// <summary>
        /// The null guard avoids the ArgumentNullException that TryGetValue throws for a null key;
        /// null and unknown ids both give null.
        /// </summary>
        public static GoodsInfo GetGoodsInfo(string goodsId)
        {
            if (goodsId == null)
            {
                return null;
            }
            GoodsInfo ge;
            goodsDic.TryGetValue(goodsId, out ge);
            return ge;
        }

        /// <summary>
        /// def is returned for a null id, an unknown id, or before the goods step has completed.
        /// </summary>
        public static string GetGoodsName(string goodsId, string def)
        {
            GoodsInfo ge = GetGoodsInfo(goodsId);
            if (ge != null)
            {
                return ge.GoodsName;
            }
            return def;
        }

        private static void InitGoodsInfo()
        {
            // The goods step is sent to TradeManagerServer under message type "363".
            Datas["363"] += GoodsInfoResponse;
            InvokeIniting(ServiceMode.TradeManagerServer, "363");
            Sender.Send(ServiceMode.TradeManagerServer, JALRITIA.DORVITEC.Manage.Data.Trade.GoodsRequest.GoodsQueryAllRequest());
        }

        private static void GoodsInfoResponse(object sender, EventArgs ea)
        {
            Datas["363"] -= GoodsInfoResponse;
            DataEventArgs<object, long, int> de = ea as DataEventArgs<object, long, int>;
            if (de.Data3 == 0)
            {
                goodsDic.Clear();
                goodsList.Clear();
                // Flat list in response order, handed to CreateGoodsNodes, which needs every goods
                // before it can link parents.
                List<GoodsInfo> list = new List<GoodsInfo>();
                foreach (JALRITIA.DORVITEC.Manage.Data.Trade.Goods info in de.Data1 as List<JALRITIA.DORVITEC.Manage.Data.Trade.Goods>)
                {
                    GoodsInfo m = new GoodsInfo()
                    {
                        GoodsId = info.ID,
                        GoodsName = info.Name,
                        ParentId = info.ParentID
                    };
                    goodsDic[m.GoodsId] = m;
                    list.Add(m);
                }
                // The tree is built only after all goods are known, so a child may come before its
                // parent in the response.
                goodsList = CreateGoodsNodes(list);
            }
            InvokeInited(ServiceMode.TradeManagerServer, "363", de.Data3);
            if (de.Data3 == 0)
            {
                DoInitStep();
            }
        }

        /// <summary>
        /// 生成树形品名品种节点
        /// </summary>
        /// <param name="goodsList"></param>
        /// <returns></returns>
        private static List<ComboTreeNode> CreateGoodsNodes(List<GoodsInfo> goodsList)
        {
            // Builds the forest in two passes: first every parent, and every goods with no parent,
            // gets a list of its children keyed by the GoodsInfo object; then each goods with an
            // empty ParentId becomes a root and createGoodsTreeNode expands it recursively. A null
            // input gives an empty list.
            List<ComboTreeNode> list = new List<ComboTreeNode>();
            if (goodsList != null)
            {

                Dictionary<string, GoodsInfo> goodsDict = new Dictionary<string, GoodsInfo>();
                foreach (GoodsInfo goods in goodsList)
                {//构造Dictionary 方便直接查找GoodsInfo
                    // A later duplicate id replaces the earlier goods, so children naming that id
                    // attach to the last one.
                    goodsDict[goods.GoodsId] = goods;
                }


                Dictionary<GoodsInfo, List<GoodsInfo>> goodsToChildrenDict = new Dictionary<GoodsInfo, List<GoodsInfo>>();

                foreach (GoodsInfo goods in goodsList)
                {
                    // A null or empty ParentId marks a top-level goods; it gets an entry even
                    // without children so the root pass below can find it.
                    if (string.IsNullOrEmpty(goods.ParentId))//没父亲的 把自己当成顶级品名
                    {
                        if (!goodsToChildrenDict.ContainsKey(goods))
                        {
                            goodsToChildrenDict.Add(goods, new List<GoodsInfo>());
                        }
                    }
                    else//有父亲的 挂到父品名下
                    {

                        // goodsDict[...] throws KeyNotFoundException when ParentId names no goods
                        // in the list, so every non-empty ParentId must refer to an entry of the
                        // same response.
                        if (!goodsToChildrenDict.ContainsKey(goodsDict[goods.ParentId]))
                        {
                            goodsToChildrenDict.Add(goodsDict[goods.ParentId], new List<GoodsInfo>());
                        }
                        // Children are appended in input order, which becomes their order under
                        // the parent node.
                        goodsToChildrenDict[goodsDict[goods.ParentId]].Add(goods);
                    }
                }

                // Only keys with an empty ParentId start a tree. Goods whose parent chain never
                // reaches such a root, for instance two goods naming each other, are left out
                // instead of recursing forever. Example: A (no parent), B (parent A), C (parent B)
                // gives the map {A: [B], B: [C]} and one root A with child B and grandchild C.
                foreach (GoodsInfo keyGoods in goodsToChildrenDict.Keys)
                {
                    if (string.IsNullOrEmpty(keyGoods.ParentId))//找到顶级品名 为其创建子类
                    {
                        list.Add(createGoodsTreeNode(keyGoods, goodsToChildrenDict));
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// 创建单个品名品种节点（包括其子类）
        /// </summary>
        /// <param name="goods"></param>
        /// <param name="goodsDict"></param>
        /// <returns></returns>
        private static ComboTreeNode createGoodsTreeNode(GoodsInfo goods, Dictionary<GoodsInfo, List<GoodsInfo>> goodsDict)
        {
            // Text is the name, Name the id and Tag the GoodsInfo, the same Name and Tag layout
            // the region nodes use.
            ComboTreeNode node = new ComboTreeNode();
            node.Text = goods.GoodsName;
            node.Name = goods.GoodsId;
            node.Tag = goods;
            // A goods without children has no key in the map, which ends the recursion at that
            // leaf.
            if (!goodsDict.ContainsKey(goods))
            {
                return node;
            }
            foreach (GoodsInfo info in goodsDict[goods])
            {
                node.Nodes.Add(createGoodsTreeNode(info, goodsDict));
            }
            return node;
        }
        #endregion

        #region 合约信息
        /// <summary>
        /// Contract id to contract name; the first contract seen with an id wins, so contracts
        /// sharing an id across exchanges show one name.
        /// </summary>
        private static Dictionary<string, string> contractIdDic = new Dictionary<string, string>();
        /// <summary>
        /// Keyed by ExchangeID, a NUL character, then ContractID. The separator keeps apart pairs
        /// that plain concatenation would merge, for example exchange "A" with contract "BC" and
        /// exchange "AB" with contract "C".
        /// </summary>
        private static Dictionary<string, Contract> contractInfosDic = new Dictionary<string, Contract>();
        /// <summary>
        /// Returns the live dictionary, not a copy, so callers see later reloads and any change
        /// they make alters the cache.
        /// </summary>
        public static Dictionary<string, string> GetContractIdNames() 
        {
            return contractIdDic;
        }
        /// <summary>
        /// The loaded contracts, as a new list on every read.
        /// </summary>
        public static List<Contract> ContractList
        {
            get
            {
                lock (contractInfosDic)
                {
                    return contractInfosDic.Values.ToList();
                }
            }
        }

        /// <summary>
        /// Copies the contract ids into a new array under the lock; an empty cache gives an empty
        /// array.
        /// </summary>
        public static string[] ContractIds()
        {
            List<string> list = new List<string>();
            if (contractIdDic != null && contractIdDic.Count > 0)
            {
                lock (contractIdDic)
                {
                    foreach (string key in contractIdDic.Keys)
                    {
                        if (!list.Contains(key))
                            list.Add(key);
                    }
                }
            }
            return list.ToArray();
        }

        /// <summary>
        /// Builds the same exchange, NUL, contract key as the loader and returns null when the pair
        /// is unknown.
        /// </summary>
        public static Contract GetContractInfo(string exchangeId, string contractId)
        {
            Contract info = null;
            lock (contractInfosDic)
            {
                if (contractInfosDic.ContainsKey(exchangeId + "\0" + contractId))
                {
                    info = contractInfosDic[exchangeId + "\0" + contractId];
                }
            }
            return info;
        }

        /// <summary>
        /// Walks the keys under the lock instead of calling TryGetValue; an unknown id or an empty
        /// cached name both give defValue.
        /// </summary>
        public static string GetContractName(string ContractId, string defValue)
        {
            string _name = string.Empty;
            if (contractIdDic != null && contractIdDic.Count > 0)
            {
                lock (contractIdDic)
                {                   
                       foreach (string key in contractIdDic.Keys)
                        {
                            if (ContractId.Equals(key))
                            {
                                _name = contractIdDic[key];
                                break;
                            }
                        }                  
                }
            }
            if (string.IsNullOrEmpty(_name))
                return defValue;
            return _name;
        }
   
        private static void InitContractIds()
        {
            // The contract step is sent to TradeManagerServer under message type "368".
            Datas["368"] += ContractInfosResponse;
            InvokeIniting(ServiceMode.TradeManagerServer, "368");
            // An empty Contract is sent as the filter with the paging arguments 0 and 1000; only
            // this one response is processed, because the handler detaches on arrival.
            Contract requestData = new Contract();
            Sender.Send(ServiceMode.TradeManagerServer, JALRITIA.DORVITEC.Manage.Data.Trade.ContractRequest.ContractQueryRequest(requestData, 0, 1000, false));
        }

        private static void ContractInfosResponse(object sender, EventArgs ea)
        {
            Datas["368"] -= ContractInfosResponse;
            DataEventArgs<object, long, int> de = ea as DataEventArgs<object, long, int>;
            if (de.Data3 == 0)
            {
                PageResult<Contract> list = de.Data1 as PageResult<Contract>;
                // A null or empty Results leaves both dictionaries as they were, while the chain
                // still advances because Data3 is zero.
                if (list.Results != null && list.Results.Count > 0)
                {
                    lock (contractIdDic)
                    {
                        // Clear and refill happen under the lock that ContractIds and
                        // GetContractName also take.
                        contractIdDic.Clear();
                        foreach (Contract info in list.Results)
                        {
                            if (!contractIdDic.ContainsKey(info.ContractID))
                            {
                                contractIdDic[info.ContractID] = info.ContractName;
                            }
                        }
                    }
                    lock (contractInfosDic)
                    {
                        contractInfosDic.Clear();
                        foreach (Contract info in list.Results)
                        {
                            // The ContainsKey check keeps the first contract for each key, the
                            // opposite of the overwrite rule most other loaders use.
                            if (!contractInfosDic.ContainsKey(info.ExchangeID + "\0" + info.ContractID))
                            {
                                contractInfosDic[info.ExchangeID + "\0" + info.ContractID] = info;
                            }
                        }
                    }
                }
            }
            InvokeInited(ServiceMode.TradeManagerServer, "368", de.Data3);
            if (de.Data3 == 0)
            {
                DoInitStep();
            }
        }
        #endregion

        #region 未读公告
        /// <summary>
        /// The list object stays the same across loads; only its contents are replaced, under a
        /// lock on the list.
        /// </summary>
        private static List<BulletinInfo> bulletinsUnRead = new List<BulletinInfo>();
        public static List<BulletinInfo> BulletinsUnRead
        {
            get
            {
                return bulletinsUnRead;
            }
        }
        private static void InitUnReadBulletins()
        {
            Datas["416"] += UnReadBulletinsResponse;
            InvokeIniting(ServiceMode.TradeManagerServer, "416");
            // The query is tied to the current user and asks for Start 0, Limit 100 with Status
            // "2"; whatever page comes back replaces the cached bulletins.
            Sender.Send(ServiceMode.TradeManagerServer, JALRITIA.DORVITEC.Manage.Data.Trade.Bulletin.Request.Query(new BulletinQuery
            {
                UserID = Manage.Runtime.RuntimeValues.UserId,
                Status = "2",
                Start = 0,
                Limit = 100
            }));
        }

        private static void UnReadBulletinsResponse(object sender, EventArgs ea)
        {
            Datas["416"] -= UnReadBulletinsResponse;
            DataEventArgs<object, long, int> de = ea as DataEventArgs<object, long, int>;
            if (de.Data3 == 0)
            {
                PageResult<BulletinInfo> list = de.Data1 as PageResult<BulletinInfo>;
                // A payload of another type leaves the previous bulletins in place; the chain
                // still continues when Data3 is zero.
                if (list != null)
                {
                    lock (bulletinsUnRead)
                    {
                        bulletinsUnRead.Clear();
                        // PageResult is enumerated directly here, while the contract handler reads
                        // its Results property.
                        foreach (BulletinInfo info in list)
                        {
                            bulletinsUnRead.Add(info);
                        }
                    }
                }
            }
            InvokeInited(ServiceMode.BaseServer, "152", de.Data3);
            if (de.Data3 == 0)
            {
                DoInitStep();
            }
        }
        #endregion

        #region   交易会员编号姓名对
        /// <summary>
        /// Trading member id to name; merged on each load and never cleared, so ids missing from a
        /// later response keep their old names.
        /// </summary>
        private static Dictionary<string, string> memberIdNames = new Dictionary<string, string>();

        /// <summary>
        /// Returns the live dictionary, not a copy.
        /// </summary>
        public static Dictionary<string, string> GetMemberIdNames()
        {
            return memberIdNames;
        }
        /// <summary>
        /// 交易会员编号集合
        /// </summary>
        public static string[] MemberIds
        {
            get
            {
                // The keys are copied into a new array while the lock is held.
                lock (memberIdNames)
                {
                    string[] ids = new string[memberIdNames.Count];
                    memberIdNames.Keys.CopyTo(ids, 0);
                    return ids;
                }
            }
        }
        /// <summary>
        /// 根据交易会员编号获得交易会员姓名
        /// </summary>
        /// <param name="id">交易会员编号</param>
        /// <returns>交易会员姓名</returns>
        public static string GetMemberNameById(string id)
        {
            // The null check avoids the exception TryGetValue throws for a null key; an unknown id
            // also gives null.
            if (id == null)
            {
                return null;
            }
            string name = null;
            lock (memberIdNames)
            {
                memberIdNames.TryGetValue(id, out name);
            }
            return name;
        }

        /// <summary>
        /// Both arguments go straight into the request; Init queues the parameterless wrapper
        /// below, which passes null for both.
        /// </summary>
        private static void InitMemberIdNames(string id, string name)
        {
            Datas["256"] += MemberIdNameResponse;
            InvokeIniting(ServiceMode.MemberServer, "256");
            Sender.Send(ServiceMode.MemberServer, JALRITIA.DORVITEC.Manage.Data.Member.MemberInformation.MemberInfoRequest.QueryMemberNameByMemberId.Create(id, name));
        }

        private static void InitMemberIdNames()
        {
            InitMemberIdNames(null, null);
        }

        private static void MemberIdNameResponse(object sender, EventArgs ea)
        {
            Datas["256"] -= MemberIdNameResponse;
            DataEventArgs<object, long, int> de = ea as DataEventArgs<object, long, int>;
            if (de.Data3 == 0)
            {
                lock (memberIdNames)
                {
                    // Data1 must be a Dictionary of id to name when Data3 is zero; each pair
                    // overwrites any cached value for the same id.
                    foreach (KeyValuePair<string, string> pair in de.Data1 as Dictionary<string, string>)
                    {
                        memberIdNames[pair.Key] = pair.Value;
                    }
                }
            }
            InvokeInited(ServiceMode.BaseServer, "151", de.Data3);
            if (de.Data3 == 0)
            {
                DoInitStep();
            }
        }

        /// <summary>
        /// Second member id-to-name map, filled from message type "1406" and merged on each load
        /// like memberIdNames.
        /// </summary>
        private static Dictionary<string, string> WCMemberIdNames = new Dictionary<string, string>();
        /// <summary>
        /// 交易会员编号集合
        /// </summary>
        public static string[] WCMemberIds
        {
            get
            {
                // The keys are copied into a new array under the lock.
                lock (WCMemberIdNames)
                {
                    string[] ids = new string[WCMemberIdNames.Count];
                    WCMemberIdNames.Keys.CopyTo(ids, 0);
                    return ids;
                }
            }
        }
        /// <summary>
        /// 根据交易会员编号获得交易会员姓名
        /// </summary>
        /// <param name="id">交易会员编号</param>
        /// <returns>交易会员姓名</returns>
        public static string GetWCMemberNameById(string id)
        {
            // A null id gives null without a lookup; an unknown id also gives null.
            if (id == null)
            {
                return null;
            }
            string name = null;
            lock (WCMemberIdNames)
            {
                WCMemberIdNames.TryGetValue(id, out name);
            }
            return name;
        }

        private static void InitWCMemberIdNames()
        {
            Datas["1406"] += WCMemberIdNameResponse;
            InvokeIniting(ServiceMode.MemberServer, "1406");
            // The WC member step is sent to MemberServer under message type "1406".
            Sender.Send(ServiceMode.MemberServer, JALRITIA.DORVITEC.Manage.Data.Member.QueryDicMemberRequest.QueryMessage());
        }

        private static void WCMemberIdNameResponse(object sender, EventArgs ea)
        {
            Datas["1406"] -= WCMemberIdNameResponse;
            DataEventArgs<object, long, int> de = ea as DataEventArgs<object, long, int>;
            // Here DataInited is raised only on success, and DoInitStep runs whatever Data3 is, so
            // an error in this step neither reports nor resets. This is the last step Init queues,
            // so the following DoInitStep usually finds the queue empty and raises InitOver.
            if (de.Data3 == 0)
            {
                lock (WCMemberIdNames)
                {
                    foreach (KeyValuePair<string, string> pair in de.Data1 as Dictionary<string, string>)
                    {
                        WCMemberIdNames[pair.Key] = pair.Value;
                    }
                }
                InvokeInited(ServiceMode.BaseServer, "1406", de.Data3);
            }
            DoInitStep();
        }
        #endregion

        #region 会员账户类型信息
        /// <summary>
        /// Fixed table of forty fund items, in id order 1 to 40.
        /// </summary>
        private static List<FundItem> itemList = new List<FundItem>();
        /// <summary>
        /// Subset of itemList with CanChoose set, rebuilt at the end of InitFundItem.
        /// </summary>
        private static List<FundItem> canItemList = new List<FundItem>();
        /// <summary>
        /// Id to fund item, used by GetFundItem and GetFundItemName.
        /// </summary>
        private static Dictionary<long, FundItem> itemDic = new Dictionary<long, FundItem>();

        /// <summary>
        /// A new array, so callers may change it without touching the table.
        /// </summary>
        public static FundItem[] FundItems
        {
            get
            {
                return itemList.ToArray();
            }
        }

        public static FundItem[] FundCanItems
        {
            get
            {
                return canItemList.ToArray();
            }
        }

        /// <summary>
        /// An unknown id gives null.
        /// </summary>
        public static FundItem GetFundItem(long id)
        {
            FundItem _Item = null;
            itemDic.TryGetValue(id, out _Item);
            return _Item;
        }

        public static string GetFundItemName(long id, string defValue)
        {
            FundItem m = GetFundItem(id);
            if (m != null)
            {
                return m.Name;
            }
            return defValue;
        }

        /// <summary>
        /// Local step: no request is sent; the table is built in code and the chain continues at
        /// once.
        /// </summary>
        private static void InitFundItem()
        {
            InvokeIniting(ServiceMode.ClearingServer, "");
            // Clearing first keeps a repeated Init from adding the forty entries twice;
            // canItemList is cleared further down for the same reason.
            itemList.Clear();
            itemDic.Clear();
            FundItem _Item = new FundItem();
            // Each entry is appended to the list and written into the dictionary, so the list
            // order is the id order that FundItems and FundCanItems expose.
            _Item = new FundItem()
            {
                ID = 1,
                Name = "开仓手续费",
                CanChoose = false
            };
            itemList.Add(_Item);
            itemDic[_Item.ID] = _Item;
            _Item = new FundItem()
            {
                ID = 2,
                Name = "平今手续费",
                CanChoose = false
            };
            itemList.Add(_Item);
            itemDic[_Item.ID] = _Item;
            _Item = new FundItem()
            {
                ID = 3,
                Name = "平仓手续费",
                CanChoose = false
            };
            itemList.Add(_Item);
            itemDic[_Item.ID] = _Item;
            _Item = new FundItem()
            {
                ID = 4,
                Name = "持仓价差",
                CanChoose = false
            };
            itemList.Add(_Item);
            itemDic[_Item.ID] = _Item;
            _Item = new FundItem()
            {
                ID = 5,
                Name = "持仓盈亏",
                CanChoose = false
            };
            itemList.Add(_Item);
            itemDic[_Item.ID] = _Item;
            _Item = new FundItem()
            {
                ID = 6,
                Name = "平仓价差",
                CanChoose = false
            };
            itemList.Add(_Item);
            itemDic[_Item.ID] = _Item;
            _Item = new FundItem()
            {
                ID = 7,
                Name = "平仓盈亏",
                CanChoose = true
            };
            itemList.Add(_Item);
            itemDic[_Item.ID] = _Item;
            _Item = new FundItem()
            {
                ID = 8,
                Name = "保证金",
                CanChoose = false
            };
            itemList.Add(_Item);
            itemDic[_Item.ID] = _Item;
            _Item = new FundItem()
            {
                ID = 9,
                Name = "交收价差",
                CanChoose = false
            };
            itemList.Add(_Item);
            itemDic[_Item.ID] = _Item;
            _Item = new FundItem()
            {
                ID = 10,
                Name = "交收盈亏",
                CanChoose = false
            };
            itemList.Add(_Item);
            itemDic[_Item.ID] = _Item;
            _Item = new FundItem()
            {
                ID = 11,
                Name = "已付货款",
                CanChoose = false
            };
            itemList.Add(_Item);
            itemDic[_Item.ID] = _Item;
            _Item = new FundItem()
            {
                ID = 12,
                Name = "退补货款",
                CanChoose = false
            };
            itemList.Add(_Item);
            itemDic[_Item.ID] = _Item;
            _Item = new FundItem()
            {
                ID = 13,
                Name = "交收手续费",
                CanChoose = false
            };
            itemList.Add(_Item);
            itemDic[_Item.ID] = _Item;
            _Item = new FundItem()
            {
                ID = 14,
                Name = "违约金",
                CanChoose = false
            };
            itemList.Add(_Item);
            itemDic[_Item.ID] = _Item;
            _Item = new FundItem()
            {
                ID = 15,
                Name = "品质",
                CanChoose = false
            };
            itemList.Add(_Item);
            itemDic[_Item.ID] = _Item;
            _Item = new FundItem()
            {
                ID = 16,
                Name = "滞纳",
                CanChoose = false
            };
            itemList.Add(_Item);
            itemDic[_Item.ID] = _Item;
            _Item = new FundItem()
            {
                ID = 17,
                Name = "延期补偿费",
                CanChoose = false
            };
            itemList.Add(_Item);
            itemDic[_Item.ID] = _Item;
            _Item = new FundItem()
            {
                ID = 18,
                Name = "延期超期费",
                CanChoose = false
            };
            itemList.Add(_Item);
            itemDic[_Item.ID] = _Item;
            _Item = new FundItem()
            {
                ID = 19,
                Name = "掉期盈亏",
                CanChoose = false
            };
            itemList.Add(_Item);
            itemDic[_Item.ID] = _Item;
            _Item = new FundItem()
            {
                ID = 20,
                Name = "出金",
                CanChoose = false
            };
            itemList.Add(_Item);
            itemDic[_Item.ID] = _Item;
            _Item = new FundItem()
            {
                ID = 21,
                Name = "入金",
                CanChoose = false
            };
            itemList.Add(_Item);
            itemDic[_Item.ID] = _Item;
            _Item = new FundItem()
            {
                ID = 22,
                Name = "存管资金利息",
                CanChoose = false
            };
            itemList.Add(_Item);
            itemDic[_Item.ID] = _Item;
            _Item = new FundItem()
            {
                ID = 23,
                Name = "质押资金",
                CanChoose = false
            };
            itemList.Add(_Item);
            itemDic[_Item.ID] = _Item;
            _Item = new FundItem()
            {
                ID = 24,
                Name = "质押手续费",
                CanChoose = false
            };
            itemList.Add(_Item);
            itemDic[_Item.ID] = _Item;
            _Item = new FundItem()
            {
                ID = 25,
                Name = "质押利息",
                CanChoose = false
            };
            itemList.Add(_Item);
            itemDic[_Item.ID] = _Item;
            _Item = new FundItem()
            {
                ID = 26,
                Name = "质押还款",
                CanChoose = false
            };
            itemList.Add(_Item);
            itemDic[_Item.ID] = _Item;
            _Item = new FundItem()
            {
                ID = 27,
                Name = "风险冻结资金",
                CanChoose = false
            };
            itemList.Add(_Item);
            itemDic[_Item.ID] = _Item;
            _Item = new FundItem()
            {
                ID = 28,
                Name = "风险准备金",
                CanChoose = true
            };
            itemList.Add(_Item);
            itemDic[_Item.ID] = _Item;
            _Item = new FundItem()
            {
                ID = 29,
                Name = "会员服务费",
                CanChoose = true
            };
            itemList.Add(_Item);
            itemDic[_Item.ID] = _Item;
            _Item = new FundItem()
            {
                ID = 30,
                Name = "结算手续费",
                CanChoose = false
            };
            itemList.Add(_Item);
            itemDic[_Item.ID] = _Item;
            _Item = new FundItem()
            {
                ID = 31,
                Name = "交易手续费返还",
                CanChoose = false
            };
            itemList.Add(_Item);
            itemDic[_Item.ID] = _Item;
            _Item = new FundItem()
            {
                ID = 32,
                Name = "交收手续费返还",
                CanChoose = false
            };
            itemList.Add(_Item);
            itemDic[_Item.ID] = _Item;
            _Item = new FundItem()
            {
                ID = 33,
                Name = "返还佣金",
                CanChoose = false
            };
            itemList.Add(_Item);
            itemDic[_Item.ID] = _Item;
            _Item = new FundItem()
            {
                ID = 34,
                Name = "代办费",
                CanChoose = true
            };
            itemList.Add(_Item);
            itemDic[_Item.ID] = _Item;
            _Item = new FundItem()
            {
                ID = 35,
                Name = "其他费用",
                CanChoose = true
            };
            itemList.Add(_Item);
            itemDic[_Item.ID] = _Item;
            _Item = new FundItem()
            {
                ID = 36,
                Name = "可用资金",
                CanChoose = false
            };
            itemList.Add(_Item);
            itemDic[_Item.ID] = _Item;
            _Item = new FundItem()
            {
                ID = 37,
                Name = "融资资金",
                CanChoose = false
            };
            itemList.Add(_Item);
            itemDic[_Item.ID] = _Item;
            _Item = new FundItem()
            {
                ID = 38,
                Name = "静态总权益",
                CanChoose = false
            };
            itemList.Add(_Item);
            itemDic[_Item.ID] = _Item;
            _Item = new FundItem()
            {
                ID = 39,
                Name = "动态总权益",
                CanChoose = false
            };
            itemList.Add(_Item);
            itemDic[_Item.ID] = _Item;
            _Item = new FundItem()
            {
                ID = 40,
                Name = "已收货款",
                CanChoose = false
            };
            itemList.Add(_Item);
            itemDic[_Item.ID] = _Item;
            // Five entries have CanChoose set, ids 7, 28, 29, 34 and 35, so FundCanItems holds
            // those five in that order.
            canItemList.Clear();
            foreach (FundItem _Item1 in itemList)
            {
                if (_Item1.CanChoose)
                {
                    canItemList.Add(_Item1);
                }
            }
            // Reports error code 0, since nothing here can fail, and then calls DoInitStep
            // directly, so the next step's request is sent from inside this call.
            InvokeInited(ServiceMode.BaseServer, "151", 0);
            DoInitStep();
        }
        #endregion
        
        #region 银行信息
        /// <summary>
        /// Banks in response order; Banks returns a copy.
        /// </summary>
        private static List<BankInfo> bankList = new List<BankInfo>();
        /// <summary>
        /// Bank id to bank; a duplicate Id keeps the last entry.
        /// </summary>
        private static Dictionary<long, BankInfo> bankDic = new Dictionary<long, BankInfo>();

        /// <summary>
        /// 银行信息
        /// </summary>
        public static BankInfo[] Banks
        {
            get
            {
                return bankList.ToArray();
            }
        }

        /// <summary>
        /// An unknown id gives null.
        /// </summary>
        public static BankInfo GetBankInfo(long id)
        {
            BankInfo _Item;
            bankDic.TryGetValue(id, out _Item);
            return _Item;
        }

        public static string GetBankName(long id, string def)
        {
            BankInfo m = GetBankInfo(id);
            if (m != null)
            {
                return m.Name;
            }
            return def;
        }

        private static void InitBankInfo()
        {
            // The bank step is sent to ClearingServer under message type "511", with an empty
            // ClearingBank as the query.
            Datas["511"] += BankInfoResponse;
            InvokeIniting(ServiceMode.ClearingServer, "511");
            Sender.Send(ServiceMode.ClearingServer, JALRITIA.DORVITEC.Manage.Data.Clearing.Info.ClearingBankRequest.QueryRequest(new JALRITIA.DORVITEC.Manage.Data.Clearing.Info.ClearingBank()));
        }

        private static void BankInfoResponse(object sender, EventArgs ea)
        {
            Datas["511"] -= BankInfoResponse;
            DataEventArgs<object, long, int> de = ea as DataEventArgs<object, long, int>;
            // On success the list and dictionary are rebuilt together; the response's Website
            // fills WebSite.
            if (de.Data3 == 0)
            {
                bankList.Clear();
                bankDic.Clear();
                foreach (JALRITIA.DORVITEC.Manage.Data.Clearing.Info.ClearingBank info in de.Data1 as List<JALRITIA.DORVITEC.Manage.Data.Clearing.Info.ClearingBank>)
                {
                    BankInfo m = new BankInfo()
                    {
                        Id = info.Id,
                        Name = info.Name,
                        Address = info.Address,
                        Contactor = info.Contactor,
                        ContactorPhone = info.ContactorPhone,
                        Phone = info.Phone,
                        WebSite = info.Website,
                        Remark = info.Remark
                    };
                    bankList.Add(m);
                    bankDic[m.Id] = m;
                }
            }
            InvokeInited(ServiceMode.ClearingServer, "511", de.Data3);
            if (de.Data3 == 0)
            {
                DoInitStep();
            }
        }
        #endregion

        #region 结算会员名称对
        /// <summary>
        /// Three maps keyed by the same clearing member id and filled from one response: name, bank
        /// id and trade member id.
        /// </summary>
        private static Dictionary<string, string> clearingIdNames = new Dictionary<string, string>();
        private static Dictionary<string, string> clearingIdBanks = new Dictionary<string, string>();
        private static Dictionary<string, string> clearingIdMembers = new Dictionary<string, string>();
        public static string[] ClearingIds
        {
            get
            {
                // The keys are copied into a new array under the lock.
                lock (clearingIdNames)
                {
                    string[] ids = new string[clearingIdNames.Count];
                    clearingIdNames.Keys.CopyTo(ids, 0);
                    return ids;
                }
            }
        }
        /// <summary>
        /// 根据结算会员编号获得交易会员编号
        /// </summary>
        /// <param name="id">结算会员编号</param>
        /// <returns>交易会员编号</returns>
        public static string GetTradeMemberIdById(string id,string def)
        {
            // A null id returns null rather than def; an unknown id returns def.
            if (id == null)
            {
                return null;
            }
            string name;
            lock (clearingIdMembers)
            {
                clearingIdMembers.TryGetValue(id, out name);
            }
            if (name != null)
            {
                return name;
            }
            return def;

        }
        public static string GetClearingNameById(string id, string def)
        {
            // A null id returns null rather than def; an unknown id, or one whose cached name is
            // null, returns def.
            if (id == null)
            {
                return null;
            }

            string name;
            lock (clearingIdNames)
            {
                clearingIdNames.TryGetValue(id, out name);
            }
            if (name != null)
            {
                return name;
            }
            return def;
        }
        /// <summary>
        /// 根据结算会员编号取银行编号
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static string GetClearingBankById(string id)
        {
            // Unlike the two lookups above there is no default: null and unknown ids both give
            // null.
            if (id == null)
            {
                return null;
            }
            string name;
            lock (clearingIdBanks)
            {
                clearingIdBanks.TryGetValue(id, out name);
            }
            return name;
        }

        /// <summary>
        /// Both arguments go into the request; the queue uses the parameterless wrapper below,
        /// which passes null for both.
        /// </summary>
        private static void InitClearingIdNames(string id, string name)
        {
            Datas["523"] += ClearingIdNameResponse;
            InvokeIniting(ServiceMode.ClearingServer, "523");
            Sender.Send(ServiceMode.ClearingServer, JALRITIA.DORVITEC.Manage.Data.Clearing.QueryMemberIdNames.Request.Create(id, name));
        }

        private static void InitClearingIdNames()
        {
            InitClearingIdNames(null, null);
        }

        private static void ClearingIdNameResponse(object sender, EventArgs ea)
        {
            Datas["523"] -= ClearingIdNameResponse;
            DataEventArgs<object, long, int> de = ea as DataEventArgs<object, long, int>;
            if (de.Data3 == 0)
            {
                // All three maps are written under the clearingIdNames lock, and none is cleared
                // first, so ids absent from a later response keep their old values.
                lock (clearingIdNames)
                {
                    foreach (KeyValuePair<string, JALRITIA.DORVITEC.Manage.Data.Clearing.QueryMemberIdNames.MemberIdBankNames> pair in de.Data1 as Dictionary<string, JALRITIA.DORVITEC.Manage.Data.Clearing.QueryMemberIdNames.MemberIdBankNames>)
                    {
                        clearingIdNames[pair.Key] = pair.Value.Name;
                        clearingIdBanks[pair.Key] = pair.Value.BankID;
                        clearingIdMembers[pair.Key] = pair.Value.TradeMemberId;
                    }
                }
            }
            InvokeInited(ServiceMode.ClearingServer, "523", de.Data3);
            if (de.Data3 == 0)
            {
                DoInitStep();
            }
        }
        #endregion

        #region 资金出入金状态
        /// <summary>
        /// Statuses sorted by Sequence after each load; First/LastFundInoutStatus,
        /// GetFundInoutStatusAll, GetStatusIDbySubIDs and the name queries read this order.
        /// </summary>
        private static List<FundInoutStatus> fundInoutStatusList = new List<FundInoutStatus>();
        /// <summary>
        /// Id to status. When statuses of different subject types share an Id, the last one
        /// received wins, so this map ignores SubjectType.
        /// </summary>
        private static Dictionary<long, FundInoutStatus> fundInoutStatusIdMap = new Dictionary<long, FundInoutStatus>();
        /// <summary>
        /// SubjectType 为key，用于根据SubjectType筛选出入金状态
        /// </summary>
        private static Dictionary<string, List<FundInoutStatus>> fundInoutStatusTypeMap = new Dictionary<string, List<FundInoutStatus>>();

        /// <summary>
        /// 只包含具体操作类型 不包括业务类型和消息类型
        /// </summary>
        public static FundInoutStatus LastFundInoutStatus
        {
            get
            {
                lock (fundInoutStatusList)
                {
                    // null for an empty list; otherwise the status with the highest Sequence, as
                    // the list is sorted ascending.
                    return fundInoutStatusList.Count == 0 ? null : fundInoutStatusList[fundInoutStatusList.Count - 1];
                }
            }
        }

        /// <summary>
        /// 只包含具体操作类型 不包括业务类型和消息类型
        /// </summary>
        public static FundInoutStatus FirstFundInoutStatus
        {
            get
            {
                lock (fundInoutStatusList)
                {
                    // null for an empty list; otherwise the status with the lowest Sequence.
                    return fundInoutStatusList.Count == 0 ? null : fundInoutStatusList[0];
                }
            }
        }

        public static FundInoutStatus[] GetFundInoutStatusAll()
        {
            lock (fundInoutStatusList)
            {
                // A new array in Sequence order, taken under the lock.
                return fundInoutStatusList.ToArray();
            }
        }

        /// <summary>
        /// 只包含具体操作类型 不包括业务类型和消息类型
        /// </summary>
        /// <returns></returns>
        public static FundInoutStatusName[] GetFundInoutStatusNameAll()
        {
            // Deduplicates by trimmed name in Sequence order, keeping the Id of the first status
            // with each name. _dict maps output position to name and serves only the ContainsValue
            // test, which scans every value. Example: [Id 3 "X ", Id 5 "X", Id 6 "Y"] gives (3,
            // "X") and (6, "Y").
            Dictionary<long, String> _dict = new Dictionary<long, string>();
            List<FundInoutStatusName> _newList = new List<FundInoutStatusName>();
            lock (fundInoutStatusList)
            {


                foreach (FundInoutStatus Status in fundInoutStatusList)
                {
                    if (!_dict.ContainsValue(Status.Name.Trim()))
                    {
                        _dict.Add(_newList.Count, Status.Name.Trim());
                        _newList.Add(new FundInoutStatusName() { Id = Status.Id, Name = Status.Name.Trim() });
                    }
                }
            }
            return _newList.ToArray();
        }

        /// <summary>
        /// 只包含具体操作类型 不包括业务类型和消息类型
        /// </summary>
        /// <returns></returns>
        public static FundInoutStatusName[] GetFundInoutStatusNameAll(string subjectType)
        {
            // Groups by status Id instead of by name and packs the subject type into the returned
            // Id.
            Dictionary<long, String> _dict = new Dictionary<long, string>();
            Dictionary<long, FundInoutStatusName> _dictNew = new Dictionary<long, FundInoutStatusName>();
            List<FundInoutStatusName> _newList = new List<FundInoutStatusName>();
            List<FundInoutStatus> _FundInoutStatusList;
            lock (fundInoutStatusList)
            {
                _FundInoutStatusList = new List<FundInoutStatus>();
                // TryGetValue sets the list to null on a miss, and an empty subject type keeps the
                // fresh empty list, so both cases fall through to the branch that uses every
                // status; a found list is copied before use.
                if (!string.IsNullOrEmpty(subjectType) && fundInoutStatusTypeMap.TryGetValue(subjectType,out _FundInoutStatusList))
                {
                    _FundInoutStatusList = new List<FundInoutStatus>(_FundInoutStatusList);
                }

                if (_FundInoutStatusList != null && _FundInoutStatusList.Count > 0)
                {
                    foreach (FundInoutStatus Status in _FundInoutStatusList)
                    {
                        // The first status with an Id creates the entry; later ones with the same
                        // Id only extend its name.
                        if (!_dict.ContainsKey(Status.Id))
                        {
                            _dict.Add(Status.Id, Status.Name.Trim());
                            long _SubjectType;
                            if (!long.TryParse(Status.SubjectType, out _SubjectType))
                            {
                                _SubjectType = 0;
                            }
                                // Returned Id is Id * 1000 plus the status's numeric SubjectType,
                                // subtracted instead for Ids of zero or below; a non-numeric
                                // SubjectType counts as 0. Example: Id 12 with SubjectType "3"
                                // gives 12003, Id -4 with "3" gives -4003, and Id 0 with "3" gives
                                // -3.
                                _dictNew.Add(Status.Id, new FundInoutStatusName() { Id = Status.Id * 1000 + (Status.Id > 0 ? _SubjectType : -_SubjectType), Name = Status.Name.Trim() });
                        }
                        else 
                        { 
                            // Further statuses with the same Id add "/" and their name, unless
                            // that name already occurs anywhere in the joined text, even inside a
                            // longer name; for example "Pay" is skipped after "Payment".
                            if(!_dict[Status.Id].Contains(Status.Name.Trim()))
                            {
                                _dict[Status.Id] += "/" + Status.Name.Trim();
                                _dictNew[Status.Id].Name += "/" + Status.Name;
                            }
                        }
                    }
                }
                else
                {
                    // Without a usable subject type every status is grouped, so statuses of
                    // different subject types that share an Id merge into one entry whose Id uses
                    // the SubjectType of the first one met in Sequence order.
                    foreach (FundInoutStatus Status in fundInoutStatusList)
                    {
                        if (!_dict.ContainsKey(Status.Id))
                        {
                            _dict.Add(Status.Id, Status.Name.Trim());
                            long _SubjectType;
                            if (!long.TryParse(Status.SubjectType, out _SubjectType))
                            {
                                _SubjectType = 0;
                            }
                            _dictNew.Add(Status.Id, new FundInoutStatusName() { Id = Status.Id * 1000 + (Status.Id > 0 ? _SubjectType : -_SubjectType), Name = Status.Name.Trim() });
                        }
                        else
                        {
                            if (!_dict[Status.Id].Contains(Status.Name.Trim()))
                            {
                                _dict[Status.Id] += "/" + Status.Name.Trim();
                                _dictNew[Status.Id].Name += "/" + Status.Name;
                            }
                        }
                    }
                }

                // The output follows the enumeration order of _dictNew, one entry per distinct
                // status Id.
                if (_dictNew.Values.Count > 0)
                {
                    foreach (FundInoutStatusName Status in _dictNew.Values)
                    {
                        _newList.Add(Status);
                    }
                }
            }
            return _newList.ToArray();
        }

        /// <summary>
        /// Scans all statuses in Sequence order without stopping, so when several match
        /// SubjectType, Type and the exact, untrimmed Name, the Id of the last match is returned;
        /// no match gives an empty string.
        /// </summary>
        public static string GetStatusIDbySubIDs(string InoutStatus,string SubjectType,string StatusName)
        {
            string _ID = string.Empty;
            lock (fundInoutStatusList)
            {                
                foreach (FundInoutStatus Status in fundInoutStatusList)
                {
                    if (Status.SubjectType == SubjectType && Status.Type == InoutStatus && Status.Name == StatusName)
                    {
                        _ID = Status.Id.ToString();
                    }
                }
            }
            return _ID;

        }


        /// <summary>
        /// Returns a copy of the subject type's statuses in response order; a null, empty or
        /// unknown subject type gives an empty array, not every status.
        /// </summary>
        public static FundInoutStatus[] GetFundInoutStatus(string subjectType)
        {
            lock (fundInoutStatusList)
            {
                List<FundInoutStatus> _FundInoutStatusList;
                if (!string.IsNullOrEmpty(subjectType))
                {
                    if (fundInoutStatusTypeMap.TryGetValue(subjectType, out _FundInoutStatusList))
                    {
                        _FundInoutStatusList = new List<FundInoutStatus>(_FundInoutStatusList);
                    }
                    else
                    {
                        _FundInoutStatusList = new List<FundInoutStatus>();
                    }
                }
                else
                {
                    _FundInoutStatusList = new List<FundInoutStatus>();
                }
                return _FundInoutStatusList.ToArray();
            }
        }

        /// <summary>
        /// 只对具体操作类型进行 不考虑消息类型和业务类型
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static FundInoutStatus GetFundInoutStatusById(long id)
        {
            // Ignores SubjectType and returns the status last stored for the Id, or null.
            FundInoutStatus map;
            fundInoutStatusIdMap.TryGetValue(id, out map);
            return map;
        }

        /// <summary>
        /// def is returned when the Id is not in the id map.
        /// </summary>
        public static string GetFundInoutStatusNameById(long id, string def)
        {
            FundInoutStatus m = GetFundInoutStatusById(id);
            if (m != null)
            {
                return m.Name;
            }
            return def;
        }

        public static string GetFundInoutStatusNameByIdSubjectType(long id, string subjectType, string def)
        {
            // Searches only the given subject type's list, in response order, and takes the first
            // matching Id; an empty or unknown subject type gives def.
            FundInoutStatus map = null;
            lock (fundInoutStatusList)
            {
                List<FundInoutStatus> _FundInoutStatusList;
                if (!string.IsNullOrEmpty(subjectType))
                {
                    if (fundInoutStatusTypeMap.TryGetValue(subjectType, out _FundInoutStatusList))
                    {
                        _FundInoutStatusList = new List<FundInoutStatus>(_FundInoutStatusList);
                        foreach (FundInoutStatus _FundInoutStatus in _FundInoutStatusList)
                        {
                            if (_FundInoutStatus.Id == id)
                            {
                                map = _FundInoutStatus;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    map = null;
                }
            }
            if (map != null)
            {
                return map.Name;
            }
            return def;
        }

        private static void InitFundInoutStatus()
        {
            // The fund in/out status step is sent to ClearingServer under message type "547".
            Datas["547"] += FundInoutStatusResponse;
            InvokeIniting(ServiceMode.ClearingServer, "547");
            Sender.Send(ServiceMode.ClearingServer, JALRITIA.DORVITEC.Manage.Data.Clearing.Info.FundInoutState.FundInoutStateQuery.Request.Create());
        }

        private static void FundInoutStatusResponse(object sender, EventArgs ea)
        {
            Datas["547"] -= FundInoutStatusResponse;
            DataEventArgs<object, long, int> de = ea as DataEventArgs<object, long, int>;
            if (de.Data3 == 0)
            {
                // The list and both maps are cleared and refilled inside one lock on
                // fundInoutStatusList, the lock the readers above take, so those readers see the
                // three collections in step.
                lock (fundInoutStatusList)
                {
                    fundInoutStatusList.Clear();
                    fundInoutStatusIdMap.Clear();
                    fundInoutStatusTypeMap.Clear();
                    List<FundInoutStatus> _FundInoutStatusList;
                    foreach (FundInoutStatus map in de.Data1 as List<FundInoutStatus>)
                    {
                        fundInoutStatusList.Add(map);
                        fundInoutStatusIdMap[map.Id] = map;
                        // Each subject type's list is created the first time that type appears and
                        // keeps arrival order.
                        if (!fundInoutStatusTypeMap.TryGetValue(map.SubjectType, out _FundInoutStatusList))
                        {
                            _FundInoutStatusList = new List<FundInoutStatus>();
                            fundInoutStatusTypeMap[map.SubjectType] = _FundInoutStatusList;
                        }
                        _FundInoutStatusList.Add(map);
                    }
                    // Sorting runs after the maps are filled, so only this flat list is in
                    // Sequence order. List.Sort is not stable, so statuses with equal Sequence may
                    // come out in any order.
                    fundInoutStatusList.Sort(delegate(FundInoutStatus f1, FundInoutStatus f2)
                    {
                        return f1.Sequence.CompareTo(f2.Sequence);
                    });
                }
            }
            InvokeInited(ServiceMode.ClearingServer, "547", de.Data3);
            if (de.Data3 == 0)
            {
                DoInitStep();
            }
        }
        #endregion

        #region 资金入出状态
        /// <summary>
        /// Fixed table of twelve fund in/out types in the order they are added below.
        /// </summary>
        private static List<FundInoutType> fundInoutTypeList = new List<FundInoutType>();
        /// <summary>
        /// Type id to type, rewritten from the list at the end of InitFundInoutType.
        /// </summary>
        private static Dictionary<string, FundInoutType> fundInoutTypeMap = new Dictionary<string, FundInoutType>();

        public static FundInoutType[] FundInoutTypes
        {
            get
            {
                return fundInoutTypeList.ToArray();
            }
        }

        /// <summary>
        /// The null guard avoids the exception TryGetValue throws for a null key; lookups are
        /// case-sensitive string matches.
        /// </summary>
        public static FundInoutType GetFundInoutType(string id)
        {
            if (id == null)
            {
                return null;
            }
            FundInoutType map;
            fundInoutTypeMap.TryGetValue(id, out map);
            return map;
        }

        public static string GetFundInoutTypeNameById(string id, string def)
        {
            FundInoutType m = GetFundInoutType(id);
            if (m != null)
            {
                return m.Name;
            }
            return def;
        }

        private static void InitFundInoutType()
        {
            // Second local step, built the same way as InitFundItem and continuing the chain
            // directly.
            InvokeIniting(ServiceMode.ClearingServer, "");
            // Only the list is cleared; the map is overwritten key by key below, and because the
            // same twelve ids are written each time it ends up matching the list.
            fundInoutTypeList.Clear();
            // Ids are single characters, "1" to "9" followed by "A", "B" and "C".
            FundInoutType _Item = new FundInoutType()
            {
                Id = "1",
                Name = "网银"
            };
            fundInoutTypeList.Add(_Item);
            _Item = new FundInoutType()
            {
                Id = "2",
                Name = "本票"
            };
            fundInoutTypeList.Add(_Item);
            _Item = new FundInoutType()
            {
                Id = "3",
                Name = "汇票"
            };
            fundInoutTypeList.Add(_Item);
            _Item = new FundInoutType()
            {
                Id = "4",
                Name = "支票"
            };
            fundInoutTypeList.Add(_Item);
            _Item = new FundInoutType()
            {
                Id = "5",
                Name = "内转"
            };
            fundInoutTypeList.Add(_Item);
            _Item = new FundInoutType()
            {
                Id = "6",
                Name = "贷记"
            };
            fundInoutTypeList.Add(_Item);
            _Item = new FundInoutType()
            {
                Id = "7",
                Name = "电汇"
            };
            fundInoutTypeList.Add(_Item);
            _Item = new FundInoutType()
            {
                Id = "8",
                Name = "现金"
            };
            fundInoutTypeList.Add(_Item);
            _Item = new FundInoutType()
            {
                Id = "9",
                Name = "银票"
            };
            fundInoutTypeList.Add(_Item);
            _Item = new FundInoutType()
            {
                Id = "A",
                Name = "商票"
            };
            fundInoutTypeList.Add(_Item);
            _Item = new FundInoutType()
            {
                Id = "B",
                Name = "返还"
            };
            fundInoutTypeList.Add(_Item);
            _Item = new FundInoutType()
            {
                Id = "C",
                Name = "其他"
            };
            fundInoutTypeList.Add(_Item);
            foreach (FundInoutType map in fundInoutTypeList)
            {
                fundInoutTypeMap[map.Id] = map;
            }
            // Error code 0 is reported because nothing here can fail, and DoInitStep then runs the
            // next step inside this call.
            InvokeInited(ServiceMode.BaseServer, "151", 0);
            DoInitStep();
        }
        #endregion

        #region 交易所信息
        /// <summary>
        /// Exchange id to exchange; a duplicate Id keeps the last entry while the list holds both.
        /// </summary>
        private static Dictionary<string, ExchangeInfo> exchangeDic = new Dictionary<string, ExchangeInfo>();
        private static List<ExchangeInfo> exchangeList = new List<ExchangeInfo>();

        /// <summary>
        /// A new array in response order.
        /// </summary>
        public static ExchangeInfo[] Exchanges
        {
            get
            {
                return exchangeList.ToArray();
            }
        }

        /// <summary>
        /// The null guard avoids the exception TryGetValue throws for a null key; null and unknown
        /// ids both give null.
        /// </summary>
        public static ExchangeInfo GetExchangeInfo(string id)
        {
            if (id == null)
            {
                return null;
            }
            ExchangeInfo map;
            exchangeDic.TryGetValue(id, out map);
            return map;
        }

        public static string GetExchangeNameById(string id, string def)
        {
            ExchangeInfo m = GetExchangeInfo(id);
            if (m != null)
            {
                return m.Name;
            }
            return def;
        }

        /// <summary>
        /// First step Init queues, so every other cache waits on this response before its own
        /// request is sent.
        /// </summary>
        private static void InitExchangeInfo()
        {
            Datas["505"] += ClearingExchangeResponse;
            InvokeIniting(ServiceMode.ClearingServer, "505");
            Sender.Send(ServiceMode.ClearingServer, JALRITIA.DORVITEC.Manage.Data.Clearing.Info.ExchangeRequest.Create());
        }

        private static void ClearingExchangeResponse(object sender, EventArgs ea)
        {
            Datas["505"] -= ClearingExchangeResponse;
            DataEventArgs<object, long, int> de = ea as DataEventArgs<object, long, int>;
            // On success both collections are rebuilt; TimeId is converted with an explicit cast
            // to long and the exchange's Clearing value fills IsNeedClearing.
            if (de.Data3 == 0)
            {
                exchangeList.Clear();
                exchangeDic.Clear();
                foreach (JALRITIA.DORVITEC.Manage.Data.Clearing.Info.Exchange info in de.Data1 as List<JALRITIA.DORVITEC.Manage.Data.Clearing.Info.Exchange>)
                {
                    ExchangeInfo m = new ExchangeInfo()
                    {
                        Id = info.Id,
                        Name = info.Name,
                        IsNeedClearing = info.Clearing,
                        CurId = info.CurId,
                        TimeId = (long)info.TimeId,
                        Address = info.Address,
                        WebSite = info.Website,
                        Phone = info.Phone,
                        Contactor = info.Contactor,
                        ContactorPhone = info.ContactorPhone,
                        Remark = info.Remark
                    };
                    exchangeDic[m.Id] = m;
                    exchangeList.Add(m);
                }
            }
            InvokeInited(ServiceMode.ClearingServer, "505", de.Data3);
            if (de.Data3 == 0)
            {
                DoInitStep();
            }
        }        
        #endregion

        /// <summary>
        /// 最后一个初始化完毕的事件
        /// </summary>
        public static event Action<object> InitOver;
        /// <summary>
        /// True from a successful Init until the chain finishes or a reported failure resets it;
        /// Init uses it to reject an overlapping run.
        /// </summary>
        public static bool Initing { get; private set; }
        /// <summary>
        /// Parameterless step signature, which is why loaders with arguments are queued through
        /// their no-argument wrappers.
        /// </summary>
        private delegate void DoInit();

        /// <summary>
        /// Number of steps started so far, counted before each step runs and passed to DataInited
        /// as its last value.
        /// </summary>
        private static int index = 0;// !: 记录已完成初始化的项数
        /// <summary>
        /// Set to the queue length by Init and put back to 0 when the chain ends or fails.
        /// </summary>
        private static int total = 0;// !: 记录初始化项所有的数
        /// <summary>
        /// Guards only the Initing test-and-set in Init.
        /// </summary>
        private static object initLocker = new object();
        /// <summary>
        /// Pending steps in run order; each is removed before it runs, so the queue holds only
        /// steps not yet started.
        /// </summary>
        private static LinkedList<DoInit> inits = new LinkedList<DoInit>();

        /// <summary>
        /// Runs the next step, or raises InitOver and resets index, total and Initing when none
        /// remain. Remote steps return right after sending, so the chain resumes in the next
        /// response handler; local steps call back in before returning.
        /// </summary>
        private static void DoInitStep()
        {
            if (inits.Count > 0)
            {
                // The step is removed and counted before it is called, so a step that finishes at
                // once and calls DoInitStep again sees the updated queue and index.
                DoInit handler = inits.First.Value;
                inits.RemoveFirst();
                index++;
                handler();
            }
            else
            {
                // InitOver is raised before the reset, so its handlers still see Initing as true,
                // and a handler that calls Init gets -1.
                if (InitOver != null)
                {
                    InitOver(null);
                }
                index = 0;
                total = 0;
                Initing = false;
            }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <returns>需初始化的项数</returns>
        public static int Init()
        {
            // Only the test-and-set is locked; once Initing is true, any other caller gets -1
            // until the run ends.
            lock (initLocker)
            {
                if (Initing)
                {
                    return -1;
                }
                else
                {
                    Initing = true;
                }
            }

            // This is the request order. Each step starts only after the previous one succeeded,
            // so a failure at any point leaves the later caches with their earlier contents.
            inits.AddLast(InitExchangeInfo);
            inits.AddLast(InitRegion);
            inits.AddLast(InitCurrencyInfo);
            inits.AddLast(InitOperatorIdNames);
            inits.AddLast(InitMemberIdNames);
            inits.AddLast(InitGoodsInfo);
            inits.AddLast(InitFundItem);
            inits.AddLast(InitBankInfo);
            inits.AddLast(InitClearingIdNames);
            inits.AddLast(InitFundInoutStatus);
            inits.AddLast(InitFundInoutType);
            inits.AddLast(InitDaysInfo);
            inits.AddLast(InitContractIds);
            inits.AddLast(InitUnReadBulletins);
            inits.AddLast(InitWCMemberIdNames);
            // Matches the fifteen AddLast calls above.
            total = 15;
            // Starts the first step; the remaining steps are driven from the response handlers and
            // local steps.
            DoInitStep();

            // Usually 15, but 0 if the whole chain ended, by finishing or by a reported failure,
            // before the first DoInitStep returned, since both endings reset total.
            return total;
        }
    }
}

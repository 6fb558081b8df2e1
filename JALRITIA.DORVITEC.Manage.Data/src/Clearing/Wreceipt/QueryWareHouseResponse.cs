/*
 * Turns a warehouse query reply into a page of WareHouseInfo records. Convert reads the message's
 * first row for the paging numbers and for a nested group under key "4" that holds one row per
 * warehouse. That row's keys "1" to "8" map, in order, onto the record's constructor arguments.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Logs;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Data;


namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Wreceipt
{
    public class QueryWareHouseResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(QueryWareHouseResponse));

        /// <summary>
        /// Read-only record: each value is set once through the constructor and is not changed
        /// afterwards, because the setters are private.
        /// </summary>
        public class WareHouseInfo
        {
            //GOODS_NAME 品名
            //GOODS_ID 品名编号
            //HOUSE_NAME 仓库名称
            //HOUSE_ADDRESS 仓库地址
            //HOUSE_TEL 仓库电话
            //CONTACTOR 联系人
            //CONTACTTOR_TEL 联系人电话
            //REMARK 备注
            public String GoodsName { get; private set; }
            public long WareHouseId { get; private set; }
            public String WareHouseName { get; private set; }
            public String Address { get; private set; }
            public String Phone { get; private set; }
            public String Contarctor { get; private set; }
            public String ContractPhone { get; private set; }
            public String Remark { get; private set; }

            public WareHouseInfo(String name, long id, String wareHouseName, String address, String phone, String contractor, String contractPhone, String remark)
            {
                this.GoodsName = name;
                this.WareHouseId = id;
                this.WareHouseName = wareHouseName;
                this.Address = address;
                this.Phone = phone;
                this.Contarctor = contractor;
                this.ContractPhone = contractPhone;
                this.Remark = remark;
            }
        }

        public object Convert(Message message)
        {
            logger.Debug(message.ToString());

            List<WareHouseInfo> dataList = null;
            PageResult<WareHouseInfo> result = null;

            DataGroup dataGroup = message;
            // An empty message gives null rather than an empty page.
            if (dataGroup.IsEmpty)
            {
                return result;
            }
            DataRow dataRow = dataGroup[0];

            // If the nested group is missing, the list stays null but a page is still built, so a
            // caller may receive a PageResult holding a null list.
            DataGroup subGroup = dataRow.GetGroup("4");
            if (subGroup != null)
            {
                dataList = new List<WareHouseInfo>();
                foreach (DataRow temp in subGroup)
                {
                    dataList.Add(new WareHouseInfo(temp.GetString("1"), temp.GetLong("2"), temp.GetString("3"),
                        temp.GetString("4"), temp.GetString("5"), temp.GetString("6"), temp.GetString("7"), temp.GetString("8")));
                }
            }
            // The argument order matches the other converters' PageResult(curPosition, perPage,
            // totalPage, list) calls. So reply key "2" fills the current position, "3" the page
            // size and "1" the total page count.
            result = new PageResult<WareHouseInfo>(dataRow.GetInt("2"), dataRow.GetInt("3"), dataRow.GetInt("1"), dataList);
            return result;
        }
    }
}
